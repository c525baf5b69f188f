/*
 * Lists the embedded source names for two generated programs and hosts the entry point that drives
 * UpdateMaker. With more than four arguments, GenerateInstall sends flags and -add/-delete items
 * to an update maker, uses the first remaining argument as the setup executable's name, sends
 * folders to the update and plain files to the setup. The update executable is compiled first and
 * then embedded as a resource of the setup executable. Every temp file is appended to
 * TempFiles.txt, which a later run removes by relaunching itself with cleanup. CreateBatchFile
 * writes a command line in the form GenerateInstall reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace ElvaZa
{
    /// <summary>
    /// Each name must match a manifest resource of this assembly exactly, or AddSource only logs
    /// it; every read of the property builds a new list.
    /// </summary>
    public static class UpdateMakerSources
    {
        public static List<string> Sources 
        {
            get 
            {
                return new List<string>()
                {
                    "ElvaZa.UpdateExecutable.frmMain.cs",
                    "ElvaZa.frmMain",
                    "ElvaZa.UpdateExecutable.TSFileIOInterface.cs",
                    "ElvaZa.UpdateExecutable.fpattern.cs",
                    "ElvaZa.UpdateExecutable.UpdateProgram.cs",
                    "ElvaZa.UpdateExecutable.ChooseConnection.cs",
                    "ElvaZa.ChooseConnection",
                    "ElvaZa.UpdateExecutable.DisplayContents.cs",
                    "ElvaZa.DisplayContents"
                };
            }
        }

        /// <summary>
        /// File name of the update executable, which GenerateInstall places in a fixed temp folder.
        /// </summary>
        public static string ExeName 
        {
            get 
            {
                return "FwUp00.exe";
            }
        }
    }

    /// <summary>
    /// Sources compiled into the setup executable that carries the update executable as a resource.
    /// </summary>
    public static class SetupMakerSources
    {
        public static List<string> Sources 
        {
            get 
            {
                return new List<string>()
                {
                    "ElvaZa.UpdateExecutable.frmSplash.cs",
                    "ElvaZa.frmSplash",
                    "ElvaZa.UpdateExecutable.QuickInstall.cs",
                };
            }
        }
    }

    public static class Program
    {
        /// <summary>
        /// Adds every file under dir, subfolders first, to updateMaker with whatever RelativePath
        /// the maker has at that moment.
        /// </summary>
        static void AddFolder(DirectoryInfo dir, UpdateMaker updateMaker)
        {
            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                AddFolder(d, updateMaker);
            }

            foreach(FileInfo f in dir.GetFiles())
            {
                updateMaker.AddResource(f.FullName);
            }
        }

        /// <summary>
        /// Makes the file's own folder the relative base before adding it, so Generate names it
        /// relative to that folder; this also turns relative mode on for the whole update.
        /// </summary>
        static void AddFileToUpdateMaker(UpdateMaker updateMaker, string file)
        {
            string RelativePath = Path.GetDirectoryName(file);
            updateMaker.RelativePath = RelativePath;
            updateMaker.AddResource(file);
        }
        static void GenerateInstall(string[] args)
        {
            Console.WriteLine("Command line args:");
            foreach (string s in args)
            {
                Console.WriteLine(s);
            }
            // Opened for append, so file lists from several runs accumulate until a cleanup run
            // deletes them.
            StreamWriter tempSw = new StreamWriter("TempFiles.txt", true);
            List<string> ListItemsToAdd = new List<string>(args);
            UpdateMaker um = new UpdateMaker();
            UpdateMaker setupMaker = new UpdateMaker();
            int index = 0;

            // Items recognized as flags, -add or -delete are removed in place, so index only moves
            // past items that stay; what remains is the output name followed by folders and files.
            while (index < ListItemsToAdd.Count)
            {
                // specify some update flags which will be embedded in the update maker for use by update.exe 
                if (ListItemsToAdd[index].ToLower().EndsWith("upgradetoppassfirst"))
                {
                    um.UpdateMakerFlags.UpgradeTopPassFirst = true;
                    ListItemsToAdd.RemoveAt(index);
                    continue;
                }
                
                if (ListItemsToAdd[index].ToLower().EndsWith("upgradewincefirst"))
                {
                    um.UpdateMakerFlags.UpgradeWinCeFirst = true;
                    ListItemsToAdd.RemoveAt(index);
                    continue;
                }

                if (ListItemsToAdd[index].ToLower().EndsWith("debugupgradernocomm"))
                {
                    um.UpdateMakerFlags.DebugUpgraderNoComm = true;
                    ListItemsToAdd.RemoveAt(index);
                    continue;
                }

                if (ListItemsToAdd[index].ToLower().EndsWith("debugupgradernosend"))
                {
                    um.UpdateMakerFlags.DebugUpgraderNoSend = true;
                    ListItemsToAdd.RemoveAt(index);
                    continue;
                }
                if (ListItemsToAdd[index].ToLower().StartsWith("-delete"))
                {
                    // The rest of the argument after the prefix is the file name; for example,
                    // -deleteold.dll gives old.dll.
                    string file = ListItemsToAdd[index].Replace("-delete", "");
                    um.AddFileToDelete(file);
                    ListItemsToAdd.RemoveAt(index);
                    continue;
                }


                if (ListItemsToAdd[index].ToLower().StartsWith("-add"))
                {
                    string file = ListItemsToAdd[index].Replace("-add", "");
                    AddFileToUpdateMaker(um, file);
                    ListItemsToAdd.RemoveAt(index);
                    continue;  
                }

                index++;
            }

            Console.WriteLine("After processing update flags, command line args:");
            foreach (string s in ListItemsToAdd)
            {
                Console.WriteLine(s);
            }

            // the first argument after processing the update flags will be the executable file name
            string execFileName = ListItemsToAdd[0];
            setupMaker.ExecutableName = execFileName;
            ListItemsToAdd.RemoveAt(0);

            // The update executable is written to a fixed path so that the setup maker can embed
            // it by that same name.
            string upgradeExecFileName = @"C:\Windows\Temp\" + UpdateMakerSources.ExeName;
            um.ExecutableName = upgradeExecFileName;
            // any additional arguments are directories containing files to add to the update,
            // or files to add to the setup maker
            foreach (string item in ListItemsToAdd)
            {
                // Folders go to the update, existing files go to the setup, and any other argument
                // is skipped without a message.
                if (System.IO.Directory.Exists(item))
                {
                    // it's either a language files directory or any other directory of files
                    if (UpdateMaker.IsLanguageParentDirectory(item))
                    {
                        um.AddLanguageDirectory(item);
                    }
                    else
                    {
                        um.AddFolder(item);
                    }
                }
                else if (System.IO.File.Exists(item))
                {
                    setupMaker.AddResource(item);
                }
            }

            // individually add source files from a resource embeded into this assembly
            foreach (string source in UpdateMakerSources.Sources)
            {
                um.AddSource(source);
            }
            
            // This Generate must run before the setup's Generate, because the setup embeds the
            // executable file it produces.
            string[] upgradeFileList = um.Generate();

            // We want to use the generated list of files from the update maker to create the auto-installer
            List<string> fileList = new List<string>(upgradeFileList);
            // The update executable is listed for deletion as well, since it exists only to be
            // embedded in the setup.
            fileList.Add(um.ExecutableName);

            // the generated update executable is embedded into the setup executable
            setupMaker.AddResource(upgradeExecFileName);
           
            foreach (string source in SetupMakerSources.Sources)
            {
                setupMaker.AddSource(source);
            }

            // The setup executable itself is not added to fileList, so cleanup leaves it in place.
            upgradeFileList = setupMaker.Generate();

            fileList.AddRange(upgradeFileList);

            foreach (string file in fileList)
            {
                // Only files that exist at this point are recorded; the temp copies still exist
                // here.
                if (System.IO.File.Exists(file))
                {
                    tempSw.WriteLine(file);  // So we keep track of files that need to be deleted after during the next start of update maker
                }
            }
            tempSw.Close();
            Console.WriteLine("Build complete.");
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool createdNew;
            // The named mutex is owned from creation, so a second instance that finds it already
            // taken returns at once.
            Mutex mutex = new Mutex(true, "ElvaZaMutex", out createdNew);
            if (!createdNew)
            {
                return;
            }
            GC.KeepAlive(mutex);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // More than four arguments build an installer without the form; a single argument is
            // checked for cleanup or help and otherwise does nothing; zero to four other counts
            // open Form1.
            if(args.Length > 4)
            {
                // at least 5 arguments, then don't bring up the GUI but immediately create an installer
                GenerateInstall(args);
            }
            else if (args.Length == 1)
            {
                if (args[0].ToLower().EndsWith("cleanup"))
                {
                    StreamWriter tempSw = new StreamWriter("TempFiles2.txt", true);
                    string filename = "TempFiles.txt";
                    if (System.IO.File.Exists(filename))
                    {
                        string[] fileLines = System.IO.File.ReadAllLines(filename);
                        foreach (string file in fileLines)
                        {
                            if (System.IO.File.Exists(file))
                            {
                                try
                                {
                                    System.IO.File.Delete(file);
                                }
                                catch
                                {
                                    // Files that cannot be deleted are appended to TempFiles2.txt
                                    // instead.
                                    tempSw.WriteLine(file);
                                }
                            }
                        }
                    }
                    // The list is deleted even when some deletions failed, so the failures remain
                    // only in TempFiles2.txt.
                    System.IO.File.Delete(filename);
                    tempSw.Close();
                }
                else if (args[0].ToLower().EndsWith("help"))
                {
                    // The friendly name is the executable's file name; it serves as the usage
                    // prefix and as the caption.
                    string filename = AppDomain.CurrentDomain.FriendlyName;
                    filename = filename.Replace(".exe", "");
                    string helpFile = "Usage: " + filename + " [flags] <Output file name> <-add<file>> <-delete<file>> <Input directory> <SOC directory> <WinCE directory>\r\n";
                    helpFile += "where\r\n";
                    helpFile += "flags can be\r\n";
                    helpFile += "-UpgradeTopPassFirst - Upgrade TopPass components before all other files\r\n";
                    helpFile += "-UpgradeWinCeFirst - Upgrade Windows CE before all other files\r\n";
                    helpFile += "-DebugUpgraderNoComm - Run update maker in debug mode with no device connected\r\n";
                    helpFile += "-DebugUpgraderNoSend - Run update maker in debug mode with a device connected but don't send files\r\n";
                    helpFile += "Flags can be combined\r\n";
                    helpFile += "file - name of file to be added or deleted\r\n";
                    helpFile += "Output file name - desired name of update maker generated installer\r\n";
                    helpFile += "Input directory - directory containing files to be updated, not including SOC or Windows CE files\r\n";
                    helpFile += "SOC directory - directory containing SOC firmware files\r\n";
                    helpFile += "WinCE directory - top-level directory containing language specific NK.bin subdirectories\r\n";
                    MessageBox.Show(helpFile, filename + " help");
                }
            }
            else
            {
                Application.Run(new Form1());
            }

            // After any mode, a leftover list starts a new process of this same executable with
            // cleanup, and a failure to start is ignored; in the cleanup run the list has just
            // been deleted, so it does not relaunch again.
            string TempFilesName = "TempFiles.txt";
            if (System.IO.File.Exists(TempFilesName))
            {
                try
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                        AppDomain.CurrentDomain.FriendlyName);
                    p.StartInfo.Arguments = "cleanup";
                    p.Start();
                }
                catch
                {

                }
            }
        }


        /// <summary>
        /// Overwrites the file with one line that reruns this executable: the quoted output name,
        /// then the flag switches, then the dependencies in the given order, then the items to add,
        /// then the files to delete. Each item is quoted and followed by a space.
        /// </summary>
        public static void CreateBatchFile(string batchFileName, string outputFileName, UpgradeFlags updateFlags, List<string> listDependencies, List<string> listItemsToAdd, List<string> listFilesToDelete)
        {
            StreamWriter sw = new StreamWriter(batchFileName, false);
            sw.Write("\"" + System.AppDomain.CurrentDomain.FriendlyName + "\" ");
            sw.Write("\"" + outputFileName + "\" ");
            if (updateFlags.UpgradeTopPassFirst)
                sw.Write("-UpgradeToppassFirst ");
            if (updateFlags.UpgradeWinCeFirst)
                sw.Write("-UpgradeWinCeFirst ");
            if (updateFlags.DebugUpgraderNoComm)
                sw.Write("-DebugUpgraderNoComm ");
            if (updateFlags.DebugUpgraderNoSend)
                sw.Write("-DebugUpgraderNoSend ");

            // Write all dependencies first since they have to be in a certain order in the command line
            foreach (string item in listDependencies)
            {
                sw.Write("\"" + item + "\" ");
            }

            // Write the items that is in global.cs compile list
            foreach (string item in listItemsToAdd)
            {
                if (System.IO.Directory.Exists(item))
                {
                    sw.Write("\"" + item + "\" ");
                }
                else
                {
                    // Non-folders get the -add prefix inside the quotes, so GenerateInstall sends
                    // them through AddFileToUpdateMaker to the update instead of to the setup.
                    sw.Write("\"-add" + item + "\" ");
                }
            }

            foreach (string item in listFilesToDelete)
            {
                sw.Write("\"-delete" + item + "\" ");
            }

            sw.Close();
        }
    }
}
