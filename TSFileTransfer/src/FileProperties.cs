using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Shows the name, folder, size, times and attributes of a file on the device. The caller
    /// fills the fields; nothing is written back, so the fields are read-only and there is only
    /// an OK button.
    /// </summary>
    public partial class FileProperties : Form
    {
        public FileProperties()
        {
            InitializeComponent();
        }
    }
}
