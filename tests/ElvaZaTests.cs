/*
 * Tests ElvaZa in two ways: as a separate mono process for its command line and its cleanup run,
 * and in this process by opening its forms and calling their private handlers by name. Generated
 * installers are loaded as assemblies, their resources are written out under the file names the
 * installer records, and the FwUp00.exe found there is opened in a new AppDomain through Runner.
 * Runner derives from MarshalByRefObject, so its calls cross into that domain, and only string
 * arrays come back. Each test works inside its own Devices folders, and the device side is checked
 * through devices.On after the update program has run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ElvaZa's window, its command line, and the installer and update program that it generates,
    /// run on the device stand-in.
    /// </summary>
    public class ElvaZaTests
    {
        /// <summary>
        /// The folder of the test assembly; ElvaZa.exe, TSFileIO.dll and ElvaZa.ini are all taken
        /// from or written to it.
        /// </summary>
        static readonly string Bin = Path.GetDirectoryName(typeof(ElvaZaTests).Assembly.Location);

        /// <summary>
        /// Runs ElvaZa.exe under Mono in the folder, without MONO_IOMAP (NOTES.md: the command
        /// line's C:\Windows\Temp\FwUp00.exe is then a file of that name in the folder).
        /// </summary>
        static void RunElvaZa(string folder, params string[] args)
        {
            // Every argument is wrapped in quotes, so paths with spaces stay one argument each.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "ElvaZa.exe") + "\" " +
                                             string.Join(" ", args.Select(a => "\"" + a + "\"")));
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            // Only the child's copy of the environment is changed; the test process keeps its own
            // setting.
            start.EnvironmentVariables.Remove("MONO_IOMAP");
            using (var process = Process.Start(start))
            {
                // The wait is three minutes, in milliseconds.
                Assert.True(process.WaitForExit(180000), "ElvaZa did not end");
            }
        }

        /// <summary>
        /// Unpacks the installer's resources under the names its Global._files records, as the
        /// installer does, and returns the folder.
        /// </summary>
        static string Unpack(string installer)
        {
            // The files are written to an "unpacked" folder next to the installer.
            var folder = Path.Combine(Path.GetDirectoryName(installer), "unpacked");
            Directory.CreateDirectory(folder);
            var assembly = Assembly.Load(File.ReadAllBytes(installer));
            // _files is a static field, so it is read with a null instance.
            var files = (string[])assembly.GetType("Global").GetField("_files").GetValue(null);
            var resources = assembly.GetManifestResourceNames();
            for (int i = 0; i < resources.Length; i++)
            {
                // Resource i is paired with _files[i] by position, and only the text after the
                // last backslash or slash is kept: "C:\x\FwUp00.exe" becomes "FwUp00.exe"; with no
                // separator LastIndexOf gives -1, and the whole string is kept.
                var name = files[i].Substring(Math.Max(files[i].LastIndexOf('\\'), files[i].LastIndexOf('/')) + 1);
                using (var stream = assembly.GetManifestResourceStream(resources[i]))
                using (var output = File.Create(Path.Combine(folder, name)))
                    stream.CopyTo(output);
            }
            return folder;
        }

        /// <summary>
        /// A domain of its own, so that the generated programs, and the compiler that Generate
        /// runs, see only what ElvaZa's own process has loaded.
        /// </summary>
        static Runner InDomain()
        {
            // A new Guid in each name keeps domains apart, and ApplicationBase is Bin, so ElvaZa's
            // assemblies load from the test folder.
            var domain = AppDomain.CreateDomain("elvaza-" + Guid.NewGuid(), null, new AppDomainSetup { ApplicationBase = Bin });
            // The Runner is created inside the new domain, and what comes back is a proxy to it.
            return (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>
            /// Opens the update program's window, picks the language, clicks Update and returns the
            /// log.
            /// </summary>
            public string[] Update(string exe, string language)
            {
                // The update program's main form is found by type name in the exe loaded from the
                // unpacked folder.
                var form = (Form)Activator.CreateInstance(Assembly.LoadFrom(exe).GetType("ElvaZa.frmMain"));
                form.Show();
                var languages = Ui.Field<ComboBox>(form, "comboBoxLanguage");
                // With null, the list keeps whatever language the form selected on its own.
                if (language != null)
                    languages.SelectedItem = language;
                Ui.Call(form, "buttonUpdate_Click", form, EventArgs.Empty);
                // The log is read as soon as the Update handler returns, before the form is
                // closed.
                var log = Ui.Field<ListBox>(form, "listBoxLog").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                form.Close();
                return log;
            }

            /// <summary>
            /// Fills ElvaZa's window as a user would and clicks Generate in the given folder; returns
            /// the texts of any message boxes.
            /// </summary>
            public string[] Generate(string folder, string[] transfer, string[] dependencies, string delete, string output)
            {
                var current = Environment.CurrentDirectory;
                // Generate writes its files into the current folder, so it is switched to the
                // test's folder and restored in finally even when a step throws.
                Environment.CurrentDirectory = folder;
                try
                {
                    var form = new ElvaZa.Form1();
                    form.Show();
                    Ui.Field<ListBox>(form, "lstTransferFiles").Items.AddRange(transfer);
                    Ui.Field<ListBox>(form, "lstDependencyFiles").Items.AddRange(dependencies);
                    Ui.Field<TextBox>(form, "tbFileToDelete").Text = delete;
                    // Clicking Add moves the typed path into the delete list.
                    Ui.Call(form, "buttonAddFileToDelete_Click", form, EventArgs.Empty);
                    Ui.Field<TextBox>(form, "txtOutputFile").Text = output;
                    // With this box checked, the generated program only logs what it would do and
                    // never connects.
                    Ui.Field<CheckBox>(form, "cbDebugNoComm").Checked = true;
                    // Eight OK answers are queued for the message boxes of both Generate clicks;
                    // their texts collect in messages.
                    var messages = Ui.AnswerMessages(Enumerable.Repeat(DialogResult.OK, 8).ToArray());
                    // Twice on one window: the second installer carries each item once.
                    for (int click = 0; click < 2; click++)
                        Ui.Call(form, "btnGenerate_Click", form, EventArgs.Empty);
                    form.Dispose();
                    return messages.ToArray();
                }
                finally
                {
                    Environment.CurrentDirectory = current;
                }
            }
        }

        /// <summary>
        /// Folders and files for an update: a TopPass component, plain files in a subfolder, and a
        /// language parent with English and German.
        /// </summary>
        static void MakeUpdateFiles(Devices devices)
        {
            devices.Write(Path.Combine(devices.Pc, "files", "TopPassApp.exe"), "toppass");
            devices.Write(Path.Combine(devices.Pc, "files", "sub", "b.txt"), "b");
            devices.Write(Path.Combine(devices.Pc, "files", "a.txt"), "a");
            devices.Write(Path.Combine(devices.Pc, "lang", "English", "nk.bin"), "en");
            devices.Write(Path.Combine(devices.Pc, "lang", "German", "nk.bin"), "de");
            // TSFileIO.dll is copied next to the inputs so the installer can carry it as a
            // dependency.
            File.Copy(Path.Combine(Bin, "TSFileIO.dll"), Path.Combine(devices.Pc, "TSFileIO.dll"));
        }

        [Fact]
        public void CommandLineInstallerUpdatesTheDeviceInTheFlagsOrder()
        {
            using (var devices = new Devices("Unit"))
            {
                MakeUpdateFiles(devices);
                devices.Write(devices.On("Unit", @"\old.txt"), "old");
                devices.Write(devices.On("Unit", @"\kept.txt"), "kept");
                var pc = devices.Pc;
                // -UpgradeTopPassFirst comes before -UpgradeWinCeFirst, then the output, the
                // dependency, the two folders and one path to delete.
                RunElvaZa(pc, "-UpgradeTopPassFirst", "-UpgradeWinCeFirst", Path.Combine(pc, "Install.exe"),
                          Path.Combine(pc, "TSFileIO.dll"), Path.Combine(pc, "files"), Path.Combine(pc, "lang"), @"-delete\old.txt");

                var log = new string[0];
                Ui.Run(() => log = InDomain().Update(Path.Combine(Unpack(Path.Combine(pc, "Install.exe")), "FwUp00.exe"), "German"));

                // A sent line ends with "-> " and the device path, so the path is taken after the
                // last arrow.
                var sent = log.Where(l => l.StartsWith("Sending")).Select(l => l.Substring(l.LastIndexOf("-> ") + 3)).ToArray();
                // The two upgrade-first files are sent first, in the flags' order; the plain files
                // follow in no fixed order, so they are sorted.
                Assert.Equal(new[] { @"\TopPassApp.exe", @"\nk.bin" }, sent.Take(2));
                Assert.Equal(new[] { @"\a.txt", @"\sub\b.txt" }, sent.Skip(2).OrderBy(s => s));
                // Choosing German sends that folder's nk.bin and not English's.
                Assert.Equal("de", File.ReadAllText(devices.On("Unit", @"\nk.bin")));
                Assert.Equal("b", File.ReadAllText(devices.On("Unit", @"\sub\b.txt")));
                Assert.False(File.Exists(devices.On("Unit", @"\old.txt")));
                Assert.True(File.Exists(devices.On("Unit", @"\kept.txt")));
                Assert.Contains("Update complete", log);

                // The run relaunches ElvaZa with "cleanup", which removes the recorded temporary
                // files and their list.
                Assert.True(SpinWait(() => !File.Exists(Path.Combine(pc, "TempFiles.txt"))));
                Assert.DoesNotContain(Directory.GetFiles(pc), f => f.EndsWith("FwUp00.exe"));
            }
        }

        [Fact]
        public void NoSendUpdateConnectsButChangesNothing()
        {
            using (var devices = new Devices("Unit"))
            {
                MakeUpdateFiles(devices);
                devices.Write(devices.On("Unit", @"\old.txt"), "old");
                var pc = devices.Pc;
                devices.Write(Path.Combine(pc, "extra.txt"), "extra");
                // -DebugUpgraderNoSend connects but only logs; -addextra.txt adds a file relative
                // to the current folder, and it keeps that relative name in the log.
                RunElvaZa(pc, "-DebugUpgraderNoSend", Path.Combine(pc, "Install.exe"), Path.Combine(pc, "TSFileIO.dll"),
                          Path.Combine(pc, "files"), Path.Combine(pc, "lang"), @"-delete\old.txt", "-addextra.txt");

                var log = new string[0];
                Ui.Run(() => log = InDomain().Update(Path.Combine(Unpack(Path.Combine(pc, "Install.exe")), "FwUp00.exe"), "English"));

                Assert.Contains("Connected to Unit", log);
                Assert.Contains(@"Would send " + Path.Combine(pc, "lang", "English", "nk.bin") + @" -> \nk.bin", log);
                Assert.Contains(@"Would delete \old.txt", log);
                Assert.Contains(@"Would send extra.txt -> \extra.txt", log);
                // The device still holds only old.txt: nothing was sent and nothing deleted.
                Assert.Equal(new[] { "old.txt" }, Directory.GetFileSystemEntries(devices.On("Unit", @"\")).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void WindowGeneratesANoCommUpdateThatOnlyLogs()
        {
            // No devices are named here; the no-comm program is not expected to connect.
            using (var devices = new Devices())
            {
                MakeUpdateFiles(devices);
                var pc = devices.Pc;
                var messages = new string[0];
                Ui.Run(() => messages = InDomain().Generate(pc, new[] { Path.Combine(pc, "files"), Path.Combine(pc, "lang") },
                                                           new[] { Path.Combine(pc, "TSFileIO.dll") }, @"\old.txt", Path.Combine(pc, "Window.exe")));
                // The test host has TSFileTransfer.exe loaded, whose types the update program
                // compiles again: mcs warns of that here, and of nothing else.
                Assert.DoesNotContain(messages, m => m.Contains("error"));
                Assert.True(File.Exists(Path.Combine(pc, "FwUp00.exe")));
                // Generate records the FwUp00.exe it leaves behind in TempFiles.txt, the list that
                // cleanup later removes.
                Assert.Contains(Path.Combine(pc, "FwUp00.exe"), File.ReadAllLines(Path.Combine(pc, "TempFiles.txt")));

                var log = new string[0];
                Ui.Run(() => log = InDomain().Update(Path.Combine(Unpack(Path.Combine(pc, "Window.exe")), "FwUp00.exe"), "English"));
                Assert.DoesNotContain(log, l => l.StartsWith("Connect"));
                Assert.Contains(log, l => l.StartsWith("Would send") && l.EndsWith(@"-> \TopPassApp.exe"));
                // Exactly one delete line, although Generate ran twice on the same window.
                Assert.Single(log, l => l == @"Would delete \old.txt");
            }
        }

        [Fact]
        public void WindowKeepsItsListsBesideTheExeAndWritesTheBatchFile()
        {
            var ini = Path.Combine(Bin, "ElvaZa.ini");
            // The ini file is deleted before and after, so saved settings from other runs cannot
            // change what the window shows.
            File.Delete(ini);
            using (var devices = new Devices())
            {
                var output = Path.Combine(devices.Pc, "Out.exe");
                var folder = Directory.CreateDirectory(Path.Combine(devices.Pc, "files")).FullName;
                Ui.Run(() =>
                {
                    var form = new ElvaZa.Form1();
                    form.Show();
                    var generate = Ui.Field<Button>(form, "btnGenerate");
                    // Generate stays disabled while both the transfer list and the delete list are
                    // empty.
                    Assert.False(generate.Enabled);
                    Ui.Field<ListBox>(form, "lstTransferFiles").Items.Add(folder);
                    Ui.Field<TextBox>(form, "tbFileToDelete").Text = @"\old.txt";
                    Ui.Call(form, "buttonAddFileToDelete_Click", form, EventArgs.Empty);
                    Ui.Call(form, "buttonAddFileToDelete_Click", form, EventArgs.Empty);
                    Assert.True(generate.Enabled);
                    // Adding the same delete path twice keeps one entry.
                    Assert.Single(Ui.Field<ListBox>(form, "lstFileToDelete").Items.Cast<object>());
                    Ui.Field<TextBox>(form, "txtOutputFile").Text = output;
                    Ui.Field<CheckBox>(form, "cbUpgradeWinCeFirst").Checked = true;
                    // Closing saves the lists and settings, and the new window below restores
                    // them.
                    form.Close();

                    form = new ElvaZa.Form1();
                    form.Show();
                    Assert.Equal(new object[] { folder }, Ui.Field<ListBox>(form, "lstTransferFiles").Items.Cast<object>());
                    Assert.True(Ui.Field<CheckBox>(form, "cbUpgradeWinCeFirst").Checked);
                    Assert.Equal(output, Ui.Field<TextBox>(form, "txtOutputFile").Text);
                    Assert.True(Ui.Field<Button>(form, "btnGenerate").Enabled);

                    // Clearing the deletes leaves the transfer list, which keeps Generate enabled.
                    Ui.Call(form, "buttonClearDeleteFiles_Click", form, EventArgs.Empty);
                    Assert.True(Ui.Field<Button>(form, "btnGenerate").Enabled);
                    Ui.Call(form, "btnClearTransferItems_Click", form, EventArgs.Empty);
                    // With both lists empty, Generate is disabled again.
                    Assert.False(Ui.Field<Button>(form, "btnGenerate").Enabled);

                    // Closing with no output file name writes no batch file.
                    Ui.Field<TextBox>(form, "txtOutputFile").Text = "";
                    form.Close();
                    Assert.True(form.IsDisposed);
                });

                var batch = File.ReadAllText(Path.Combine(devices.Pc, "MakeOut.bat"));
                // MakeOut.bat is named after Out.exe and written at the first close; the output
                // and folder are quoted, and -delete with its path forms one quoted argument.
                Assert.Contains("\"" + output + "\" -UpgradeWinCeFirst \"" + folder + "\" \"-delete\\old.txt\"", batch);
            }
            File.Delete(ini);
        }

        [Fact]
        public void CleanupDeletesTheListedTemporaryFiles()
        {
            using (var devices = new Devices())
            {
                var a = devices.Write(Path.Combine(devices.Pc, "a.tmp"), "a");
                var b = devices.Write(Path.Combine(devices.Pc, "b.tmp"), "b");
                var kept = devices.Write(Path.Combine(devices.Pc, "kept.tmp"), "c");
                // gone.tmp is listed but never created, so cleanup must skip a missing entry;
                // kept.tmp is not listed and must stay.
                File.WriteAllLines(Path.Combine(devices.Pc, "TempFiles.txt"), new[] { a, b, Path.Combine(devices.Pc, "gone.tmp") });

                RunElvaZa(devices.Pc, "cleanup");

                Assert.False(File.Exists(a));
                Assert.False(File.Exists(b));
                Assert.True(File.Exists(kept));
                Assert.False(File.Exists(Path.Combine(devices.Pc, "TempFiles.txt")));
            }
        }

        [Fact]
        public void HelpShowsTheUsage()
        {
            var texts = new List<string>();
            Ui.Run(() =>
            {
                texts = Ui.AnswerMessages(DialogResult.OK);
                // Main is called with "help", and it shows its usage in a single message box.
                Ui.Call(typeof(ElvaZa.Program), "Main", new object[] { new[] { "help" } });
            });
            Assert.Contains("[flags] <Output file name>", Assert.Single(texts));
            Assert.Contains("-UpgradeTopPassFirst", texts[0]);
        }

        static bool SpinWait(Func<bool> condition)
        {
            // It polls at most 300 times, 100 ms apart, about 30 seconds, then returns a final
            // check of the condition.
            for (int i = 0; i < 300 && !condition(); i++)
                System.Threading.Thread.Sleep(100);
            return condition();
        }
    }
}
