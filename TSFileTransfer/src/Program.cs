using System;
using System.Windows.Forms;

namespace TSFileTransfer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. Form1 reads -autoconnect from the command line
        /// itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
