using System;
using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Powers the connected device down or restarts it. The dialog returns OK only when the
    /// device accepted the command; on an error it shows the error text and stays open.
    /// </summary>
    public partial class PowerDownRestart : Form
    {
        // The native layer is global, so a new interface object reaches the connected device.
        private TSFileIOInterface fileInterface = new TSFileIOInterface();

        public PowerDownRestart()
        {
            InitializeComponent();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            TSFILEIO_ERRORS error;

            if (radioButtonPowerDown.Checked)
            {
                error = fileInterface.PowerDown();
            }
            else
            {
                error = fileInterface.Restart();
            }

            if (error == TSFILEIO_ERRORS.TSE_OK)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, fileInterface.GetErrorText(error), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
