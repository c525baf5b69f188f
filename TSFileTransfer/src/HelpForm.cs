using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Shows the keyboard shortcuts that the caller writes into richTextBoxHelp.
    /// </summary>
    public partial class HelpForm : Form
    {
        public HelpForm()
        {
            InitializeComponent();
        }
    }
}
