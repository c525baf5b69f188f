using System.Collections.Generic;
using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Lets the user pick one of several connected devices. The first entry is preselected; OK
    /// returns the selected entry in ConnectionChosen. Also compiled into ElvaZa's update program,
    /// so it uses nothing but the framework.
    /// </summary>
    public partial class ChooseConnection : Form
    {
        public ChooseConnection()
        {
            InitializeComponent();
        }

        public List<string> ListOfConnections
        {
            set
            {
                listBoxConnections.Items.Clear();
                foreach (string connection in value)
                {
                    listBoxConnections.Items.Add(connection);
                }

                if (listBoxConnections.Items.Count > 0)
                {
                    listBoxConnections.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The selected connection, or "" when nothing is selected.
        /// </summary>
        public string ConnectionChosen
        {
            get
            {
                if (listBoxConnections.SelectedItem == null)
                {
                    return "";
                }
                return (string)listBoxConnections.SelectedItem;
            }
        }
    }
}
