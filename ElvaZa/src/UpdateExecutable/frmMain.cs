using System;
using System.Windows.Forms;

namespace ElvaZa
{
    /// <summary>
    /// The update program's window: what the update holds, the language to install, the contents,
    /// and the update with its progress and log.
    /// </summary>
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();

            labelContents.Text = "Files: " + Global._files.Length + "    Files to delete: " + Global.DeleteFileCount;

            // The language choice is only offered when the update holds language files.
            if (Global.LangCount > 0)
            {
                comboBoxLanguage.Items.AddRange(Global._languages);
                comboBoxLanguage.SelectedIndex = 0;
            }
            else
            {
                labelLanguage.Visible = false;
                comboBoxLanguage.Visible = false;
            }
        }

        private void buttonContents_Click(object sender, EventArgs e)
        {
            using (DisplayContents contents = new DisplayContents())
            {
                contents.ShowDialog(this);
            }
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            string language = null;
            if (Global.LangCount > 0)
            {
                language = (string)comboBoxLanguage.SelectedItem;
            }

            buttonUpdate.Enabled = false;
            buttonContents.Enabled = false;
            comboBoxLanguage.Enabled = false;
            listBoxLog.Items.Clear();
            progressBar.Value = 0;
            try
            {
                UpdateProgram update = new UpdateProgram(Log, ShowProgress);
                update.Run(language);
            }
            catch (Exception ex)
            {
                Log("Error: " + ex.Message);
                Log("Update stopped");
            }
            finally
            {
                buttonUpdate.Enabled = true;
                buttonContents.Enabled = true;
                comboBoxLanguage.Enabled = true;
            }
        }

        /// <summary>
        /// The update runs on this thread, so the log and the progress bar are redrawn at once.
        /// </summary>
        private void Log(string text)
        {
            listBoxLog.Items.Add(text);
            listBoxLog.TopIndex = listBoxLog.Items.Count - 1;
            listBoxLog.Refresh();
        }

        private void ShowProgress(int filesDone, int fileCount)
        {
            progressBar.Maximum = fileCount;
            progressBar.Value = filesDone;
            progressBar.Refresh();
        }
    }
}
