using System;
using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Asks what to do when the destination of a transfer or copy already exists: overwrite it,
    /// give the new file another name, rename the existing file, or skip the file.
    /// </summary>
    public partial class OverwriteFileForm : Form
    {
        /// <summary>
        /// The user's choice. none is never returned by the dialog; the callers use it for "no
        /// choice in force yet".
        /// </summary>
        public enum eOverwriteFileHandling
        {
            none,
            overwrite,
            renameNew,
            renameExisting,
            skip
        }

        // Closing the window without pressing a button (or Esc) skips the file.
        private eOverwriteFileHandling fileHandling = eOverwriteFileHandling.skip;

        /// <summary>
        /// The flags follow the callers: isDeviceFile is true for a download (PC file to the
        /// device), isPCFile is true for an upload (device file to the PC, destFile on the PC).
        /// Both false is a copy on the device.
        /// </summary>
        public OverwriteFileForm(string sourceFile, bool isDeviceFile, string destFile, bool isPCFile)
        {
            InitializeComponent();

            labelExisting.Text = isPCFile ? "Existing file on the PC:" : "Existing file on the device:";
            labelDestFile.Text = destFile;
            labelNew.Text = (isDeviceFile && !isPCFile) ? "New file from the PC:" : "New file from the device:";
            labelSourceFile.Text = sourceFile;
        }

        public eOverwriteFileHandling FileHandling
        {
            get { return fileHandling; }
        }

        /// <summary>
        /// True when the same choice is to be used for the next conflicts without asking.
        /// </summary>
        public bool RepeatAction
        {
            get { return checkBoxRepeatAction.Checked; }
        }

        private void buttonOverwrite_Click(object sender, EventArgs e)
        {
            fileHandling = eOverwriteFileHandling.overwrite;
        }

        private void buttonRenameNew_Click(object sender, EventArgs e)
        {
            fileHandling = eOverwriteFileHandling.renameNew;
        }

        private void buttonRenameExisting_Click(object sender, EventArgs e)
        {
            fileHandling = eOverwriteFileHandling.renameExisting;
        }

        private void buttonSkip_Click(object sender, EventArgs e)
        {
            fileHandling = eOverwriteFileHandling.skip;
        }
    }
}
