/*
 * Drives the main form of TSFileTransfer through its private event handlers, which Ui.Call and
 * Ui.Field reach by reflection, against per-test device and PC folders that Devices lays out on
 * disk and that the asserts then read directly. Each test writes its files first and then runs its
 * steps on the UI thread inside Ui.Run, starting from a form that Start has shown and connected.
 * Boxes and dialogs that a handler opens are answered ahead of time: Ui.Answer, Ui.AnswerMessages
 * and AnswerFileDialog must be called before the handler that raises them, and the lists they
 * return collect box texts for later asserts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TSFileTransfer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tool tabs of TSFileTransfer (Directory List, Capture Screen, Splash Screen, Versions), its
    /// keys and its help menu, driven through Form1 as a user would, on the device stand-in.
    /// </summary>
    public class ToolJobsTests
    {
        /// <summary>
        /// Includes Static so the same flags reach both the instance fields of forms and dialogs
        /// and the static filter field of MouseHook.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic;

        /// <summary>
        /// Form1 shown and connected to the only device, with the named tab selected.
        /// </summary>
        static Form1 Start(string tab = null)
        {
            // Connecting goes through the same click handler a user triggers, and the button
            // reading Disconnect afterwards is the check that a device was found.
            var form = new Form1();
            form.Show();
            Ui.Call(form, "buttonConnect_Click", form, EventArgs.Empty);
            Assert.Equal("Disconnect", Ui.Field<Button>(form, "buttonConnect").Text);
            // The tab is selected only after connecting. With no tab named, the form's default tab
            // stays selected, and the help test relies on that for its first help text.
            if (tab != null)
                Ui.Field<TabControl>(form, "tabControl1").SelectedTab = Ui.Field<TabPage>(form, tab);
            return form;
        }

        static void Close(Form form)
        {
            // Dispose follows Close so that no form from one test is left in
            // Application.OpenForms, which the dialog timers scan.
            form.Close();
            form.Dispose();
        }

        static void Key(object target, string handler, Keys keys)
        {
            // Calls a KeyDown handler directly, with the target as sender. The keys value combines
            // a key with its modifiers, such as Keys.Control | Keys.R.
            Ui.Call(target, handler, target, new KeyEventArgs(keys));
        }

        /// <summary>
        /// Answers the next Mono file dialog with the given file, as if typed and opened. It is first
        /// moved to the file's folder: its start folder may not exist (a box, closed with OK).
        /// </summary>
        static void AnswerFileDialog(string fileName)
        {
            // typed is shared by both timers. It turns true once the dialog has been answered, and
            // only after that may the box timer stop.
            bool typed = false;
            // Both are Windows Forms timers, so their ticks run on the UI thread inside the modal
            // loop of the dialog that the handler is about to open. They must be started before
            // that handler is called.
            var timer = new Timer { Interval = 50 };
            // Mono runs no tick of a timer while that timer's tick is busy, so the box raised
            // inside the open button's handler is closed from a second timer.
            var boxes = new Timer { Interval = 50 };
            boxes.Tick += (s, e) =>
            {
                // Each tick closes at most one visible message box with OK. The return skips the
                // stop check for that tick.
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                }
                // Before the dialog is answered, this timer keeps polling even when no dialog is
                // open, since the dialog may not have appeared yet.
                if (typed && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "DialogForm"))
                    boxes.Stop();
            };
            boxes.Start();
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == "DialogForm" && f.Visible)
                    {
                        // The timer stops before answering, so a later tick cannot answer the same
                        // dialog a second time.
                        timer.Stop();
                        typed = true;
                        // The dialog window's private owner field leads back to the FileDialog
                        // object. Its private file view, name box and open handler are then used
                        // as if the user had acted.
                        var dialog = (FileDialog)f.GetType().GetField("owner", Private).GetValue(f);
                        var view = typeof(FileDialog).GetField("mwfFileView", Private).GetValue(dialog);
                        // ChangeDirectory is found by its exact (object, string) signature and
                        // given the folder part of the target path.
                        view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(fileName) });
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = fileName;
                        // With the full path in the name box, the open handler is invoked as a
                        // button press would invoke it. The handler that opened the dialog then
                        // continues with that file.
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Private).Invoke(dialog, new object[] { null, EventArgs.Empty });
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// The file list inside CEFileTree, read by its private field name.
        /// </summary>
        static ListView List(CEFileTree tree) { return Ui.Field<ListView>(tree, "listView1"); }

        static void Select(CEFileTree tree, params string[] names)
        {
            // Every item is set either selected or not selected, so any earlier selection is
            // cleared. Names that match no item are ignored, and a call with no names deselects
            // everything.
            foreach (ListViewItem item in List(tree).Items)
                item.Selected = names.Contains(item.Text);
        }

        static void Open(CEFileTree tree, string folder)
        {
            // The double-click handler acts on the selection, so the folder is first selected on
            // its own.
            Select(tree, folder);
            Ui.Call(tree, "listView1_DoubleClick", tree, EventArgs.Empty);
        }

        static List<string> Links(CEFileTree tree)
        {
            // Returns the link texts in the breadcrumb's control order: the root as a backslash,
            // then each folder down to the current one.
            return Ui.Field<BreadCrumb>(tree, "breadcrumb").Controls.OfType<LinkLabel>().Select(l => l.Text).ToList();
        }

        static void AnswerText(string text)
        {
            // A null text leaves the box's proposed text unchanged and only accepts it. The copy
            // step uses this to take the default copy name.
            Ui.Answer<EnterText>(f => { if (text != null) f.textBoxTextField.Text = text; f.DialogResult = DialogResult.OK; });
        }

        [Fact]
        public void DirectoryListBrowsesAndChangesTheDevice()
        {
            using (var devices = new Devices("Unit"))
            {
                // Files are written to disk before the form starts, so the first listing already
                // contains them.
                devices.Write(devices.On("Unit", @"\Data\a.txt"), "aaaa");
                devices.Write(devices.On("Unit", @"\Data\b.txt"), "bb");
                Directory.CreateDirectory(devices.On("Unit", @"\Data\Sub"));
                Ui.Run(() =>
                {
                    var form = Start("tabPageDirList");
                    var tree = Ui.Field<CEFileTree>(form, "CEFileTreeDlg");
                    // At the root only the Data folder exists, so the list holds exactly one item.
                    Assert.Equal(new[] { "Data" }, List(tree).Items.Cast<ListViewItem>().Select(i => i.Text));
                    Select(tree, "Data");
                    // FileName may use forward slashes, so they are turned into backslashes before
                    // comparing with the device path.
                    Assert.Equal(@"\Data", tree.FileName.Replace('/', '\\'));

                    Open(tree, "Data");
                    Assert.Equal(@"\Data", tree.CurFolder);
                    Assert.Equal(new[] { "\\", "Data" }, Links(tree));
                    // The order Sub, a.txt, b.txt is compared exactly, so any change in how the
                    // list sorts breaks this line.
                    Assert.Equal(new[] { "Sub", "a.txt", "b.txt" }, List(tree).Items.Cast<ListViewItem>().Select(i => i.Text));

                    // The answer is queued before the New folder handler opens its text box. The
                    // new folder is then entered, which is why CurFolder moves into it.
                    AnswerText("New");
                    Ui.Call(tree, "NewFolder_OnClick", null, EventArgs.Empty);
                    Assert.True(Directory.Exists(devices.On("Unit", @"\Data\New")));
                    Assert.Equal(@"\Data\New", tree.CurFolder);
                    var breadcrumb = Ui.Field<BreadCrumb>(tree, "breadcrumb");
                    // Clicking the Data link returns to \Data and leaves New in the list, which
                    // matters for the count below.
                    Ui.Call(breadcrumb, "OnItemClicked", breadcrumb.Controls.OfType<LinkLabel>().Single(l => l.Text == "Data"), EventArgs.Empty);

                    Select(tree, "a.txt");
                    AnswerText("r.txt");
                    // Rename and then Copy: a.txt becomes r.txt, and accepting the proposed name
                    // gives r - copy.txt with the same four bytes.
                    Ui.Call(tree, "Rename_OnClick", null, EventArgs.Empty);
                    Select(tree, "r.txt");
                    AnswerText(null);
                    Ui.Call(tree, "Copy_OnClick", null, EventArgs.Empty);
                    Assert.Equal("aaaa", File.ReadAllText(devices.On("Unit", @"\Data\r - copy.txt")));
                    Assert.False(File.Exists(devices.On("Unit", @"\Data\a.txt")));

                    Select(tree, "r.txt");
                    string size = null;
                    // The properties form is read and closed inside the answer. Location, name and
                    // size text are joined with spaces so that one comparison checks all three.
                    Ui.Answer<FileProperties>(f => { size = f.textBoxLocation.Text + " " + f.textBoxFileName.Text + " " + f.labelSize.Text; f.Close(); });
                    Ui.Call(tree, "Properties_OnClick", null, EventArgs.Empty);
                    // Worked example: r.txt holds aaaa, so its size reads 4 B together with the
                    // exact count of 4 bytes.
                    Assert.Equal(@"\Data r.txt 4 B (4 bytes)", size);

                    // Ctrl+A and Ctrl+D select and deselect; Ctrl+C and Ctrl+V copy several.
                    Key(tree, "listView1_KeyDown", Keys.Control | Keys.A);
                    // Five items: the folders Sub and New, and the files b.txt, r.txt and r -
                    // copy.txt.
                    Assert.Equal(5, List(tree).SelectedItems.Count);
                    Key(tree, "listView1_KeyDown", Keys.Control | Keys.D);
                    Assert.Empty(List(tree).SelectedItems);
                    Select(tree, "b.txt", "r.txt");
                    Key(tree, "listView1_KeyDown", Keys.Control | Keys.C);
                    // Opening Sub between the copy and the paste shows that the copied selection
                    // survives a change of folder.
                    Open(tree, "Sub");
                    Key(tree, "listView1_KeyDown", Keys.Control | Keys.V);
                    Assert.Equal("bb", File.ReadAllText(devices.On("Unit", @"\Data\Sub\b.txt")));
                    Assert.Equal("aaaa", File.ReadAllText(devices.On("Unit", @"\Data\Sub\r.txt")));
                    // Sub had no files before, so after pasting it lists just the two copied
                    // files.
                    Assert.Equal(new[] { "b.txt", "r.txt" }, List(tree).Items.Cast<ListViewItem>().Select(i => i.Text));

                    // Delete asks first; No keeps the file.
                    Select(tree, "b.txt");
                    // asked collects the text of the box answered No. The Yes answer below gets
                    // its own list, which is never read.
                    var asked = Ui.AnswerMessages(DialogResult.No);
                    Key(tree, "listView1_KeyDown", Keys.Delete);
                    Assert.True(File.Exists(devices.On("Unit", @"\Data\Sub\b.txt")));
                    Ui.AnswerMessages(DialogResult.Yes);
                    Key(tree, "listView1_KeyDown", Keys.Delete);
                    Assert.False(File.Exists(devices.On("Unit", @"\Data\Sub\b.txt")));
                    Assert.StartsWith("Are you sure you want to delete this file?", asked.Single());

                    // Written straight to disk, late.txt stays out of the list until the refresh
                    // handler reads the folder again. By then b.txt is already gone from it.
                    File.WriteAllText(devices.On("Unit", @"\Data\Sub\late.txt"), "l");
                    Ui.Call(tree, "Refresh_OnClick", null, EventArgs.Empty);
                    Assert.Equal(new[] { "late.txt", "r.txt" }, List(tree).Items.Cast<ListViewItem>().Select(i => i.Text));
                    Close(form);
                });
            }
        }

        [Fact]
        public void DirectoryListLinksMenusAndCriticalItems()
        {
            using (var devices = new Devices("Unit"))
            {
                // Writing a file creates its folders, so Data, Sub, YAFFS_PART1 and TopPass all
                // exist without CreateDirectory.
                devices.Write(devices.On("Unit", @"\Data\Sub\c.txt"), "c");
                devices.Write(devices.On("Unit", @"\YAFFS_PART1\TopPass\TopPass.exe"), "exe");
                devices.Write(devices.On("Unit", @"\YAFFS_PART1\TopPass\notes.txt"), "n");
                Ui.Run(() =>
                {
                    var form = Start("tabPageDirList");
                    var tree = Ui.Field<CEFileTree>(form, "CEFileTreeDlg");
                    var treeView = Ui.Field<TreeView>(tree, "treeView1");
                    var breadcrumb = Ui.Field<BreadCrumb>(tree, "breadcrumb");

                    // Into \Data\Sub through the list, its tree node selected, then back by the
                    // Data link: the folder, the tree and the links name Data.
                    Open(tree, "Data");
                    Assert.Equal(new[] { "\\", "Data" }, Links(tree));
                    // Selecting a tree node below the root node moves the current folder, and the
                    // breadcrumb gains a link for Sub.
                    var data = treeView.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Data");
                    treeView.SelectedNode = data.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sub");
                    Assert.Equal(@"\Data\Sub", tree.CurFolder);
                    Assert.Equal(new[] { "\\", "Data", "Sub" }, Links(tree));
                    var link = breadcrumb.Controls.OfType<LinkLabel>().Single(l => l.Text == "Data");
                    // Every breadcrumb control after the root carries a positive int Tag. These
                    // controls are captured before the click, and WaitFor polls for their disposal
                    // rather than assuming they are gone when the handler returns.
                    var replaced = breadcrumb.Controls.Cast<Control>().Where(c => (int)c.Tag > 0).ToList();
                    Ui.Call(breadcrumb, "OnItemClicked", link, EventArgs.Empty);
                    Assert.True(Ui.WaitFor(() => replaced.All(c => c.IsDisposed)));
                    Assert.Equal(@"\Data", tree.CurFolder);
                    Assert.Equal("Data", treeView.SelectedNode.Text);
                    Assert.Equal(new[] { "\\", "Data" }, Links(tree));
                    // Sub is the only entry in \Data here, because c.txt sits inside Sub.
                    Assert.Equal(new[] { "Sub" }, List(tree).Items.Cast<ListViewItem>().Select(i => i.Text));

                    // The root's arrow drops its subfolders down; a pick opens that folder.
                    var arrow = breadcrumb.Controls.OfType<Button>().Single(b => (int)b.Tag == 1);
                    // The drop-down is a separate ListBoxForm, and it is expected to be the only
                    // one open.
                    Ui.Call(breadcrumb, "button_Click", arrow, EventArgs.Empty);
                    var dropDown = Application.OpenForms.OfType<ListBoxForm>().Single();
                    var listBox = Ui.Field<ListBox>(dropDown, "listBox");
                    // The root holds exactly Data and YAFFS_PART1, in that order.
                    Assert.Equal(new[] { "Data", "YAFFS_PART1" }, listBox.Items.Cast<string>());
                    // The click lands 2 pixels inside the second item's rectangle, so the hit test
                    // picks YAFFS_PART1. For example, an item at (0, 13) is clicked at (2, 15).
                    var place = listBox.GetItemRectangle(1);
                    Ui.Call(dropDown, "listBox_MouseClick", listBox, new MouseEventArgs(MouseButtons.Left, 1, place.X + 2, place.Y + 2, 0));
                    Assert.Equal(@"\YAFFS_PART1", tree.CurFolder);
                    // Picking an item also closes the drop-down.
                    Assert.Empty(Application.OpenForms.OfType<ListBoxForm>());

                    // A critical folder and file are refused, each with its own box; in a
                    // multiple delete the others still go.
                    Select(tree, "TopPass");
                    // One OK answer covers the single refusal box for the folder. TopPass is then
                    // opened, which shows that it was not deleted.
                    var refused = Ui.AnswerMessages(DialogResult.OK);
                    Key(tree, "listView1_KeyDown", Keys.Delete);
                    Open(tree, "TopPass");
                    Select(tree, "TopPass.exe", "notes.txt");
                    // Yes confirms the multiple delete and OK closes the refusal for TopPass.exe.
                    // Because several[1] is the refusal, the confirmation came first.
                    var several = Ui.AnswerMessages(DialogResult.Yes, DialogResult.OK);
                    Key(tree, "listView1_KeyDown", Keys.Delete);
                    Assert.EndsWith("is a critical system folder.\r\nDeletion is denied", refused.Single());
                    Assert.Equal(2, several.Count);
                    Assert.EndsWith("is a critical system file.\r\nDeletion is denied", several[1]);
                    Assert.True(File.Exists(devices.On("Unit", @"\YAFFS_PART1\TopPass\TopPass.exe")));
                    Assert.False(File.Exists(devices.On("Unit", @"\YAFFS_PART1\TopPass\notes.txt")));

                    // A right press on a selected file offers the file menu (Mono raises no
                    // MouseClick for it); on a folder the folder menu.
                    var list = List(tree);
                    Select(tree, "TopPass.exe");
                    // The press arrives at (5, 5) with TopPass.exe already selected, and the
                    // handler fills the list's ContextMenu with the file entries.
                    Ui.Call(tree, "listView1_MouseDown", list, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                    Assert.Equal(new[] { "Rename", "Copy", "Delete", "Properties" }, list.ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                    // After returning to YAFFS_PART1 through its link, TopPass is a folder, so the
                    // same press gives the folder entries.
                    Ui.Call(breadcrumb, "OnItemClicked", breadcrumb.Controls.OfType<LinkLabel>().Single(l => l.Text == "YAFFS_PART1"), EventArgs.Empty);
                    Select(tree, "TopPass");
                    Ui.Call(tree, "listView1_MouseDown", list, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                    Assert.Equal(new[] { "New folder", "Delete" }, list.ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));

                    // A right press and release in the tree, as Mono handles them, opens the menu
                    // of the folder clicked, also right after one on another folder or a right
                    // click on the list with nothing selected. Mono's menu loop runs no timer, so
                    // the open menu is closed through BeginInvoke.
                    list.SelectedIndices.Clear();
                    // A right click with nothing selected runs before the tree steps, so the tree
                    // menu must not depend on an earlier list selection.
                    Ui.Call(tree, "listView1_MouseClick", list, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                    var menuFolders = new List<string>();
                    Action closeMenu = () =>
                    {
                        // Wnd is the menu's private window. Only a visible one counts, so each
                        // shown menu is recorded once and then hidden, which ends the menu loop
                        // that the right button release started.
                        var shown = treeView.ContextMenu == null ? null : (Control)Ui.Field(treeView.ContextMenu, "Wnd");
                        if (shown != null && shown.Visible)
                        {
                            // CurFolder is recorded while the menu is open, which shows that the
                            // press selected the clicked folder before the menu appeared.
                            menuFolders.Add(tree.CurFolder);
                            shown.Hide();
                        }
                    };
                    // A thread pool timer that first fires after 50 ms and then every 50 ms.
                    // BeginInvoke moves closeMenu onto the UI thread queue, which the menu loop
                    // still pumps.
                    var closer = new System.Threading.Timer(_ => treeView.BeginInvoke(closeMenu), null, 50, 50);
                    foreach (string folder in new[] { "Data", "YAFFS_PART1" })
                    {
                        // The point comes from the location of each top-level folder node under
                        // the root node.
                        var at = treeView.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == folder).Bounds.Location;
                        foreach (int message in new[] { 0x204, 0x205 }) // WM_RBUTTONDOWN, WM_RBUTTONUP
                            Ui.Call(treeView, "WndProc", Message.Create(treeView.Handle, message, (IntPtr)2, (IntPtr)((at.Y + 2) << 16 | (at.X + 2))));
                    }
                    var stopped = new System.Threading.ManualResetEvent(false);
                    // Dispose with a wait handle signals once no timer callback is still running,
                    // and the test waits for that before asserting and closing the form.
                    closer.Dispose(stopped);
                    stopped.WaitOne();
                    // One entry per folder, in click order, shows that the second press opened a
                    // menu for YAFFS_PART1 right after the one for Data.
                    Assert.Equal(new[] { @"\Data", @"\YAFFS_PART1" }, menuFolders);
                    Close(form);
                });
            }
        }

        [Fact]
        public void CaptureScreenSavesNumberedShotsAndAsksBeforeOverwriting()
        {
            using (var devices = new Devices("Unit"))
            {
                Ui.Run(() =>
                {
                    var form = Start("tabPageCaptureScreen");
                    var shot = Path.Combine(devices.Pc, "shot.png");
                    Ui.Field<ComboBox>(form, "comboBoxCaptureScreenDestFile").Text = shot;
                    // Two captures with numbering on: shot.png itself is never written, and the
                    // numbers start at 1.
                    Ui.Call(form, "buttonUploadCaptureScreen_Click", form, EventArgs.Empty);
                    Ui.Call(form, "buttonUploadCaptureScreen_Click", form, EventArgs.Empty);
                    // The PC folder was empty before, so exactly the two numbered files exist.
                    // OrderBy makes the comparison independent of listing order.
                    Assert.Equal(new[] { "shot - 1.png", "shot - 2.png" }, Directory.GetFiles(devices.Pc).Select(Path.GetFileName).OrderBy(n => n));
                    using (var image = Image.FromFile(Path.Combine(devices.Pc, "shot - 2.png")))
                    {
                        Assert.Equal(ImageFormat.Png, image.RawFormat);
                        // The captured screen is 240 by 320 pixels, and the .png extension chose
                        // the PNG format.
                        Assert.Equal(new Size(240, 320), image.Size);
                    }
                    Assert.NotNull(Ui.Field<PictureBox>(form, "pictureBoxScreenCapture").Image);

                    // Without numbering an existing file is overwritten only on Yes.
                    Ui.Field<CheckBox>(form, "checkBoxAutoIncrementCaptureScreenFileNames").Checked = false;
                    var bmp = Path.Combine(devices.Pc, "shot.bmp");
                    File.WriteAllText(bmp, "old");
                    Ui.Field<ComboBox>(form, "comboBoxCaptureScreenDestFile").Text = bmp;
                    // Cancel leaves the old file's text in place, and asked keeps only that first
                    // box's text.
                    var asked = Ui.AnswerMessages(DialogResult.Cancel);
                    Ui.Call(form, "buttonUploadCaptureScreen_Click", form, EventArgs.Empty);
                    Assert.Equal("old", File.ReadAllText(bmp));
                    Ui.AnswerMessages(DialogResult.Yes);
                    Ui.Call(form, "buttonUploadCaptureScreen_Click", form, EventArgs.Empty);
                    Assert.Equal(bmp + " already exists\r\nOverwrite the file?", asked.Single());
                    // Worked example: a 24-bit BMP has a 54-byte header, and each row takes 240 ×
                    // 3 = 720 bytes, a multiple of 4 with no padding. That gives 54 + 230400 =
                    // 230454 bytes, so the .bmp extension chose the bitmap format.
                    Assert.Equal(54 + 240 * 320 * 3, new FileInfo(bmp).Length);

                    // A double-click enlarges the shot; the next mouse press closes it.
                    Ui.Call(form, "pictureBoxScreenCapture_DoubleClick", form, EventArgs.Empty);
                    // The enlarged view is held in the form's pictureBoxForm field and sized to
                    // the shot's own pixel size.
                    var big = Ui.Field<Form>(form, "pictureBoxForm");
                    Assert.True(big.Visible);
                    Assert.Equal(new Size(240, 320), big.ClientSize);
                    // 0x0201 is WM_LBUTTONDOWN, aimed at the enlarged form's handle.
                    var press = new object[] { Message.Create(big.Handle, 0x0201, IntPtr.Zero, IntPtr.Zero) };
                    // MouseHook keeps its message filter in a static field. Calling
                    // PreFilterMessage directly hands it the press the way the application's
                    // message loop would.
                    var filter = (IMessageFilter)typeof(MouseHook).GetField("filter", Private).GetValue(null);
                    typeof(IMessageFilter).GetMethod("PreFilterMessage").Invoke(filter, press);
                    // The field is cleared and the window disposed, possibly after the call
                    // returns, hence the wait.
                    Assert.True(Ui.WaitFor(() => Ui.Field(form, "pictureBoxForm") == null));
                    Assert.True(big.IsDisposed);
                    Close(form);
                });
            }
        }

        static string Bitmap(string path, int width, int height, PixelFormat format)
        {
            // Only the size and pixel format are set, and no pixels are drawn, since the checks
            // look only at format and dimensions. The path is returned so the file can be made
            // inline.
            using (var bitmap = new Bitmap(width, height, format))
                bitmap.Save(path, ImageFormat.Bmp);
            return path;
        }

        [Fact]
        public void SplashScreenPreviewsChecksAndSends()
        {
            using (var devices = new Devices("Unit"))
            {
                // The portrait file is placed on the device so the first entry has a preview. Its
                // folder must exist before Bitmap saves into it.
                Directory.CreateDirectory(devices.On("Unit", @"\YAFFS_PART1"));
                Bitmap(devices.On("Unit", @"\YAFFS_PART1\SplashScreen_240x320.bmp"), 240, 320, PixelFormat.Format24bppRgb);
                // Named .dib, so the dialog's *.bmp filter lists neither: Mono's file dialog draws
                // thumbnails of listed bitmaps on a thread that holds a lock while it waits for the
                // dialog, and the dialog takes that lock when it changes folder or closes, so the
                // answer could hang.
                var wrong = Bitmap(Path.Combine(devices.Pc, "wrong.dib"), 100, 90, PixelFormat.Format32bppArgb);
                var right = Bitmap(Path.Combine(devices.Pc, "right.dib"), 240, 320, PixelFormat.Format24bppRgb);
                Ui.Run(() =>
                {
                    var form = Start("tabPageSplashScreen");
                    var types = Ui.Field<ComboBox>(form, "comboBoxSplashScreenTypes");
                    // The list is filled when the tab is entered. If selecting the tab did not
                    // raise that event, the handler is called directly.
                    if (types.Items.Count == 0)
                        Ui.Call(form, "tabPageSplashScreen_Enter", form, EventArgs.Empty);
                    Assert.Equal(new[] { "Portrait mode splash screen (240 x 320)", "Landscape mode splash screen (320 x 240)",
                                         "Loading System splash screen (240 x 320)", "Starting Windows CE splash screen (240 x 320)" },
                                 types.Items.Cast<string>());
                    var notFound = Ui.Field<Label>(form, "labelSplashScreenNotFound");
                    // Entry 0, portrait, has a file on the device, so a preview shows and the
                    // not-found label is hidden.
                    Assert.NotNull(Ui.Field<PictureBox>(form, "pictureBoxSplashScreen").Image);
                    Assert.False(notFound.Visible);

                    // Index 2 is the Loading System screen, whose file was never placed, so the
                    // label names the missing path.
                    types.SelectedIndex = 2;
                    Assert.True(notFound.Visible);
                    Assert.Equal(@"\YAFFS_PART1\LoadingSystemScreen_240x320.bmp not found", notFound.Text);

                    // The box answer and the file dialog answer are both queued before the change
                    // handler runs.
                    var box = Ui.AnswerMessages(DialogResult.OK);
                    AnswerFileDialog(wrong);
                    Ui.Call(form, "buttonChangeSplashScreen_Click", form, EventArgs.Empty);
                    // All three faults of wrong.dib come in a single box, and nothing is sent to
                    // the device.
                    var faults = box.Single();
                    Assert.Contains("has format Format32bpp", faults);
                    Assert.Contains("has width 100\r\nbut it needs to be 240", faults);
                    Assert.Contains("has height 90\r\nbut it needs to be 320", faults);
                    Assert.False(File.Exists(devices.On("Unit", @"\YAFFS_PART1\LoadingSystemScreen_240x320.bmp")));

                    AnswerFileDialog(right);
                    Ui.Call(form, "buttonChangeSplashScreen_Click", form, EventArgs.Empty);
                    // The device copy matches the chosen file byte for byte.
                    Assert.Equal(File.ReadAllBytes(right), File.ReadAllBytes(devices.On("Unit", @"\YAFFS_PART1\LoadingSystemScreen_240x320.bmp")));
                    // update.lol gains a copy line for the sent screen and ends with reset. Last
                    // with a predicate finds the newest line aimed at the lboot copy.
                    var lol = File.ReadAllLines(devices.On("Unit", @"\YAFFS_PART1\update\update.lol"));
                    Assert.Equal("reset", lol.Last());
                    Assert.Equal("cp /yaffs_/LoadingSystemScreen_240x320.bmp /lboot/LoadingSystemScreen_240x320.bmp",
                                 lol.Last(l => l.EndsWith(" /lboot/LoadingSystemScreen_240x320.bmp")));
                    Assert.False(notFound.Visible);
                    // Sending makes the finish-upgrade button appear, and the not-found label is
                    // hidden again.
                    Assert.True(Ui.Field<Button>(form, "buttonFinishUpgrade").Visible);
                    Close(form);
                });
            }
        }

        [Fact]
        public void VersionsNameTheComponentsAndDecodeThePackedOnes()
        {
            using (var devices = new Devices("Unit"))
            {
                // Each line holds an index and a value. Indexes 0 and 1 carry numbers that the
                // form shows as dotted versions, 2 and 4 carry plain text, and index 3 is absent
                // and yields no row.
                devices.Write(Path.Combine(devices.Root, "Unit", ".versions"), "0 16909060\n1 517\n2 PWR 1.0\n4 A.7\n");
                Ui.Run(() =>
                {
                    var form = Start("tabPageVersions");
                    // The tab's enter handler is called directly so the list is read after it has
                    // run, whether or not selecting the tab already ran it.
                    Ui.Call(form, "tabPageVersions_Enter", form, EventArgs.Empty);
                    var rows = Ui.Field<ListView>(form, "listViewVersions").Items.Cast<ListViewItem>()
                        .Select(i => i.SubItems[0].Text + "=" + i.SubItems[1].Text);
                    Assert.Equal(new[] { "TopPass Version=1.2.3.4", "FPGA Version=2.5", "PWR Board Version=PWR 1.0", "ACQ Board Version=A.7" }, rows);
                    Close(form);
                });
            }
        }

        [Fact]
        public void KeysRunScriptsPowerEngineeringAndUpgradeCheck()
        {
            using (var devices = new Devices("Unit"))
            {
                // These files sit at the unit folder's top level rather than under a device path,
                // and hold the serial number and, in the versions test, the versions.
                devices.Write(Path.Combine(devices.Root, "Unit", ".serial"), "SN-7\n");
                devices.Write(devices.On("Unit", @"\Data\b.txt"), "device b");
                devices.Write(devices.On("Unit", @"\Data\Sub\c.txt"), "device c");
                devices.Write(devices.On("Unit", @"\Data\Sub\Deep\d.txt"), "device d");
                var pc = devices.Pc;
                devices.Write(Path.Combine(pc, "s.txt"), "pc s");
                devices.Write(Path.Combine(pc, "x1.log"), "1");
                devices.Write(Path.Combine(pc, "x2.log"), "2");
                Directory.CreateDirectory(Path.Combine(pc, "up"));
                Directory.CreateDirectory(Path.Combine(pc, "all"));
                Directory.CreateDirectory(Path.Combine(pc, "txt"));
                // The script mixes comments in three styles, variable definitions, quoted and bare
                // wildcards, a compare step and a line with an extra trailing number. The empty
                // last element ends the file with a newline.
                var script = devices.Write(Path.Combine(pc, "script.txt"), string.Join("\n",
                    "REM downloads and uploads", "; comment", "// DOWNLOAD nothing here",
                    "$PC = " + pc, @"$DEV = \Data",
                    "DOWNLOAD $PC/s.txt $DEV", "DOWNLOAD \"$PC/*.log\" \\Logs",
                    @"UPLOAD $DEV\b.txt $PC/up", @"UPLOAD \Data\Sub\*.* $PC/all", @"UPLOAD \Data\*.txt $PC/txt",
                    @"UPLOAD_AND_COMPARE $DEV\b.txt $PC/cmp.txt $PC/up/b.txt",
                    @"DOWNLOAD $PC/s.txt \Data\rep.txt 3", ""));
                Ui.Run(() =>
                {
                    // No tab is selected, because the keys act on the form itself.
                    var form = Start();
                    // The dialog answer is queued before Ctrl+R opens the file dialog for the
                    // script.
                    AnswerFileDialog(script);
                    Key(form, "Form1_KeyDown", Keys.Control | Keys.R);
                    Assert.Equal("pc s", File.ReadAllText(devices.On("Unit", @"\Data\s.txt")));
                    // The line with the trailing 3 still writes rep.txt with the same text as
                    // s.txt.
                    Assert.Equal("pc s", File.ReadAllText(devices.On("Unit", @"\Data\rep.txt")));
                    Assert.Equal(new[] { "x1.log", "x2.log" }, Directory.GetFiles(devices.On("Unit", @"\Logs")).Select(Path.GetFileName).OrderBy(n => n));
                    Assert.Equal("device b", File.ReadAllText(Path.Combine(pc, "up", "b.txt")));
                    Assert.Equal("device b", File.ReadAllText(Path.Combine(pc, "cmp.txt")));
                    Assert.Equal("device c", File.ReadAllText(Path.Combine(pc, "all", "c.txt")));
                    // UPLOAD with *.* also copies Sub's subfolders, keeping Deep below the target.
                    Assert.Equal("device d", File.ReadAllText(Path.Combine(pc, "all", "Deep", "d.txt")));
                    // \Data\*.txt also reaches d.txt two folders down and keeps its relative path
                    // Sub\Deep under txt, so the pattern applies inside subfolders.
                    Assert.Equal("device d", File.ReadAllText(Path.Combine(pc, "txt", "Sub", "Deep", "d.txt")));
                    // The downloads in the script are enough to show the finish-upgrade button.
                    Assert.True(Ui.Field<Button>(form, "buttonFinishUpgrade").Visible);

                    string serial = null, result = null;
                    // The engineering form is read, made to run its debug upgrade and closed with
                    // OK, all inside the answer, while Ctrl+E waits on it.
                    Ui.Answer<EngineeringForm>(f =>
                    {
                        serial = Ui.Field<TextBox>(f, "textBoxSerialNum").Text;
                        Ui.Call(f, "buttonDebugUpgrade_Click", f, EventArgs.Empty);
                        result = Ui.Field<Label>(f, "labelDebugUpgradeResult").Text;
                        f.DialogResult = DialogResult.OK;
                    });
                    Key(form, "Form1_KeyDown", Keys.Control | Keys.E);
                    // The serial shows without the newline that was written to .serial.
                    Assert.Equal("SN-7 OK", serial + " " + result);
                    // The debug upgrade leaves DebugUpgrade.txt in the unit's top-level folder.
                    Assert.True(File.Exists(Path.Combine(devices.Root, "Unit", "DebugUpgrade.txt")));

                    // Restart ends the pending upgrade and the connection.
                    Ui.Answer<PowerDownRestart>(f =>
                    {
                        Ui.Field<RadioButton>(f, "radioButtonRestart").Checked = true;
                        Ui.Call(f, "buttonOk_Click", f, EventArgs.Empty);
                    });
                    // Ctrl+P opens the restart form, which the answer above handles with Restart
                    // selected.
                    Key(form, "Form1_KeyDown", Keys.Control | Keys.P);
                    Assert.Equal("Connect", Ui.Field<Button>(form, "buttonConnect").Text);
                    Assert.False(Ui.Field<Button>(form, "buttonFinishUpgrade").Visible);

                    // Ctrl+U asks the device again: a file sent behind the form's back shows.
                    Ui.Call(form, "buttonConnect_Click", form, EventArgs.Empty);
                    Key(form, "Form1_KeyDown", Keys.Control | Keys.U);
                    // After reconnecting no upgrade is pending, so the button stays hidden.
                    Assert.False(Ui.Field<Button>(form, "buttonFinishUpgrade").Visible);
                    // A second interface object sends a file directly, without the form seeing it.
                    // The button appears only after Ctrl+U checks the device again.
                    Assert.Equal(TSFILEIO_ERRORS.TSE_OK, new TSFileIOInterface().SendFile(Path.Combine(pc, "s.txt"), @"\t.txt"));
                    Key(form, "Form1_KeyDown", Keys.Control | Keys.U);
                    Assert.True(Ui.Field<Button>(form, "buttonFinishUpgrade").Visible);

                    // A line of an unknown type stops the script with a box, not the program.
                    Ui.AnswerMessages(DialogResult.OK);
                    // Write returns the path it wrote, so the bad script is created and queued as
                    // the dialog's answer in one step. The OK answer for the error box was queued
                    // just before.
                    AnswerFileDialog(devices.Write(Path.Combine(pc, "bad.txt"), "FOO a.txt b.txt\n"));
                    Key(form, "Form1_KeyDown", Keys.Control | Keys.R);
                    // The form still being visible shows that the unknown line was handled inside
                    // the form.
                    Assert.True(form.Visible);
                    Close(form);
                });
            }
        }

        [Fact]
        public void HelpAndSafeCopyOverride()
        {
            using (var devices = new Devices("Unit"))
            {
                Ui.Run(() =>
                {
                    var form = Start();
                    var texts = new List<string>();
                    // Each answer records the help text and closes the form. The first text comes
                    // from the menu on the default tab.
                    Ui.Answer<HelpForm>(f => { texts.Add(f.richTextBoxHelp.Text); f.Close(); });
                    Ui.Call(form, "helpToolStripMenuItem_Click", form, EventArgs.Empty);
                    Ui.Field<TabControl>(form, "tabControl1").SelectedTab = Ui.Field<TabPage>(form, "tabPageDirList");
                    Ui.Answer<HelpForm>(f => { texts.Add(f.richTextBoxHelp.Text); f.Close(); });
                    // On the directory tab, the title bar help button gives the list's key help
                    // instead.
                    Ui.Call(form, "Form1_HelpButtonClicked", form, new System.ComponentModel.CancelEventArgs());
                    Assert.Contains("Ctrl+R - run script", texts[0]);
                    // The general help lacks the list keys, so the two help texts depend on the
                    // tab.
                    Assert.DoesNotContain("Ctrl+A", texts[0]);
                    foreach (var key in new[] { "Ctrl+A - select all", "Ctrl+D - deselect all", "Ctrl+C - copy", "Ctrl+V - paste", "Delete - delete" })
                        Assert.Contains(key, texts[1]);

                    var item = Ui.Field<ToolStripMenuItem>(form, "safeCopyOverrideToolStripMenuItem");
                    var label = Ui.Field<Label>(form, "labelSafeCopyOverride");
                    // Two clicks turn the option on and then off again. The check, the label and
                    // the menu image must change together.
                    foreach (var on in new[] { true, false })
                    {
                        item.PerformClick();
                        Assert.Equal(on, item.Checked);
                        Assert.Equal(on, label.Visible);
                        Assert.Equal(on, item.Image != null);
                    }
                    Close(form);
                });
            }
        }
    }
}
