using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Offers to back up the application files on the device before an upgrade. OK backs them
    /// up into textBoxBackupDirectory (a folder on the device), Ignore skips the backup and Abort
    /// stops the upgrade.
    /// </summary>
    public partial class BackupFiles : Form
    {
        public BackupFiles()
        {
            InitializeComponent();
        }
    }
}
