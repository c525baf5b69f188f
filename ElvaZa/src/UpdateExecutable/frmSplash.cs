using System.Windows.Forms;

namespace ElvaZa
{
    /// <summary>
    /// Shown by the installer while it unpacks the update program.
    /// </summary>
    public partial class frmSplash : Form
    {
        public frmSplash()
        {
            InitializeComponent();
        }
    }
}
