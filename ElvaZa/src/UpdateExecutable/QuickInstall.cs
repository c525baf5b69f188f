using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ElvaZa
{
    /// <summary>
    /// The installer: unpacks the update program and its dependencies into a new temporary folder,
    /// runs the update program there and removes the folder when it has ended. Embedded resource
    /// i (in GetManifestResourceNames order) holds the file recorded in Global._files[i].
    /// </summary>
    public static class QuickInstall
    {
        /// <summary>
        /// The main entry point for the installer.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            frmSplash splash = new frmSplash();
            splash.Show();
            splash.Refresh();
            Application.DoEvents();

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string[] resources = assembly.GetManifestResourceNames();
                for (int i = 0; i < resources.Length; i++)
                {
                    // _files holds the paths the installer was made from, with '\' or '/'.
                    string file = Global._files[i];
                    file = file.Substring(Math.Max(file.LastIndexOf('\\'), file.LastIndexOf('/')) + 1);
                    using (Stream stream = assembly.GetManifestResourceStream(resources[i]))
                    using (FileStream output = File.Create(Path.Combine(folder, file)))
                    {
                        stream.CopyTo(output);
                    }
                }

                ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(folder, "FwUp00.exe"));
                startInfo.WorkingDirectory = folder;
                Process process = Process.Start(startInfo);
                splash.Close();
                Application.DoEvents();
                process.WaitForExit();
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
