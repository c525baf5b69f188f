/*
 * Drives each transfer job of the main window end to end: a real Form1 is shown, its private click
 * and tick handlers are called by name through the Ui reflection helpers, and the results are
 * checked as files under the folders that Devices exposes through Pc and On(...). Each test opens
 * a Devices scope first and runs its body inside WithForm, so the form is closed before that scope
 * is disposed. The handlers run synchronously and open their dialogs modally, so every dialog
 * answer (Ui.Answer, Ui.AnswerMessages, AnswerOverwrites) is registered before the click that
 * raises it. Most bodies call Connect first, because the tab control stays disabled until a
 * connection is made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TSFileTransfer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The transfer jobs of TSFileTransfer's main window (start, connect, the upgrade, download and
    /// upload tabs, Finish Upgrade, Done) through Form1 and FileTransferDialog on the stand-in.
    /// </summary>
    public class TransferJobsTests
    {
        /// <summary>
        /// Device name used with new Devices(Unit) and devices.On(Unit, ...). The tests that build
        /// Devices with it connect without registering a ChooseConnection answer.
        /// </summary>
        const string Unit = "Unit";

        /// <summary>
        /// Shows a new Form1 and runs the body on it; the form is closed and disposed afterwards.
        /// </summary>
        static void WithForm(Action<Form1> body)
        {
            // The form's creation, its use and its disposal all happen inside the delegate handed
            // to Ui.Run.
            Ui.Run(() =>
            {
                var form = new Form1();
                try
                {
                    form.Show();
                    // Lets window messages that were queued by Show be handled before the body
                    // reads or clicks any control.
                    Application.DoEvents();
                    body(form);
                }
                finally
                {
                    // Runs in finally, so a failed assertion still closes and disposes the window
                    // instead of leaving it open for later tests.
                    form.Close();
                    form.Dispose();
                }
            });
        }

        static T Control<T>(Form1 form, string name)
        {
            // Reads a private field of the form by name, so the name must match the form's field
            // exactly and T must match that field's type.
            return Ui.Field<T>(form, name);
        }

        static void SetField(object target, string name, object value)
        {
            // Only instance non-public fields are searched. For any other name GetField returns
            // null, and the SetValue call then throws NullReferenceException.
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        static void Click(Form1 form, string handler)
        {
            // The form is passed as sender with EventArgs.Empty. The handler runs to completion
            // before this returns, including any modal dialog it opens.
            Ui.Call(form, handler, form, EventArgs.Empty);
        }

        static void Connect(Form1 form)
        {
            Click(form, "buttonConnect_Click");
            // The button reading "Disconnect" is taken as proof that the connection was made, so
            // this helper suits only cases where connecting must succeed.
            Assert.Equal("Disconnect", Control<Button>(form, "buttonConnect").Text);
        }

        static void Type(Form1 form, string comboBox, string text)
        {
            // Sets the combo box text directly, so the value does not need to be among the history
            // items.
            Control<ComboBox>(form, comboBox).Text = text;
        }

        static string Read(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Answers the next OverwriteFileForms in turn by pressing the named buttons; a name ending
        /// in "+" also ticks "Do the same for the next conflicts". What each one showed is returned.
        /// </summary>
        static List<string> AnswerOverwrites(params string[] buttons)
        {
            // Returned at once and filled in later by the timer ticks. Its count also selects
            // which button answers the next dialog.
            var shown = new List<string>();
            // A dialog can still be visible on the tick after its button was clicked; this set
            // keeps it from being answered a second time.
            var answered = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread's message loop. That loop keeps running
            // while a modal OverwriteFileForm is open, so the tick can reach the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot first, because clicking a button closes the form and
                // changes Application.OpenForms during the loop.
                foreach (var f in Application.OpenForms.OfType<OverwriteFileForm>().Where(f => f.Visible && !answered.Contains(f)).ToList())
                {
                    answered.Add(f);
                    // Takes the answer for the next question in order. The caller must pass at
                    // least as many names as questions will appear, or the index runs past the
                    // array.
                    string button = buttons[shown.Count];
                    // Records the two label texts joined by a space, for example "Existing file on
                    // the device: \Data\a.txt".
                    shown.Add(Ui.Field<Label>(f, "labelExisting").Text + " " + Ui.Field<Label>(f, "labelDestFile").Text);
                    // The timer stops after the last expected question. If a "+" answer ends the
                    // questions early, as with ("buttonRenameExisting+", "buttonSkip"), only one
                    // entry is recorded and the timer keeps ticking.
                    if (shown.Count == buttons.Length)
                        timer.Stop();
                    // The check box is set before the click, so the state is already in place when
                    // the dialog closes.
                    Ui.Field<CheckBox>(f, "checkBoxRepeatAction").Checked = button.EndsWith("+");
                    // TrimEnd turns an entry such as "buttonRenameExisting+" into the button's
                    // field name.
                    Ui.Field<Button>(f, button.TrimEnd('+')).PerformClick();
                }
            };
            timer.Start();
            return shown;
        }

        // ---- one test per job ----

        [Fact]
        public void StartReadsHistoriesAndAutoconnectWaitsForADevice()
        {
            using (var devices = new Devices())
            {
                // The ini file is written next to the Form1 assembly before the form is built, so
                // the form finds these histories when it starts.
                string ini = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "TSFileTransfer.ini");
                // Two source directories and one download destination; Dir0 is expected to become
                // the shown text and Dir1 the second history item.
                File.WriteAllText(ini, "[TopPassSourceDirectory]\r\nDir0=/pc/new\r\nDir1=/pc/old\r\n\r\n[DownloadDest]\r\nDir0=\\Data\r\n");
                try
                {
                    WithForm(form =>
                    {
                        Assert.NotNull(form.Icon);
                        Assert.Equal("Not connected", Control<ToolStripStatusLabel>(form, "toolStripStatusLabelConnectedTo").Text);
                        // The expected build date is derived from the assembly file's last write
                        // time, shown as short date plus short time.
                        var built = File.GetLastWriteTime(typeof(Form1).Assembly.Location);
                        Assert.Equal(built.ToShortDateString() + " " + built.ToShortTimeString(),
                                     Control<ToolStripStatusLabel>(form, "toolStripStatusLabelBuildDate").Text);
                        var history = Control<ComboBox>(form, "comboBoxTopPassDirectory");
                        Assert.Equal(new[] { "/pc/new", "/pc/old" }, history.Items.Cast<string>());
                        Assert.Equal("/pc/new", history.Text);
                        Assert.Equal("\\Data", Control<ComboBox>(form, "comboBoxDestFile").Text);
                        // No connection has been made yet, so the tabs are expected to be
                        // disabled.
                        Assert.False(Control<TabControl>(form, "tabControl1").Enabled);

                        // -autoconnect: the timer's ticks connect silently once a device appears.
                        SetField(form, "bContinousTryOpen", true);
                        // A new, never-started timer is put in place, so the later check on
                        // Enabled reflects only what the tick handler does.
                        SetField(form, "tryOpenTimer", new System.Windows.Forms.Timer());
                        var messages = Ui.AnswerMessages(DialogResult.OK);
                        // First tick with no device folder: no message may appear and the button
                        // must still read "Connect".
                        Ui.Call(form, "tryOpenTimer_Tick", null, EventArgs.Empty);
                        Application.DoEvents();
                        Assert.Empty(messages);
                        Assert.Equal("Connect", Control<Button>(form, "buttonConnect").Text);

                        // A folder under devices.Root is what the next tick is expected to find
                        // and connect to.
                        Directory.CreateDirectory(Path.Combine(devices.Root, "Late"));
                        Ui.Call(form, "tryOpenTimer_Tick", null, EventArgs.Empty);
                        Assert.EndsWith("(Late)", form.Text);
                        // A further tick after the connection is expected to leave the retry timer
                        // disabled.
                        Ui.Call(form, "tryOpenTimer_Tick", null, EventArgs.Empty);
                        Assert.False(Control<System.Windows.Forms.Timer>(form, "tryOpenTimer").Enabled);

                        // Typing an upload destination and clicking Upload adds "/pc/up" to the
                        // history that is saved when the form closes.
                        Type(form, "comboBoxUploadDestFile", "/pc/up");
                        Click(form, "buttonUploadFiles_Click");
                    });
                    // The file is read only after WithForm returns, because the histories are
                    // written when the form closes.
                    string saved = File.ReadAllText(ini);
                    // Line endings are made uniform before comparing, so the two-entry section is
                    // matched regardless of how the file was written.
                    Assert.Contains("[TopPassSourceDirectory]\r\nDir0=/pc/new\r\nDir1=/pc/old", saved.Replace(Environment.NewLine, "\r\n"));
                    Assert.Contains("[UploadDest]", saved);
                    Assert.Contains("Dir0=/pc/up", saved);
                }
                finally
                {
                    // Deleted in finally, so other tests start without these histories.
                    File.Delete(ini);
                }
            }
        }

        [Fact]
        public void ConnectNamesTheChosenDeviceAndDisconnectReverses()
        {
            using (var devices = new Devices())
            {
                WithForm(form =>
                {
                    string title = form.Text;
                    // The single OK answer records the message text, which shows that exactly one
                    // message appeared.
                    var messages = Ui.AnswerMessages(DialogResult.OK);
                    Click(form, "buttonConnect_Click");
                    Assert.Equal(new[] { "No devices available" }, messages);

                    Directory.CreateDirectory(Path.Combine(devices.Root, "Alpha"));
                    Directory.CreateDirectory(Path.Combine(devices.Root, "Beta"));
                    var offered = new List<string>();
                    // Registered before the click: it records the listed device names, picks
                    // "Beta" and confirms the dialog.
                    Ui.Answer<ChooseConnection>(c =>
                    {
                        var list = Ui.Field<ListBox>(c, "listBoxConnections");
                        offered.AddRange(list.Items.Cast<string>());
                        list.SelectedItem = "Beta";
                        c.DialogResult = DialogResult.OK;
                    });
                    Connect(form);
                    // Sorted before comparing, so the order in which the list shows the names does
                    // not matter.
                    Assert.Equal(new[] { "Alpha", "Beta" }, offered.OrderBy(n => n));
                    Assert.Equal(title + " (Beta)", form.Text);
                    Assert.Equal("Beta", Control<ToolStripStatusLabel>(form, "toolStripStatusLabelConnectedToName").Text);
                    Assert.True(Control<TabControl>(form, "tabControl1").Enabled);
                    Assert.True(Control<ComboBox>(form, "comboBoxSourceFiles").Enabled);

                    // A second click on the same button disconnects and reverses the title, the
                    // labels and the enabled states.
                    Click(form, "buttonConnect_Click");
                    Assert.Equal("Connect", Control<Button>(form, "buttonConnect").Text);
                    Assert.Equal(title, form.Text);
                    // The exact text is compared, and it differs in capitalization from the "Not
                    // connected" shown at startup.
                    Assert.Equal("Not Connected", Control<ToolStripStatusLabel>(form, "toolStripStatusLabelConnectedTo").Text);
                    Assert.False(Control<TabControl>(form, "tabControl1").Enabled);
                    Assert.False(Control<ComboBox>(form, "comboBoxSourceFiles").Enabled);

                    // A cancelled choice must leave the form disconnected.
                    Ui.Answer<ChooseConnection>(c => c.DialogResult = DialogResult.Cancel);
                    Click(form, "buttonConnect_Click");
                    Assert.Equal("Connect", Control<Button>(form, "buttonConnect").Text);
                });
            }
        }

        [Fact]
        public void TopPassUpgradeBacksUpThePresentFilesThenDownloads()
        {
            using (var devices = new Devices(Unit))
            {
                // Only the first file keeps its full device path; the others are addressed by name
                // inside the same folder.
                string main = CriticalFiles.TopPassFiles[0];
                string dir = Path.GetDirectoryName(main);
                string[] names = CriticalFiles.TopPassFiles.Select(Path.GetFileName).ToArray();
                // The device has files 0 and 2 and the PC has files 0 and 1. The backup should
                // hold 0 and 2, the send should bring 0 and 1, and file 2 should stay untouched.
                devices.Write(devices.On(Unit, main), "old main");
                devices.Write(devices.On(Unit, dir + "\\" + names[2]), "old third");
                devices.Write(Path.Combine(devices.Pc, names[0]), "new main");
                devices.Write(Path.Combine(devices.Pc, names[1]), "new second");

                WithForm(form =>
                {
                    Connect(form);
                    Type(form, "comboBoxTopPassDirectory", devices.Pc);
                    Type(form, "comboBoxTopPassDestDirectory", dir);
                    var backup = new List<string>();
                    // Accepts the proposed backup folder and records it, so the folder can be
                    // resolved on the device through devices.On.
                    Ui.Answer<BackupFiles>(b =>
                    {
                        backup.Add(b.textBoxBackupDirectory.Text);
                        b.DialogResult = DialogResult.OK;
                    });
                    Click(form, "buttonDownloadTopPass_Click");
                    Assert.Single(backup);

                    string saved = devices.On(Unit, backup[0]);
                    Assert.Equal("old main", Read(Path.Combine(saved, names[0])));
                    Assert.Equal("old third", Read(Path.Combine(saved, names[2])));
                    // File 1 was never on the device, so it must not appear in the backup.
                    Assert.False(File.Exists(Path.Combine(saved, names[1])));
                    Assert.Equal("new main", Read(devices.On(Unit, main)));
                    Assert.Equal("new second", Read(devices.On(Unit, dir + "\\" + names[1])));
                    Assert.Equal("old third", Read(devices.On(Unit, dir + "\\" + names[2])));
                    // A completed upgrade step is expected to reveal Finish Upgrade.
                    Assert.True(Control<Button>(form, "buttonFinishUpgrade").Visible);
                });
            }
        }

        [Fact]
        public void MicrolabMobileUpgradeSendsTheMatchesKeepingSubfolders()
        {
            using (var devices = new Devices(Unit))
            {
                // Eight files are written, each holding its own name. The expected result keeps
                // six of them: other.bin and Extra/e.dll are left out, while the de and Methods
                // subfolders keep their relative paths.
                foreach (string name in new[] { "MicrolabMobileEx.exe", "a.dll", "b.ini", "readme.txt", "other.bin",
                                                "de/x.resources.dll", "Methods/m.xml", "Extra/e.dll" })
                    devices.Write(Path.Combine(devices.Pc, name), name);

                WithForm(form =>
                {
                    Connect(form);
                    Type(form, "comboBoxUpgradeAppSourceDir", devices.Pc);
                    Type(form, "comboBoxUpgradeAppDestDir", @"\Program Files\MM");
                    Click(form, "buttonDownloadApp_Click");

                    string dest = devices.On(Unit, @"\Program Files\MM");
                    var sent = Directory.GetFiles(dest, "*", SearchOption.AllDirectories)
                                        .Select(f => f.Substring(dest.Length + 1)).OrderBy(f => f, StringComparer.Ordinal);
                    Assert.Equal(new[] { "Methods/m.xml", "MicrolabMobileEx.exe", "a.dll", "b.ini", "de/x.resources.dll", "readme.txt" }, sent);
                    Assert.Equal("de/x.resources.dll", Read(Path.Combine(dest, "de/x.resources.dll")));
                    // The download button must be enabled again once the job ends.
                    Assert.True(Control<Button>(form, "buttonDownloadApp").Enabled);
                });
            }
        }

        [Fact]
        public void SocFirmwareGoesToTheFileNameOrIntoTheFolder()
        {
            using (var devices = new Devices(Unit))
            {
                string fw = devices.Write(Path.Combine(devices.Pc, "fw.bin"), "firmware 1");
                string boot = devices.Write(Path.Combine(devices.Pc, "boot.bin"), "boot");
                // The destination folder must already exist for the second case to send files into
                // it.
                Directory.CreateDirectory(devices.On(Unit, @"\Flash"));

                WithForm(form =>
                {
                    Connect(form);
                    Type(form, "comboBoxSOCFirmwareSourceFiles", fw);
                    // A single source with a file name as destination is written under that name.
                    Type(form, "comboBoxSOCFirmwareDestFile", @"\Flash\soc.img");
                    Click(form, "buttonDownloadSOCFirmware_Click");
                    Assert.Equal("firmware 1", Read(devices.On(Unit, @"\Flash\soc.img")));

                    // A quoted, space-separated list with a trailing space. With a folder as
                    // destination, each file keeps its own name inside it.
                    Type(form, "comboBoxSOCFirmwareSourceFiles", "\"" + fw + "\" \"" + boot + "\" ");
                    Type(form, "comboBoxSOCFirmwareDestFile", @"\Flash");
                    Click(form, "buttonDownloadSOCFirmware_Click");
                    Assert.Equal("firmware 1", Read(devices.On(Unit, @"\Flash\fw.bin")));
                    Assert.Equal("boot", Read(devices.On(Unit, @"\Flash\boot.bin")));

                    // Safe copy override: an existing file is overwritten without a question.
                    File.WriteAllText(fw, "firmware 2");
                    // The Cancel answer would leave the old content if a question were asked;
                    // asked staying empty shows that none was.
                    var asked = Ui.Answer<OverwriteFileForm>(f => f.DialogResult = DialogResult.Cancel);
                    Control<ToolStripMenuItem>(form, "safeCopyOverrideToolStripMenuItem").Checked = true;
                    Type(form, "comboBoxSOCFirmwareSourceFiles", fw);
                    Type(form, "comboBoxSOCFirmwareDestFile", @"\Flash\soc.img");
                    Click(form, "buttonDownloadSOCFirmware_Click");
                    // Processes any dialog that might still be queued before the assertion that
                    // none was shown.
                    Application.DoEvents();
                    Assert.Empty(asked);
                    Assert.Equal("firmware 2", Read(devices.On(Unit, @"\Flash\soc.img")));
                    // A firmware download also reveals Finish Upgrade.
                    Assert.True(Control<Button>(form, "buttonFinishUpgrade").Visible);
                });
            }
        }

        [Fact]
        public void DownloadAsksForEachFileThatExists()
        {
            using (var devices = new Devices(Unit))
            {
                // Four sources are written on the PC. Each has a same-named old file on the
                // device, so each one raises a question.
                var sources = new[] { "a.txt", "b.txt", "c.txt", "d.txt" }
                    .Select(n => devices.Write(Path.Combine(devices.Pc, n), "new " + n)).ToArray();
                foreach (string n in new[] { "a.txt", "b.txt", "c.txt", "d.txt" })
                    devices.Write(devices.On(Unit, @"\Data\" + n), "old " + n);
                // This name is taken, so Rename new for a.txt must pick "a - Copy (1).txt".
                devices.Write(devices.On(Unit, @"\Data\a - Copy.txt"), "taken");

                WithForm(form =>
                {
                    Connect(form);
                    Type(form, "comboBoxSourceFiles", string.Concat(sources.Select(s => "\"" + s + "\" ")));
                    Type(form, "comboBoxDestFile", @"\Data");
                    // Answers in file order: a is renamed as new, b's existing file is renamed, c
                    // is skipped and d is overwritten.
                    var shown = AnswerOverwrites("buttonRenameNew", "buttonRenameExisting", "buttonSkip", "buttonOverwrite");
                    Click(form, "buttonDownloadFiles_Click");

                    Assert.Equal(4, shown.Count);
                    Assert.Equal(@"Existing file on the device: \Data\a.txt", shown[0]);
                    string data = devices.On(Unit, @"\Data");
                    // a: the old file stays, the taken copy stays, and the new content goes to "a
                    // - Copy (1).txt".
                    Assert.Equal("old a.txt", Read(Path.Combine(data, "a.txt")));
                    Assert.Equal("taken", Read(Path.Combine(data, "a - Copy.txt")));
                    Assert.Equal("new a.txt", Read(Path.Combine(data, "a - Copy (1).txt")));
                    Assert.Equal("new b.txt", Read(Path.Combine(data, "b.txt")));
                    // b: the old content moves to "b - Copy.txt" and the new content takes the
                    // name.
                    Assert.Equal("old b.txt", Read(Path.Combine(data, "b - Copy.txt")));
                    Assert.Equal("old c.txt", Read(Path.Combine(data, "c.txt")));
                    // c: Skip leaves the old file and makes no copy.
                    Assert.False(File.Exists(Path.Combine(data, "c - Copy.txt")));
                    Assert.Equal("new d.txt", Read(Path.Combine(data, "d.txt")));
                    Assert.True(Control<Button>(form, "buttonDownloadFiles").Enabled);

                    // Rename existing names the moved file after the existing file, not the source.
                    Type(form, "comboBoxSourceFiles", sources[0]);
                    // a.txt is sent onto d.txt, which now holds "new d.txt"; Rename existing moves
                    // that content to "d - Copy.txt".
                    Type(form, "comboBoxDestFile", @"\Data\d.txt");
                    AnswerOverwrites("buttonRenameExisting");
                    Click(form, "buttonDownloadFiles_Click");
                    Assert.Equal("new d.txt", Read(Path.Combine(data, "d - Copy.txt")));
                    Assert.Equal("new a.txt", Read(Path.Combine(data, "d.txt")));
                });
            }
        }

        [Fact]
        public void UploadBringsFilesAndWholeFoldersToThePc()
        {
            using (var devices = new Devices(Unit))
            {
                devices.Write(devices.On(Unit, @"\Data\top.txt"), "top");
                devices.Write(devices.On(Unit, @"\Data\Logs\one.log"), "one");
                devices.Write(devices.On(Unit, @"\Data\Logs\Deep\two.log"), "two");
                string into = Path.Combine(devices.Pc, "into");

                WithForm(form =>
                {
                    Connect(form);
                    // One folder and one file in a quoted list. The folder is copied with all its
                    // subfolders into the PC folder, and the file goes beside it.
                    Type(form, "comboBoxUploadSourceFiles", "\"\\Data\\Logs\" \"\\Data\\top.txt\" ");
                    Type(form, "comboBoxUploadDestFile", into);
                    Click(form, "buttonUploadFiles_Click");
                    Assert.Equal("top", Read(Path.Combine(into, "top.txt")));
                    Assert.Equal("one", Read(Path.Combine(into, "Logs", "one.log")));
                    Assert.Equal("two", Read(Path.Combine(into, "Logs", "Deep", "two.log")));

                    // One device file to a PC file name.
                    string renamed = Path.Combine(devices.Pc, "renamed.txt");
                    Type(form, "comboBoxUploadSourceFiles", @"\Data\top.txt");
                    Type(form, "comboBoxUploadDestFile", renamed);
                    Click(form, "buttonUploadFiles_Click");
                    Assert.Equal("top", Read(renamed));
                    Assert.True(Control<Button>(form, "buttonUploadFiles").Enabled);
                });
            }
        }

        [Fact]
        public void FinishUpgradeFinishesOrRestartsAndDisconnects()
        {
            using (var devices = new Devices(Unit))
            {
                string file = devices.Write(Path.Combine(devices.Pc, "u.bin"), "u");
                WithForm(form =>
                {
                    Connect(form);
                    var finish = Control<Button>(form, "buttonFinishUpgrade");
                    // Connecting alone does not reveal Finish Upgrade; a completed download does.
                    Assert.False(finish.Visible);
                    Type(form, "comboBoxSourceFiles", file);
                    Type(form, "comboBoxDestFile", @"\u.bin");
                    Click(form, "buttonDownloadFiles_Click");
                    Assert.True(finish.Visible);

                    // With an upgrade pending, finishing hides the button, disconnects and
                    // disables the tabs.
                    Click(form, "buttonFinishUpgrade_Click");
                    Assert.False(finish.Visible);
                    Assert.Equal("Connect", Control<Button>(form, "buttonConnect").Text);
                    Assert.False(Control<TabControl>(form, "tabControl1").Enabled);

                    // Nothing pending: the device is restarted, and the link is dropped as well.
                    Connect(form);
                    Click(form, "buttonFinishUpgrade_Click");
                    Assert.Equal("Connect", Control<Button>(form, "buttonConnect").Text);
                    bool connected;
                    // A new TSFileIOInterface is asked for the link state after the form has
                    // disconnected.
                    new TSFileIOInterface().IsConnected(out connected);
                    Assert.False(connected);
                });
            }
        }

        [Fact]
        public void DoneStopsCommunicationAndCloses()
        {
            using (var devices = new Devices(Unit))
            {
                WithForm(form =>
                {
                    Connect(form);
                    // Done is expected to hide the form and leave no open connection; DoEvents
                    // lets the close be processed first.
                    Click(form, "buttonDone_Click");
                    Application.DoEvents();
                    Assert.False(form.Visible);
                    bool connected;
                    new TSFileIOInterface().IsConnected(out connected);
                    Assert.False(connected);
                });
            }
        }

        // ---- the rules the jobs rest on ----

        [Fact]
        public void TopPassBackupAnswersAndMissingFiles()
        {
            using (var devices = new Devices(Unit))
            {
                string main = CriticalFiles.TopPassFiles[0];
                string dir = Path.GetDirectoryName(main);
                // The PC holds "v2" for the main file and the device holds "v1", so every case
                // below can tell whether a send happened.
                string pcMain = devices.Write(Path.Combine(devices.Pc, Path.GetFileName(main)), "v2");
                devices.Write(devices.On(Unit, main), "v1");

                WithForm(form =>
                {
                    Connect(form);
                    Type(form, "comboBoxTopPassDirectory", devices.Pc);
                    Type(form, "comboBoxTopPassDestDirectory", dir);

                    // Abort stops the upgrade: nothing is backed up or sent.
                    Ui.Answer<BackupFiles>(b => b.DialogResult = DialogResult.Abort);
                    // Abort: the device keeps "v1" and the default backup folder, dir\backup, is
                    // never made.
                    Click(form, "buttonDownloadTopPass_Click");
                    Assert.Equal("v1", Read(devices.On(Unit, main)));
                    Assert.False(Directory.Exists(devices.On(Unit, dir + "\\backup")));

                    // Skip backup: sent without a backup; an edited backup folder is not used.
                    Ui.Answer<BackupFiles>(b =>
                    {
                        // The folder is edited, but Ignore means no backup at all, so "\Elsewhere"
                        // must not appear.
                        b.textBoxBackupDirectory.Text = @"\Elsewhere";
                        b.DialogResult = DialogResult.Ignore;
                    });
                    Click(form, "buttonDownloadTopPass_Click");
                    Assert.Equal("v2", Read(devices.On(Unit, main)));
                    Assert.False(Directory.Exists(devices.On(Unit, @"\Elsewhere")));

                    // No main file on the device, or Safe copy override: no backup is offered. The
                    // answer stays for the prompt of the next step.
                    var offered = Ui.Answer<BackupFiles>(b => b.DialogResult = DialogResult.OK);
                    // With the main file gone from the device, no backup is offered and "v2" is
                    // sent.
                    File.Delete(devices.On(Unit, main));
                    Click(form, "buttonDownloadTopPass_Click");
                    Control<ToolStripMenuItem>(form, "safeCopyOverrideToolStripMenuItem").Checked = true;
                    File.WriteAllText(pcMain, "v3");
                    // With Safe copy override on, "v3" is sent without a backup dialog or any
                    // overwrite question.
                    Click(form, "buttonDownloadTopPass_Click");
                    Application.DoEvents();
                    Assert.Empty(offered);
                    Assert.Equal("v3", Read(devices.On(Unit, main)));

                    // A PC folder without any of the files: the backup still runs, and Download
                    // comes back after it.
                    Control<ToolStripMenuItem>(form, "safeCopyOverrideToolStripMenuItem").Checked = false;
                    var messages = Ui.AnswerMessages(DialogResult.OK);
                    Type(form, "comboBoxTopPassDirectory", Path.Combine(devices.Pc, "empty"));
                    // The main file exists again ("v3"), so the backup dialog opens and its backup
                    // is written. The empty PC folder then yields one message.
                    Click(form, "buttonDownloadTopPass_Click");
                    Assert.Single(offered);
                    Assert.Single(messages);
                    Assert.StartsWith("Could not find TopPass files in", messages[0]);
                    Assert.Equal("v3", Read(devices.On(Unit, dir + "\\backup\\" + Path.GetFileName(main))));
                    var download = Control<Button>(form, "buttonDownloadTopPass");
                    // After that failure the TopPass download button must be visible and enabled
                    // again.
                    Assert.True(download.Visible && download.Enabled);
                });
            }
        }

        [Fact]
        public void RepeatedChoiceAndStopInTheTransferLoop()
        {
            using (var devices = new Devices(Unit))
            {
                var sources = new[] { "a.txt", "b.txt", "c.txt" }
                    .Select(n => devices.Write(Path.Combine(devices.Pc, n), "new " + n)).ToArray();
                foreach (string n in new[] { "a.txt", "b.txt", "c.txt" })
                    devices.Write(devices.On(Unit, @"\Data\" + n), "old " + n);
                string list = string.Concat(sources.Select(s => "\"" + s + "\" "));

                WithForm(form =>
                {
                    Connect(form);
                    Type(form, "comboBoxSourceFiles", list);
                    Type(form, "comboBoxDestFile", @"\Data");

                    // "Do the same for the next conflicts": one question for all three files.
                    var shown = AnswerOverwrites("buttonRenameExisting+", "buttonSkip");
                    Click(form, "buttonDownloadFiles_Click");
                    Application.DoEvents();
                    Assert.Single(shown);
                    foreach (string n in new[] { "a", "b", "c" })
                    {
                        // Each file holds its new content, and its old content sits in the " -
                        // Copy" file.
                        Assert.Equal("new " + n + ".txt", Read(devices.On(Unit, @"\Data\" + n + ".txt")));
                        Assert.Equal("old " + n + ".txt", Read(devices.On(Unit, @"\Data\" + n + " - Copy.txt")));
                    }

                    // Stop, pressed while the first question is open, ends the run there.
                    foreach (string s in sources)
                        File.WriteAllText(s, "newer");
                    // Stop is clicked on the transfer dialog while the first question is open, and
                    // Overwrite is then pressed. The stop wins, so not even the first file
                    // receives "newer".
                    Ui.Answer<OverwriteFileForm>(f =>
                    {
                        // Single() requires exactly one FileTransferDialog on the download tab
                        // while the job runs.
                        var transfer = Control<TabPage>(form, "tabPageDownloadFiles").Controls.OfType<FileTransferDialog>().Single();
                        Ui.Call(transfer, "buttonStop_Click", transfer, EventArgs.Empty);
                        Ui.Field<Button>(f, "buttonOverwrite").PerformClick();
                    });
                    Click(form, "buttonDownloadFiles_Click");
                    foreach (string n in new[] { "a", "b", "c" })
                        Assert.Equal("new " + n + ".txt", Read(devices.On(Unit, @"\Data\" + n + ".txt")));
                });
            }
        }

        [Fact]
        public void UploadConflictsAskAboutThePcFile()
        {
            using (var devices = new Devices(Unit))
            {
                devices.Write(devices.On(Unit, @"\log.txt"), "device");
                string pcFile = devices.Write(Path.Combine(devices.Pc, "log.txt"), "pc");

                WithForm(form =>
                {
                    Connect(form);
                    Type(form, "comboBoxUploadSourceFiles", @"\log.txt");
                    Type(form, "comboBoxUploadDestFile", devices.Pc);
                    var shown = AnswerOverwrites("buttonRenameNew");
                    Click(form, "buttonUploadFiles_Click");
                    // The question names the PC file, because an upload's destination is on the
                    // PC.
                    Assert.Equal(new[] { "Existing file on the PC: " + Path.Combine(devices.Pc, "log.txt") }, shown);
                    Assert.Equal("pc", Read(pcFile));
                    // Rename new: the PC file keeps its content and the device copy goes to "log -
                    // Copy.txt".
                    Assert.Equal("device", Read(Path.Combine(devices.Pc, "log - Copy.txt")));

                    shown = AnswerOverwrites("buttonRenameExisting");
                    Click(form, "buttonUploadFiles_Click");
                    Assert.Single(shown);
                    Assert.Equal("device", Read(pcFile));
                    // Rename existing: "log - Copy.txt" is taken, so the old PC content moves to
                    // "log - Copy (1).txt" and the device content takes the name.
                    Assert.Equal("pc", Read(Path.Combine(devices.Pc, "log - Copy (1).txt")));
                });
            }
        }

        [Fact]
        public void FoldersMadeByASendShowInTheNextListing()
        {
            using (var devices = new Devices(Unit))
            {
                string file = devices.Write(Path.Combine(devices.Pc, "x.txt"), "x");
                WithForm(form =>
                {
                    Connect(form);
                    var device = new TSFileIOInterface();
                    var names = new List<string>();
                    // The list is only appended to, and the non-recursive listing of the root
                    // starts out empty.
                    device.GetAllSubFoldersInFolder("\\", "*.*", names, false);
                    Assert.Empty(names);

                    Type(form, "comboBoxSourceFiles", file);
                    // Both folders on this path are missing and are expected to be made by the
                    // send.
                    Type(form, "comboBoxDestFile", @"\New\Deeper\x.txt");
                    Click(form, "buttonDownloadFiles_Click");
                    // Both listings append to the same list, so ["New", "Deeper"] is the root
                    // listing followed by the listing of \New.
                    device.GetAllSubFoldersInFolder("\\", "*.*", names, false);
                    device.GetAllSubFoldersInFolder(@"\New", "*.*", names, false);
                    Assert.Equal(new[] { "New", "Deeper" }, names);
                });
            }
        }
    }
}
