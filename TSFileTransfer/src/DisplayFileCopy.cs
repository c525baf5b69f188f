using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Shows the file being copied on the device, from labelSourceFile to labelDestFile.
    /// </summary>
    public partial class DisplayFileCopy : Form
    {
        public DisplayFileCopy()
        {
            InitializeComponent();
        }
    }
}
