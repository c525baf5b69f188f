namespace TSFileTransfer
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDone = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageUpgradeTopPass = new System.Windows.Forms.TabPage();
            this.comboBoxTopPassDestDirectory = new System.Windows.Forms.ComboBox();
            this.comboBoxTopPassDirectory = new System.Windows.Forms.ComboBox();
            this.labelUpgradeTopPassDestFileName = new System.Windows.Forms.Label();
            this.labelUpgradeTopPassToDescrip = new System.Windows.Forms.Label();
            this.labelUpgradeTopPassSourceFileName = new System.Windows.Forms.Label();
            this.labelUpgradingTopPassDescrip = new System.Windows.Forms.Label();
            this.buttonDownloadTopPass = new System.Windows.Forms.Button();
            this.buttonBrowseDestDirectory = new System.Windows.Forms.Button();
            this.labelTopPassDestDirectory = new System.Windows.Forms.Label();
            this.buttonBrowseTopPassDirectory = new System.Windows.Forms.Button();
            this.labelTopPassDirectory = new System.Windows.Forms.Label();
            this.tabPageUpgradeMicrolabMobile = new System.Windows.Forms.TabPage();
            this.comboBoxUpgradeAppDestDir = new System.Windows.Forms.ComboBox();
            this.comboBoxUpgradeAppSourceDir = new System.Windows.Forms.ComboBox();
            this.labelUpgradeAppDestFileName = new System.Windows.Forms.Label();
            this.labelUpgradeAppToDescrip = new System.Windows.Forms.Label();
            this.labelUpgradeAppSourceFileName = new System.Windows.Forms.Label();
            this.labelUpgradingAppDescrip = new System.Windows.Forms.Label();
            this.buttonDownloadApp = new System.Windows.Forms.Button();
            this.buttonBrowseUpgradeAppDestDir = new System.Windows.Forms.Button();
            this.buttonBrowseUpgradeAppSourceDir = new System.Windows.Forms.Button();
            this.labelUpgradeAppDestDirDescrip = new System.Windows.Forms.Label();
            this.labelUpgradeAppSourceDirDescrip = new System.Windows.Forms.Label();
            this.tabPageUpgradeSOCs = new System.Windows.Forms.TabPage();
            this.comboBoxSOCFirmwareDestFile = new System.Windows.Forms.ComboBox();
            this.comboBoxSOCFirmwareSourceFiles = new System.Windows.Forms.ComboBox();
            this.buttonDownloadSOCFirmware = new System.Windows.Forms.Button();
            this.labelDownloadingSOCDestFile = new System.Windows.Forms.Label();
            this.labelDownloadingSOCToDescrip = new System.Windows.Forms.Label();
            this.labelDownloadingSOCSourceFile = new System.Windows.Forms.Label();
            this.labelDownloadingSOCSourceFileDescrip = new System.Windows.Forms.Label();
            this.buttonBrowseSOCFirmwareDestFile = new System.Windows.Forms.Button();
            this.labelSOCFirmwareDest = new System.Windows.Forms.Label();
            this.buttonBrowseSOCFirmwareSourceFile = new System.Windows.Forms.Button();
            this.labelSOCFirmareSource = new System.Windows.Forms.Label();
            this.tabPageDownloadFiles = new System.Windows.Forms.TabPage();
            this.buttonStopDownloadFiles = new System.Windows.Forms.Button();
            this.labelDownloadFilesOverallProgress = new System.Windows.Forms.Label();
            this.progressBarOverallDownloadFiles = new System.Windows.Forms.ProgressBar();
            this.progressBarDownloadFiles = new System.Windows.Forms.ProgressBar();
            this.comboBoxDestFile = new System.Windows.Forms.ComboBox();
            this.comboBoxSourceFiles = new System.Windows.Forms.ComboBox();
            this.labelDownloadFilesDestFileName = new System.Windows.Forms.Label();
            this.labelDownloadFilesToDescrip = new System.Windows.Forms.Label();
            this.labelDownloadFilesSourceFileName = new System.Windows.Forms.Label();
            this.labelDownloadingFilesDescrip = new System.Windows.Forms.Label();
            this.buttonDownloadFiles = new System.Windows.Forms.Button();
            this.buttonBrowseDestFileOrFolder = new System.Windows.Forms.Button();
            this.labelDestFiles = new System.Windows.Forms.Label();
            this.buttonBrowseSourceFiles = new System.Windows.Forms.Button();
            this.labelSourceFiles = new System.Windows.Forms.Label();
            this.tabPageUploadFiles = new System.Windows.Forms.TabPage();
            this.comboBoxUploadDestFile = new System.Windows.Forms.ComboBox();
            this.comboBoxUploadSourceFiles = new System.Windows.Forms.ComboBox();
            this.labelUploadingToFileName = new System.Windows.Forms.Label();
            this.labelUploadToDescrip = new System.Windows.Forms.Label();
            this.labelUploadingFileName = new System.Windows.Forms.Label();
            this.labelUploadingDescrip = new System.Windows.Forms.Label();
            this.buttonUploadFiles = new System.Windows.Forms.Button();
            this.buttonBrowseUploadDestFile = new System.Windows.Forms.Button();
            this.labelUploadDestFilesDescrip = new System.Windows.Forms.Label();
            this.buttonBrowseUploadSourceFiles = new System.Windows.Forms.Button();
            this.labelUploadSourceFilesDescrip = new System.Windows.Forms.Label();
            this.tabPageDirList = new System.Windows.Forms.TabPage();
            this.tabPageCaptureScreen = new System.Windows.Forms.TabPage();
            this.comboBoxCaptureScreenDestFile = new System.Windows.Forms.ComboBox();
            this.checkBoxAutoIncrementCaptureScreenFileNames = new System.Windows.Forms.CheckBox();
            this.pictureBoxScreenCapture = new System.Windows.Forms.PictureBox();
            this.buttonUploadCaptureScreen = new System.Windows.Forms.Button();
            this.buttonBrowseCaptureScreenDestFile = new System.Windows.Forms.Button();
            this.labelCaptureScreenDestFile = new System.Windows.Forms.Label();
            this.tabPageSplashScreen = new System.Windows.Forms.TabPage();
            this.labelSplashScreenNotFound = new System.Windows.Forms.Label();
            this.pictureBoxSplashScreen = new System.Windows.Forms.PictureBox();
            this.buttonChangeSplashScreen = new System.Windows.Forms.Button();
            this.comboBoxSplashScreenTypes = new System.Windows.Forms.ComboBox();
            this.tabPageVersions = new System.Windows.Forms.TabPage();
            this.listViewVersions = new System.Windows.Forms.ListView();
            this.checkBoxSimulation = new System.Windows.Forms.CheckBox();
            this.buttonFinishUpgrade = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelVersionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelBuildDateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelBuildDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.safeCopyOverrideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabelConnectedTo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelConnectedToName = new System.Windows.Forms.ToolStripStatusLabel();
            this.pictureBoxSafeCopyOverride = new System.Windows.Forms.PictureBox();
            this.labelSafeCopyOverride = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageUpgradeTopPass.SuspendLayout();
            this.tabPageUpgradeMicrolabMobile.SuspendLayout();
            this.tabPageUpgradeSOCs.SuspendLayout();
            this.tabPageDownloadFiles.SuspendLayout();
            this.tabPageUploadFiles.SuspendLayout();
            this.tabPageCaptureScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScreenCapture)).BeginInit();
            this.tabPageSplashScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSplashScreen)).BeginInit();
            this.tabPageVersions.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSafeCopyOverride)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonConnect
            // 
            this.buttonConnect.BackColor = System.Drawing.Color.Lime;
            this.buttonConnect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Green;
            this.buttonConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConnect.Location = new System.Drawing.Point(3, 12);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(87, 29);
            this.buttonConnect.TabIndex = 0;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = false;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDone.BackColor = System.Drawing.Color.LightCoral;
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Crimson;
            this.buttonDone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.buttonDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDone.Location = new System.Drawing.Point(655, 12);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(75, 29);
            this.buttonDone.TabIndex = 1;
            this.buttonDone.Text = "Done";
            this.buttonDone.UseVisualStyleBackColor = false;
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageUpgradeTopPass);
            this.tabControl1.Controls.Add(this.tabPageUpgradeMicrolabMobile);
            this.tabControl1.Controls.Add(this.tabPageUpgradeSOCs);
            this.tabControl1.Controls.Add(this.tabPageDownloadFiles);
            this.tabControl1.Controls.Add(this.tabPageUploadFiles);
            this.tabControl1.Controls.Add(this.tabPageDirList);
            this.tabControl1.Controls.Add(this.tabPageCaptureScreen);
            this.tabControl1.Controls.Add(this.tabPageSplashScreen);
            this.tabControl1.Controls.Add(this.tabPageVersions);
            this.tabControl1.Location = new System.Drawing.Point(12, 47);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(709, 328);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageUpgradeTopPass
            // 
            this.tabPageUpgradeTopPass.BackColor = System.Drawing.Color.White;
            this.tabPageUpgradeTopPass.Controls.Add(this.comboBoxTopPassDestDirectory);
            this.tabPageUpgradeTopPass.Controls.Add(this.comboBoxTopPassDirectory);
            this.tabPageUpgradeTopPass.Controls.Add(this.labelUpgradeTopPassDestFileName);
            this.tabPageUpgradeTopPass.Controls.Add(this.labelUpgradeTopPassToDescrip);
            this.tabPageUpgradeTopPass.Controls.Add(this.labelUpgradeTopPassSourceFileName);
            this.tabPageUpgradeTopPass.Controls.Add(this.labelUpgradingTopPassDescrip);
            this.tabPageUpgradeTopPass.Controls.Add(this.buttonDownloadTopPass);
            this.tabPageUpgradeTopPass.Controls.Add(this.buttonBrowseDestDirectory);
            this.tabPageUpgradeTopPass.Controls.Add(this.labelTopPassDestDirectory);
            this.tabPageUpgradeTopPass.Controls.Add(this.buttonBrowseTopPassDirectory);
            this.tabPageUpgradeTopPass.Controls.Add(this.labelTopPassDirectory);
            this.tabPageUpgradeTopPass.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpgradeTopPass.Name = "tabPageUpgradeTopPass";
            this.tabPageUpgradeTopPass.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpgradeTopPass.Size = new System.Drawing.Size(701, 302);
            this.tabPageUpgradeTopPass.TabIndex = 0;
            this.tabPageUpgradeTopPass.Text = "Upgrade TopPass";
            this.tabPageUpgradeTopPass.UseVisualStyleBackColor = true;
            this.tabPageUpgradeTopPass.Enter += new System.EventHandler(this.tabPageUpgradeTopPass_Enter);
            // 
            // comboBoxTopPassDestDirectory
            // 
            this.comboBoxTopPassDestDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTopPassDestDirectory.FormattingEnabled = true;
            this.comboBoxTopPassDestDirectory.Location = new System.Drawing.Point(11, 84);
            this.comboBoxTopPassDestDirectory.Name = "comboBoxTopPassDestDirectory";
            this.comboBoxTopPassDestDirectory.Size = new System.Drawing.Size(626, 21);
            this.comboBoxTopPassDestDirectory.TabIndex = 18;
            this.comboBoxTopPassDestDirectory.TextUpdate += new System.EventHandler(this.comboBoxTopPassDestDirectory_TextUpdate);
            // 
            // comboBoxTopPassDirectory
            // 
            this.comboBoxTopPassDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTopPassDirectory.FormattingEnabled = true;
            this.comboBoxTopPassDirectory.Location = new System.Drawing.Point(11, 34);
            this.comboBoxTopPassDirectory.Name = "comboBoxTopPassDirectory";
            this.comboBoxTopPassDirectory.Size = new System.Drawing.Size(626, 21);
            this.comboBoxTopPassDirectory.TabIndex = 17;
            this.comboBoxTopPassDirectory.TextUpdate += new System.EventHandler(this.comboBoxTopPassDirectory_TextUpdate);
            // 
            // labelUpgradeTopPassDestFileName
            // 
            this.labelUpgradeTopPassDestFileName.AutoSize = true;
            this.labelUpgradeTopPassDestFileName.Location = new System.Drawing.Point(8, 185);
            this.labelUpgradeTopPassDestFileName.Name = "labelUpgradeTopPassDestFileName";
            this.labelUpgradeTopPassDestFileName.Size = new System.Drawing.Size(59, 13);
            this.labelUpgradeTopPassDestFileName.TabIndex = 16;
            this.labelUpgradeTopPassDestFileName.Text = "<SOM file>";
            this.labelUpgradeTopPassDestFileName.Visible = false;
            // 
            // labelUpgradeTopPassToDescrip
            // 
            this.labelUpgradeTopPassToDescrip.AutoSize = true;
            this.labelUpgradeTopPassToDescrip.Location = new System.Drawing.Point(8, 163);
            this.labelUpgradeTopPassToDescrip.Name = "labelUpgradeTopPassToDescrip";
            this.labelUpgradeTopPassToDescrip.Size = new System.Drawing.Size(20, 13);
            this.labelUpgradeTopPassToDescrip.TabIndex = 15;
            this.labelUpgradeTopPassToDescrip.Text = "To";
            this.labelUpgradeTopPassToDescrip.Visible = false;
            // 
            // labelUpgradeTopPassSourceFileName
            // 
            this.labelUpgradeTopPassSourceFileName.AutoSize = true;
            this.labelUpgradeTopPassSourceFileName.Location = new System.Drawing.Point(8, 141);
            this.labelUpgradeTopPassSourceFileName.Name = "labelUpgradeTopPassSourceFileName";
            this.labelUpgradeTopPassSourceFileName.Size = new System.Drawing.Size(49, 13);
            this.labelUpgradeTopPassSourceFileName.TabIndex = 14;
            this.labelUpgradeTopPassSourceFileName.Text = "<PC file>";
            this.labelUpgradeTopPassSourceFileName.Visible = false;
            // 
            // labelUpgradingTopPassDescrip
            // 
            this.labelUpgradingTopPassDescrip.AutoSize = true;
            this.labelUpgradingTopPassDescrip.Location = new System.Drawing.Point(8, 119);
            this.labelUpgradingTopPassDescrip.Name = "labelUpgradingTopPassDescrip";
            this.labelUpgradingTopPassDescrip.Size = new System.Drawing.Size(69, 13);
            this.labelUpgradingTopPassDescrip.TabIndex = 13;
            this.labelUpgradingTopPassDescrip.Text = "Downloading";
            this.labelUpgradingTopPassDescrip.Visible = false;
            // 
            // buttonDownloadTopPass
            // 
            this.buttonDownloadTopPass.BackColor = System.Drawing.Color.PaleGreen;
            this.buttonDownloadTopPass.Enabled = false;
            this.buttonDownloadTopPass.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumSeaGreen;
            this.buttonDownloadTopPass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDownloadTopPass.Location = new System.Drawing.Point(259, 265);
            this.buttonDownloadTopPass.Name = "buttonDownloadTopPass";
            this.buttonDownloadTopPass.Size = new System.Drawing.Size(90, 31);
            this.buttonDownloadTopPass.TabIndex = 6;
            this.buttonDownloadTopPass.Text = "Download";
            this.buttonDownloadTopPass.UseVisualStyleBackColor = false;
            this.buttonDownloadTopPass.Click += new System.EventHandler(this.buttonDownloadTopPass_Click);
            // 
            // buttonBrowseDestDirectory
            // 
            this.buttonBrowseDestDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseDestDirectory.Enabled = false;
            this.buttonBrowseDestDirectory.Location = new System.Drawing.Point(643, 82);
            this.buttonBrowseDestDirectory.Name = "buttonBrowseDestDirectory";
            this.buttonBrowseDestDirectory.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseDestDirectory.TabIndex = 5;
            this.buttonBrowseDestDirectory.Text = "...";
            this.buttonBrowseDestDirectory.UseVisualStyleBackColor = true;
            this.buttonBrowseDestDirectory.Click += new System.EventHandler(this.buttonBrowseDestDirectory_Click);
            // 
            // labelTopPassDestDirectory
            // 
            this.labelTopPassDestDirectory.AutoSize = true;
            this.labelTopPassDestDirectory.Location = new System.Drawing.Point(8, 68);
            this.labelTopPassDestDirectory.Name = "labelTopPassDestDirectory";
            this.labelTopPassDestDirectory.Size = new System.Drawing.Size(148, 13);
            this.labelTopPassDestDirectory.TabIndex = 3;
            this.labelTopPassDestDirectory.Text = "Destination directory on SOM:";
            // 
            // buttonBrowseTopPassDirectory
            // 
            this.buttonBrowseTopPassDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseTopPassDirectory.Location = new System.Drawing.Point(643, 32);
            this.buttonBrowseTopPassDirectory.Name = "buttonBrowseTopPassDirectory";
            this.buttonBrowseTopPassDirectory.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseTopPassDirectory.TabIndex = 2;
            this.buttonBrowseTopPassDirectory.Text = "...";
            this.buttonBrowseTopPassDirectory.UseVisualStyleBackColor = true;
            this.buttonBrowseTopPassDirectory.Click += new System.EventHandler(this.buttonBrowseTopPassDirectory_Click);
            // 
            // labelTopPassDirectory
            // 
            this.labelTopPassDirectory.AutoSize = true;
            this.labelTopPassDirectory.Location = new System.Drawing.Point(8, 18);
            this.labelTopPassDirectory.Name = "labelTopPassDirectory";
            this.labelTopPassDirectory.Size = new System.Drawing.Size(127, 13);
            this.labelTopPassDirectory.TabIndex = 0;
            this.labelTopPassDirectory.Text = "TopPass directory on PC:";
            // 
            // tabPageUpgradeMicrolabMobile
            // 
            this.tabPageUpgradeMicrolabMobile.BackColor = System.Drawing.Color.White;
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.comboBoxUpgradeAppDestDir);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.comboBoxUpgradeAppSourceDir);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.labelUpgradeAppDestFileName);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.labelUpgradeAppToDescrip);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.labelUpgradeAppSourceFileName);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.labelUpgradingAppDescrip);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.buttonDownloadApp);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.buttonBrowseUpgradeAppDestDir);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.buttonBrowseUpgradeAppSourceDir);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.labelUpgradeAppDestDirDescrip);
            this.tabPageUpgradeMicrolabMobile.Controls.Add(this.labelUpgradeAppSourceDirDescrip);
            this.tabPageUpgradeMicrolabMobile.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpgradeMicrolabMobile.Name = "tabPageUpgradeMicrolabMobile";
            this.tabPageUpgradeMicrolabMobile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpgradeMicrolabMobile.Size = new System.Drawing.Size(701, 302);
            this.tabPageUpgradeMicrolabMobile.TabIndex = 1;
            this.tabPageUpgradeMicrolabMobile.Text = "Upgrade MicrolabMobile";
            this.tabPageUpgradeMicrolabMobile.UseVisualStyleBackColor = true;
            this.tabPageUpgradeMicrolabMobile.Enter += new System.EventHandler(this.tabPageUpgradeMicrolabMobile_Enter);
            // 
            // comboBoxUpgradeAppDestDir
            // 
            this.comboBoxUpgradeAppDestDir.FormattingEnabled = true;
            this.comboBoxUpgradeAppDestDir.Location = new System.Drawing.Point(11, 84);
            this.comboBoxUpgradeAppDestDir.Name = "comboBoxUpgradeAppDestDir";
            this.comboBoxUpgradeAppDestDir.Size = new System.Drawing.Size(525, 21);
            this.comboBoxUpgradeAppDestDir.TabIndex = 18;
            // 
            // comboBoxUpgradeAppSourceDir
            // 
            this.comboBoxUpgradeAppSourceDir.FormattingEnabled = true;
            this.comboBoxUpgradeAppSourceDir.Location = new System.Drawing.Point(11, 34);
            this.comboBoxUpgradeAppSourceDir.Name = "comboBoxUpgradeAppSourceDir";
            this.comboBoxUpgradeAppSourceDir.Size = new System.Drawing.Size(525, 21);
            this.comboBoxUpgradeAppSourceDir.TabIndex = 17;
            // 
            // labelUpgradeAppDestFileName
            // 
            this.labelUpgradeAppDestFileName.AutoSize = true;
            this.labelUpgradeAppDestFileName.Location = new System.Drawing.Point(8, 185);
            this.labelUpgradeAppDestFileName.Name = "labelUpgradeAppDestFileName";
            this.labelUpgradeAppDestFileName.Size = new System.Drawing.Size(59, 13);
            this.labelUpgradeAppDestFileName.TabIndex = 16;
            this.labelUpgradeAppDestFileName.Text = "<SOM file>";
            this.labelUpgradeAppDestFileName.Visible = false;
            // 
            // labelUpgradeAppToDescrip
            // 
            this.labelUpgradeAppToDescrip.AutoSize = true;
            this.labelUpgradeAppToDescrip.Location = new System.Drawing.Point(8, 163);
            this.labelUpgradeAppToDescrip.Name = "labelUpgradeAppToDescrip";
            this.labelUpgradeAppToDescrip.Size = new System.Drawing.Size(20, 13);
            this.labelUpgradeAppToDescrip.TabIndex = 15;
            this.labelUpgradeAppToDescrip.Text = "To";
            this.labelUpgradeAppToDescrip.Visible = false;
            // 
            // labelUpgradeAppSourceFileName
            // 
            this.labelUpgradeAppSourceFileName.AutoSize = true;
            this.labelUpgradeAppSourceFileName.Location = new System.Drawing.Point(8, 141);
            this.labelUpgradeAppSourceFileName.Name = "labelUpgradeAppSourceFileName";
            this.labelUpgradeAppSourceFileName.Size = new System.Drawing.Size(49, 13);
            this.labelUpgradeAppSourceFileName.TabIndex = 14;
            this.labelUpgradeAppSourceFileName.Text = "<PC file>";
            this.labelUpgradeAppSourceFileName.Visible = false;
            // 
            // labelUpgradingAppDescrip
            // 
            this.labelUpgradingAppDescrip.AutoSize = true;
            this.labelUpgradingAppDescrip.Location = new System.Drawing.Point(8, 119);
            this.labelUpgradingAppDescrip.Name = "labelUpgradingAppDescrip";
            this.labelUpgradingAppDescrip.Size = new System.Drawing.Size(69, 13);
            this.labelUpgradingAppDescrip.TabIndex = 13;
            this.labelUpgradingAppDescrip.Text = "Downloading";
            this.labelUpgradingAppDescrip.Visible = false;
            // 
            // buttonDownloadApp
            // 
            this.buttonDownloadApp.BackColor = System.Drawing.Color.PaleGreen;
            this.buttonDownloadApp.Enabled = false;
            this.buttonDownloadApp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumSeaGreen;
            this.buttonDownloadApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDownloadApp.Location = new System.Drawing.Point(259, 265);
            this.buttonDownloadApp.Name = "buttonDownloadApp";
            this.buttonDownloadApp.Size = new System.Drawing.Size(90, 31);
            this.buttonDownloadApp.TabIndex = 7;
            this.buttonDownloadApp.Text = "Download";
            this.buttonDownloadApp.UseVisualStyleBackColor = false;
            this.buttonDownloadApp.Click += new System.EventHandler(this.buttonDownloadApp_Click);
            // 
            // buttonBrowseUpgradeAppDestDir
            // 
            this.buttonBrowseUpgradeAppDestDir.Location = new System.Drawing.Point(549, 82);
            this.buttonBrowseUpgradeAppDestDir.Name = "buttonBrowseUpgradeAppDestDir";
            this.buttonBrowseUpgradeAppDestDir.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseUpgradeAppDestDir.TabIndex = 5;
            this.buttonBrowseUpgradeAppDestDir.Text = "...";
            this.buttonBrowseUpgradeAppDestDir.UseVisualStyleBackColor = true;
            this.buttonBrowseUpgradeAppDestDir.Click += new System.EventHandler(this.buttonBrowseUpgradeAppDestDir_Click);
            // 
            // buttonBrowseUpgradeAppSourceDir
            // 
            this.buttonBrowseUpgradeAppSourceDir.Location = new System.Drawing.Point(549, 32);
            this.buttonBrowseUpgradeAppSourceDir.Name = "buttonBrowseUpgradeAppSourceDir";
            this.buttonBrowseUpgradeAppSourceDir.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseUpgradeAppSourceDir.TabIndex = 2;
            this.buttonBrowseUpgradeAppSourceDir.Text = "...";
            this.buttonBrowseUpgradeAppSourceDir.UseVisualStyleBackColor = true;
            this.buttonBrowseUpgradeAppSourceDir.Click += new System.EventHandler(this.buttonBrowseUpgradeAppSourceDir_Click);
            // 
            // labelUpgradeAppDestDirDescrip
            // 
            this.labelUpgradeAppDestDirDescrip.AutoSize = true;
            this.labelUpgradeAppDestDirDescrip.Location = new System.Drawing.Point(8, 68);
            this.labelUpgradeAppDestDirDescrip.Name = "labelUpgradeAppDestDirDescrip";
            this.labelUpgradeAppDestDirDescrip.Size = new System.Drawing.Size(148, 13);
            this.labelUpgradeAppDestDirDescrip.TabIndex = 3;
            this.labelUpgradeAppDestDirDescrip.Text = "Destination directory on SOM:";
            // 
            // labelUpgradeAppSourceDirDescrip
            // 
            this.labelUpgradeAppSourceDirDescrip.AutoSize = true;
            this.labelUpgradeAppSourceDirDescrip.Location = new System.Drawing.Point(8, 18);
            this.labelUpgradeAppSourceDirDescrip.Name = "labelUpgradeAppSourceDirDescrip";
            this.labelUpgradeAppSourceDirDescrip.Size = new System.Drawing.Size(119, 13);
            this.labelUpgradeAppSourceDirDescrip.TabIndex = 0;
            this.labelUpgradeAppSourceDirDescrip.Text = "Source directory on PC:";
            // 
            // tabPageUpgradeSOCs
            // 
            this.tabPageUpgradeSOCs.BackColor = System.Drawing.Color.White;
            this.tabPageUpgradeSOCs.Controls.Add(this.comboBoxSOCFirmwareDestFile);
            this.tabPageUpgradeSOCs.Controls.Add(this.comboBoxSOCFirmwareSourceFiles);
            this.tabPageUpgradeSOCs.Controls.Add(this.buttonDownloadSOCFirmware);
            this.tabPageUpgradeSOCs.Controls.Add(this.labelDownloadingSOCDestFile);
            this.tabPageUpgradeSOCs.Controls.Add(this.labelDownloadingSOCToDescrip);
            this.tabPageUpgradeSOCs.Controls.Add(this.labelDownloadingSOCSourceFile);
            this.tabPageUpgradeSOCs.Controls.Add(this.labelDownloadingSOCSourceFileDescrip);
            this.tabPageUpgradeSOCs.Controls.Add(this.buttonBrowseSOCFirmwareDestFile);
            this.tabPageUpgradeSOCs.Controls.Add(this.labelSOCFirmwareDest);
            this.tabPageUpgradeSOCs.Controls.Add(this.buttonBrowseSOCFirmwareSourceFile);
            this.tabPageUpgradeSOCs.Controls.Add(this.labelSOCFirmareSource);
            this.tabPageUpgradeSOCs.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpgradeSOCs.Name = "tabPageUpgradeSOCs";
            this.tabPageUpgradeSOCs.Size = new System.Drawing.Size(701, 302);
            this.tabPageUpgradeSOCs.TabIndex = 5;
            this.tabPageUpgradeSOCs.Text = "Upgrade SOCs";
            this.tabPageUpgradeSOCs.UseVisualStyleBackColor = true;
            this.tabPageUpgradeSOCs.Enter += new System.EventHandler(this.tabPageUpgradeSOCs_Enter);
            // 
            // comboBoxSOCFirmwareDestFile
            // 
            this.comboBoxSOCFirmwareDestFile.FormattingEnabled = true;
            this.comboBoxSOCFirmwareDestFile.Location = new System.Drawing.Point(11, 84);
            this.comboBoxSOCFirmwareDestFile.Name = "comboBoxSOCFirmwareDestFile";
            this.comboBoxSOCFirmwareDestFile.Size = new System.Drawing.Size(525, 21);
            this.comboBoxSOCFirmwareDestFile.TabIndex = 29;
            // 
            // comboBoxSOCFirmwareSourceFiles
            // 
            this.comboBoxSOCFirmwareSourceFiles.FormattingEnabled = true;
            this.comboBoxSOCFirmwareSourceFiles.Location = new System.Drawing.Point(11, 34);
            this.comboBoxSOCFirmwareSourceFiles.Name = "comboBoxSOCFirmwareSourceFiles";
            this.comboBoxSOCFirmwareSourceFiles.Size = new System.Drawing.Size(525, 21);
            this.comboBoxSOCFirmwareSourceFiles.TabIndex = 28;
            // 
            // buttonDownloadSOCFirmware
            // 
            this.buttonDownloadSOCFirmware.BackColor = System.Drawing.Color.PaleGreen;
            this.buttonDownloadSOCFirmware.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumSeaGreen;
            this.buttonDownloadSOCFirmware.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDownloadSOCFirmware.Location = new System.Drawing.Point(259, 265);
            this.buttonDownloadSOCFirmware.Name = "buttonDownloadSOCFirmware";
            this.buttonDownloadSOCFirmware.Size = new System.Drawing.Size(90, 31);
            this.buttonDownloadSOCFirmware.TabIndex = 27;
            this.buttonDownloadSOCFirmware.Text = "Download";
            this.buttonDownloadSOCFirmware.UseVisualStyleBackColor = false;
            this.buttonDownloadSOCFirmware.Click += new System.EventHandler(this.buttonDownloadSOCFirmware_Click);
            // 
            // labelDownloadingSOCDestFile
            // 
            this.labelDownloadingSOCDestFile.AutoSize = true;
            this.labelDownloadingSOCDestFile.Location = new System.Drawing.Point(8, 185);
            this.labelDownloadingSOCDestFile.Name = "labelDownloadingSOCDestFile";
            this.labelDownloadingSOCDestFile.Size = new System.Drawing.Size(59, 13);
            this.labelDownloadingSOCDestFile.TabIndex = 26;
            this.labelDownloadingSOCDestFile.Text = "<SOM file>";
            this.labelDownloadingSOCDestFile.Visible = false;
            // 
            // labelDownloadingSOCToDescrip
            // 
            this.labelDownloadingSOCToDescrip.AutoSize = true;
            this.labelDownloadingSOCToDescrip.Location = new System.Drawing.Point(8, 163);
            this.labelDownloadingSOCToDescrip.Name = "labelDownloadingSOCToDescrip";
            this.labelDownloadingSOCToDescrip.Size = new System.Drawing.Size(20, 13);
            this.labelDownloadingSOCToDescrip.TabIndex = 25;
            this.labelDownloadingSOCToDescrip.Text = "To";
            this.labelDownloadingSOCToDescrip.Visible = false;
            // 
            // labelDownloadingSOCSourceFile
            // 
            this.labelDownloadingSOCSourceFile.AutoSize = true;
            this.labelDownloadingSOCSourceFile.Location = new System.Drawing.Point(8, 141);
            this.labelDownloadingSOCSourceFile.Name = "labelDownloadingSOCSourceFile";
            this.labelDownloadingSOCSourceFile.Size = new System.Drawing.Size(49, 13);
            this.labelDownloadingSOCSourceFile.TabIndex = 24;
            this.labelDownloadingSOCSourceFile.Text = "<PC file>";
            this.labelDownloadingSOCSourceFile.Visible = false;
            // 
            // labelDownloadingSOCSourceFileDescrip
            // 
            this.labelDownloadingSOCSourceFileDescrip.AutoSize = true;
            this.labelDownloadingSOCSourceFileDescrip.Location = new System.Drawing.Point(8, 119);
            this.labelDownloadingSOCSourceFileDescrip.Name = "labelDownloadingSOCSourceFileDescrip";
            this.labelDownloadingSOCSourceFileDescrip.Size = new System.Drawing.Size(69, 13);
            this.labelDownloadingSOCSourceFileDescrip.TabIndex = 23;
            this.labelDownloadingSOCSourceFileDescrip.Text = "Downloading";
            this.labelDownloadingSOCSourceFileDescrip.Visible = false;
            // 
            // buttonBrowseSOCFirmwareDestFile
            // 
            this.buttonBrowseSOCFirmwareDestFile.Enabled = false;
            this.buttonBrowseSOCFirmwareDestFile.Location = new System.Drawing.Point(550, 82);
            this.buttonBrowseSOCFirmwareDestFile.Name = "buttonBrowseSOCFirmwareDestFile";
            this.buttonBrowseSOCFirmwareDestFile.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseSOCFirmwareDestFile.TabIndex = 22;
            this.buttonBrowseSOCFirmwareDestFile.Text = "...";
            this.buttonBrowseSOCFirmwareDestFile.UseVisualStyleBackColor = true;
            this.buttonBrowseSOCFirmwareDestFile.Click += new System.EventHandler(this.buttonBrowseSOCFirmwareDestFile_Click);
            // 
            // labelSOCFirmwareDest
            // 
            this.labelSOCFirmwareDest.AutoSize = true;
            this.labelSOCFirmwareDest.Location = new System.Drawing.Point(8, 68);
            this.labelSOCFirmwareDest.Name = "labelSOCFirmwareDest";
            this.labelSOCFirmwareDest.Size = new System.Drawing.Size(176, 13);
            this.labelSOCFirmwareDest.TabIndex = 20;
            this.labelSOCFirmwareDest.Text = "Destination file or directory on SOM:";
            // 
            // buttonBrowseSOCFirmwareSourceFile
            // 
            this.buttonBrowseSOCFirmwareSourceFile.Location = new System.Drawing.Point(550, 32);
            this.buttonBrowseSOCFirmwareSourceFile.Name = "buttonBrowseSOCFirmwareSourceFile";
            this.buttonBrowseSOCFirmwareSourceFile.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseSOCFirmwareSourceFile.TabIndex = 19;
            this.buttonBrowseSOCFirmwareSourceFile.Text = "...";
            this.buttonBrowseSOCFirmwareSourceFile.UseVisualStyleBackColor = true;
            this.buttonBrowseSOCFirmwareSourceFile.Click += new System.EventHandler(this.buttonBrowseSOCFirmwareSourceFile_Click);
            // 
            // labelSOCFirmareSource
            // 
            this.labelSOCFirmareSource.AutoSize = true;
            this.labelSOCFirmareSource.Location = new System.Drawing.Point(8, 18);
            this.labelSOCFirmareSource.Name = "labelSOCFirmareSource";
            this.labelSOCFirmareSource.Size = new System.Drawing.Size(136, 13);
            this.labelSOCFirmareSource.TabIndex = 17;
            this.labelSOCFirmareSource.Text = "SOC Firmware file(s) on PC:";
            // 
            // tabPageDownloadFiles
            // 
            this.tabPageDownloadFiles.BackColor = System.Drawing.Color.White;
            this.tabPageDownloadFiles.Controls.Add(this.buttonStopDownloadFiles);
            this.tabPageDownloadFiles.Controls.Add(this.labelDownloadFilesOverallProgress);
            this.tabPageDownloadFiles.Controls.Add(this.progressBarOverallDownloadFiles);
            this.tabPageDownloadFiles.Controls.Add(this.progressBarDownloadFiles);
            this.tabPageDownloadFiles.Controls.Add(this.comboBoxDestFile);
            this.tabPageDownloadFiles.Controls.Add(this.comboBoxSourceFiles);
            this.tabPageDownloadFiles.Controls.Add(this.labelDownloadFilesDestFileName);
            this.tabPageDownloadFiles.Controls.Add(this.labelDownloadFilesToDescrip);
            this.tabPageDownloadFiles.Controls.Add(this.labelDownloadFilesSourceFileName);
            this.tabPageDownloadFiles.Controls.Add(this.labelDownloadingFilesDescrip);
            this.tabPageDownloadFiles.Controls.Add(this.buttonDownloadFiles);
            this.tabPageDownloadFiles.Controls.Add(this.buttonBrowseDestFileOrFolder);
            this.tabPageDownloadFiles.Controls.Add(this.labelDestFiles);
            this.tabPageDownloadFiles.Controls.Add(this.buttonBrowseSourceFiles);
            this.tabPageDownloadFiles.Controls.Add(this.labelSourceFiles);
            this.tabPageDownloadFiles.Location = new System.Drawing.Point(4, 22);
            this.tabPageDownloadFiles.Name = "tabPageDownloadFiles";
            this.tabPageDownloadFiles.Size = new System.Drawing.Size(701, 302);
            this.tabPageDownloadFiles.TabIndex = 2;
            this.tabPageDownloadFiles.Text = "Download Files";
            this.tabPageDownloadFiles.UseVisualStyleBackColor = true;
            this.tabPageDownloadFiles.Enter += new System.EventHandler(this.tabPageDownloadFiles_Enter);
            // 
            // buttonStopDownloadFiles
            // 
            this.buttonStopDownloadFiles.Location = new System.Drawing.Point(550, 201);
            this.buttonStopDownloadFiles.Name = "buttonStopDownloadFiles";
            this.buttonStopDownloadFiles.Size = new System.Drawing.Size(44, 23);
            this.buttonStopDownloadFiles.TabIndex = 26;
            this.buttonStopDownloadFiles.Text = "Stop";
            this.buttonStopDownloadFiles.UseVisualStyleBackColor = true;
            this.buttonStopDownloadFiles.Visible = false;
            this.buttonStopDownloadFiles.Click += new System.EventHandler(this.buttonStopDownloadFiles_Click);
            // 
            // labelDownloadFilesOverallProgress
            // 
            this.labelDownloadFilesOverallProgress.AutoSize = true;
            this.labelDownloadFilesOverallProgress.Location = new System.Drawing.Point(275, 205);
            this.labelDownloadFilesOverallProgress.Name = "labelDownloadFilesOverallProgress";
            this.labelDownloadFilesOverallProgress.Size = new System.Drawing.Size(43, 13);
            this.labelDownloadFilesOverallProgress.TabIndex = 25;
            this.labelDownloadFilesOverallProgress.Text = "Overall:";
            this.labelDownloadFilesOverallProgress.Visible = false;
            // 
            // progressBarOverallDownloadFiles
            // 
            this.progressBarOverallDownloadFiles.Location = new System.Drawing.Point(326, 201);
            this.progressBarOverallDownloadFiles.Name = "progressBarOverallDownloadFiles";
            this.progressBarOverallDownloadFiles.Size = new System.Drawing.Size(210, 23);
            this.progressBarOverallDownloadFiles.TabIndex = 24;
            this.progressBarOverallDownloadFiles.Visible = false;
            // 
            // progressBarDownloadFiles
            // 
            this.progressBarDownloadFiles.Location = new System.Drawing.Point(11, 201);
            this.progressBarDownloadFiles.Name = "progressBarDownloadFiles";
            this.progressBarDownloadFiles.Size = new System.Drawing.Size(211, 23);
            this.progressBarDownloadFiles.TabIndex = 23;
            this.progressBarDownloadFiles.Visible = false;
            // 
            // comboBoxDestFile
            // 
            this.comboBoxDestFile.FormattingEnabled = true;
            this.comboBoxDestFile.Location = new System.Drawing.Point(11, 84);
            this.comboBoxDestFile.Name = "comboBoxDestFile";
            this.comboBoxDestFile.Size = new System.Drawing.Size(525, 21);
            this.comboBoxDestFile.TabIndex = 22;
            // 
            // comboBoxSourceFiles
            // 
            this.comboBoxSourceFiles.FormattingEnabled = true;
            this.comboBoxSourceFiles.Location = new System.Drawing.Point(11, 34);
            this.comboBoxSourceFiles.Name = "comboBoxSourceFiles";
            this.comboBoxSourceFiles.Size = new System.Drawing.Size(525, 21);
            this.comboBoxSourceFiles.TabIndex = 21;
            this.comboBoxSourceFiles.SelectedIndexChanged += new System.EventHandler(this.comboBoxSourceFiles_SelectedIndexChanged);
            // 
            // labelDownloadFilesDestFileName
            // 
            this.labelDownloadFilesDestFileName.AutoSize = true;
            this.labelDownloadFilesDestFileName.Location = new System.Drawing.Point(8, 185);
            this.labelDownloadFilesDestFileName.Name = "labelDownloadFilesDestFileName";
            this.labelDownloadFilesDestFileName.Size = new System.Drawing.Size(59, 13);
            this.labelDownloadFilesDestFileName.TabIndex = 20;
            this.labelDownloadFilesDestFileName.Text = "<SOM file>";
            this.labelDownloadFilesDestFileName.Visible = false;
            // 
            // labelDownloadFilesToDescrip
            // 
            this.labelDownloadFilesToDescrip.AutoSize = true;
            this.labelDownloadFilesToDescrip.Location = new System.Drawing.Point(8, 163);
            this.labelDownloadFilesToDescrip.Name = "labelDownloadFilesToDescrip";
            this.labelDownloadFilesToDescrip.Size = new System.Drawing.Size(20, 13);
            this.labelDownloadFilesToDescrip.TabIndex = 19;
            this.labelDownloadFilesToDescrip.Text = "To";
            this.labelDownloadFilesToDescrip.Visible = false;
            // 
            // labelDownloadFilesSourceFileName
            // 
            this.labelDownloadFilesSourceFileName.AutoSize = true;
            this.labelDownloadFilesSourceFileName.Location = new System.Drawing.Point(8, 141);
            this.labelDownloadFilesSourceFileName.Name = "labelDownloadFilesSourceFileName";
            this.labelDownloadFilesSourceFileName.Size = new System.Drawing.Size(49, 13);
            this.labelDownloadFilesSourceFileName.TabIndex = 18;
            this.labelDownloadFilesSourceFileName.Text = "<PC file>";
            this.labelDownloadFilesSourceFileName.Visible = false;
            // 
            // labelDownloadingFilesDescrip
            // 
            this.labelDownloadingFilesDescrip.AutoSize = true;
            this.labelDownloadingFilesDescrip.Location = new System.Drawing.Point(8, 119);
            this.labelDownloadingFilesDescrip.Name = "labelDownloadingFilesDescrip";
            this.labelDownloadingFilesDescrip.Size = new System.Drawing.Size(69, 13);
            this.labelDownloadingFilesDescrip.TabIndex = 17;
            this.labelDownloadingFilesDescrip.Text = "Downloading";
            this.labelDownloadingFilesDescrip.Visible = false;
            // 
            // buttonDownloadFiles
            // 
            this.buttonDownloadFiles.BackColor = System.Drawing.Color.PaleGreen;
            this.buttonDownloadFiles.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumSeaGreen;
            this.buttonDownloadFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDownloadFiles.Location = new System.Drawing.Point(259, 265);
            this.buttonDownloadFiles.Name = "buttonDownloadFiles";
            this.buttonDownloadFiles.Size = new System.Drawing.Size(90, 31);
            this.buttonDownloadFiles.TabIndex = 7;
            this.buttonDownloadFiles.Text = "Download";
            this.buttonDownloadFiles.UseVisualStyleBackColor = false;
            this.buttonDownloadFiles.Click += new System.EventHandler(this.buttonDownloadFiles_Click);
            // 
            // buttonBrowseDestFileOrFolder
            // 
            this.buttonBrowseDestFileOrFolder.Location = new System.Drawing.Point(550, 82);
            this.buttonBrowseDestFileOrFolder.Name = "buttonBrowseDestFileOrFolder";
            this.buttonBrowseDestFileOrFolder.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseDestFileOrFolder.TabIndex = 5;
            this.buttonBrowseDestFileOrFolder.Text = "...";
            this.buttonBrowseDestFileOrFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseDestFileOrFolder.Click += new System.EventHandler(this.buttonBrowseDestFileOrFolder_Click);
            // 
            // labelDestFiles
            // 
            this.labelDestFiles.AutoSize = true;
            this.labelDestFiles.Location = new System.Drawing.Point(8, 68);
            this.labelDestFiles.Name = "labelDestFiles";
            this.labelDestFiles.Size = new System.Drawing.Size(176, 13);
            this.labelDestFiles.TabIndex = 3;
            this.labelDestFiles.Text = "Destination file or directory on SOM:";
            // 
            // buttonBrowseSourceFiles
            // 
            this.buttonBrowseSourceFiles.Location = new System.Drawing.Point(550, 32);
            this.buttonBrowseSourceFiles.Name = "buttonBrowseSourceFiles";
            this.buttonBrowseSourceFiles.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseSourceFiles.TabIndex = 2;
            this.buttonBrowseSourceFiles.Text = "...";
            this.buttonBrowseSourceFiles.UseVisualStyleBackColor = true;
            this.buttonBrowseSourceFiles.Click += new System.EventHandler(this.buttonBrowseSourceFiles_Click);
            // 
            // labelSourceFiles
            // 
            this.labelSourceFiles.AutoSize = true;
            this.labelSourceFiles.Location = new System.Drawing.Point(8, 18);
            this.labelSourceFiles.Name = "labelSourceFiles";
            this.labelSourceFiles.Size = new System.Drawing.Size(103, 13);
            this.labelSourceFiles.TabIndex = 0;
            this.labelSourceFiles.Text = "Source file(s) on PC:";
            // 
            // tabPageUploadFiles
            // 
            this.tabPageUploadFiles.BackColor = System.Drawing.Color.White;
            this.tabPageUploadFiles.Controls.Add(this.comboBoxUploadDestFile);
            this.tabPageUploadFiles.Controls.Add(this.comboBoxUploadSourceFiles);
            this.tabPageUploadFiles.Controls.Add(this.labelUploadingToFileName);
            this.tabPageUploadFiles.Controls.Add(this.labelUploadToDescrip);
            this.tabPageUploadFiles.Controls.Add(this.labelUploadingFileName);
            this.tabPageUploadFiles.Controls.Add(this.labelUploadingDescrip);
            this.tabPageUploadFiles.Controls.Add(this.buttonUploadFiles);
            this.tabPageUploadFiles.Controls.Add(this.buttonBrowseUploadDestFile);
            this.tabPageUploadFiles.Controls.Add(this.labelUploadDestFilesDescrip);
            this.tabPageUploadFiles.Controls.Add(this.buttonBrowseUploadSourceFiles);
            this.tabPageUploadFiles.Controls.Add(this.labelUploadSourceFilesDescrip);
            this.tabPageUploadFiles.Location = new System.Drawing.Point(4, 22);
            this.tabPageUploadFiles.Name = "tabPageUploadFiles";
            this.tabPageUploadFiles.Size = new System.Drawing.Size(701, 302);
            this.tabPageUploadFiles.TabIndex = 3;
            this.tabPageUploadFiles.Text = "Upload Files";
            this.tabPageUploadFiles.UseVisualStyleBackColor = true;
            this.tabPageUploadFiles.Enter += new System.EventHandler(this.tabPageUploadFiles_Enter);
            // 
            // comboBoxUploadDestFile
            // 
            this.comboBoxUploadDestFile.FormattingEnabled = true;
            this.comboBoxUploadDestFile.Location = new System.Drawing.Point(11, 84);
            this.comboBoxUploadDestFile.Name = "comboBoxUploadDestFile";
            this.comboBoxUploadDestFile.Size = new System.Drawing.Size(525, 21);
            this.comboBoxUploadDestFile.TabIndex = 14;
            // 
            // comboBoxUploadSourceFiles
            // 
            this.comboBoxUploadSourceFiles.FormattingEnabled = true;
            this.comboBoxUploadSourceFiles.Location = new System.Drawing.Point(11, 34);
            this.comboBoxUploadSourceFiles.Name = "comboBoxUploadSourceFiles";
            this.comboBoxUploadSourceFiles.Size = new System.Drawing.Size(525, 21);
            this.comboBoxUploadSourceFiles.TabIndex = 13;
            this.comboBoxUploadSourceFiles.SelectedIndexChanged += new System.EventHandler(this.comboBoxUploadSourceFiles_SelectedIndexChanged);
            // 
            // labelUploadingToFileName
            // 
            this.labelUploadingToFileName.AutoSize = true;
            this.labelUploadingToFileName.Location = new System.Drawing.Point(8, 185);
            this.labelUploadingToFileName.Name = "labelUploadingToFileName";
            this.labelUploadingToFileName.Size = new System.Drawing.Size(49, 13);
            this.labelUploadingToFileName.TabIndex = 12;
            this.labelUploadingToFileName.Text = "<PC file>";
            this.labelUploadingToFileName.Visible = false;
            // 
            // labelUploadToDescrip
            // 
            this.labelUploadToDescrip.AutoSize = true;
            this.labelUploadToDescrip.Location = new System.Drawing.Point(8, 163);
            this.labelUploadToDescrip.Name = "labelUploadToDescrip";
            this.labelUploadToDescrip.Size = new System.Drawing.Size(20, 13);
            this.labelUploadToDescrip.TabIndex = 11;
            this.labelUploadToDescrip.Text = "To";
            this.labelUploadToDescrip.Visible = false;
            // 
            // labelUploadingFileName
            // 
            this.labelUploadingFileName.AutoSize = true;
            this.labelUploadingFileName.Location = new System.Drawing.Point(8, 141);
            this.labelUploadingFileName.Name = "labelUploadingFileName";
            this.labelUploadingFileName.Size = new System.Drawing.Size(59, 13);
            this.labelUploadingFileName.TabIndex = 10;
            this.labelUploadingFileName.Text = "<SOM file>";
            this.labelUploadingFileName.Visible = false;
            // 
            // labelUploadingDescrip
            // 
            this.labelUploadingDescrip.AutoSize = true;
            this.labelUploadingDescrip.Location = new System.Drawing.Point(8, 119);
            this.labelUploadingDescrip.Name = "labelUploadingDescrip";
            this.labelUploadingDescrip.Size = new System.Drawing.Size(55, 13);
            this.labelUploadingDescrip.TabIndex = 9;
            this.labelUploadingDescrip.Text = "Uploading";
            this.labelUploadingDescrip.Visible = false;
            // 
            // buttonUploadFiles
            // 
            this.buttonUploadFiles.BackColor = System.Drawing.Color.PaleGreen;
            this.buttonUploadFiles.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumSeaGreen;
            this.buttonUploadFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUploadFiles.Location = new System.Drawing.Point(259, 265);
            this.buttonUploadFiles.Name = "buttonUploadFiles";
            this.buttonUploadFiles.Size = new System.Drawing.Size(90, 31);
            this.buttonUploadFiles.TabIndex = 8;
            this.buttonUploadFiles.Text = "Upload";
            this.buttonUploadFiles.UseVisualStyleBackColor = false;
            this.buttonUploadFiles.Click += new System.EventHandler(this.buttonUploadFiles_Click);
            // 
            // buttonBrowseUploadDestFile
            // 
            this.buttonBrowseUploadDestFile.Location = new System.Drawing.Point(550, 82);
            this.buttonBrowseUploadDestFile.Name = "buttonBrowseUploadDestFile";
            this.buttonBrowseUploadDestFile.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseUploadDestFile.TabIndex = 6;
            this.buttonBrowseUploadDestFile.Text = "...";
            this.buttonBrowseUploadDestFile.UseVisualStyleBackColor = true;
            this.buttonBrowseUploadDestFile.Click += new System.EventHandler(this.buttonBrowseUploadDestFile_Click);
            // 
            // labelUploadDestFilesDescrip
            // 
            this.labelUploadDestFilesDescrip.AutoSize = true;
            this.labelUploadDestFilesDescrip.Location = new System.Drawing.Point(8, 68);
            this.labelUploadDestFilesDescrip.Name = "labelUploadDestFilesDescrip";
            this.labelUploadDestFilesDescrip.Size = new System.Drawing.Size(152, 13);
            this.labelUploadDestFilesDescrip.TabIndex = 4;
            this.labelUploadDestFilesDescrip.Text = "Destination file or folder on PC:";
            // 
            // buttonBrowseUploadSourceFiles
            // 
            this.buttonBrowseUploadSourceFiles.Location = new System.Drawing.Point(550, 32);
            this.buttonBrowseUploadSourceFiles.Name = "buttonBrowseUploadSourceFiles";
            this.buttonBrowseUploadSourceFiles.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseUploadSourceFiles.TabIndex = 3;
            this.buttonBrowseUploadSourceFiles.Text = "...";
            this.buttonBrowseUploadSourceFiles.UseVisualStyleBackColor = true;
            this.buttonBrowseUploadSourceFiles.Click += new System.EventHandler(this.buttonBrowseUploadSourceFiles_Click);
            // 
            // labelUploadSourceFilesDescrip
            // 
            this.labelUploadSourceFilesDescrip.AutoSize = true;
            this.labelUploadSourceFilesDescrip.Location = new System.Drawing.Point(8, 18);
            this.labelUploadSourceFilesDescrip.Name = "labelUploadSourceFilesDescrip";
            this.labelUploadSourceFilesDescrip.Size = new System.Drawing.Size(113, 13);
            this.labelUploadSourceFilesDescrip.TabIndex = 0;
            this.labelUploadSourceFilesDescrip.Text = "Source file(s) on SOM:";
            // 
            // tabPageDirList
            // 
            this.tabPageDirList.Location = new System.Drawing.Point(4, 22);
            this.tabPageDirList.Name = "tabPageDirList";
            this.tabPageDirList.Size = new System.Drawing.Size(701, 302);
            this.tabPageDirList.TabIndex = 4;
            this.tabPageDirList.Text = "Directory List";
            this.tabPageDirList.UseVisualStyleBackColor = true;
            this.tabPageDirList.Enter += new System.EventHandler(this.tabPageDirList_Enter);
            // 
            // tabPageCaptureScreen
            // 
            this.tabPageCaptureScreen.BackColor = System.Drawing.Color.White;
            this.tabPageCaptureScreen.Controls.Add(this.comboBoxCaptureScreenDestFile);
            this.tabPageCaptureScreen.Controls.Add(this.checkBoxAutoIncrementCaptureScreenFileNames);
            this.tabPageCaptureScreen.Controls.Add(this.pictureBoxScreenCapture);
            this.tabPageCaptureScreen.Controls.Add(this.buttonUploadCaptureScreen);
            this.tabPageCaptureScreen.Controls.Add(this.buttonBrowseCaptureScreenDestFile);
            this.tabPageCaptureScreen.Controls.Add(this.labelCaptureScreenDestFile);
            this.tabPageCaptureScreen.Location = new System.Drawing.Point(4, 22);
            this.tabPageCaptureScreen.Name = "tabPageCaptureScreen";
            this.tabPageCaptureScreen.Size = new System.Drawing.Size(701, 302);
            this.tabPageCaptureScreen.TabIndex = 6;
            this.tabPageCaptureScreen.Text = "Capture Screen";
            this.tabPageCaptureScreen.UseVisualStyleBackColor = true;
            this.tabPageCaptureScreen.Enter += new System.EventHandler(this.tabPageCaptureScreen_Enter);
            // 
            // comboBoxCaptureScreenDestFile
            // 
            this.comboBoxCaptureScreenDestFile.FormattingEnabled = true;
            this.comboBoxCaptureScreenDestFile.Location = new System.Drawing.Point(11, 34);
            this.comboBoxCaptureScreenDestFile.Name = "comboBoxCaptureScreenDestFile";
            this.comboBoxCaptureScreenDestFile.Size = new System.Drawing.Size(525, 21);
            this.comboBoxCaptureScreenDestFile.TabIndex = 15;
            // 
            // checkBoxAutoIncrementCaptureScreenFileNames
            // 
            this.checkBoxAutoIncrementCaptureScreenFileNames.AutoSize = true;
            this.checkBoxAutoIncrementCaptureScreenFileNames.Checked = true;
            this.checkBoxAutoIncrementCaptureScreenFileNames.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoIncrementCaptureScreenFileNames.Location = new System.Drawing.Point(203, 14);
            this.checkBoxAutoIncrementCaptureScreenFileNames.Name = "checkBoxAutoIncrementCaptureScreenFileNames";
            this.checkBoxAutoIncrementCaptureScreenFileNames.Size = new System.Drawing.Size(144, 17);
            this.checkBoxAutoIncrementCaptureScreenFileNames.TabIndex = 14;
            this.checkBoxAutoIncrementCaptureScreenFileNames.Text = "Auto-increment filenames";
            this.checkBoxAutoIncrementCaptureScreenFileNames.UseVisualStyleBackColor = true;
            // 
            // pictureBoxScreenCapture
            // 
            this.pictureBoxScreenCapture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxScreenCapture.Location = new System.Drawing.Point(186, 61);
            this.pictureBoxScreenCapture.Name = "pictureBoxScreenCapture";
            this.pictureBoxScreenCapture.Size = new System.Drawing.Size(218, 198);
            this.pictureBoxScreenCapture.TabIndex = 13;
            this.pictureBoxScreenCapture.TabStop = false;
            this.pictureBoxScreenCapture.DoubleClick += new System.EventHandler(this.pictureBoxScreenCapture_DoubleClick);
            // 
            // buttonUploadCaptureScreen
            // 
            this.buttonUploadCaptureScreen.BackColor = System.Drawing.Color.PaleGreen;
            this.buttonUploadCaptureScreen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumSeaGreen;
            this.buttonUploadCaptureScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUploadCaptureScreen.Location = new System.Drawing.Point(259, 265);
            this.buttonUploadCaptureScreen.Name = "buttonUploadCaptureScreen";
            this.buttonUploadCaptureScreen.Size = new System.Drawing.Size(90, 31);
            this.buttonUploadCaptureScreen.TabIndex = 12;
            this.buttonUploadCaptureScreen.Text = "Upload";
            this.buttonUploadCaptureScreen.UseVisualStyleBackColor = false;
            this.buttonUploadCaptureScreen.Click += new System.EventHandler(this.buttonUploadCaptureScreen_Click);
            // 
            // buttonBrowseCaptureScreenDestFile
            // 
            this.buttonBrowseCaptureScreenDestFile.Location = new System.Drawing.Point(550, 32);
            this.buttonBrowseCaptureScreenDestFile.Name = "buttonBrowseCaptureScreenDestFile";
            this.buttonBrowseCaptureScreenDestFile.Size = new System.Drawing.Size(44, 23);
            this.buttonBrowseCaptureScreenDestFile.TabIndex = 11;
            this.buttonBrowseCaptureScreenDestFile.Text = "...";
            this.buttonBrowseCaptureScreenDestFile.UseVisualStyleBackColor = true;
            this.buttonBrowseCaptureScreenDestFile.Click += new System.EventHandler(this.buttonBrowseCaptureScreenDestFile_Click);
            // 
            // labelCaptureScreenDestFile
            // 
            this.labelCaptureScreenDestFile.AutoSize = true;
            this.labelCaptureScreenDestFile.Location = new System.Drawing.Point(8, 18);
            this.labelCaptureScreenDestFile.Name = "labelCaptureScreenDestFile";
            this.labelCaptureScreenDestFile.Size = new System.Drawing.Size(111, 13);
            this.labelCaptureScreenDestFile.TabIndex = 9;
            this.labelCaptureScreenDestFile.Text = "Destination file on PC:";
            // 
            // tabPageSplashScreen
            // 
            this.tabPageSplashScreen.Controls.Add(this.labelSplashScreenNotFound);
            this.tabPageSplashScreen.Controls.Add(this.pictureBoxSplashScreen);
            this.tabPageSplashScreen.Controls.Add(this.buttonChangeSplashScreen);
            this.tabPageSplashScreen.Controls.Add(this.comboBoxSplashScreenTypes);
            this.tabPageSplashScreen.Location = new System.Drawing.Point(4, 22);
            this.tabPageSplashScreen.Name = "tabPageSplashScreen";
            this.tabPageSplashScreen.Size = new System.Drawing.Size(701, 302);
            this.tabPageSplashScreen.TabIndex = 7;
            this.tabPageSplashScreen.Text = "Splash Screen";
            this.tabPageSplashScreen.UseVisualStyleBackColor = true;
            this.tabPageSplashScreen.Enter += new System.EventHandler(this.tabPageSplashScreen_Enter);
            // 
            // labelSplashScreenNotFound
            // 
            this.labelSplashScreenNotFound.AutoSize = true;
            this.labelSplashScreenNotFound.Location = new System.Drawing.Point(12, 45);
            this.labelSplashScreenNotFound.Name = "labelSplashScreenNotFound";
            this.labelSplashScreenNotFound.Size = new System.Drawing.Size(54, 13);
            this.labelSplashScreenNotFound.TabIndex = 15;
            this.labelSplashScreenNotFound.Text = "Not found";
            this.labelSplashScreenNotFound.Visible = false;
            // 
            // pictureBoxSplashScreen
            // 
            this.pictureBoxSplashScreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxSplashScreen.Location = new System.Drawing.Point(241, 64);
            this.pictureBoxSplashScreen.Name = "pictureBoxSplashScreen";
            this.pictureBoxSplashScreen.Size = new System.Drawing.Size(218, 235);
            this.pictureBoxSplashScreen.TabIndex = 14;
            this.pictureBoxSplashScreen.TabStop = false;
            this.pictureBoxSplashScreen.DoubleClick += new System.EventHandler(this.pictureBoxSplashScreen_DoubleClick);
            // 
            // buttonChangeSplashScreen
            // 
            this.buttonChangeSplashScreen.Location = new System.Drawing.Point(450, 12);
            this.buttonChangeSplashScreen.Name = "buttonChangeSplashScreen";
            this.buttonChangeSplashScreen.Size = new System.Drawing.Size(75, 23);
            this.buttonChangeSplashScreen.TabIndex = 1;
            this.buttonChangeSplashScreen.Text = "Change";
            this.buttonChangeSplashScreen.UseVisualStyleBackColor = true;
            this.buttonChangeSplashScreen.Click += new System.EventHandler(this.buttonChangeSplashScreen_Click);
            // 
            // comboBoxSplashScreenTypes
            // 
            this.comboBoxSplashScreenTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSplashScreenTypes.FormattingEnabled = true;
            this.comboBoxSplashScreenTypes.Location = new System.Drawing.Point(12, 14);
            this.comboBoxSplashScreenTypes.Name = "comboBoxSplashScreenTypes";
            this.comboBoxSplashScreenTypes.Size = new System.Drawing.Size(421, 21);
            this.comboBoxSplashScreenTypes.TabIndex = 0;
            this.comboBoxSplashScreenTypes.SelectedIndexChanged += new System.EventHandler(this.comboBoxSplashScreenTypes_SelectedIndexChanged);
            // 
            // tabPageVersions
            // 
            this.tabPageVersions.Controls.Add(this.listViewVersions);
            this.tabPageVersions.Location = new System.Drawing.Point(4, 22);
            this.tabPageVersions.Name = "tabPageVersions";
            this.tabPageVersions.Size = new System.Drawing.Size(701, 302);
            this.tabPageVersions.TabIndex = 8;
            this.tabPageVersions.Text = "Versions";
            this.tabPageVersions.UseVisualStyleBackColor = true;
            this.tabPageVersions.Enter += new System.EventHandler(this.tabPageVersions_Enter);
            // 
            // listViewVersions
            // 
            this.listViewVersions.Location = new System.Drawing.Point(16, 31);
            this.listViewVersions.Name = "listViewVersions";
            this.listViewVersions.Size = new System.Drawing.Size(375, 252);
            this.listViewVersions.TabIndex = 0;
            this.listViewVersions.UseCompatibleStateImageBehavior = false;
            this.listViewVersions.View = System.Windows.Forms.View.Details;
            // 
            // checkBoxSimulation
            // 
            this.checkBoxSimulation.AutoSize = true;
            this.checkBoxSimulation.Enabled = false;
            this.checkBoxSimulation.Location = new System.Drawing.Point(106, 19);
            this.checkBoxSimulation.Name = "checkBoxSimulation";
            this.checkBoxSimulation.Size = new System.Drawing.Size(74, 17);
            this.checkBoxSimulation.TabIndex = 3;
            this.checkBoxSimulation.Text = "Simulation";
            this.checkBoxSimulation.UseVisualStyleBackColor = true;
            this.checkBoxSimulation.Visible = false;
            // 
            // buttonFinishUpgrade
            // 
            this.buttonFinishUpgrade.BackColor = System.Drawing.Color.DodgerBlue;
            this.buttonFinishUpgrade.Enabled = false;
            this.buttonFinishUpgrade.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Blue;
            this.buttonFinishUpgrade.FlatAppearance.MouseOverBackColor = System.Drawing.Color.SteelBlue;
            this.buttonFinishUpgrade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFinishUpgrade.Location = new System.Drawing.Point(275, 12);
            this.buttonFinishUpgrade.Name = "buttonFinishUpgrade";
            this.buttonFinishUpgrade.Size = new System.Drawing.Size(90, 29);
            this.buttonFinishUpgrade.TabIndex = 4;
            this.buttonFinishUpgrade.Text = "Finish Upgrade";
            this.buttonFinishUpgrade.UseVisualStyleBackColor = false;
            this.buttonFinishUpgrade.Visible = false;
            this.buttonFinishUpgrade.Click += new System.EventHandler(this.buttonFinishUpgrade_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelVersionLabel,
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelBuildDateLabel,
            this.toolStripStatusLabelBuildDate,
            this.toolStripSplitButton1,
            this.toolStripStatusLabelConnectedTo,
            this.toolStripStatusLabelConnectedToName});
            this.statusStrip1.Location = new System.Drawing.Point(0, 378);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(733, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelVersionLabel
            // 
            this.toolStripStatusLabelVersionLabel.Name = "toolStripStatusLabelVersionLabel";
            this.toolStripStatusLabelVersionLabel.Size = new System.Drawing.Size(49, 17);
            this.toolStripStatusLabelVersionLabel.Text = "Version:";
            // 
            // toolStripStatusLabelVersion
            // 
            this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
            this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(40, 17);
            this.toolStripStatusLabelVersion.Text = "1.0.0.0";
            // 
            // toolStripStatusLabelBuildDateLabel
            // 
            this.toolStripStatusLabelBuildDateLabel.Name = "toolStripStatusLabelBuildDateLabel";
            this.toolStripStatusLabelBuildDateLabel.Size = new System.Drawing.Size(64, 17);
            this.toolStripStatusLabelBuildDateLabel.Text = "Build Date:";
            // 
            // toolStripStatusLabelBuildDate
            // 
            this.toolStripStatusLabelBuildDate.Name = "toolStripStatusLabelBuildDate";
            this.toolStripStatusLabelBuildDate.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusLabelBuildDate.Text = "01/01/2014";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.safeCopyOverrideToolStripMenuItem});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(32, 20);
            this.toolStripSplitButton1.Text = "toolStripSplitButton1";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.Image")));
            this.aboutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripMenuItem.Image")));
            this.helpToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // safeCopyOverrideToolStripMenuItem
            // 
            this.safeCopyOverrideToolStripMenuItem.CheckOnClick = true;
            this.safeCopyOverrideToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("safeCopyOverrideToolStripMenuItem.Image")));
            this.safeCopyOverrideToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.safeCopyOverrideToolStripMenuItem.Name = "safeCopyOverrideToolStripMenuItem";
            this.safeCopyOverrideToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.safeCopyOverrideToolStripMenuItem.Text = "Safe copy override";
            this.safeCopyOverrideToolStripMenuItem.Click += new System.EventHandler(this.safeCopyOverrideToolStripMenuItem_Click);
            // 
            // toolStripStatusLabelConnectedTo
            // 
            this.toolStripStatusLabelConnectedTo.Name = "toolStripStatusLabelConnectedTo";
            this.toolStripStatusLabelConnectedTo.Size = new System.Drawing.Size(86, 17);
            this.toolStripStatusLabelConnectedTo.Text = "Not connected";
            // 
            // toolStripStatusLabelConnectedToName
            // 
            this.toolStripStatusLabelConnectedToName.Name = "toolStripStatusLabelConnectedToName";
            this.toolStripStatusLabelConnectedToName.Size = new System.Drawing.Size(0, 17);
            // 
            // pictureBoxSafeCopyOverride
            // 
            this.pictureBoxSafeCopyOverride.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSafeCopyOverride.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSafeCopyOverride.Image")));
            this.pictureBoxSafeCopyOverride.Location = new System.Drawing.Point(448, 15);
            this.pictureBoxSafeCopyOverride.Name = "pictureBoxSafeCopyOverride";
            this.pictureBoxSafeCopyOverride.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxSafeCopyOverride.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxSafeCopyOverride.TabIndex = 7;
            this.pictureBoxSafeCopyOverride.TabStop = false;
            this.pictureBoxSafeCopyOverride.Visible = false;
            // 
            // labelSafeCopyOverride
            // 
            this.labelSafeCopyOverride.AutoSize = true;
            this.labelSafeCopyOverride.Location = new System.Drawing.Point(470, 17);
            this.labelSafeCopyOverride.Name = "labelSafeCopyOverride";
            this.labelSafeCopyOverride.Size = new System.Drawing.Size(99, 13);
            this.labelSafeCopyOverride.TabIndex = 8;
            this.labelSafeCopyOverride.Text = "Safe Copy Override";
            this.labelSafeCopyOverride.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 400);
            this.Controls.Add(this.labelSafeCopyOverride);
            this.Controls.Add(this.pictureBoxSafeCopyOverride);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonFinishUpgrade);
            this.Controls.Add(this.checkBoxSimulation);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonConnect);
            this.HelpButton = true;
            this.KeyPreview = true;
            this.Name = "Form1";
            this.Text = "TopScan File Transfer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Form1_HelpButtonClicked);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPageUpgradeTopPass.ResumeLayout(false);
            this.tabPageUpgradeTopPass.PerformLayout();
            this.tabPageUpgradeMicrolabMobile.ResumeLayout(false);
            this.tabPageUpgradeMicrolabMobile.PerformLayout();
            this.tabPageUpgradeSOCs.ResumeLayout(false);
            this.tabPageUpgradeSOCs.PerformLayout();
            this.tabPageDownloadFiles.ResumeLayout(false);
            this.tabPageDownloadFiles.PerformLayout();
            this.tabPageUploadFiles.ResumeLayout(false);
            this.tabPageUploadFiles.PerformLayout();
            this.tabPageCaptureScreen.ResumeLayout(false);
            this.tabPageCaptureScreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScreenCapture)).EndInit();
            this.tabPageSplashScreen.ResumeLayout(false);
            this.tabPageSplashScreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSplashScreen)).EndInit();
            this.tabPageVersions.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSafeCopyOverride)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDone;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageUpgradeTopPass;
        private System.Windows.Forms.TabPage tabPageUpgradeMicrolabMobile;
        private System.Windows.Forms.TabPage tabPageDownloadFiles;
        private System.Windows.Forms.TabPage tabPageUploadFiles;
        private System.Windows.Forms.TabPage tabPageDirList;
        private System.Windows.Forms.Label labelTopPassDestDirectory;
        private System.Windows.Forms.Button buttonBrowseTopPassDirectory;
        private System.Windows.Forms.Label labelTopPassDirectory;
        private System.Windows.Forms.Button buttonBrowseDestDirectory;
        private System.Windows.Forms.Button buttonDownloadTopPass;
        private System.Windows.Forms.CheckBox checkBoxSimulation;
        private System.Windows.Forms.Button buttonBrowseSourceFiles;
        private System.Windows.Forms.Label labelSourceFiles;
        private System.Windows.Forms.Button buttonDownloadFiles;
        private System.Windows.Forms.Button buttonBrowseDestFileOrFolder;
        private System.Windows.Forms.Label labelDestFiles;
        private System.Windows.Forms.Label labelUploadSourceFilesDescrip;
        private System.Windows.Forms.Label labelUploadDestFilesDescrip;
        private System.Windows.Forms.Button buttonBrowseUploadSourceFiles;
        private System.Windows.Forms.Button buttonUploadFiles;
        private System.Windows.Forms.Button buttonBrowseUploadDestFile;
        private System.Windows.Forms.Label labelUploadingFileName;
        private System.Windows.Forms.Label labelUploadingDescrip;
        private System.Windows.Forms.Label labelUploadingToFileName;
        private System.Windows.Forms.Label labelUploadToDescrip;
        private System.Windows.Forms.Label labelUpgradeAppDestDirDescrip;
        private System.Windows.Forms.Label labelUpgradeAppSourceDirDescrip;
        private System.Windows.Forms.Button buttonDownloadApp;
        private System.Windows.Forms.Button buttonBrowseUpgradeAppDestDir;
        private System.Windows.Forms.Button buttonBrowseUpgradeAppSourceDir;
        private System.Windows.Forms.Label labelUpgradeTopPassDestFileName;
        private System.Windows.Forms.Label labelUpgradeTopPassToDescrip;
        private System.Windows.Forms.Label labelUpgradeTopPassSourceFileName;
        private System.Windows.Forms.Label labelUpgradingTopPassDescrip;
        private System.Windows.Forms.Label labelUpgradeAppDestFileName;
        private System.Windows.Forms.Label labelUpgradeAppToDescrip;
        private System.Windows.Forms.Label labelUpgradeAppSourceFileName;
        private System.Windows.Forms.Label labelUpgradingAppDescrip;
        private System.Windows.Forms.Label labelDownloadFilesDestFileName;
        private System.Windows.Forms.Label labelDownloadFilesToDescrip;
        private System.Windows.Forms.Label labelDownloadFilesSourceFileName;
        private System.Windows.Forms.Label labelDownloadingFilesDescrip;
        private System.Windows.Forms.TabPage tabPageUpgradeSOCs;
        private System.Windows.Forms.Label labelDownloadingSOCDestFile;
        private System.Windows.Forms.Label labelDownloadingSOCToDescrip;
        private System.Windows.Forms.Label labelDownloadingSOCSourceFile;
        private System.Windows.Forms.Label labelDownloadingSOCSourceFileDescrip;
        private System.Windows.Forms.Button buttonBrowseSOCFirmwareDestFile;
        private System.Windows.Forms.Label labelSOCFirmwareDest;
        private System.Windows.Forms.Button buttonBrowseSOCFirmwareSourceFile;
        private System.Windows.Forms.Label labelSOCFirmareSource;
        private System.Windows.Forms.Button buttonDownloadSOCFirmware;
        private System.Windows.Forms.Button buttonFinishUpgrade;
        private System.Windows.Forms.TabPage tabPageCaptureScreen;
        private System.Windows.Forms.Button buttonUploadCaptureScreen;
        private System.Windows.Forms.Button buttonBrowseCaptureScreenDestFile;
        private System.Windows.Forms.Label labelCaptureScreenDestFile;
        private System.Windows.Forms.PictureBox pictureBoxScreenCapture;
        private System.Windows.Forms.CheckBox checkBoxAutoIncrementCaptureScreenFileNames;
        private System.Windows.Forms.ComboBox comboBoxTopPassDirectory;
        private System.Windows.Forms.ComboBox comboBoxTopPassDestDirectory;
        private System.Windows.Forms.ComboBox comboBoxUpgradeAppDestDir;
        private System.Windows.Forms.ComboBox comboBoxUpgradeAppSourceDir;
        private System.Windows.Forms.ComboBox comboBoxSOCFirmwareDestFile;
        private System.Windows.Forms.ComboBox comboBoxSOCFirmwareSourceFiles;
        private System.Windows.Forms.ComboBox comboBoxSourceFiles;
        private System.Windows.Forms.ComboBox comboBoxDestFile;
        private System.Windows.Forms.ComboBox comboBoxUploadDestFile;
        private System.Windows.Forms.ComboBox comboBoxUploadSourceFiles;
        private System.Windows.Forms.ProgressBar progressBarDownloadFiles;
        private System.Windows.Forms.ProgressBar progressBarOverallDownloadFiles;
        private System.Windows.Forms.Button buttonStopDownloadFiles;
        private System.Windows.Forms.Label labelDownloadFilesOverallProgress;
        private System.Windows.Forms.ComboBox comboBoxCaptureScreenDestFile;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersionLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelBuildDateLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelBuildDate;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnectedTo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnectedToName;
        private System.Windows.Forms.TabPage tabPageSplashScreen;
        private System.Windows.Forms.ComboBox comboBoxSplashScreenTypes;
        private System.Windows.Forms.Button buttonChangeSplashScreen;
        private System.Windows.Forms.PictureBox pictureBoxSplashScreen;
        private System.Windows.Forms.Label labelSplashScreenNotFound;
        private System.Windows.Forms.ToolStripMenuItem safeCopyOverrideToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBoxSafeCopyOverride;
        private System.Windows.Forms.Label labelSafeCopyOverride;
        private System.Windows.Forms.TabPage tabPageVersions;
        private System.Windows.Forms.ListView listViewVersions;
    }
}
