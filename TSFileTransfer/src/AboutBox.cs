using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// About box; the caller fills in the title, version, copyright, company, logo and
    /// description.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
        }
    }
}
