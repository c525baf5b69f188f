using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TSFileTransfer;

namespace ElvaZa
{
    /// <summary>
    /// The update program: its entry point, and the update that sends the embedded files to the
    /// device. Embedded resource i (in GetManifestResourceNames order) holds the file recorded in
    /// Global._files[i]; the first Global.LangFilesCount of them are language files.
    /// </summary>
    public class UpdateProgram
    {
        /// <summary>
        /// The main entry point for the update program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }

        private TSFileIOInterface fileInterface = new TSFileIOInterface();
        private Action<string> log;
        private Action<int, int> progress;

        /// <summary>
        /// log receives one line per step; progress receives the files done and the files to go.
        /// </summary>
        public UpdateProgram(Action<string> log, Action<int, int> progress)
        {
            this.log = log;
            this.progress = progress;
        }

        /// <summary>
        /// The language whose folder holds file index, or null when it is not a language file.
        /// </summary>
        public static string FileLanguage(int index)
        {
            if (index < Global.LangFilesCount)
            {
                foreach (string language in Global._languages)
                {
                    if (Global._sortedListLanguageFiles[language].Contains(Global._files[index]))
                    {
                        return language;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The name after the last '\' or '/'.
        /// </summary>
        public static string FileName(string path)
        {
            return path.Substring(Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/')) + 1);
        }

        /// <summary>
        /// Where file index goes on the device: the path that _files records, or for a language file
        /// its path below its language folder, with '\' separators and a leading '\'.
        /// </summary>
        public static string DevicePath(int index)
        {
            string path = Global._files[index].Replace('/', '\\');
            string language = FileLanguage(index);
            if (language != null)
            {
                int start = path.LastIndexOf("\\" + language + "\\");
                if (start >= 0)
                {
                    path = path.Substring(start + language.Length + 1);
                }
            }

            if (!path.StartsWith("\\"))
            {
                path = "\\" + path;
            }
            return path;
        }

        /// <summary>
        /// The indexes of the files to send, in the order they go: with UpgradeTopPassFirst the
        /// TopPass*.* files first; the files of the chosen language next with UpgradeWinCeFirst,
        /// else last; the rest between. language is null when the update has no languages.
        /// </summary>
        public static List<int> SendOrder(string language)
        {
            List<int> topPassFiles = new List<int>();
            List<int> languageFiles = new List<int>();
            List<int> otherFiles = new List<int>();
            for (int i = 0; i < Global._files.Length; i++)
            {
                if (i < Global.LangFilesCount)
                {
                    if (FileLanguage(i) == language)
                    {
                        languageFiles.Add(i);
                    }
                }
                else if (Global.UpgradeTopPassFirst && FPattern.Match("TopPass*.*", FileName(Global._files[i])))
                {
                    topPassFiles.Add(i);
                }
                else
                {
                    otherFiles.Add(i);
                }
            }

            List<int> order = new List<int>(topPassFiles);
            if (Global.UpgradeWinCeFirst)
            {
                order.AddRange(languageFiles);
                order.AddRange(otherFiles);
            }
            else
            {
                order.AddRange(otherFiles);
                order.AddRange(languageFiles);
            }
            return order;
        }

        /// <summary>
        /// Sends the files for language to the device, deletes the files to delete and finishes the
        /// upgrade. With DebugUpgraderNoComm nothing connects, with DebugUpgraderNoSend nothing is
        /// sent or deleted; both only log what would be done.
        /// </summary>
        public bool Run(string language)
        {
            bool debug = Global.DebugUpgraderNoComm || Global.DebugUpgraderNoSend;
            List<int> order = SendOrder(language);
            string[] resources = Assembly.GetExecutingAssembly().GetManifestResourceNames();

            if (!Global.DebugUpgraderNoComm && !Connect())
            {
                log("Update stopped");
                return false;
            }

            progress(0, order.Count);
            for (int i = 0; i < order.Count; i++)
            {
                int index = order[i];
                string devicePath = DevicePath(index);
                if (debug)
                {
                    log("Would send " + Global._files[index] + " -> " + devicePath);
                }
                else
                {
                    log("Sending " + Global._files[index] + " -> " + devicePath);
                    if (!SendResource(resources[index], devicePath))
                    {
                        fileInterface.StopComm();
                        log("Update stopped");
                        return false;
                    }
                }
                progress(i + 1, order.Count);
            }

            foreach (string file in Global._deleteFiles)
            {
                if (debug)
                {
                    log("Would delete " + file);
                }
                else
                {
                    log("Deleting " + file);
                    TSFILEIO_ERRORS error = fileInterface.DeleteFile(file);
                    if (error != TSFILEIO_ERRORS.TSE_OK)
                    {
                        log("Delete failed: " + fileInterface.GetErrorText(error));
                    }
                }
            }

            if (!Global.DebugUpgraderNoComm)
            {
                if (!Global.DebugUpgraderNoSend && fileInterface.IsFinishUpgradeEnabled())
                {
                    log("Finishing the upgrade");
                    TSFILEIO_ERRORS error = fileInterface.FinishUpgrade();
                    if (error != TSFILEIO_ERRORS.TSE_OK)
                    {
                        log("Finish upgrade failed: " + fileInterface.GetErrorText(error));
                    }
                }
                fileInterface.StopComm();
                log("Disconnected");
            }

            log("Update complete");
            return true;
        }

        /// <summary>
        /// Connects as TSFileTransfer does: one device is taken, several are offered to choose from.
        /// </summary>
        private bool Connect()
        {
            List<string> availableConnections = null;
            string connectionChosen = "";

            log("Connecting");
            if (fileInterface.GetAvailableConnections(out availableConnections) == TSFILEIO_ERRORS.TSE_OK &&
                availableConnections != null)
            {
                if (availableConnections.Count == 0)
                {
                    MessageBox.Show("No devices available", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                if (availableConnections.Count > 1)
                {
                    ChooseConnection chooseForm = new ChooseConnection();
                    chooseForm.ListOfConnections = availableConnections;
                    if (chooseForm.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    connectionChosen = chooseForm.ConnectionChosen;
                }
                else
                {
                    connectionChosen = availableConnections[0];
                }
                fileInterface.SetPreferredConnection(connectionChosen);
            }

            TSFILEIO_ERRORS error = fileInterface.StartComm();
            if (error != TSFILEIO_ERRORS.TSE_OK)
            {
                MessageBox.Show("Could not connect: " + fileInterface.GetErrorText(error), "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            log("Connected to " + connectionChosen);
            return true;
        }

        /// <summary>
        /// Writes the embedded resource to a temporary file and sends that to devicePath.
        /// </summary>
        private bool SendResource(string resource, string devicePath)
        {
            TSFILEIO_ERRORS error;
            string tempFile = Path.GetTempFileName();
            try
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
                using (FileStream file = File.Create(tempFile))
                {
                    stream.CopyTo(file);
                }
                error = fileInterface.SendFile(tempFile, devicePath);
            }
            finally
            {
                File.Delete(tempFile);
            }

            if (error != TSFILEIO_ERRORS.TSE_OK)
            {
                log("Send failed: " + fileInterface.GetErrorText(error));
                return false;
            }
            return true;
        }
    }
}
