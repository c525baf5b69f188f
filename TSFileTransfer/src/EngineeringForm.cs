using System;
using System.Windows.Forms;

namespace TSFileTransfer
{
    /// <summary>
    /// Engineering calls of the connected device: shows its serial number and runs the debug
    /// upgrade command, showing the result.
    /// </summary>
    public partial class EngineeringForm : Form
    {
        // The native layer is global, so a new interface object reaches the connected device.
        private TSFileIOInterface fileInterface = new TSFileIOInterface();

        public EngineeringForm()
        {
            InitializeComponent();
        }

        private void EngineeringForm_Load(object sender, EventArgs e)
        {
            string serialNum;
            TSFILEIO_ERRORS error = fileInterface.GetSerialNum(out serialNum);

            textBoxSerialNum.Text = (error == TSFILEIO_ERRORS.TSE_OK) ? serialNum : fileInterface.GetErrorText(error);
        }

        private void buttonDebugUpgrade_Click(object sender, EventArgs e)
        {
            TSFILEIO_ERRORS error = fileInterface.DebugUpgrade();

            labelDebugUpgradeResult.Text = (error == TSFILEIO_ERRORS.TSE_OK) ? "OK" : fileInterface.GetErrorText(error);
        }
    }
}
