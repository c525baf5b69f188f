using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Asks for one line of text, such as a folder or file name. The caller sets the title and
    /// labelTextField, and reads textBoxTextField after OK.
    /// </summary>
    public partial class EnterText : Form
    {
        public EnterText()
        {
            InitializeComponent();
        }
    }
}
