using System;
using System.Windows.Forms;

namespace ElvaZa
{
    /// <summary>
    /// Lists the files of the update with their device paths and dates, and the files to delete.
    /// </summary>
    public partial class DisplayContents : Form
    {
        public DisplayContents()
        {
            InitializeComponent();

            for (int i = 0; i < Global._files.Length; i++)
            {
                ListViewItem item = new ListViewItem(Global._files[i]);
                item.SubItems.Add(UpdateProgram.DevicePath(i));
                // _dates holds UTC file times.
                item.SubItems.Add(DateTime.FromFileTimeUtc(Global._dates[i]).ToLocalTime().ToString());
                listViewFiles.Items.Add(item);
            }

            listBoxDeleteFiles.Items.AddRange(Global._deleteFiles);
        }
    }
}
