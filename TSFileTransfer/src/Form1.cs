/*
 * Main window of a utility that moves files between the PC and a connected device through one
 * shared TSFileIOInterface, with one tab per job: upgrade TopPass, upgrade MicrolabMobile, SOC
 * firmware, free download and upload, a device directory tree, screen capture, splash screens and
 * component versions. The Connect button toggles StartComm and StopComm and enables or disables
 * every tab. Browse buttons fill path combo boxes, which act as most-recently-used lists; these
 * are read from TSFileTransfer.ini at load and written back on close. Transfer buttons build
 * parallel source and destination lists and hand them to an embedded FileTransferDialog, then ask
 * the device whether the Finish Upgrade button should appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using TSFileTransfer.Properties;
using EnumHelper;
using System.Media;

namespace TSFileTransfer
{
    public partial class Form1 : Form
    {
        #region Private Members

        /// <summary>
        /// The single connection object that every tab, the version list, the splash screen code
        /// and the accelerator keys go through. Connecting and disconnecting change its state for
        /// all of them at once.
        /// </summary>
        private TSFileIOInterface           fileInterface = new TSFileIOInterface();
        /// <summary>
        /// The three connect colours match the designer's initial look of buttonConnect.
        /// buttonConnect_Click swaps between this set and the disconnect set below whenever the
        /// connection state changes.
        /// </summary>
        private Color                       colorConnectButtonNormal = Color.Lime;
        private Color                       colorConnectButtonMouseOver = Color.Green;
        private Color                       colorConnectButtonDown = Color.DarkGreen;
        private Color                       colorDisconnectButtonNormal = Color.LightCoral;
        private Color                       colorDisconnectButtonMouseOver = Color.Red;
        private Color                       colorDisconnectButtonDown = Color.Crimson;
        /// <summary>
        /// Filled in Form1_Load from the designer title before anything is appended. It is used to
        /// rebuild the title with " (connection)" after connecting, to restore the title on
        /// disconnect, and as the About box caption.
        /// </summary>
        private string                      winTitle = "";
        /// <summary>
        /// Caps each path history combo box.
        /// </summary>
        private const int                   maxComboBoxItems = 10;
        /// <summary>
        /// A placeholder instance. Form1_Load replaces it with one bound to TSFileTransfer.ini next
        /// to the executable before LoadMRUItems reads it.
        /// </summary>
        private IniFile                     iniFile = new IniFile();
        /// <summary>
        /// Replaced in the constructor with the bare file names from CriticalFiles.TopPassFiles.
        /// Element 0 is the marker file: a PC folder is accepted only if it contains that file, and
        /// its presence on the device triggers the backup offer.
        /// </summary>
        private string[]                    TopPassAppFiles = { "null" };
        /// <summary>
        /// Direction flag for the background worker. True calls SendFile (PC to device); false
        /// calls ReceiveFile (device to PC).
        /// </summary>
        private bool                        bkgndDownloading = true;
        /// <summary>
        /// Together with bUpgradeEnableBeeped, this makes TryEnableFinishUpgrade beep only the
        /// first time the Finish Upgrade button becomes available. buttonFinishUpgrade_Click clears
        /// the "beeped" flag so the next upgrade can beep again.
        /// </summary>
        private bool                        bBeepWhenUpgradeEnabled = true;
        private bool                        bUpgradeEnableBeeped = false;
        /// <summary>
        /// Patterns relative to the chosen source folder. buttonDownloadApp_Click expands each
        /// entry whose file name starts with "*." with Directory.GetFiles in that subfolder and
        /// recreates the subfolder under the destination. A plain file name would be copied only if
        /// it exists.
        /// </summary>
        private string[]                    MMAppFiles = { @"*.exe", 
                                                           @"*.dll",
                                                           @"*.ini",
                                                           @"*.txt",
                                                           @"de\*.*",
                                                           @"es\*.*",
                                                           @"fr\*.*",
                                                           @"it\*.*",
                                                           @"ja\*.*",
                                                           @"pt\*.*",
                                                           @"ri\*.*",
                                                           @"tr\*.*",
                                                           @"zh-CHS\*.*",
                                                           @"Methods\*.*",
                                                           @"Libraries\*.*",
        };
        /// <summary>
        /// Parsed source lists for the SOC, Download and Upload tabs respectively. Each is rebuilt
        /// from its combo box text by ComboBoxTextToFileList before it is relied on, because the
        /// user can type into or reselect the combo at any time.
        /// </summary>
        private List<string>                uspSourceFiles = new List<string>();
        private List<string>                dfpSourceFiles = new List<string>();
        private List<string>                ufpSourceFiles = new List<string>();
        /// <summary>
        /// Set by the -autoconnect argument. While it is true, buttonConnect_Click stays silent
        /// when no device is found, so the retry timer can keep calling it without popping a
        /// message every 500 ms.
        /// </summary>
        private bool                        bContinousTryOpen = false;
        private System.Windows.Forms.Timer  tryOpenTimer;
       
        /// <summary>
        /// Remembers the folder shown in the Directory List tab. The embedded tree is disposed
        /// every time that tab is left, so this value is how it reopens where the user was.
        /// </summary>
        private string                      CEFileTreeFolder = "";
        /// <summary>
        /// A temp path named in Form1_Load. It receives the device's splash image for preview and
        /// is deleted in Form1_FormClosing.
        /// </summary>
        private string                      _tempSplashScreenFileName;
        /// <summary>
        /// Starts as the current directory in Form1_Load. LoadMRUItems overrides it from the ini
        /// GeneralText section, buttonChangeSplashScreen_Click updates it to the folder of the last
        /// picked bitmap, and SaveMRUItems writes it back.
        /// </summary>
        private string                      _SplashScreenFilesDirectory;
        /// <summary>
        /// The Safe copy override menu icon, taken off the item at load.
        /// safeCopyOverrideToolStripMenuItem_Click puts it back only while the item is checked.
        /// </summary>
        private Bitmap                      _safeCopyOverrideBitmap;

        #endregion

        #region Background File Transfer Vars

        /// <summary>
        /// State shared between BkgndFileTransfer, which sets it on the UI thread, and the worker's
        /// DoWork, which reads it on a pool thread. Only one background transfer can be described
        /// at a time.
        /// </summary>
        private BackgroundWorker            bkgndWorkerFileTransfer;
        private string                      bkgndSourceFile;
        private string                      bkgndDestFile;
        /// <summary>
        /// Raised by DoWork as it starts and cleared in RunWorkerCompleted. BkgndFileTransfer polls
        /// it to wait briefly for the worker to begin.
        /// </summary>
        private bool                        bkgndFileTransferInProgress;
        private ProgressBar                 bkgndProgressBar;
        /// <summary>
        /// Result of the last background SendFile or ReceiveFile. It is reset to TSE_OK before each
        /// start, so a stale error can't be mistaken for the new transfer's result.
        /// </summary>
        private TSFILEIO_ERRORS             bkgndTSFileIOError;

        #endregion

        #region Private file transfer vars

        private string                      TopPassSourceDir;
        private string                      AppSourceDir;
        private string                      destFolderInitial;
        /// <summary>
        /// Embedded device tree that exists only while the Directory List tab is selected; null
        /// otherwise.
        /// </summary>
        private CEFileTree                  CEFileTreeDlg;
        /// <summary>
        /// Set to overwrite when the file picked in the capture save dialog already exists. That
        /// dialog has then already been confirmed, so buttonUploadCaptureScreen_Click skips its own
        /// prompt. The field goes back to none after each capture and at every new browse.
        /// </summary>
        private OverwriteFileForm.eOverwriteFileHandling CaptureScreenFileHandling;
        /// <summary>
        /// Non-null while the capture viewer is open. This stops a second double-click from opening
        /// a duplicate; pictureBoxForm_FormClosed sets it back to null.
        /// </summary>
        private PictureBoxForm              pictureBoxForm;

        #endregion

        #region Splash Screen vars

        /// <summary>
        /// The Description strings are both shown in comboBoxSplashScreenTypes and parsed back with
        /// GetEnumFromDescription. Editing one changes the display and the lookup together, and
        /// each string must stay unique.
        /// </summary>
        private enum SplashScreenTypes
        {
            [Description("Portrait mode splash screen (240 x 320)")]
            PortraitMode,
            [Description("Landscape mode splash screen (320 x 240)")]
            LandscapeMode,
            [Description("Loading System splash screen (240 x 320)")]
            LoadingSystem,
            [Description("Starting Windows CE splash screen (240 x 320)")]
            StartingSystem,
        }

        /// <summary>
        /// Immutable record of the exact pixel size a splash bitmap must have and the device path
        /// it lives at. buttonChangeSplashScreen_Click checks against the size; the preview and
        /// upload use the path.
        /// </summary>
        private class SplashScreenInfo
        {
            private int _width;
            private int _height;
            private string _fileName = "";

            public int Width {get { return _width; }}
            public int Height {get {return _height; } }
            public string DeviceFileName {get { return _fileName; } }

            public SplashScreenInfo(int width, int height, string fileName)
            {
                _width = width;
                _height = height;
                _fileName = fileName;
            }
        }

        /// <summary>
        /// Filled on the first visit to the Splash Screen tab. It must hold every enum value,
        /// because the selection handler indexes it directly.
        /// </summary>
        private Dictionary<SplashScreenTypes, SplashScreenInfo> _dictSplashScreenTypeToFileName = new Dictionary<SplashScreenTypes, SplashScreenInfo>();
        private string[] _splashScreenTypes;
        private PictureBoxForm pictureBoxSplashScreenForm;

        #endregion

        /// <summary>
        /// After the designer builds the controls, each TopPass critical path is reduced to its
        /// file name, so TopPassAppFiles can be joined to any PC or device folder. The list order
        /// is kept, so the first entry stays the marker file.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            List<string> topPassFiles = CriticalFiles.TopPassFiles;

            for (int i = 0; i < topPassFiles.Count; ++i)
            {
                topPassFiles[i] = Path.GetFileName(topPassFiles[i]);
            }

            TopPassAppFiles = topPassFiles.ToArray();
        }

        #region Private Methods

        #region Tab Key Events


        #region Files Panel

        /// <summary>
        /// Recomputes the Upload button because the combo texts may have changed while another tab
        /// was shown.
        /// </summary>
        private void tabPageUploadFiles_Enter(object sender, EventArgs e)
        {
            TryEnableUploadFilesButton();
        }
        #endregion

        #region Directory List Panel

        /// <summary>
        /// The embedded tree for this tab is created in tabControl1_SelectedIndexChanged, not here.
        /// </summary>
        private void tabPageDirList_Enter(object sender, EventArgs e)
        {
        }

        #endregion

        #region Capture Screen Panel

        private void tabPageCaptureScreen_Enter(object sender, EventArgs e)
        {
            // The screen can be captured only once a destination path on the PC has been entered.
            buttonUploadCaptureScreen.Enabled = comboBoxCaptureScreenDestFile.Text != "";
        }

        #endregion

        #region Splash Screen Panel

        private void tabPageSplashScreen_Enter(object sender, EventArgs e)
        {
            // The combo is empty only on the first visit, so the dictionary and items are built
            // once. The dictionary is filled before DataSource is assigned because binding selects
            // an item, and SelectedIndexChanged then looks that type up in the dictionary and
            // fetches its image from the device.
            if (comboBoxSplashScreenTypes.Items.Count == 0)
            {
                _dictSplashScreenTypeToFileName[SplashScreenTypes.PortraitMode] = new SplashScreenInfo(240, 320, @"\YAFFS_PART1\SplashScreen_240x320.bmp");
                _dictSplashScreenTypeToFileName[SplashScreenTypes.LandscapeMode] = new SplashScreenInfo(320, 240, @"\YAFFS_PART1\SplashScreen_320x240.bmp");
                _dictSplashScreenTypeToFileName[SplashScreenTypes.LoadingSystem] = new SplashScreenInfo(240, 320, @"\YAFFS_PART1\LoadingSystemScreen_240x320.bmp");
                _dictSplashScreenTypeToFileName[SplashScreenTypes.StartingSystem] = new SplashScreenInfo(240, 320, @"\YAFFS_PART1\StartingCeScreen_240x320.bmp");

                // The enum descriptions become the combo items. The handlers later map the
                // displayed text back to the enum value.
                List<string> list = EnumHelper.EnumHelper.EnumDescriptionList<SplashScreenTypes>();
                _splashScreenTypes = new String[list.Count];
                list.CopyTo(_splashScreenTypes, 0);

                comboBoxSplashScreenTypes.DataSource = _splashScreenTypes;
                comboBoxSplashScreenTypes.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only names a file; nothing is created on disk here. Path.GetTempPath ends with a
        /// separator, so plain concatenation with a new GUID gives a unique path such as
        /// &lt;temp&gt;\&lt;guid&gt;.tmp.
        /// </summary>
        private string GetTempFileName()
        {
            string tempFileName = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".tmp";
            return tempFileName;
        }

        #endregion

        #region Versions Panel

        private string VersionToString(uint nVersion)
        {
            string str;
            byte baMajorVersion = 0;
            byte baMinorVersion = 0;
            byte baUpdateVersion = 0;
            byte baBuild = 0;

            baMajorVersion = (byte)((nVersion >> 24) & 0xFF);
            baMinorVersion = (byte)((nVersion >> 16) & 0xFF);
            baUpdateVersion = (byte)((nVersion >> 8) & 0xFF);
            baBuild = (byte)(nVersion & 0xFF);

            if (baMajorVersion != 0)
            {
                str = String.Format("{0}.{1}.{2}.{3}", baMajorVersion, baMinorVersion, baUpdateVersion, baBuild);
            }
            else
            {
                str = String.Format("{0}.{1}", baUpdateVersion, baBuild);
            }

            return str;
        }

        private void tabPageVersions_Enter(object sender, EventArgs e)
        {
            List<string> typeList = EnumHelper.EnumHelper.EnumDescriptionList<enum_TSFILEIO_VERSION_COMPONENT>();

            // The list is rebuilt on every visit, so it always reflects the currently connected
            // device.
            listViewVersions.Items.Clear();

            // Columns are added only once; later visits reuse them and only resize them to the new
            // content.
            if (listViewVersions.Columns.Count == 0)
            {
                listViewVersions.Columns.Add("Component");
                listViewVersions.Columns.Add("Version");
                listViewVersions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }

            List<VERSION_INFO> listVersions;

            // If GetVersions fails the list simply stays empty, with no message shown.
            if (TSFILEIO_ERRORS.TSE_OK == fileInterface.GetVersions(out listVersions))
            {
                foreach (VERSION_INFO vi in listVersions)
                {
                    string version = vi.Version;

                    switch (vi.Component)
                    {
                        case enum_TSFILEIO_VERSION_COMPONENT.eTSVC_TOPPASS:
                        case enum_TSFILEIO_VERSION_COMPONENT.eTSVV_FPGA:
                            version = VersionToString(System.Convert.ToUInt32(version));
                            break;
                    }

                    // The first column shows the component's enum Description and the second the
                    // version text.
                    var lvItem = new ListViewItem(
                        new[] { 
                            EnumHelper.EnumHelper.GetEnumDescription(vi.Component),
                            version
                        }
                    );

                    listViewVersions.Items.Add(lvItem);
                }

                listViewVersions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
        }

        #endregion


        #endregion

        #region AppStatus MMSettings Path List

        /// <summary>
        /// Reads keys Dir0, Dir1, … and stops at the first missing key, so a gap in the numbering
        /// hides every later entry. Items keep file order, and the first one is selected, which is
        /// the most recently used because AddDirectoryToComboItems inserts at the top and saving
        /// keeps that order.
        /// </summary>
        private void AddMRUItemsToCombo(string section, ComboBox comboBox)
        {
            IniFile.IniSection iSection = iniFile.GetSection(section);

            if (iSection != null)
            {
                for (int i = 0; i < int.MaxValue; ++i)
                {
                    string keyName = "Dir" + i.ToString();
                    IniFile.IniSection.IniKey key = iSection.GetKey(keyName);

                    if (key == null)
                    {
                        break;
                    }

                    comboBox.Items.Add(key.Value);
                }

                if (comboBox.Items.Count > 0)
                {
                    comboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Nothing is loaded if the ini can't be read, and the combos keep their designer state.
        /// Section names here must match those used in SaveMRUItems, or the entries won't
        /// round-trip.
        /// </summary>
        private void LoadMRUItems()
        {
            if (iniFile.Load())
            {
                AddMRUItemsToCombo("TopPassSourceDirectory", comboBoxTopPassDirectory);
                AddMRUItemsToCombo("TopPassDestDirectory", comboBoxTopPassDestDirectory);
                AddMRUItemsToCombo("AppSourceDirectory", comboBoxUpgradeAppSourceDir);
                AddMRUItemsToCombo("AppDestDirectory", comboBoxUpgradeAppDestDir);
                AddMRUItemsToCombo("SOCFirmwareSource", comboBoxSOCFirmwareSourceFiles);
                AddMRUItemsToCombo("SOCFirmwareDest", comboBoxSOCFirmwareDestFile);
                AddMRUItemsToCombo("DownloadSource", comboBoxSourceFiles);
                AddMRUItemsToCombo("DownloadDest", comboBoxDestFile);
                AddMRUItemsToCombo("UploadSource", comboBoxUploadSourceFiles);
                AddMRUItemsToCombo("UploadDest", comboBoxUploadDestFile);
                AddMRUItemsToCombo("CaptureScreenDest", comboBoxCaptureScreenDestFile);

                IniFile.IniSection iSection = iniFile.GetSection("GeneralText");

                if (iSection != null)
                {
                    IniFile.IniSection.IniKey key = iSection.GetKey("SplashScreenFilesDirectory");

                    if (key != null)
                    {
                        // Overrides the current-directory default that Form1_Load set just before
                        // this call.
                        _SplashScreenFilesDirectory = key.Value;
                    }
                }        
            }
        }

        /// <summary>
        /// Writes the combo's items in list order as Dir0..DirN so AddMRUItemsToCombo restores the
        /// same order. An empty combo writes no keys and no section.
        /// </summary>
        private void AddMRUItemsFromCombo(string section, ComboBox comboBox)
        {
            for (int i = 0; i < comboBox.Items.Count; ++i)
            {
                string keyName = "Dir" + i.ToString();
                string value = (string)comboBox.Items[i];
                IniFile.IniSection sectionAdd = iniFile.AddSection(section);
                IniFile.IniSection.IniKey key = sectionAdd.AddKey(keyName);
                key.Value = value;
            }
        }
  
        /// <summary>
        /// Called from Form1_FormClosing. The combos are the only store of the recent paths, so
        /// whatever they hold at close becomes the next session's lists.
        /// </summary>
        private void SaveMRUItems()
        {
            // The ini is rebuilt from scratch, so any section not written below disappears from
            // the file on the next save.
            iniFile.RemoveAllSections();

            AddMRUItemsFromCombo("TopPassSourceDirectory", comboBoxTopPassDirectory);
            AddMRUItemsFromCombo("TopPassDestDirectory", comboBoxTopPassDestDirectory);
            AddMRUItemsFromCombo("AppSourceDirectory", comboBoxUpgradeAppSourceDir);
            AddMRUItemsFromCombo("AppDestDirectory", comboBoxUpgradeAppDestDir);
            AddMRUItemsFromCombo("SOCFirmwareSource", comboBoxSOCFirmwareSourceFiles);
            AddMRUItemsFromCombo("SOCFirmwareDest", comboBoxSOCFirmwareDestFile);
            AddMRUItemsFromCombo("DownloadSource", comboBoxSourceFiles);
            AddMRUItemsFromCombo("DownloadDest", comboBoxDestFile);
            AddMRUItemsFromCombo("UploadSource", comboBoxUploadSourceFiles);
            AddMRUItemsFromCombo("UploadDest", comboBoxUploadDestFile);
            AddMRUItemsFromCombo("CaptureScreenDest", comboBoxCaptureScreenDestFile);
                    
            iniFile.AddSection("GeneralText").AddKey("SplashScreenFilesDirectory").Value = _SplashScreenFilesDirectory;


            iniFile.Save();
        }

        #endregion


        /// <summary>
        /// Communication is stopped before the window closes. Form1_FormClosing still runs
        /// afterwards and saves the lists.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
            fileInterface.StopComm();
            Close();
        }

        #region Background File Transfer

        /// <summary>
        /// Copies its arguments into the bkgnd fields that DoWork reads, subscribes to progress,
        /// starts a fresh worker and then returns while the transfer continues. The outcome appears
        /// later in bkgndTSFileIOError. The progress bar is reset to 0 first so an old value isn't
        /// shown.
        /// </summary>
        private void BkgndFileTransfer( string source,
                                        string dest,
                                        bool downloading,
                                        ProgressBar progressBar)
        {
            bkgndSourceFile = source;
            bkgndDestFile = dest;
            bkgndDownloading = downloading;
            bkgndProgressBar = progressBar;
            bkgndProgressBar.Value = 0;

            bkgndTSFileIOError = TSFILEIO_ERRORS.TSE_OK;

            fileInterface.ProgressHandler += fileInterface_ProgressHandler;

            bkgndWorkerFileTransfer = new System.ComponentModel.BackgroundWorker();
            bkgndWorkerFileTransfer.WorkerReportsProgress = true;
            bkgndWorkerFileTransfer.WorkerSupportsCancellation = true;
            bkgndWorkerFileTransfer.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(bkgndWorkerFileTransfer_DoWork);
            bkgndWorkerFileTransfer.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(bkgndWorkerFileTransfer_RunWorkerCompleted);
            bkgndWorkerFileTransfer.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(bkgndWorkerFileTransfer_ProgressChanged);

            // The string is only the worker's argument; DoWork doesn't read it.
            bkgndWorkerFileTransfer.RunWorkerAsync("TS Transfer thread");

            // Pumps messages while waiting for DoWork to raise bkgndFileTransferInProgress, giving
            // up after 10 passes of 100 ms, about one second. A worker that starts later simply
            // isn't waited for.
            for (int i = 10; !bkgndFileTransferInProgress && i > 0; --i)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Progress callbacks may arrive off the UI thread, so the call is re-posted with Invoke.
        /// On the UI thread it is turned into ReportProgress, which raises ProgressChanged to
        /// update the bar.
        /// </summary>
        void fileInterface_ProgressHandler(ProgressInfo progress)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<ProgressInfo>(fileInterface_ProgressHandler), new object[] {
                   progress
                });
            }
            else
            {
                if (bkgndWorkerFileTransfer != null)
                {
                    bkgndWorkerFileTransfer.ReportProgress(progress.nProgress);
                }
            }
        }

        private void bkgndWorkerFileTransfer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (bkgndProgressBar != null)
            {
                // ProgressBar.Value must lie within Minimum..Maximum, which the designer leaves at
                // 0..100, so nProgress has to be a percentage.
                bkgndProgressBar.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Unsubscribing here means the next BkgndFileTransfer call adds exactly one handler again
        /// instead of stacking them.
        /// </summary>
        private void bkgndWorkerFileTransfer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            fileInterface.ProgressHandler -= fileInterface_ProgressHandler;
            bkgndFileTransferInProgress = false;
        }

        /// <summary>
        /// Runs on a pool thread. Setting the flag first lets the waiting loop in BkgndFileTransfer
        /// finish early.
        /// </summary>
        private void bkgndWorkerFileTransfer_DoWork(object sender, DoWorkEventArgs e)
        {
            bkgndFileTransferInProgress = true;

            if (bkgndDownloading)
            {
                bkgndTSFileIOError = fileInterface.SendFile(bkgndSourceFile, bkgndDestFile);
            }
            else
            {
                bkgndTSFileIOError = fileInterface.ReceiveFile(bkgndSourceFile, bkgndDestFile);
            }
        }
        #endregion

        #region File Transfer Helper methods


        /// <summary>
        /// Moves the combo's current text to the top of its history. Any case-insensitive duplicate
        /// is removed first, the list is trimmed to maxComboBoxItems entries, and then the text is
        /// inserted at index 0, so the list can hold maxComboBoxItems + 1 entries. Example: items
        /// [A, B, C] with text "b" become [b, A, C]. An empty text is inserted like any other.
        /// </summary>
        private void AddDirectoryToComboItems(ComboBox comboBox)
        {

            string text = comboBox.Text;
            int i;

            for (i = 0; i < comboBox.Items.Count; ++i)
            {
                string curText = (string)comboBox.Items[i];
                if (String.Compare(curText, text, true) == 0)
                {
                    // found a match - remove it
                    comboBox.Items.RemoveAt(i);
                    break;
                }
            }

            while (comboBox.Items.Count > maxComboBoxItems)
            {
                comboBox.Items.RemoveAt(maxComboBoxItems);
            }

            comboBox.Items.Insert(0, text);
            // Changing Items can change the edit field, so the text is set again to keep showing
            // the entry just promoted.
            comboBox.Text = text;
        }

        /// <summary>
        /// Splits the combo text back into paths. Browse handlers write each path as "path"
        /// followed by a space. Example: "C:\a.bin" "C:\b.bin" (trailing space) splits on
        /// quote-space into two pieces, and stripping quotes gives C:\a.bin and C:\b.bin. A single
        /// unquoted path comes back unchanged, even if it contains spaces, and empty text gives an
        /// empty list.
        /// </summary>
        private void ComboBoxTextToFileList(ComboBox comboBox, List<string> listFiles)
        {
            listFiles.Clear();

            string[] Files = comboBox.Text.Split(new String[] { "\" " }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string file in Files)
            {
                string fileNoQuotes = file.Replace("\"", "");
                listFiles.Add(fileNoQuotes);
            }
        }

        #endregion

        #region Upgrade TopPass

        private void tabPageUpgradeTopPass_Enter(object sender, EventArgs e)
        {
            TryEnableDownloadTopPassButton();
        }

        /// <summary>
        /// Both the PC folder and the device folder must be non-empty. Whether the PC folder really
        /// holds TopPass is checked only when browsing and again at download time.
        /// </summary>
        private void TryEnableDownloadTopPassButton()
        {
            buttonDownloadTopPass.Enabled = (comboBoxTopPassDirectory.Text != "" &&
                                             comboBoxTopPassDestDirectory.Text != "");
        }

        /// <summary>
        /// Opens at the folder currently typed in the combo. The picked folder enters the combo and
        /// its history only if it contains the marker file TopPassAppFiles[0]; otherwise an error
        /// is shown and the combo is left as it was.
        /// </summary>
        private void buttonBrowseTopPassDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            if (TopPassSourceDir == null)
            {
                TopPassSourceDir = System.IO.Directory.GetCurrentDirectory();
            }

            dlg.SelectedPath = comboBoxTopPassDirectory.Text;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string sAppPath = dlg.SelectedPath + Path.DirectorySeparatorChar + TopPassAppFiles[0];

                if (System.IO.File.Exists(sAppPath))
                {
                    comboBoxTopPassDirectory.Text = dlg.SelectedPath;
                    AddDirectoryToComboItems(comboBoxTopPassDirectory);
                    TryEnableDownloadTopPassButton();
                }
                else
                {
                    MessageBox.Show(sAppPath + " not found in " + dlg.SelectedPath,
                                    "Error",
                                    System.Windows.Forms.MessageBoxButtons.OK);
                }

                TopPassSourceDir = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Browses folders on the device with CEFileTree, starting at the path already entered.
        /// </summary>
        private void buttonBrowseDestDirectory_Click(object sender, EventArgs e)
        {
            CEFileTree dlg = new CEFileTree();
            dlg.SelectFolder = true;
            dlg.FileName = comboBoxTopPassDestDirectory.Text;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                comboBoxTopPassDestDirectory.Text = dlg.FileName;
                AddDirectoryToComboItems(comboBoxTopPassDestDirectory);
                TryEnableDownloadTopPassButton();
            }
        }

        /// <summary>
        /// Upgrades TopPass in two phases. If Safe copy override is off and the marker file exists
        /// on the device, the user may first copy the device's existing TopPass files into a backup
        /// folder on the device. Then every TopPass file found in the PC folder is downloaded into
        /// the device folder. Files missing on either side are skipped silently; an error appears
        /// only when the PC folder holds none of them.
        /// </summary>
        private void buttonDownloadTopPass_Click(object sender, EventArgs e)
        {
            ulong Filesize;
            FILETIME LastWriteTime;
            FileAttributes FileAttr;
            List<String> UpSourceFiles = new List<String>();
            List<String> UpFiles = new List<String>();
            List<String> DownFiles = new List<String>();
            List<String> DownSourceFiles = new List<String>();

            // The device copy of the marker file. A successful GetFileInfo on it is how the code
            // decides TopPass is already installed there.
            String sAppDestFile =
                comboBoxTopPassDestDirectory.Text + Path.DirectorySeparatorChar + TopPassAppFiles[0];

            // Both paths are promoted in their histories even if the upgrade later finds no files.
            AddDirectoryToComboItems(comboBoxTopPassDirectory);
            AddDirectoryToComboItems(comboBoxTopPassDestDirectory);

            UpSourceFiles.Clear();
            UpFiles.Clear();

            // With Safe copy override checked the backup offer is skipped entirely and the
            // download overwrites without asking.
            if (!safeCopyOverrideToolStripMenuItem.Checked &&
                fileInterface.GetFileInfo(sAppDestFile,
                           out Filesize,
                           out LastWriteTime,
                           out FileAttr) == TSFILEIO_ERRORS.TSE_OK)
            {
                // Up backups
                BackupFiles backupDlg = new BackupFiles();
                backupDlg.textBoxBackupDirectory.Text=
                    comboBoxTopPassDestDirectory.Text + Path.DirectorySeparatorChar + "backup";

                DialogResult Result = backupDlg.ShowDialog();

                // Abort cancels the whole upgrade. OK runs the backup, and any other result skips
                // the backup but still downloads.
                if (Result == System.Windows.Forms.DialogResult.Abort)
                {
                    return;   // abort upgrade
                }

                // Only device files that exist are backed up. UpFiles (the device originals) are
                // passed as SourceFiles and UpSourceFiles (their backup paths) as DestFiles, and
                // the COPY type keeps the whole operation on the device.
                if (Result == System.Windows.Forms.DialogResult.OK)
                {
                    // Upload TopPass files (that exists) to captures backup directory
                    for (int i = 0; i < TopPassAppFiles.Length; ++i) {
                        String upDestFile = comboBoxTopPassDestDirectory.Text + Path.DirectorySeparatorChar + TopPassAppFiles[i];
                        String upBackupFile = backupDlg.textBoxBackupDirectory.Text + Path.DirectorySeparatorChar + TopPassAppFiles[i];
                        if (fileInterface.FileExists(upDestFile)) {
                            UpFiles.Add(upDestFile);
                            UpSourceFiles.Add(upBackupFile);
                        }
                    }
                    if (UpFiles.Count > 0 )
                    {
                        #region Transfer UpFiles
                        // The button is hidden and disabled while the embedded dialog occupies the
                        // tab, so a second upgrade can't start over the first.
                        buttonDownloadTopPass.Enabled = false;
                        buttonDownloadTopPass.Visible = false;

                        FileTransferDialog FileListForm = new FileTransferDialog();
                        FileListForm.TransferType = TRANSFER_TYPE.COPY;
                        FileListForm.SourceFiles = UpFiles;
                        FileListForm.DestFiles = UpSourceFiles;
                        FileListForm.AskUserToOverwrite = false;
                        // TopLevel must be false before the dialog can be parented inside the tab
                        // page. It is placed at the status labels' position so it covers that
                        // area.
                        FileListForm.TopLevel = false;
                        FileListForm.FormBorderStyle = FormBorderStyle.None;
                        FileListForm.Anchor =
                            AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        FileListForm.Parent = tabPageUpgradeTopPass;
                        FileListForm.Location = new Point(labelUpgradingTopPassDescrip.Location.X,
                                                          labelUpgradingTopPassDescrip.Location.Y);
                        FileListForm.Show();

                        FileListForm.TransferFiles();
                        // Close follows TransferFiles directly, so the embedded panel disappears
                        // as soon as that call returns and the button can come back.
                        FileListForm.Close();

                        buttonDownloadTopPass.Visible = true;
                        buttonDownloadTopPass.Enabled = true;
                        #endregion
                    }
                }

            }

            DownSourceFiles.Clear();
            DownFiles.Clear();

            // Download TopPass files (that exists) from directory
            for (int i = 0; i < TopPassAppFiles.Length; ++i)
            {
                String downSourceFile = comboBoxTopPassDirectory.Text + Path.DirectorySeparatorChar + TopPassAppFiles[i];
                if (System.IO.File.Exists(downSourceFile))
                {
                    String downDestFile = comboBoxTopPassDestDirectory.Text + Path.DirectorySeparatorChar + TopPassAppFiles[i];
                    DownSourceFiles.Add(downSourceFile);
                    DownFiles.Add(downDestFile);
                }
            }

            // DownSourceFiles and DownFiles are index-aligned; entry i of one is copied to entry i
            // of the other.
            if (DownFiles.Count > 0 )
            {
                #region Transfer DownFiles
                buttonDownloadTopPass.Enabled = false;
                buttonDownloadTopPass.Visible = false;

                FileTransferDialog FileListForm = new FileTransferDialog();
                FileListForm.TransferType = TRANSFER_TYPE.DOWNLOAD;
                FileListForm.SourceFiles = DownSourceFiles;
                FileListForm.DestFiles = DownFiles;
                FileListForm.AskUserToOverwrite = false;
                FileListForm.TopLevel = false;
                FileListForm.FormBorderStyle = FormBorderStyle.None;
                FileListForm.Anchor =
                    AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                FileListForm.Parent = tabPageUpgradeTopPass;
                FileListForm.Location = new Point(labelUpgradingTopPassDescrip.Location.X,
                                                  labelUpgradingTopPassDescrip.Location.Y);
                FileListForm.Show();

                FileListForm.TransferFiles();
                FileListForm.Close();

                // A fresh download may be what makes the device report that the upgrade can be
                // finished, so the button state is rechecked here.
                TryEnableFinishUpgrade();

                buttonDownloadTopPass.Visible = true;
                buttonDownloadTopPass.Enabled = true;
                #endregion
            }
            else
            {
                MessageBox.Show("Could not find TopPass files in\r\n" +
                                comboBoxTopPassDirectory.Text,
                                "Error",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// TextUpdate fires only for typing, not for Text set in code. That is why the browse
        /// handlers call TryEnableDownloadTopPassButton themselves.
        /// </summary>
        private void comboBoxTopPassDirectory_TextUpdate(object sender, EventArgs e)
        {
            // The device folder and its browse button are usable only while a PC folder is
            // entered. The Download button additionally needs a device folder.
            comboBoxTopPassDestDirectory.Enabled =
                comboBoxTopPassDirectory.Text.Length > 0;
            buttonBrowseDestDirectory.Enabled =
                comboBoxTopPassDirectory.Text.Length > 0;
            buttonDownloadTopPass.Enabled =
                (comboBoxTopPassDirectory.Text.Length > 0 &&
                 comboBoxTopPassDestDirectory.Text.Length > 0);

        }

        /// <summary>
        /// Keeps Download in step when the device folder is typed by hand.
        /// </summary>
        private void comboBoxTopPassDestDirectory_TextUpdate(object sender, EventArgs e)
        {
            buttonDownloadTopPass.Enabled =
                (comboBoxTopPassDirectory.Text.Length > 0 &&
                 comboBoxTopPassDestDirectory.Text.Length > 0);
        }

        #endregion

        #region Upgrade MicrolabMobile

        private void tabPageUpgradeMicrolabMobile_Enter(object sender, EventArgs e)
        {
            TryEnableUpgradeMicrolabMobileButton();
        }

        /// <summary>
        /// Both folders must be non-empty. The source folder is validated only when browsing.
        /// </summary>
        private void TryEnableUpgradeMicrolabMobileButton()
        {
            buttonDownloadApp.Enabled = (comboBoxUpgradeAppSourceDir.Text != "" &&
                                         comboBoxUpgradeAppDestDir.Text != "");
        }

        /// <summary>
        /// A PC folder is accepted only if it contains MicrolabMobileEx.exe. Otherwise an error is
        /// shown and the combo keeps its old text.
        /// </summary>
        private void buttonBrowseUpgradeAppSourceDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            if (AppSourceDir == null)
            {
                AppSourceDir = System.IO.Directory.GetCurrentDirectory();
            }

            dlg.SelectedPath = comboBoxUpgradeAppSourceDir.Text;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string sAppPath = dlg.SelectedPath + Path.DirectorySeparatorChar + "MicrolabMobileEx.exe";

                if (System.IO.File.Exists(sAppPath))
                {
                    comboBoxUpgradeAppSourceDir.Text = dlg.SelectedPath;
                    AddDirectoryToComboItems(comboBoxUpgradeAppSourceDir);
                    TryEnableUpgradeMicrolabMobileButton();
                }
                else
                {
                    MessageBox.Show(sAppPath + " not found in " + dlg.SelectedPath,
                                    "Error",
                                    System.Windows.Forms.MessageBoxButtons.OK);
                }

                AppSourceDir = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Same device folder browse as for TopPass, with its own combo.
        /// </summary>
        private void buttonBrowseUpgradeAppDestDir_Click(object sender, EventArgs e)
        {
            CEFileTree dlg = new CEFileTree();
            dlg.SelectFolder = true;
            dlg.FileName = comboBoxUpgradeAppDestDir.Text;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                comboBoxUpgradeAppDestDir.Text = dlg.FileName;
                AddDirectoryToComboItems(comboBoxUpgradeAppDestDir);
                TryEnableUpgradeMicrolabMobileButton();
            }
        }

        /// <summary>
        /// Expands MMAppFiles against the PC folder into index-aligned source and destination lists
        /// and downloads them. Nothing happens, without a message, if no file matches.
        /// </summary>
        private void buttonDownloadApp_Click(object sender, EventArgs e)
        {
            List<string> sourceFiles = new List<string>();
            List<string> destFiles = new List<string>();
            string sourceDirBase = comboBoxUpgradeAppSourceDir.Text + Path.DirectorySeparatorChar;
            string destDirBase = comboBoxUpgradeAppDestDir.Text + Path.DirectorySeparatorChar;

            AddDirectoryToComboItems(comboBoxUpgradeAppSourceDir);
            AddDirectoryToComboItems(comboBoxUpgradeAppDestDir);

            for (int i = 0; i < MMAppFiles.Length; ++i)
            {
                string source = sourceDirBase + MMAppFiles[i];
                string dest = destDirBase + MMAppFiles[i];
                // dir is the PC subfolder for this pattern, such as C:\MM\de for "de\*.*", and
                // fileName is the pattern itself, such as "*.*".
                string dir = Path.GetDirectoryName(source);
                string fileName = Path.GetFileName(source);

                if (fileName.StartsWith("*."))
                {
                    // Example: for "de\*.*" with destination \Flash\MM, each file C:\MM\de\x.dll
                    // goes to \Flash\MM\de\x.dll. A pattern whose PC subfolder doesn't exist is
                    // skipped.
                    string destSubDir = Path.GetDirectoryName(MMAppFiles[i]);

                    if (Directory.Exists(dir))
                    {
                        string[] files = Directory.GetFiles(dir, fileName);

                        foreach (string f in files)
                        {
                            string name = Path.GetFileName(f);
                            sourceFiles.Add(dir + Path.DirectorySeparatorChar + name);
                            destFiles.Add(destDirBase + destSubDir + Path.DirectorySeparatorChar + name);
                        }
                    }
                }
                else if (System.IO.File.Exists(source))
                {
                    sourceFiles.Add(source);
                    destFiles.Add(dest);
                }
            }

            if (sourceFiles.Count > 0 )
            {
                #region Download App files

                buttonDownloadApp.Enabled = false;
                buttonDownloadApp.Visible = false;

                FileTransferDialog FileListForm = new FileTransferDialog();
                FileListForm.TransferType = TRANSFER_TYPE.DOWNLOAD;
                FileListForm.SourceFiles = sourceFiles;
                FileListForm.DestFiles = destFiles;
                // Upgrade files always overwrite, whatever Safe copy override says.
                FileListForm.AskUserToOverwrite = false;
                FileListForm.TopLevel = false;
                FileListForm.FormBorderStyle = FormBorderStyle.None;
                FileListForm.Anchor =
                    AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                FileListForm.Parent = tabPageUpgradeMicrolabMobile;
                FileListForm.Location = new Point(labelUpgradingAppDescrip.Location.X,
                                                  labelUpgradingAppDescrip.Location.Y);
                FileListForm.Show();

                FileListForm.TransferFiles();
                FileListForm.Close();
                TryEnableFinishUpgrade();

                buttonDownloadApp.Visible = true;
                buttonDownloadApp.Enabled = true;

                #endregion
            }         
        }   
        #endregion

        #region Upgrade SOCs Panel

        private void tabPageUpgradeSOCs_Enter(object sender, EventArgs e)
        {
            TryEnableUpgradeSOCsButton();
        }

        /// <summary>
        /// Download needs both a firmware source text and a device destination text.
        /// </summary>
        private void TryEnableUpgradeSOCsButton()
        {
            buttonDownloadSOCFirmware.Enabled =
                (comboBoxSOCFirmwareSourceFiles.Text != "" &&
                 comboBoxSOCFirmwareDestFile.Text != "");
        }

        /// <summary>
        /// Allows several .bin files at once. The dialog opens in the folder of the first file
        /// already listed in the combo. The picked files are written into the combo in the quoted
        /// form that ComboBoxTextToFileList parses.
        /// </summary>
        private void buttonBrowseSOCFirmwareSourceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Multiselect = true;
            dlg.DefaultExt = ".bin";
            dlg.Filter = "BIN files (*.bin)|*.bin|All files (*.*)|*.*";

            List<string> listFiles = new List<string>();

            ComboBoxTextToFileList(comboBoxSOCFirmwareSourceFiles, listFiles);

            if (listFiles.Count > 0)
            {
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(listFiles[0]);
            }

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                comboBoxSOCFirmwareSourceFiles.Text = "";
                uspSourceFiles.Clear();

                for (int i = 0; i < dlg.FileNames.Length; ++i)
                {
                    uspSourceFiles.Add(dlg.FileNames[i]);
                    comboBoxSOCFirmwareSourceFiles.Text +=
                    "\"" + dlg.FileNames[i] + "\" ";
                }

                AddDirectoryToComboItems(comboBoxSOCFirmwareSourceFiles);
                TryEnableUpgradeSOCsButton();
            }
        }

        /// <summary>
        /// When more than one firmware file is listed the tree only lets a folder be picked, since
        /// several files can't share one target name. The count comes from uspSourceFiles as set by
        /// the last browse.
        /// </summary>
        private void buttonBrowseSOCFirmwareDestFile_Click(object sender, EventArgs e)
        {
            CEFileTree dlg = new CEFileTree();

            if (uspSourceFiles.Count > 1)
            {
                dlg.SelectFolder = true;
            }

            List<string> listFiles = new List<string>();

            ComboBoxTextToFileList(comboBoxSOCFirmwareDestFile, listFiles);

            if (listFiles.Count > 0)
            {
                dlg.FileName = listFiles[0];
            }

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                comboBoxSOCFirmwareDestFile.Text = dlg.FileName;
                AddDirectoryToComboItems(comboBoxSOCFirmwareDestFile);
                TryEnableUpgradeSOCsButton();
            }
        }	

        private void buttonDownloadSOCFirmware_Click(object sender, EventArgs e)
        {
            ulong Filesize;
            FILETIME LastWriteTime;
            FileAttributes FileAttr;
            // Several sources are counted after uspSourceFiles is re-parsed from the combo box
            // text below; the list still holds the previous run's files here.
            bool bDestFileAssumedIsDirectory = false;

            // The destination is treated as a folder if the device reports it exists with the
            // Directory attribute. A missing path, or any error, leaves it treated as a file name.
            if (fileInterface.GetFileInfo(comboBoxSOCFirmwareDestFile.Text,
                                          out Filesize,
                                          out LastWriteTime,
                                          out FileAttr) ==
                        TSFILEIO_ERRORS.TSE_OK &&
                ((FileAttr & FileAttributes.Directory) != 0))
            {
                bDestFileAssumedIsDirectory = true;
            }

            AddDirectoryToComboItems(comboBoxSOCFirmwareSourceFiles);
            AddDirectoryToComboItems(comboBoxSOCFirmwareDestFile);

            // Re-parses the sources so a hand-edited or reselected combo text is what gets sent.
            ComboBoxTextToFileList(comboBoxSOCFirmwareSourceFiles, uspSourceFiles);

            System.Collections.Generic.List<string> dfpFiles = new List<String>();
            System.Collections.Generic.List<string> dfpDestFiles = new List<String>();

            string destFile = comboBoxSOCFirmwareDestFile.Text;

            // Example: sources a.bin and b.bin with destination \Flash\fw give \Flash\fw\a.bin and
            // \Flash\fw\b.bin. One source with a destination that isn't a device folder goes to
            // exactly that name. Sources missing on the PC are skipped.
            for (int i = 0; i < uspSourceFiles.Count; ++i)
            {
                 if(System.IO.File.Exists(uspSourceFiles[i]))
                {
                    string srcFileName = Path.GetFileName(uspSourceFiles[i]);
                    string dest = comboBoxSOCFirmwareDestFile.Text;

                    if (uspSourceFiles.Count > 1 ||
                        bDestFileAssumedIsDirectory)
                    {
                        // Device paths are joined with a backslash regardless of the PC's
                        // separator.
                        dest = destFile + "\\" + srcFileName;
                    }

                    dfpFiles.Add(uspSourceFiles[i]);
                    dfpDestFiles.Add(dest);
                }
            }

            if (dfpFiles.Count > 0 )
            {
                #region Download SOC files
                buttonDownloadSOCFirmware.Enabled = false;
                buttonDownloadSOCFirmware.Visible = false;

                FileTransferDialog FileListForm = new FileTransferDialog();
                FileListForm.TransferType = TRANSFER_TYPE.DOWNLOAD;
                FileListForm.SourceFiles = dfpFiles;
                FileListForm.DestFiles = dfpDestFiles;
                // With Safe copy override checked, existing device files are replaced without a
                // prompt.
                FileListForm.AskUserToOverwrite = !safeCopyOverrideToolStripMenuItem.Checked;
                FileListForm.TopLevel = false;
                FileListForm.FormBorderStyle = FormBorderStyle.None;
                FileListForm.Anchor =
                    AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                FileListForm.Parent = tabPageUpgradeSOCs;
                FileListForm.Location = new Point(labelDownloadingSOCSourceFileDescrip.Location.X,
                                                  labelDownloadingSOCSourceFileDescrip.Location.Y);
                FileListForm.Show();

                FileListForm.TransferFiles();
                TryEnableFinishUpgrade();
                FileListForm.Close();

                buttonDownloadSOCFirmware.Visible = true;
                buttonDownloadSOCFirmware.Enabled = true;
                #endregion
            }         
        }
        #endregion

        #region Download Files Panel

        private void tabPageDownloadFiles_Enter(object sender, EventArgs e)
        {
            TryEnableDownloadFilesButton();
        }

        /// <summary>
        /// Download needs both a source text and a destination text.
        /// </summary>
        private void TryEnableDownloadFilesButton()
        {
            buttonDownloadFiles.Enabled = (comboBoxSourceFiles.Text != "" &&
                                           comboBoxDestFile.Text != "");
        }

        /// <summary>
        /// Multiselect is on; the picked files are written into the combo in quoted form. The
        /// history update and button check run even when the dialog is cancelled, promoting
        /// whatever text was already there.
        /// </summary>
        private void buttonBrowseSourceFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;

            List<string> listFiles = new List<string>();

            ComboBoxTextToFileList(comboBoxSourceFiles, listFiles);

            if (listFiles.Count > 0)
            {
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(listFiles[0]);
            }

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                comboBoxSourceFiles.Text = "";
                dfpSourceFiles.Clear();

                for (int i = 0; i < dlg.FileNames.Length; ++i)
                {
                    dfpSourceFiles.Add(dlg.FileNames[i]);
                    comboBoxSourceFiles.Text +="\"" + dlg.FileNames[i] + "\" ";
                }
            }

            AddDirectoryToComboItems(comboBoxSourceFiles);
            TryEnableDownloadFilesButton();
        }

        /// <summary>
        /// Picking a history entry refreshes dfpSourceFiles, so the destination browse knows
        /// whether several files are involved.
        /// </summary>
        private void comboBoxSourceFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxTextToFileList(comboBoxSourceFiles, dfpSourceFiles);
        }

        /// <summary>
        /// Parses first so a hand-typed list with several files switches the tree into folder mode.
        /// </summary>
        private void buttonBrowseDestFileOrFolder_Click(object sender, EventArgs e)
        {
            ComboBoxTextToFileList(comboBoxSourceFiles, dfpSourceFiles);

            CEFileTree dlg = new CEFileTree();

            if (dfpSourceFiles.Count > 1)
            {
                dlg.SelectFolder = true;
            }

            List<string> listFiles = new List<string>();

            ComboBoxTextToFileList(comboBoxDestFile, listFiles);

            if (listFiles.Count > 0)
            {
                dlg.FileName = listFiles[0];
            }

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                comboBoxDestFile.Text = dlg.FileName;
                AddDirectoryToComboItems(comboBoxDestFile);
                TryEnableDownloadFilesButton();
            }
        }

        /// <summary>
        /// Same mapping as the SOC download. The destination is a folder when the device says so or
        /// when more than one source is listed; otherwise it is the exact target file name. Sources
        /// missing on the PC are skipped.
        /// </summary>
        private void buttonDownloadFiles_Click(object sender, EventArgs e)
        {
            ulong Filesize;
            FILETIME LastWriteTime;
            FileAttributes FileAttr;
            bool bDestFileAssumedIsDirectory = false;
            string destFile = comboBoxDestFile.Text;

            if (fileInterface.GetFileInfo(comboBoxDestFile.Text,
                                          out Filesize,
                                          out LastWriteTime,
                                          out FileAttr) ==
                        TSFILEIO_ERRORS.TSE_OK &&
                ((FileAttr & FileAttributes.Directory) != 0))
            {
                bDestFileAssumedIsDirectory = true;
            }

            AddDirectoryToComboItems(comboBoxSourceFiles);
            AddDirectoryToComboItems(comboBoxDestFile);

            ComboBoxTextToFileList(comboBoxSourceFiles, dfpSourceFiles);

            List<string> sourceFiles = new List<String>();
            List<string> destFiles  = new List<String>();

            for (int i = 0; i < dfpSourceFiles.Count; ++i)
            {
                if(System.IO.File.Exists(dfpSourceFiles[i]))                 
                {
                    string srcFileName = Path.GetFileName(dfpSourceFiles[i]);
                    string dest = comboBoxDestFile.Text;

                    if (dfpSourceFiles.Count > 1 ||
                        bDestFileAssumedIsDirectory)
                    {
                        dest = destFile + "\\" + srcFileName;
                    }

                    sourceFiles.Add(dfpSourceFiles[i]);
                    destFiles.Add(dest);
                }
            }

            if (sourceFiles.Count > 0 )
            {
                #region Download files
                buttonDownloadFiles.Enabled = false;
                buttonDownloadFiles.Visible = false;

                FileTransferDialog FileListForm = new FileTransferDialog();
                FileListForm.TransferType = TRANSFER_TYPE.DOWNLOAD;
                FileListForm.SourceFiles = sourceFiles;
                FileListForm.DestFiles = destFiles;
                FileListForm.AskUserToOverwrite = !safeCopyOverrideToolStripMenuItem.Checked;
                FileListForm.TopLevel = false;
                FileListForm.FormBorderStyle = FormBorderStyle.None;
                FileListForm.Anchor =
                    AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                FileListForm.Parent = tabPageDownloadFiles;
                FileListForm.Location = new Point(labelDownloadingFilesDescrip.Location.X,
                                                  labelDownloadingFilesDescrip.Location.Y);
                FileListForm.Show();

                FileListForm.TransferFiles();
                TryEnableFinishUpgrade();
                FileListForm.Close();

                buttonDownloadFiles.Visible = true;
                buttonDownloadFiles.Enabled = true;
                #endregion
            }      
        }

        /// <summary>
        /// Only requests cancellation of a background worker started by BkgndFileTransfer, and only
        /// while it is busy. CancelAsync merely sets CancellationPending; it doesn't stop the
        /// thread.
        /// </summary>
        private void buttonStopDownloadFiles_Click(object sender, EventArgs e)
        {
            if (bkgndWorkerFileTransfer != null)
            {
                if (bkgndWorkerFileTransfer.IsBusy)
                {
                    bkgndWorkerFileTransfer.CancelAsync();
                }
            }
        }
        #endregion

        #region UploadFiles Panel

        /// <summary>
        /// Upload needs both a device source text and a PC destination text.
        /// </summary>
        private void TryEnableUploadFilesButton()
        {
            buttonUploadFiles.Enabled = (comboBoxUploadSourceFiles.Text != "" &&
                                         comboBoxUploadDestFile.Text != "");
        }

        /// <summary>
        /// Picks files or folders on the device. FileNames can hold several entries, which are
        /// written into the combo in quoted form and mirrored in ufpSourceFiles.
        /// </summary>
        private void buttonBrowseUploadSourceFiles_Click(object sender, EventArgs e)
        {
            CEFileTree OpenForm = new CEFileTree();

            List<string> listFiles = new List<string>();

            ComboBoxTextToFileList(comboBoxUploadSourceFiles, listFiles);

            if (listFiles.Count > 0)
            {
                OpenForm.FileName = listFiles[0];
            }

            if (OpenForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ufpSourceFiles.Clear();
                comboBoxUploadSourceFiles.Text = "";

                for (int i = 0; i < OpenForm.FileNames.Length; ++i)
                {
                    ufpSourceFiles.Add(OpenForm.FileNames[i]);
                    comboBoxUploadSourceFiles.Text +=
                    "\"" + OpenForm.FileNames[i] + "\" ";
                }

                AddDirectoryToComboItems(comboBoxUploadSourceFiles);
                TryEnableUploadFilesButton();
            }
        }

        /// <summary>
        /// Keeps ufpSourceFiles in step with a reselected history entry so the destination browse
        /// chooses the right dialog.
        /// </summary>
        private void comboBoxUploadSourceFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxTextToFileList(comboBoxUploadSourceFiles, ufpSourceFiles);
        }

        /// <summary>
        /// With several device sources the user picks a PC folder; with one, a file name prefilled
        /// from the source's name. Either dialog starts at the current destination if it is a
        /// folder, or at its parent folder if not. The Upload button is rechecked even on cancel.
        /// </summary>
        private void buttonBrowseUploadDestFile_Click(object sender, EventArgs e)
        {
            ComboBoxTextToFileList(comboBoxUploadSourceFiles, ufpSourceFiles);

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            string dir = "";

            List<string> listFiles = new List<string>();
            ComboBoxTextToFileList(comboBoxUploadDestFile, listFiles);

            if (listFiles.Count > 0)
            {
                if (System.IO.Directory.Exists(listFiles[0]))
                {
                    dir = listFiles[0];
                }
                else
                {
                    dir = System.IO.Path.GetDirectoryName(listFiles[0]);
                }
            }

            if (ufpSourceFiles.Count > 1)
            {
                if (destFolderInitial == null)
                {
                    destFolderInitial = System.IO.Directory.GetCurrentDirectory();
                }

                dlg.SelectedPath = dir;

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    comboBoxUploadDestFile.Text = dlg.SelectedPath;
                    AddDirectoryToComboItems(comboBoxUploadDestFile);
                    destFolderInitial = dlg.SelectedPath;
                }
            }
            else
            {
                SaveFileDialog savedlg = new SaveFileDialog();
                savedlg.InitialDirectory = dir;
                savedlg.FileName = ufpSourceFiles.Count > 0 ? Path.GetFileName(ufpSourceFiles[0]) : "";

                if (savedlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    comboBoxUploadDestFile.Text = savedlg.FileName;
                    AddDirectoryToComboItems(comboBoxUploadDestFile);
                }
            }

            TryEnableUploadFilesButton();
        }

        /// <summary>
        /// Turns one device path into index-aligned source and destination lists. A device file
        /// maps to destFile, or into destFile when that is an existing PC folder. A device folder
        /// maps every file that GetAllFileNamesInFolder returns into matching local subfolders
        /// under destFile. Returns false with empty lists if the device path can't be queried or
        /// the folder yields no files.
        /// </summary>
        private bool ExpandUploadFileList(String sourceFile, String destFile, out List<String> sourceList, out List<String> destList)
        {
            bool result = false;

            sourceList = new List<String>();
            destList = new List<String>();

            ulong Filesize;
            FILETIME LastWriteTime;
            FileAttributes FileAttr;
            TSFILEIO_ERRORS fileIOResult;

            if ((fileIOResult = fileInterface.GetFileInfo(sourceFile,
                                               out Filesize,
                                               out LastWriteTime,
                                               out FileAttr)) == TSFILEIO_ERRORS.TSE_OK)
            {
                // sourcePath is the parent of the uploaded item. Paths are re-rooted relative to
                // it, so the uploaded folder's own name is recreated under the destination.
                string sourcePath = Path.GetDirectoryName(sourceFile);
                string sourceFileName = Path.GetFileName(sourceFile);
                string destDir = destFile;

                if ((FileAttr & FileAttributes.Directory) != 0)
                {
                    #region Upload directory type sourceFile

                    List<string> allSrcFiles = new List<string>();
                    List<string> allSrcNames = new List<string>();

                    fileInterface.GetAllFileNamesInFolder(sourceFile, "*.*", allSrcFiles, allSrcNames);

                    if (allSrcFiles.Count > 0)
                    {
                        result = true;
                        // Only the length of the lowered parent is used in the Remove below; the
                        // lowercase copy is used for the comparison with each file's folder.
                        string sourcePathLower = sourcePath.ToLower();
                        
                        for (int i = 0; i < allSrcFiles.Count; ++i)
                        {
                            string sourceDir = Path.GetDirectoryName(allSrcFiles[i]).ToLower();
                            string fileName = Path.GetFileName(allSrcFiles[i]);
                            // Example: source \Flash\Data, so the base is \Flash. A file
                            // \Flash\Data\Sub\a.txt gives r = \Data\Sub and goes to
                            // <dest>\\Data\Sub\a.txt. The relative folders keep the device's case.
                            string r = Path.GetDirectoryName(allSrcFiles[i]).Remove(0, sourcePathLower.Length);
                            string dest = destDir + Path.DirectorySeparatorChar + r;

                            if( sourceDir != sourcePathLower)
                            {
                                // Local folders are created before the transfer because the
                                // receiving side is handed full file paths.
                                System.IO.Directory.CreateDirectory(dest);
                            }

                            // Ensures exactly one separator before the file name when r is empty
                            // or already ends with one.
                            if( !dest.EndsWith( Path.DirectorySeparatorChar.ToString()))
                            {
                                dest = dest + Path.DirectorySeparatorChar;
                            }
                            dest += fileName;

                            sourceList.Add(allSrcFiles[i]);
                            destList.Add(dest);
                        }
                    }

                    #endregion
                }
                else
                {
                    // A single device file is always accepted here; whether it transfers is left
                    // to the FileTransferDialog.
                    result = true;
                    string testUploadDestFile = destFile;

                    if(System.IO.Directory.Exists(destFile))
                    {
                        testUploadDestFile += Path.DirectorySeparatorChar + sourceFileName;
                    }
    
                    sourceList.Add(sourceFile);
                    destList.Add(testUploadDestFile);
                }
            }

            return result;
        }

        /// <summary>
        /// Expands every device source with ExpandUploadFileList and uploads the combined list.
        /// Entries that can't be expanded are skipped, and nothing happens when none can be.
        /// </summary>
        private void buttonUploadFiles_Click(object sender, EventArgs e)
        {
            String destFile = comboBoxUploadDestFile.Text;

            ComboBoxTextToFileList(comboBoxUploadSourceFiles, ufpSourceFiles);

            // With several sources the destination must be a folder, so it is created on the PC
            // first. A single source may name a file, so nothing is created then.
            if (!System.IO.Directory.Exists(comboBoxUploadDestFile.Text) &&
                 ufpSourceFiles.Count > 1)
            {
                System.IO.Directory.CreateDirectory(comboBoxUploadDestFile.Text);
            }

            AddDirectoryToComboItems(comboBoxUploadSourceFiles);
            AddDirectoryToComboItems(comboBoxUploadDestFile);

            List<string> sourceFiles = new List<String>();
            List<string> destFiles = new List<String>();

            for (int i = 0; i < ufpSourceFiles.Count; ++i)
            {
                List<string> srcExpanded;
                List<string> destExpanded;

                if (ExpandUploadFileList(ufpSourceFiles[i], destFile, out srcExpanded, out destExpanded))
                {
                    for(int j=0; j<srcExpanded.Count; j++)
                    {
                        sourceFiles.Add(srcExpanded[j]);
                        destFiles.Add(destExpanded[j]);
                    }
                }
            }

            if (sourceFiles.Count > 0)
            {
                #region Upload files
                buttonUploadFiles.Enabled = false;
                buttonUploadFiles.Visible = false;

                FileTransferDialog FileListForm = new FileTransferDialog();
                FileListForm.TransferType = TRANSFER_TYPE.UPLOAD;
                FileListForm.SourceFiles = sourceFiles;
                FileListForm.DestFiles = destFiles;
                // With Safe copy override checked, existing PC files are replaced without a
                // prompt.
                FileListForm.AskUserToOverwrite = !safeCopyOverrideToolStripMenuItem.Checked;
                FileListForm.TopLevel = false;
                FileListForm.FormBorderStyle = FormBorderStyle.None;
                FileListForm.Anchor =
                    AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                FileListForm.Parent = tabPageUploadFiles;
                FileListForm.Location = new Point(labelUploadingDescrip.Location.X,
                                                  labelUploadingDescrip.Location.Y);
                FileListForm.Show();

                FileListForm.TransferFiles();
                FileListForm.Close();

                buttonUploadFiles.Visible = true;
                buttonUploadFiles.Enabled = true;
                #endregion
            }
        }

        #endregion

        /// <summary>
        /// Tabs are matched by their Text, so renaming the "Directory List" tab would stop the tree
        /// from appearing. Entering the tab builds a fresh borderless CEFileTree filling the page
        /// and opened at the remembered folder. Leaving any other way saves its folder, then closes
        /// and disposes it.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Text == "Directory List")
            {
                CEFileTreeDlg = new CEFileTree();
                // The embedded tree browses rather than picks files.
                CEFileTreeDlg.SelectingFiles = false;
                CEFileTreeDlg.TopLevel = false;
                CEFileTreeDlg.FormBorderStyle = FormBorderStyle.None;
                CEFileTreeDlg.Anchor =
                    AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                CEFileTreeDlg.Parent = tabPageDirList;
                CEFileTreeDlg.Bounds = tabPageDirList.DisplayRectangle;
                CEFileTreeDlg.CurFolder = CEFileTreeFolder;
                CEFileTreeDlg.Show();
            }
            else
            {
                if (CEFileTreeDlg != null)
                {
                    CEFileTreeFolder = CEFileTreeDlg.CurFolder;
                    CEFileTreeDlg.Close();
                    CEFileTreeDlg.Dispose();
                    CEFileTreeDlg = null;
                }
            }
        }

        #region Connect / Disconnect


        /// <summary>
        /// Toggles the connection. The simulation mode is applied first on both paths. When
        /// connected it stops communication and restores the disconnected look. Otherwise it lists
        /// connections: none shows an error unless auto-connect is retrying, several let the user
        /// choose, and exactly one is used directly. If listing fails, StartComm is still attempted
        /// with no name shown.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            bool fConnected = false;

            fileInterface.IsConnected(out fConnected);

            if (checkBoxSimulation.Checked)
            {
                fileInterface.SimulationMode = TSFILEIO_SIMULATION_MODE.TSSM_FILE_LEVEL;
            }
            else
            {
                fileInterface.SimulationMode = TSFILEIO_SIMULATION_MODE.TSSM_OFF;
            }

            // Disconnecting also hides Finish Upgrade and disables every tab, so nothing can be
            // started without a device.
            if (fConnected)
            {
                fileInterface.StopComm();

                buttonConnect.Text = "Connect";
                buttonConnect.BackColor = colorConnectButtonNormal;
                buttonConnect.FlatAppearance.MouseOverBackColor = colorConnectButtonMouseOver;
                buttonConnect.FlatAppearance.MouseDownBackColor = colorConnectButtonDown;
                EnableTabPages(false);
                this.Text = winTitle;
                toolStripStatusLabelConnectedTo.Text = "Not Connected";
                toolStripStatusLabelConnectedToName.Text = "";
                EnableFinishUpgrade(false);
            }
            else
            {
                List<string> availableConnections = null;
                string connectionChosen = "";

                if (fileInterface.GetAvailableConnections(out availableConnections) ==
                    TSFILEIO_ERRORS.TSE_OK &&
                    availableConnections != null)
                {
                    if (availableConnections.Count == 0 &&
                        !bContinousTryOpen)
                    {
                        MessageBox.Show(this, "No devices available",
                                              "Error",
                                              System.Windows.Forms.MessageBoxButtons.OK,
                                              System.Windows.Forms.MessageBoxIcon.Hand);
                        return;
                    }

                    if (availableConnections.Count > 1)
                    {
                        ChooseConnection chooseForm = new ChooseConnection();
                        chooseForm.ListOfConnections = availableConnections;

                        // Cancelling the chooser leaves everything disconnected.
                        if (chooseForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        else
                        {
                            fileInterface.SetPreferredConnection(chooseForm.ConnectionChosen);
                            connectionChosen = chooseForm.ConnectionChosen;
                        }
                    }
                    else if (availableConnections.Count > 0)
                    {
                        fileInterface.SetPreferredConnection(availableConnections[0]);
                        connectionChosen = availableConnections[0];
                    }
                }
 
                // A failed StartComm changes nothing on screen and shows no message. In
                // auto-connect mode the timer simply tries again on its next tick.
                if (fileInterface.StartComm() == TSFILEIO_ERRORS.TSE_OK)
                {
                    buttonConnect.Text = "Disconnect";
                    buttonConnect.BackColor = colorDisconnectButtonNormal;
                    buttonConnect.FlatAppearance.MouseOverBackColor = colorDisconnectButtonMouseOver;
                    buttonConnect.FlatAppearance.MouseDownBackColor = colorDisconnectButtonDown;
                    EnableTabPages(true);
                    this.Text = winTitle + " (" + connectionChosen + ")";
                    toolStripStatusLabelConnectedTo.Text = "Connected to ";
                    toolStripStatusLabelConnectedToName.Text = connectionChosen;
                    TryEnableFinishUpgrade();
                }
            }
        }

        /// <summary>
        /// Switches the tab control and the direct children of each tab page. Enabling also enables
        /// buttons whose state the TryEnable methods manage; those are recomputed when a tab's
        /// Enter handler runs.
        /// </summary>
        private void EnableTabPages(bool enable)
        {
            tabControl1.Enabled = enable;
            foreach (TabPage tab in tabControl1.TabPages)
            {
                foreach (Control control in tab.Controls)
                {
                    control.Enabled = enable;
                }
            }
        }

        #endregion

        #region Finish Upgrade

        /// <summary>
        /// A request to show the button is overridden to hidden when the device doesn't support
        /// finishing an upgrade.
        /// </summary>
        private void EnableFinishUpgrade(bool bEnable)
        {
            if (!fileInterface.IsFinishUpgradeSupported())
            {
                bEnable = false;
            }

            buttonFinishUpgrade.Visible = bEnable;
            buttonFinishUpgrade.Enabled = bEnable;
        }

        /// <summary>
        /// Shows the button only if the device both supports and currently allows finishing the
        /// upgrade. The beep plays once until buttonFinishUpgrade_Click resets the flag.
        /// </summary>
        private void TryEnableFinishUpgrade()
        {
            bool bEnable = false;

            if (fileInterface.IsFinishUpgradeSupported())
            {
                bEnable = fileInterface.IsFinishUpgradeEnabled();
            }

            buttonFinishUpgrade.Visible = bEnable;
            buttonFinishUpgrade.Enabled = bEnable;

            if (bEnable && bBeepWhenUpgradeEnabled && !bUpgradeEnableBeeped)
            {
                SystemSounds.Beep.Play();
                bUpgradeEnableBeeped = true;
            }
        }

        /// <summary>
        /// Finishes the upgrade when the device allows it and restarts the device otherwise. It
        /// then calls buttonConnect_Click, which disconnects if the interface still reports a
        /// connection, or tries to reconnect if it doesn't.
        /// </summary>
        private void buttonFinishUpgrade_Click(object sender, EventArgs e)
        {
            if (fileInterface.IsFinishUpgradeEnabled())
            {
                fileInterface.FinishUpgrade();
            }
            else
            {
                fileInterface.Restart();
            }

            EnableFinishUpgrade(false);
            buttonConnect_Click(this, null);
            bUpgradeEnableBeeped = false;
        }

        #endregion

        /// <summary>
        /// Runs once before the form is shown. The tabs start disabled until Connect succeeds, the
        /// title is captured before any connection suffix, and the build date is the executable's
        /// last write time. Recent paths load from the ini next to the executable, and the argument
        /// -autoconnect (matched case-insensitively) starts a retry timer.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.TSFileTransfer;
            EnableTabPages(false);
            winTitle = this.Text;

            toolStripStatusLabelVersion.Text = System.Windows.Forms.Application.ProductVersion.ToString();

            FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            toolStripStatusLabelBuildDate.Text = fileInfo.LastWriteTime.ToShortDateString() + " " + fileInfo.LastWriteTime.ToShortTimeString();

            _tempSplashScreenFileName = GetTempFileName();
            // Default folder for splash bitmaps; LoadMRUItems may replace it with the saved value.
            _SplashScreenFilesDirectory = System.IO.Directory.GetCurrentDirectory();

            // Get config file from the application directory
            string configDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string iniFileName = System.IO.Path.Combine(configDir, "TSFileTransfer.ini");
            iniFile = new IniFile(iniFileName);

            LoadMRUItems();

            foreach (string arg in System.Environment.GetCommandLineArgs())
            {
                if (arg.ToLower() == "-autoconnect")
                {
                    bContinousTryOpen = true;

                    tryOpenTimer = new System.Windows.Forms.Timer();
                    // Tries to connect every 500 ms until a connection exists; see
                    // tryOpenTimer_Tick.
                    tryOpenTimer.Interval = 500;
                    tryOpenTimer.Tick += new EventHandler(tryOpenTimer_Tick);
                    tryOpenTimer.Enabled = true;
                }
            }

            // Keeps a copy of the menu icon and clears it, so the item starts without an icon and
            // safeCopyOverrideToolStripMenuItem_Click can show it while checked.
            _safeCopyOverrideBitmap = new Bitmap(safeCopyOverrideToolStripMenuItem.Image);
            safeCopyOverrideToolStripMenuItem.Image = null;
            {
                Bitmap bmp = new Bitmap(pictureBoxSafeCopyOverride.Image);
                // The colour of the top-left pixel becomes transparent, so the indicator blends
                // into the form background.
                bmp.MakeTransparent(bmp.GetPixel(0, 0));
                pictureBoxSafeCopyOverride.Image = new Bitmap(bmp);
            }
        }

        /// <summary>
        /// Stops the timer once a connection exists; otherwise it calls the same connect path the
        /// button uses. Several available devices still bring up the chooser on each attempt.
        /// </summary>
        private void tryOpenTimer_Tick(object sender, EventArgs e)
        {
            bool fConnected = false;

            fileInterface.IsConnected(out fConnected);

            if (fConnected)
            {
                tryOpenTimer.Enabled = false;
                return;
            }

            buttonConnect_Click(this, null);
        }
	
        /// <summary>
        /// Saves the recent paths and removes the splash preview temp file.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveMRUItems();

            // File.Delete refuses read-only files, so the flag is cleared first. The file exists
            // only if a splash image was ever received.
            if (_tempSplashScreenFileName != null)
            {
                if (File.Exists(_tempSplashScreenFileName))
                {
                    FileAttributes attr = File.GetAttributes(_tempSplashScreenFileName);

                    //remove the read-only flag from the attributes of the file.
                    File.SetAttributes(_tempSplashScreenFileName, attr & ~FileAttributes.ReadOnly);

                    File.Delete(_tempSplashScreenFileName);
                }
            }
        }


        #region Capture Screen
        /// <summary>
        /// Chooses the PC file a capture is saved to. The dialog starts in the folder of the
        /// current path. Because it already asks before reusing an existing file, picking one sets
        /// CaptureScreenFileHandling to overwrite so the upload doesn't ask again.
        /// </summary>
        private void buttonBrowseCaptureScreenDestFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = ".bmp";
            dlg.Filter = "BMP files (*.bmp)|*.bmp|JPG files (*.jpg)|*.jpg|PNG files (*.png)|*.png|All files (*.*)|*.*";
 
            string dir = "";

            List<string> listFiles = new List<string>();

            ComboBoxTextToFileList(comboBoxCaptureScreenDestFile, listFiles);

            if (listFiles.Count > 0)
            {
                dir = System.IO.Path.GetDirectoryName(listFiles[0]);
            }

            dlg.InitialDirectory = dir;
            CaptureScreenFileHandling = OverwriteFileForm.eOverwriteFileHandling.none;
 
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                comboBoxCaptureScreenDestFile.Text = dlg.FileName;
                AddDirectoryToComboItems(comboBoxCaptureScreenDestFile);
                buttonUploadCaptureScreen.Enabled = (comboBoxCaptureScreenDestFile.Text != "");

                if (File.Exists(comboBoxCaptureScreenDestFile.Text))
                {
                    CaptureScreenFileHandling = OverwriteFileForm.eOverwriteFileHandling.overwrite;
                }
            }
        }
 
        /// <summary>
        /// Maps the extension, case-insensitively, to a GDI+ format. Anything unlisted, including
        /// ".tif", falls back to BMP. Example: "shot.JPEG" gives Jpeg.
        /// </summary>
        private System.Drawing.Imaging.ImageFormat GetImageFormat(string filename)
        {
            System.Drawing.Imaging.ImageFormat imgForm = System.Drawing.Imaging.ImageFormat.Bmp;
            string extension = System.IO.Path.GetExtension(filename).ToLower();

            if (extension == ".bmp")
            {
                imgForm = System.Drawing.Imaging.ImageFormat.Bmp;
            }
            else if (extension == ".jpg" ||
                     extension == ".jpeg")
            {
                imgForm = System.Drawing.Imaging.ImageFormat.Jpeg;
            }
            else if (extension == ".png")
            {
                imgForm = System.Drawing.Imaging.ImageFormat.Png;
            }
            else if (extension == ".gif")
            {
                imgForm = System.Drawing.Imaging.ImageFormat.Gif;
            }
            else if (extension == ".tiff")
            {
                imgForm = System.Drawing.Imaging.ImageFormat.Tiff;
            }
            else if (extension == ".wmf")
            {
                imgForm = System.Drawing.Imaging.ImageFormat.Wmf;
            }

            return imgForm;
        }

        /// <summary>
        /// Captures the device screen into the chosen PC file, previews it, and converts it to the
        /// file's format when that isn't BMP.
        /// </summary>
        private void buttonUploadCaptureScreen_Click(object sender, EventArgs e)
		{

            if (comboBoxCaptureScreenDestFile.Text != "")
            {
                AddDirectoryToComboItems(comboBoxCaptureScreenDestFile);

                string DestFile = comboBoxCaptureScreenDestFile.Text;
                string directory = System.IO.Path.GetDirectoryName(DestFile);

                // Auto-increment never uses the plain name. Example: C:\shots\screen.png tries
                // "screen - 1.png", "screen - 2.png", … and keeps the first that doesn't exist. If
                // all 9999 exist, DestFile stays at "screen - 9999.png" and the overwrite prompt
                // below applies.
                if (checkBoxAutoIncrementCaptureScreenFileNames.Checked)
                {
                    string baseFileName = System.IO.Path.GetFileNameWithoutExtension(DestFile);

                    for (int i = 1; i < 10000; ++i)
                    {
                        string increment = baseFileName;
                        increment += " - " + i.ToString();
                        increment += System.IO.Path.GetExtension(DestFile);

                        DestFile = directory + 
                                   System.IO.Path.DirectorySeparatorChar +
                                   increment;

                        if (!System.IO.File.Exists(DestFile))
                        {
                            break;
                        }
                    }
                }
                
                // Yes overwrites. No reopens the browse dialog and uses whatever the combo holds
                // afterwards, which is unchanged if that dialog is cancelled. Cancel abandons the
                // capture.
                if ( System.IO.File.Exists(DestFile) &&
                    CaptureScreenFileHandling == OverwriteFileForm.eOverwriteFileHandling.none)
                {
                    switch (MessageBox.Show(DestFile + " already exists\r\nOverwrite the file?",
                                            "Error",
                                            MessageBoxButtons.YesNoCancel,
                                            MessageBoxIcon.Error))
                    {
                        case DialogResult.Yes:
                            // do nothing
                            break;
                        case DialogResult.No:
                            buttonBrowseCaptureScreenDestFile_Click(this, null);
                            DestFile = comboBoxCaptureScreenDestFile.Text;
                            break;
                        case DialogResult.Cancel:
                            return;
                    }
                }

				// The one-time overwrite permission from browsing is used up by this capture.
				CaptureScreenFileHandling = OverwriteFileForm.eOverwriteFileHandling.none;
				string sourceFile = DestFile;
				bool bmp = (System.IO.Path.GetExtension(DestFile).ToLower() == ".bmp");

				// The device writes a BMP, so for other formats it captures into a temp .bmp that
				// is converted and then deleted.
				if (!bmp)
				{
					sourceFile = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".bmp";
				}

                if ((fileInterface.CaptureScreen(sourceFile)) == TSFILEIO_ERRORS.TSE_OK)
                {
                    pictureBoxScreenCapture.SizeMode = PictureBoxSizeMode.StretchImage;
                    pictureBoxScreenCapture.Load(sourceFile);

                    // The box keeps its height and takes its width from the image's aspect ratio,
                    // then is centred in the tab. Example: a 320x240 capture in the 198-pixel-high
                    // box gives width 264 and x = (701 - 264) / 2 = 218.
                    double aspectRatio = (double)pictureBoxScreenCapture.Image.Width / (double)pictureBoxScreenCapture.Image.Height;

                    pictureBoxScreenCapture.Width = System.Convert.ToInt32(pictureBoxScreenCapture.Height * aspectRatio);
                    pictureBoxScreenCapture.Location = new Point(tabPageCaptureScreen.ClientRectangle.Left + (tabPageCaptureScreen.ClientRectangle.Width - pictureBoxScreenCapture.Width) / 2, pictureBoxScreenCapture.Location.Y);

                    if (!bmp)
                    {
						// Convert to desired format.
                        Bitmap bitmap = new Bitmap(pictureBoxScreenCapture.Image);
                        bitmap.Save(DestFile, GetImageFormat(DestFile));
                    }
                }

                // The temp BMP is removed whether or not the capture succeeded.
                if (!bmp)
                {
                    File.Delete(sourceFile);
                }
            }
        }
        #endregion

        #region Picture Box Form
        /// <summary>
        /// Opens a copy of the preview at full size in a PictureBoxForm, or brings the open viewer
        /// forward, so only one exists at a time.
        /// </summary>
        private void pictureBoxScreenCapture_DoubleClick(object sender, EventArgs e)
        {
            if (pictureBoxScreenCapture.Image != null)
            {
                if (pictureBoxForm == null)
                {
                    pictureBoxForm = new PictureBoxForm(new Bitmap(pictureBoxScreenCapture.Image));
                    pictureBoxForm.FormClosedHandler += new PictureBoxForm.ClosedEventHandler(pictureBoxForm_FormClosed);
                    pictureBoxForm.Show();
                }
                else
                {
                    pictureBoxForm.BringToFront();
                }
            }
        }

        private void pictureBoxForm_FormClosed(object sender)
        {
            pictureBoxForm = null;
        }
        #endregion

        #region Accelerator Keys

        /// <summary>
        /// KeyPreview is set, so these shortcuts work whichever control has focus. They act only
        /// with Ctrl held and a device connected. Ctrl+Q is accepted but does nothing.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            bool fConnected = false;

            fileInterface.IsConnected(out fConnected);

            if (e.Control)
            {
                if (fConnected)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Q:
                            break;
                        case Keys.R:
                            // Ctrl+R runs a text script chosen on the PC and then rechecks Finish
                            // Upgrade, since a script may have sent upgrade files.
                            OpenFileDialog script = new OpenFileDialog();
                            script.DefaultExt = ".txt";
                            script.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";

                            if (script.ShowDialog() != DialogResult.OK)
                            {
                                break;
                            }

                            RunScript runDlg = new RunScript();
                            // A line of an unknown transfer type aborts the script, not the program.
                            try
                            {
                                runDlg.Run(script.FileName);
                            }
                            catch (ArgumentException ex)
                            {
                                MessageBox.Show(ex.Message, "Script Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            TryEnableFinishUpgrade();
                            break;
                        case Keys.P:
                            // After a confirmed power-down or restart the connect handler runs,
                            // which disconnects if the interface still reports a connection.
                            PowerDownRestart powerDownRestartDlg = new PowerDownRestart();

                            if (powerDownRestartDlg.ShowDialog() != DialogResult.OK)
                            {
                                break;
                            }

                            buttonConnect_Click(this, null);
                            break;
                        case Keys.E:
                            EngineeringForm engineeringForm = new EngineeringForm();

                            if (engineeringForm.ShowDialog() != DialogResult.OK)
                            {
                                break;
                            }
                            break;
                        // Ctrl+U lets the user recheck Finish Upgrade by hand, for example after
                        // the device has finished processing files.
                        case Keys.U:
                            TryEnableFinishUpgrade();
                            break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The caption help button shows the same help text as the menu item.
        /// </summary>
        private void Form1_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            helpToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Lists the accelerator keys. The Directory List shortcuts are added only while that tab
        /// is selected, matched by its Text like tabControl1_SelectedIndexChanged.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelpForm helpForm = new HelpForm();

            helpForm.richTextBoxHelp.AppendText("Ctrl+P - display remote power down/reset dialog\n");
            helpForm.richTextBoxHelp.AppendText("Ctrl+R - run script\n");
            helpForm.richTextBoxHelp.AppendText("Ctrl+U - check for upgrade enabled\n");
            helpForm.richTextBoxHelp.AppendText("Note: A device must be connected");

            // check if the directory list tab is selected
            if (tabControl1.SelectedTab.Text == "Directory List")
            {
                helpForm.richTextBoxHelp.AppendText("\n\nThe Directory List supports the following shortcuts in the file list view\n");
                helpForm.richTextBoxHelp.AppendText("Ctrl+A - select all files\n");
                helpForm.richTextBoxHelp.AppendText("Ctrl+D - deselect all files\n");
                helpForm.richTextBoxHelp.AppendText("Ctrl+C - copy selected files to local clipboard\n");
                helpForm.richTextBoxHelp.AppendText("Ctrl+V - paste local clipboard files\n");
                helpForm.richTextBoxHelp.AppendText("Delete - delete selected files\n");
            }

            helpForm.ShowDialog();
        }

        /// <summary>
        /// Fills the About box from the running assembly and its resources. TSFileIO.dll is looked
        /// up by a relative name, so it is resolved against the process's current directory.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.Text = winTitle;
            about.labelVersion.Text = System.Windows.Forms.Application.ProductVersion.ToString();

            FileInfo fileInfo = new FileInfo(Process.GetCurrentProcess().MainModule.FileName);

            //Get the version info of the entry assembly.
            FileVersionInfo myAssemblyInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);

            about.labelCopyright.Text = myAssemblyInfo.LegalCopyright;
            about.labelCompanyName.Text = System.Windows.Forms.Application.CompanyName;

            Icon icon = new Icon(TSFileTransfer.Properties.Resources.TSFileTransfer, new Size(48, 48));
            about.logoPictureBox.Image = icon.ToBitmap();
            about.textBoxDescription.Text = "TopScan upgrade and file transfer utility" + "\r\n\r\n";

            FileVersionInfo myInterfaceInfo = FileVersionInfo.GetVersionInfo("TSFileIO.dll");
            about.textBoxDescription.Text += "TSFileIO.dll: " + myInterfaceInfo.FileVersion +"\r\n";

            about.textBoxDescription.Text += "INI file support by Peter Holm\r\n";

            // MouseHook
            about.textBoxDescription.Text += "MouseHook support by Alex Morrow posted on StackOverflow\r\n";

            about.ShowDialog();
        }

        /// <summary>
        /// Locks the minimum size to the first layout; the window can grow but not shrink below it.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            this.MinimumSize = this.Size; // lock it
        }

        /// <summary>
        /// Maps the selected description back to its type, receives that type's device bitmap into
        /// the temp file and previews it. The box keeps its height and scales its width. Example: a
        /// 240x320 image in the 235-high box gives width 235 × 0.75 = 176.25, rounded to 176. If
        /// the device file can't be received, the preview is cleared and "&lt;device path&gt; not
        /// found" is shown.
        /// </summary>
        private void comboBoxSplashScreenTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            SplashScreenTypes splashType = (SplashScreenTypes)EnumHelper.EnumHelper.GetEnumFromDescription(comboBoxSplashScreenTypes.Text, typeof(SplashScreenTypes));

            string deviceFileName = _dictSplashScreenTypeToFileName[splashType].DeviceFileName;

            if (fileInterface.ReceiveFile(deviceFileName, _tempSplashScreenFileName) == TSFILEIO_ERRORS.TSE_OK)
            {
                labelSplashScreenNotFound.Visible = false;
                pictureBoxSplashScreen.SizeMode = PictureBoxSizeMode.StretchImage;
                pictureBoxSplashScreen.Load(_tempSplashScreenFileName);

                double aspectRatio = (double)pictureBoxSplashScreen.Image.Width / (double)pictureBoxSplashScreen.Image.Height;

                pictureBoxSplashScreen.Width = System.Convert.ToInt32(pictureBoxSplashScreen.Height * aspectRatio);
                pictureBoxSplashScreen.Location = new Point(tabPageSplashScreen.ClientRectangle.Left + (tabPageSplashScreen.ClientRectangle.Width - pictureBoxSplashScreen.Width) / 2, pictureBoxSplashScreen.Location.Y);                   
            }
            else
            {
                pictureBoxSplashScreen.Image = null;
                labelSplashScreenNotFound.Text = deviceFileName + " not found";
                labelSplashScreenNotFound.Visible = true;
            }
        }

        /// <summary>
        /// Replaces the selected splash image on the device with a PC bitmap. The file must be 8bpp
        /// indexed, 16bpp RGB565 or 24bpp RGB and exactly the type's width and height; every failed
        /// check is collected into one message. On a successful send the preview is refreshed, and
        /// Finish Upgrade becomes available.
        /// </summary>
        private void buttonChangeSplashScreen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Title = "Change " + comboBoxSplashScreenTypes.Text;

            dlg.DefaultExt = ".bmp";
            dlg.Filter = "BMP files (*.bmp)|*.bmp";
            dlg.InitialDirectory = _SplashScreenFilesDirectory;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The folder is remembered even if the bitmap is then rejected, so the next dialog
                // opens there.
                _SplashScreenFilesDirectory = Path.GetDirectoryName(dlg.FileName);

                try
                {
                    // Do a sanity test first
                    Bitmap bitmap = new Bitmap(dlg.FileName);
                    System.Drawing.Imaging.PixelFormat pixelFormat = bitmap.PixelFormat;
                    int width = bitmap.Width;
                    int height = bitmap.Height;

                    SplashScreenTypes splashType = (SplashScreenTypes)EnumHelper.EnumHelper.GetEnumFromDescription(comboBoxSplashScreenTypes.Text, typeof(SplashScreenTypes));

                    SplashScreenInfo info = _dictSplashScreenTypeToFileName[splashType]; 

                    // The bitmap is disposed before SendFile reads the same path, releasing the
                    // file that GDI+ keeps open while a Bitmap loaded from it is alive.
                    bitmap.Dispose();

                    bool okToDownload = true;
                    string errorMsg = "";

                    switch (pixelFormat)
                    {
                        case System.Drawing.Imaging.PixelFormat.Format16bppRgb565:
                        case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                        case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                            break;
                        default:
                            errorMsg += "The bitmap image\r\n" + dlg.FileName + "\r\nhas format " + pixelFormat.ToString() + "\r\nwhich is not supported\r\nPlease choose a file with 8, 16 or 24 bits per pixel\r\n";
                            okToDownload = false;
                            break;
                    }

                    // Width and height are checked separately, so a 320x240 file picked for a
                    // 240x320 type reports both mismatches.
                    if (width != info.Width)
                    {
                        errorMsg += "The bitmap image\r\n" + dlg.FileName + "\r\nhas width " + width.ToString() + "\r\nbut it needs to be " + info.Width.ToString() + "\r\n";
                        okToDownload = false;
                    }

                    if (height != info.Height)
                    {
                        errorMsg += "The bitmap image\r\n" + dlg.FileName + "\r\nhas height " + height.ToString() + "\r\nbut it needs to be " + info.Height.ToString() + "\r\n";
                        okToDownload = false;
                    }

                    if (okToDownload)
                    {
                        string deviceFileName = info.DeviceFileName;

                        if (fileInterface.SendFile(dlg.FileName, deviceFileName) == TSFILEIO_ERRORS.TSE_OK)
                        {
                            // Actual width/height may have changed if upgraded
                            comboBoxSplashScreenTypes_SelectedIndexChanged(this, System.EventArgs.Empty);

                            switch (splashType)
                            {
                                case SplashScreenTypes.LoadingSystem:
                                    // The actual splash screen won't change until this product file is updated
                                    DownloadUpdateLolFile();
                                    TryEnableFinishUpgrade();
                                    break;
                                default:
                                    // For the other types, sending the file is treated as enough
                                    // to offer Finish Upgrade. EnableFinishUpgrade still hides the
                                    // button if the device doesn't support it.
                                    EnableFinishUpgrade(true);
                                    break;
                            }

                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(errorMsg, "Bitmap Image File Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }                   
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("The bitmap image\r\n" + dlg.FileName + "\r\ncould not be changed\r\n" + ex.Message, "Bitmap Image File Error",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same single-viewer pattern as the capture preview, using its own field so both viewers
        /// can be open together.
        /// </summary>
        private void pictureBoxSplashScreen_DoubleClick(object sender, EventArgs e)
        {
            if (pictureBoxSplashScreen.Image != null)
            {
                if (pictureBoxSplashScreenForm == null)
                {
                    pictureBoxSplashScreenForm = new PictureBoxForm(new Bitmap(pictureBoxSplashScreen.Image));
                    pictureBoxSplashScreenForm.FormClosedHandler += new PictureBoxForm.ClosedEventHandler(pictureBoxSplashScreenForm_FormClosed);
                    pictureBoxSplashScreenForm.Show();
                }
                else
                {
                    pictureBoxSplashScreenForm.BringToFront();
                }
            }
        }

        private void pictureBoxSplashScreenForm_FormClosed(object sender)
        {
            pictureBoxSplashScreenForm = null;
        }

        private bool DownloadUpdateLolFile()
        {
            bool okFlag = true;

            string tempFileName = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".tmp";
            StreamWriter writer = new StreamWriter(tempFileName, false);

            writer.WriteLine("rm /lboot/LoadingSystemScreen_240x320.bak");
            writer.WriteLine("cp /lboot/LoadingSystemScreen_240x320.bmp /lboot/LoadingSystemScreen_240x320.bak");
            writer.WriteLine("rm /lboot/LoadingSystemScreen_240x320.bmp");
            writer.WriteLine("cp /yaffs_/LoadingSystemScreen_240x320.bmp /lboot/LoadingSystemScreen_240x320.bmp");
            writer.WriteLine("rm /yaffs_/update/update.lol");
            writer.WriteLine("reset");

            //Close Writer In-Memory Buffer
            writer.Close();
  
            // place this file in the update directory on the device
            string _lolFileOnDevice = "\\YAFFS_PART1\\update\\update.lol";
            TSFILEIO_ERRORS result = fileInterface.SendFile(tempFileName, _lolFileOnDevice);

            if (result != TSFILEIO_ERRORS.TSE_OK)
            {
                okFlag = false;
            }

            File.Delete(tempFileName);

            return okFlag;
        }

        /// <summary>
        /// CheckOnClick flips Checked before Click is raised, so this reads the new state. Checked
        /// shows the menu icon plus the on-form icon and label. It also makes the TopPass upgrade
        /// skip the backup offer and makes the other transfers overwrite without asking.
        /// </summary>
        private void safeCopyOverrideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            safeCopyOverrideToolStripMenuItem.Image = safeCopyOverrideToolStripMenuItem.Checked ? _safeCopyOverrideBitmap : null;
            pictureBoxSafeCopyOverride.Visible = safeCopyOverrideToolStripMenuItem.Checked;
            labelSafeCopyOverride.Visible = safeCopyOverrideToolStripMenuItem.Checked;
        }
        #endregion
    }
}
