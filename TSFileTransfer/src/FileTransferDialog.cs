/*
 * Runs a list of file transfers (download, upload, upload-and-compare or copy) one file at a time
 * through TSFileIOInterface, showing progress for the current file and for the whole list.
 * TransferFiles walks the source and destination lists by index. When a destination already
 * exists, it asks the user through OverwriteFileForm or reuses a remembered choice, then starts
 * each transfer on a fresh BackgroundWorker via BkgndFileTransfer and pumps the message loop until
 * that worker finishes. The worker's DoWork picks the interface call from _transferType and leaves
 * its result in bkgndTSFileIOError, which the loop reads once the worker is done; an error or a
 * compare mismatch shows a message and ends the run. Native progress reaches the bars through
 * fileInterface_ProgressHandlerDirect on the UI thread, while Stop and closing the form set
 * stopDownloading, which the loops check between steps.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices.ComTypes;

namespace TSFileTransfer
{
    public partial class FileTransferDialog : Form
    {
        /// <summary>
        /// Designer setup leaves the Stop button hidden and disabled; TransferFiles shows it only
        /// while the list runs.
        /// </summary>
        public FileTransferDialog()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// Selects the interface call made by the worker, where an existing destination is looked
        /// for (through the interface or with File.Exists), and the wording of labels and error
        /// messages.
        /// </summary>
        public TRANSFER_TYPE TransferType
        {
            get { return _transferType; }
            set { _transferType = value; }
        }

        /// <summary>
        /// Stores a copy of the given list, so later changes to the caller's list have no effect.
        /// Entries are paired by index with DestFiles and CompareToFiles, so those lists need at
        /// least as many entries or indexing throws.
        /// </summary>
        public List<string> SourceFiles
        {
            set { _listSourceFiles = new List<string>(value); }
        }

        public List<string> DestFiles
        {
            set { _listDestFiles = new List<string>(value); }
        }

        /// <summary>
        /// Read only for UPLOAD_AND_COMPARE; entry i is checked against the uploaded destination of
        /// file i.
        /// </summary>
        public List<string> CompareToFiles
        {
            set { _listCompareToFiles = new List<string>(value); }
        }

        /// <summary>
        /// When false, every existing destination is overwritten and no existence check is made.
        /// </summary>
        public bool AskUserToOverwrite
        {
            set { _askUserToOverwrite = value; }
        }
        #endregion

        #region Private variables
        List<string> _listSourceFiles = new List<string>();
        List<string> _listDestFiles = new List<string>();
        List<string> _listCompareToFiles = new List<string>();
        bool _askUserToOverwrite = true;
        TRANSFER_TYPE _transferType;
        /// <summary>
        /// Set by the Stop button or by confirming close; checked before each file and in the
        /// rename loops, never inside a running transfer.
        /// </summary>
        bool stopDownloading;
        TSFileIOInterface fileInterface = new TSFileIOInterface();
        /// <summary>
        /// A new worker is created for each file and set back to null after it finishes, so a null
        /// value means no transfer is running.
        /// </summary>
        BackgroundWorker bkgndWorkerFileTransfer;
        /// <summary>
        /// These bkgnd fields pass inputs to DoWork on the worker thread and carry its result back
        /// to TransferFiles.
        /// </summary>
        string bkgndSourceFile;
        string bkgndDestFile;
        /// <summary>
        /// Set true on the worker thread when DoWork starts and false when the worker completes;
        /// BkgndFileTransfer polls it.
        /// </summary>
        bool bkgndFileTransferInProgress;
        ProgressBar bkgndProgressBar;
        TSFILEIO_ERRORS bkgndTSFileIOError;
        /// <summary>
        /// True while the file loop runs; FormClosing uses it to decide whether to prompt.
        /// </summary>
        bool _downloadInProgress;
        #endregion

        /// <summary>
        /// Records the file pair and the progress bar in fields for DoWork, resets the bar and the
        /// error, starts a new worker, then waits briefly for it to begin. The caller still has to
        /// wait on IsBusy for the transfer to finish.
        /// </summary>
        private void BkgndFileTransfer(string source, string dest, ProgressBar progressBar)
        {
            bkgndSourceFile = source;
            bkgndDestFile = dest;
            bkgndProgressBar = progressBar;
            bkgndProgressBar.Value = 0;
            // The reset makes the check after each file reflect only the transfer started here.
            bkgndTSFileIOError = TSFILEIO_ERRORS.TSE_OK;

            bkgndWorkerFileTransfer = new BackgroundWorker();
            bkgndWorkerFileTransfer.WorkerReportsProgress = true;
            bkgndWorkerFileTransfer.WorkerSupportsCancellation = true;

            bkgndWorkerFileTransfer.DoWork += new DoWorkEventHandler(bkgndWorkerFileTransfer_DoWork);
            bkgndWorkerFileTransfer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkgndWorkerFileTransfer_RunWorkerCompleted);
            bkgndWorkerFileTransfer.ProgressChanged += new ProgressChangedEventHandler(bkgndWorkerFileTransfer_ProgressChanged);

            // The argument string becomes e.Argument; DoWork does not read it.
            bkgndWorkerFileTransfer.RunWorkerAsync("TS Transfer thread");

            // Waits at most 10 rounds of 100 ms (about one second) for DoWork to set the flag,
            // pumping messages meanwhile; it returns after that limit even if the flag is still
            // false.
            for (int i = 10; !bkgndFileTransferInProgress && i > 0; i--)     // Wait until bkgndFileTransferInProgress true
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Moves itself onto the UI thread with a blocking Invoke, then forwards nProgress to
        /// ReportProgress, which raises ProgressChanged.
        /// </summary>
        void fileInterface_ProgressHandler(ProgressInfo progress)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ProgressInfo>(fileInterface_ProgressHandler), new object[] { progress });
                return;
            }

            if (bkgndWorkerFileTransfer != null)
            {
                bkgndWorkerFileTransfer.ReportProgress(progress.nProgress);
            }
        }

        /// <summary>
        /// ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, which the
        /// designer leaves at 0..100.
        /// </summary>
        void bkgndWorkerFileTransfer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (bkgndProgressBar != null)
            {
                bkgndProgressBar.Value = e.ProgressPercentage;
            }
        }

        void bkgndWorkerFileTransfer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bkgndFileTransferInProgress = false;
        }

        /// <summary>
        /// Runs on a pool thread. The flag is set first so the wait in BkgndFileTransfer can end,
        /// and the result goes to a field that TransferFiles reads after IsBusy turns false. A
        /// transfer type not listed here leaves the error at TSE_OK.
        /// </summary>
        void bkgndWorkerFileTransfer_DoWork(object sender, DoWorkEventArgs e)
        {
            bkgndFileTransferInProgress = true;

            switch (_transferType)
            {
                case TRANSFER_TYPE.DOWNLOAD:
                    bkgndTSFileIOError = fileInterface.SendFile(bkgndSourceFile, bkgndDestFile);
                    break;

                case TRANSFER_TYPE.UPLOAD:
                case TRANSFER_TYPE.UPLOAD_AND_COMPARE:
                    bkgndTSFileIOError = fileInterface.ReceiveFile(bkgndSourceFile, bkgndDestFile);
                    break;

                case TRANSFER_TYPE.COPY:
                    bkgndTSFileIOError = fileInterface.CopyFile(bkgndSourceFile, bkgndDestFile);
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread and blocks until the list is done, calling Application.DoEvents so
        /// that Stop, progress updates and closing still get handled.
        /// </summary>
        public void TransferFiles()
        {
            OverwriteFileForm.eOverwriteFileHandling overwriteFileHandling = OverwriteFileForm.eOverwriteFileHandling.none;
            bool overwriteFileUseAlwaysHandling = false;
            UInt64 fileLength = 0;
            FILETIME filetime = new FILETIME();
            FileAttributes attributes;
            string transferAction = "Downloading";
            double progressPercent;
            double progressPerFile;

            switch (_transferType)
            {
                case TRANSFER_TYPE.DOWNLOAD:
                    transferAction = "Downloading";
                    break;
                case TRANSFER_TYPE.UPLOAD:
                case TRANSFER_TYPE.UPLOAD_AND_COMPARE:
                    transferAction = "Uploading";
                    break;
                case TRANSFER_TYPE.COPY:
                    transferAction = "Copying";
                    break;
            }

            _downloadInProgress = false;

            // Treating the choice as a remembered overwrite makes the existence check below skip
            // every file.
            if (!_askUserToOverwrite)
            {
                overwriteFileHandling = OverwriteFileForm.eOverwriteFileHandling.overwrite;
                overwriteFileUseAlwaysHandling = true;
            }

            progressBarOverallDownloadFiles.Value = 0;

            // The handler is added before the native callback is set and removed after it is
            // cleared; removing with a new delegate works because delegates with the same target
            // and method compare equal.
            fileInterface.ProgressHandler += new ProgressCallback(fileInterface_ProgressHandlerDirect);
            fileInterface.SetNativeProgressCallback();

            progressPercent = 0.0;
            // Example: with 3 files each file adds 33.33, and the overall bar shows 33, then 67
            // (66.67 rounded), then 100. With an empty list the division gives Infinity but the
            // loop never runs, so the value is never used.
            progressPerFile = 100.0 / _listSourceFiles.Count;

            labelTransferType.Visible = true;
            labelSourceFile.Visible = true;
            labelDirection.Visible = true;
            labelDestFile.Visible = true;

            stopDownloading = false;
            buttonStop.Enabled = true;
            buttonStop.Visible = true;

            // Stop is checked only here, between files; a file already transferring runs to its
            // end.
            for (int i = 0; !stopDownloading && i < _listSourceFiles.Count; i++)
            {
                _downloadInProgress = true;

                labelSourceFile.Text = _listSourceFiles[i];
                labelDestFile.Text = _listDestFiles[i];

                Update();

                string source = _listSourceFiles[i];
                string dest = _listDestFiles[i];

                bool doTransfer = true;

                // Skipped once an overwrite choice is in effect, because then the existing file is
                // simply replaced.
                if (_askUserToOverwrite && overwriteFileHandling != OverwriteFileForm.eOverwriteFileHandling.overwrite)
                {
                    bool fileExists = false;
                    TSFILEIO_ERRORS tsFileIOReturn;
                    bool isDeviceFile = true;
                    bool isPCFile = false;

                    // DOWNLOAD and COPY look for the destination through the interface, and the
                    // uploads look for it on the local file system. The two flags tell
                    // OverwriteFileForm where the source and destination live.
                    switch (_transferType)
                    {
                        case TRANSFER_TYPE.DOWNLOAD:
                            if (fileInterface.FileExists(dest))
                            {
                                fileExists = true;
                            }
                            break;

                        case TRANSFER_TYPE.UPLOAD:
                        case TRANSFER_TYPE.UPLOAD_AND_COMPARE:
                            isDeviceFile = false;
                            isPCFile = true;
                            if (File.Exists(dest))
                            {
                                fileExists = true;
                            }
                            break;

                        case TRANSFER_TYPE.COPY:
                            isDeviceFile = false;
                            if (fileInterface.FileExists(dest))
                            {
                                fileExists = true;
                            }
                            break;
                    }

                    if (fileExists)
                    {
                        // The dialog appears only when no choice is in effect. RepeatAction
                        // decides whether that choice is kept for later files or cleared below.
                        if (overwriteFileHandling == OverwriteFileForm.eOverwriteFileHandling.none)
                        {
                            OverwriteFileForm overwriteFileForm = new OverwriteFileForm(source, isDeviceFile, dest, isPCFile);
                            overwriteFileForm.ShowDialog();
                            overwriteFileHandling = overwriteFileForm.FileHandling;
                            overwriteFileUseAlwaysHandling = overwriteFileForm.RepeatAction;
                        }

                        // The directory comes from the original destination, so each renamed name
                        // stays beside it.
                        string destDir = Path.GetDirectoryName(_listDestFiles[i]);

                        switch (overwriteFileHandling)
                        {
                            // The incoming file gets a new name built from the source name:
                            // "log.txt" becomes "log - Copy.txt", then "log - Copy (1).txt", up to
                            // "(999)". The first name the interface reports as missing (invalid
                            // file or directory), or that File.Exists does not find, becomes dest.
                            // If all 1000 are taken, dest keeps the original path.
                            case OverwriteFileForm.eOverwriteFileHandling.renameNew:
                                for (int j = 0; !stopDownloading && j < 1000; j++)
                                {
                                    string renameFileName = Path.GetFileNameWithoutExtension(source);

                                    renameFileName += " - Copy";
                                    if (j > 0)
                                    {
                                        renameFileName += " (" + j.ToString() + ")";
                                    }

                                    renameFileName += Path.GetExtension(source);

                                    // Joins with a backslash rather than Path.Combine, for both
                                    // device and local paths.
                                    string newDest = destDir + "\\" + renameFileName;

                                    bool renameFile = false;

                                    switch (_transferType)
                                    {
                                        case TRANSFER_TYPE.DOWNLOAD:
                                        case TRANSFER_TYPE.COPY:
                                            tsFileIOReturn = fileInterface.GetFileInfo(newDest, out fileLength, out filetime, out attributes);
                                            if (tsFileIOReturn == TSFILEIO_ERRORS.TSE_INVALID_DIRECTORY || tsFileIOReturn == TSFILEIO_ERRORS.TSE_INVALID_FILE)
                                            {
                                                renameFile = true;
                                            }
                                            break;

                                        case TRANSFER_TYPE.UPLOAD:
                                        case TRANSFER_TYPE.UPLOAD_AND_COMPARE:
                                            if (!File.Exists(newDest))
                                            {
                                                renameFile = true;
                                            }
                                            break;
                                    }

                                    if (renameFile)
                                    {
                                        dest = newDest;
                                        break;
                                    }
                                }
                                break;

                            // The existing destination is moved aside under a "- Copy" name built
                            // from the destination name, using the same numbering as above, and
                            // the transfer then writes to the original path.
                            case OverwriteFileForm.eOverwriteFileHandling.renameExisting:
                                for (int j = 0; !stopDownloading && j < 1000; j++)
                                {
                                    string renameFileName = Path.GetFileNameWithoutExtension(dest);

                                    renameFileName += " - Copy";
                                    if (j > 0)
                                    {
                                        renameFileName += " (" + j.ToString() + ")";
                                    }

                                    renameFileName += Path.GetExtension(dest);

                                    string newDest = destDir + "\\" + renameFileName;

                                    bool renameFile = false;

                                    switch (_transferType)
                                    {
                                        case TRANSFER_TYPE.DOWNLOAD:
                                        case TRANSFER_TYPE.COPY:
                                            tsFileIOReturn = fileInterface.GetFileInfo(newDest, out fileLength, out filetime, out attributes);
                                            if (tsFileIOReturn == TSFILEIO_ERRORS.TSE_INVALID_DIRECTORY || tsFileIOReturn == TSFILEIO_ERRORS.TSE_INVALID_FILE)
                                            {
                                                renameFile = true;
                                                // The labels show the rename while it runs.
                                                // labelDestFile keeps newDest until it is set back
                                                // to dest before the transfer starts.
                                                labelTransferType.Text = "Renaming";
                                                labelSourceFile.Text = dest;
                                                labelDestFile.Text = newDest;
                                                Update();
                                                fileInterface.RenameFile(dest, newDest);
                                                labelTransferType.Text = transferAction;
                                                labelSourceFile.Text = _listSourceFiles[i];
                                            }
                                            break;

                                        case TRANSFER_TYPE.UPLOAD:
                                        case TRANSFER_TYPE.UPLOAD_AND_COMPARE:
                                            if (!File.Exists(newDest))
                                            {
                                                renameFile = true;

                                                File.Move(dest, newDest);
                                            }
                                            break;
                                    }

                                    if (renameFile)
                                    {
                                        break;
                                    }
                                }
                                break;

                            // A skipped file starts no worker but still counts toward the overall
                            // progress below.
                            case OverwriteFileForm.eOverwriteFileHandling.skip:
                                doTransfer = false;
                                break;
                        }

                        // A choice made without RepeatAction applies to this file only.
                        if (!overwriteFileUseAlwaysHandling)
                        {
                            overwriteFileHandling = OverwriteFileForm.eOverwriteFileHandling.none;
                        }
                    }
                }

                // Stop may have been pressed during a rename loop, in which case the transfer is
                // not started.
                if (doTransfer && !stopDownloading)
                {
                    labelTransferType.Text = transferAction;
                    labelDestFile.Text = dest;

                    Update();

                    BkgndFileTransfer(_listSourceFiles[i], dest, progressBarDownloadFiles);
                }

                // Holds the loop until the worker completes while keeping the UI responsive. The
                // worker is null when the file was skipped or stopped, so the wait ends at once.
                while (bkgndWorkerFileTransfer != null && bkgndWorkerFileTransfer.IsBusy)
                {
                    Application.DoEvents();
                }

                bkgndWorkerFileTransfer = null;

                // An error ends the whole list after the message; the break leaves the for loop,
                // so the cleanup after it still runs.
                if (bkgndTSFileIOError != TSFILEIO_ERRORS.TSE_OK)
                {
                    string errorText = fileInterface.GetErrorText(bkgndTSFileIOError);
                    string title = "Download";
                    string during = "downloading";

                    switch (_transferType)
                    {
                        case TRANSFER_TYPE.UPLOAD:
                        case TRANSFER_TYPE.UPLOAD_AND_COMPARE:
                            during = "uploading";
                            title = "Upload";
                            break;
                        case TRANSFER_TYPE.COPY:
                            title = "Copy";
                            during = "copying";
                            break;
                    }

                    MessageBox.Show("Error " + during + " file\r\n" + errorText, title + " Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }

                // A skipped file was not transferred, so there is nothing to compare.
                if (doTransfer && _transferType == TRANSFER_TYPE.UPLOAD_AND_COMPARE)
                {
                    string compareFile = _listCompareToFiles[i];
                    // dest is the final path, which renameNew may have changed.
                    FileStream fs1 = new FileStream(dest, FileMode.Open, FileAccess.Read);
                    FileStream fs2 = new FileStream(compareFile, FileMode.Open, FileAccess.Read);

                    // With different lengths the files cannot match, so the run stops without a
                    // byte comparison.
                    if (fs2.Length != fs1.Length)
                    {
                        fs1.Close();
                        fs2.Close();
                        MessageBox.Show("Uploaded file size doesn't match size of file to compare to", "Compare Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }

                    int byte1 = 0;
                    int byte2 = 0;

                    // Stops at the first differing byte or when both streams return -1 at end of
                    // file. Equal lengths mean both reach -1 together, so a zero difference means
                    // the files are identical.
                    do
                    {
                        byte1 = fs1.ReadByte();
                        byte2 = fs2.ReadByte();
                    }
                    while (byte1 == byte2 && byte1 != -1);

                    fs1.Close();
                    fs2.Close();

                    if (byte1 - byte2 != 0)
                    {
                        MessageBox.Show("Uploaded file doesn't match file to compare to", "Compare Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }

                // Shows the file as complete, even when it was skipped.
                progressBarDownloadFiles.Value = 100;
                progressBarDownloadFiles.Refresh();

                progressPercent += progressPerFile;
                // Adding 0.5 before the cast rounds to the nearest percent instead of truncating.
                progressBarOverallDownloadFiles.Value = (int)(progressPercent + 0.5);
            }

            // Reached after the last file, after Stop, and after any error or compare break, so
            // the callback and button are always reset.
            _downloadInProgress = false;

            fileInterface.RemoveNativeProgressCallback();
            fileInterface.ProgressHandler -= new ProgressCallback(fileInterface_ProgressHandlerDirect);
            buttonStop.Visible = false;
            buttonStop.Enabled = false;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which DoWork does not read, so the running
        /// file continues and the loop ends before the next one. FormClosing additionally calls
        /// CancelCurrentOperation.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            stopDownloading = true;
            if (bkgndWorkerFileTransfer != null && bkgndWorkerFileTransfer.IsBusy)
            {
                bkgndWorkerFileTransfer.CancelAsync();
            }
        }

        /// <summary>
        /// This is the handler TransferFiles subscribes. It moves to the UI thread with a blocking
        /// Invoke, so the native caller waits until the bar is updated. Only send, receive and
        /// rename statuses move the bar.
        /// </summary>
        private void fileInterface_ProgressHandlerDirect(ProgressInfo progress)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ProgressInfo>(fileInterface_ProgressHandlerDirect), new object[] { progress });
                return;
            }

            switch (progress.nStatus)
            {
                case TSFILEIO_STATUS.TSS_SENDING_FILE:
                case TSFILEIO_STATUS.TSS_RECEIVING_FILE:
                case TSFILEIO_STATUS.TSS_RENAMING_FILE:

                    // With visual styles a progress bar draws a decrease at once but animates an
                    // increase, so stepping down one and then up makes the new value show without
                    // lag. Values outside 0..100 throw.
                    if (progress.nProgress > 0)
                    {
                        progressBarDownloadFiles.Value = progress.nProgress - 1;
                    }
                    progressBarDownloadFiles.Value = progress.nProgress;
                    break;
            }
        }

        /// <summary>
        /// Sets the transfer label before TransferFiles runs, using the same wording that
        /// TransferFiles applies later.
        /// </summary>
        private void FileTransferDialog_Shown(object sender, EventArgs e)
        {
            Icon = Properties.Resources.TSFileTransfer;
            switch (_transferType)
            {
                case TRANSFER_TYPE.DOWNLOAD:
                    labelTransferType.Text = "Downloading";
                    break;
                case TRANSFER_TYPE.UPLOAD:
                case TRANSFER_TYPE.UPLOAD_AND_COMPARE:
                    labelTransferType.Text = "Uploading";
                    break;
                case TRANSFER_TYPE.COPY:
                    labelTransferType.Text = "Copying";
                    break;
            }
        }

        /// <summary>
        /// While the list is running the close is cancelled whichever button is chosen. Yes also
        /// sets stopDownloading and asks the interface to abort the current file, so TransferFiles
        /// ends and a later close goes through.
        /// </summary>
        private void FileTransferDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_downloadInProgress)
            {
                if (MessageBox.Show("Stop current file transfer?", "Transfer in progress", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    stopDownloading = true;
                    if (bkgndWorkerFileTransfer != null && bkgndWorkerFileTransfer.IsBusy)
                    {
                        fileInterface.CancelCurrentOperation();
                        bkgndWorkerFileTransfer.CancelAsync();
                    }
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
