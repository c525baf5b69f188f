/*
 * Implements a Windows Forms browse dialog for a CE device's file system, reached through one
 * TSFileIOInterface instance: a folder tree on the left, a detail list of the current folder on
 * the right, and a breadcrumb bar along the bottom. UpdateTree is the hub. It sets curFolder and
 * curNode, fetches the listing, sorts folders before files, and fills the tree node, the list
 * view, dirItemsList and dirListSorted in the same order, so one list index addresses all of them.
 * Tree and list selection handlers turn the user's picks into listSelectedFiles, which FileName
 * and FileNames return after the dialog closes. Context menus and keys add rename, copy, paste,
 * delete, new folder and properties; each calls the device interface and then reloads the current
 * folder through UpdateTree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

using TSFileTransfer.Properties;


namespace TSFileTransfer
{
    using OverwriteFileHandling = OverwriteFileForm.eOverwriteFileHandling;

    /// <summary>
    /// This is the dialog display that displays all of the direcories and files for a
    /// CE device. It allows the user to select files or folders, create new folders,
    /// and delete folders or files.
    /// </summary>
    public class CEFileTree : Form
    {
        /// <summary>
        /// Determines whether files or folders are being selected. This is useful if
        /// a file must be selected, but the user should be prevented from interacting with
        /// folders.
        /// </summary>
        private bool selectFolder;

        /// <summary>
        /// Direcory listing of the current folder.
        /// </summary>
        private List<Win32FileInfo> curDirList;

        /// <summary>
        /// Subfolders in the current folder.
        /// </summary>
        private List<string> curSubFolderList;

        /// <summary>
        /// The treenode that is associated with the current folder. It is only necessary
        /// to save the node because many functions exist that need it.
        /// </summary>
        private TreeNode curNode;

        /// <summary>
        /// Every device query in the dialog goes through this one interface object, so its
        /// directory cache is shared by all of them; ClearDirCache and Refresh_OnClick empty that
        /// cache.
        /// </summary>
        private TSFileIOInterface fileInterface = new TSFileIOInterface();

        /// <summary>
        /// Device path of the folder shown in the list view, kept with a single leading backslash
        /// and without a trailing one except for the root. UpdateTree rewrites it on every reload.
        /// </summary>
        private string curFolder = "\\";

        /// <summary>
        /// Full device paths chosen by the user, filled by the tree and list selection handlers and
        /// read back through FileName and FileNames.
        /// </summary>
        private List<string> listSelectedFiles = new List<string>();

        /// <summary>
        /// Pairs one directory entry with the tree node built for it. UpdateTree adds these in
        /// list-view row order, so a selected row index picks the matching tree node.
        /// </summary>
        private class DirItem
        {
            /// <summary>
            /// Both fields start as fresh objects only so they are never null; UpdateTree
            /// overwrites both right after construction.
            /// </summary>
            public Win32FileInfo fileInfo = new Win32FileInfo();
            public TreeNode treeNode = new TreeNode();

            public override String ToString()
            {
                return fileInfo.name;
            }
        }

        /// <summary>
        /// Cached listing of one folder, as ParsePath uses it: the entries sorted folders-first
        /// plus the names of the folders among them. A dirty entry is fetched again from the
        /// device.
        /// </summary>
        private class DirListEx
        {
            public string name = "";
            public List<Win32FileInfo> dirListSorted = new List<Win32FileInfo>();
            public List<string> listSubDirs = new List<string>();
            /// <summary>
            /// Starts dirty so that a new entry is loaded on first use.
            /// </summary>
            public bool dirty = true;
        }

        /// <summary>
        /// Row-aligned companion to listView1, rebuilt by UpdateTree; list handlers index it with
        /// SelectedIndices.
        /// </summary>
        List<DirItem> dirItemsList = new List<DirItem>();
        /// <summary>
        /// Sorted listing of the current folder in list-view row order. Rename, copy, delete and
        /// properties look up names here by row index, so it must be rebuilt whenever the list view
        /// is refilled.
        /// </summary>
        List<Win32FileInfo> dirListSorted;

        /// <summary>
        /// When true, the CurDirList and CurSubFolderList getters fetch the current folder again
        /// before returning; UpdateCurDirList clears it.
        /// </summary>
        private bool bDirListDirty = true;

        /// <summary>
        /// Per-level folder cache for ParsePath, searched by name through FindSubDir and trimmed
        /// when a path no longer matches.
        /// </summary>
        private List<DirListEx> dirListEx = new List<DirListEx>();

        /// <summary>
        /// Free space reported for the RAM store and for the non-volatile store; UpdateObjectCount
        /// chooses between them by the folder prefix.
        /// </summary>
        private ulong diskFreeSpaceRAM;
        private ulong diskFreeSpaceNV;
        /// <summary>
        /// Free space is read from the device only once per dialog instance; nothing in this file
        /// sets this back to true.
        /// </summary>
        private bool queryDiskSpaceFree = true;

        /// <summary>
        /// Breadcrumb bar below the views, added and positioned in CEFileTree_Load; clicking one of
        /// its links is handled by breadcrumb_ItemClicked.
        /// </summary>
        BreadCrumb breadcrumb = new BreadCrumb();

        /// <summary>
        /// Inline rename controls that doneButton_Click removes from the list view and disposes.
        /// </summary>
        TextBox textBox;
        Button doneButton;

        // The file name that is being renamed.
        string fileToRename = "";

        // List of file names that are placed on the clip board by the context menu.
        private List<string> _clipboardFileNames = new List<string>();

        /// <summary>
        /// Answer to the overwrite question during a copy; GetCopyDestFileName resets it to none
        /// after each use unless repeatAction is set.
        /// </summary>
        OverwriteFileForm.eOverwriteFileHandling fileHandling;

        /// <summary>
        /// Set from the overwrite form: when true, the last overwrite answer is reused for the
        /// following files instead of asking again.
        /// </summary>
        bool repeatAction = false;

        /// <summary>
        /// Optional progress form; CopyFile writes the source and destination names into it only
        /// when it is not null.
        /// </summary>
        DisplayFileCopy DisplayDlg = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label labelObjectCount;

        /// <summary>
        /// This type is the classes for the directory tree on the left.
        /// </summary>
        private class TreeFileInfo
        {
            /// <summary>
            /// Tells the tree handlers whether the node is a file, a loaded folder, or a folder not
            /// yet loaded.
            /// </summary>
            public eNodeTag nodeTag;
        }

        /// <summary>
        /// Nodes can be a file, directory, or directory placeholder. A
        /// directory placeholder is a directory node that must be dynamically
        /// populated with the sub directory items the first time it is expanded
        /// by the user.
        /// </summary>
        enum eNodeTag
        {
            File,
            Directory,
            DirectoryPlaceHolder
        }

        /// <summary>
        /// Set to true when a folder is being selected instead of files.
        /// </summary>
        public bool SelectFolder
        {
            get { return selectFolder; }
            set { selectFolder = value; }
        }

        /// <summary>
        /// When this dialog is used for just displaying folders and
        /// not selecting files, set this to false. If this is set,
        /// files will still be displayed in the directories, but
        /// the filename will not be displayed or duplicated.
        /// </summary>
        public bool SelectingFiles
        {
            // Set to true by the constructor; CEFileTree_Load reads it to hide the filename box
            // and the Ok and Cancel buttons.
            get;
            set;
        }

        /// <summary>
        /// The first selected file. Setting it opens the dialog on that path.
        /// </summary>
        public string FileName
        {
            // Returns the first selected path, or an empty string when nothing has been selected.
            get
            {
                if (listSelectedFiles.Count > 0)
                    return listSelectedFiles[0];
                return "";
            }
            // Writing into the text box is enough, because CEFileTree_Load opens the tree on that
            // path when the box is not empty.
            set { textBoxFileName.Text = value; }
        }

        /// <summary>
        /// All of the selected files.
        /// </summary>
        public string[] FileNames
        {
            get { return listSelectedFiles.ToArray(); }
        }

        /// <summary>
        /// Call this to retrieve the folder that this dialog was opened
        /// with. If the set was never used, the default folder will be "\\"
        /// or the root.
        /// </summary>
        public string CurFolder
        {
            get { return curFolder; }
            set { curFolder = value; }
        }

        /// <summary>
        /// SelectingFiles is set after the designer code so that the form defaults to file
        /// selection.
        /// </summary>
        public CEFileTree()
        {
            InitializeComponent();

            this.SelectingFiles = true;
        }

        /// <summary>
        /// Empties the device interface's whole directory cache, so later listings are fetched
        /// again.
        /// </summary>
        public void ClearDirCache()
        {
            fileInterface.ClearDirCache();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up columns and layout, then opens the tree on the most specific starting point: the
        /// FileName text, otherwise CurFolder, otherwise the root.
        /// </summary>
        private void CEFileTree_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.TSFileTransfer;

            listView1.Columns.Add("Name");
            listView1.Columns.Add("Date Modified");
            listView1.Columns.Add("Type");
            listView1.Columns.Add("Size");

            // Folder picking allows only one list row at a time, which matches the single-folder
            // handling in listView1_SelectedIndexChanged.
            if (selectFolder)
                listView1.MultiSelect = false;

            // With no selection controls shown, the status label moves down to the Cancel button's
            // row, and both views stretch down to 8 pixels above it to fill the space that was
            // freed.
            if (this.SelectingFiles == false)
            {
                labelFileName.Visible = false;
                textBoxFileName.Visible = false;
                buttonOk.Visible = false;
                buttonOk.Enabled = false;
                buttonCancel.Visible = false;
                buttonCancel.Enabled = false;

                // buttonCancel still has its designer position even though it is hidden, so its Y
                // gives the bottom row.
                labelObjectCount.Location = new Point(labelObjectCount.Location.X, buttonCancel.Location.Y);

                treeView1.Bounds = new Rectangle(treeView1.Location, new System.Drawing.Size
                    (treeView1.Bounds.Width, labelObjectCount.Location.Y - 8));

                listView1.Bounds = new Rectangle(listView1.Location, new System.Drawing.Size
                    (listView1.Bounds.Width, labelObjectCount.Location.Y - 8));
            }

            labelObjectCount.Text = "";

            // The breadcrumb shares the status label's row and is anchored bottom-left, so it
            // stays on that row when the form is resized.
            this.Controls.Add(breadcrumb);
            breadcrumb.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            Point point = new Point(10, labelObjectCount.Location.Y);
            breadcrumb.Location = point;
            breadcrumb.Size = new System.Drawing.Size(treeView1.Size.Width, treeView1.Size.Height);
            breadcrumb.ItemClicked += this.breadcrumb_ItemClicked;

            // The root node's text is a single backslash; TreeView joins node texts with a
            // backslash, so FullPath of a child "A" comes out as two backslashes followed by A,
            // which is why later code strips one leading backslash.
            treeView1.Nodes.Add("\\");
            TreeFileInfo info = new TreeFileInfo();
            info.nodeTag = eNodeTag.Directory;
            treeView1.Nodes[0].Tag = info;

            // curFolder starts as the root, so the last branch runs only if a caller sets
            // CurFolder to an empty string.
            if (textBoxFileName.Text != "")
            {
                CreateTreeForPath(textBoxFileName.Text);
            }
            else if (curFolder != "")
            {
                CreateTreeForPath(curFolder);
            }
            else
            {
                // The four-argument UpdateTree would select no child here; this overload also
                // updates the breadcrumb.
                UpdateTree(treeView1.Nodes[0], "\\");
            }
        }

        /// <summary>
        /// Splits a device path into levels with the root first; for example the path \A\B gives
        /// the list \, A, B. Empty pieces from doubled or trailing backslashes are dropped.
        /// </summary>
        private List<string> PathToList(string path)
        {
            string[] splitArray = path.Split(new Char[] { '\\' },
                                    StringSplitOptions.RemoveEmptyEntries);
            List<string> list = new List<string>(splitArray);
            list.Insert(0, "\\");

            return list;
        }

        /// <summary>
        /// Linear search of the folder cache by name; returns -1 when absent. Only the name is
        /// compared, not the full path.
        /// </summary>
        private int FindSubDir(string subDir)
        {
            for (int i = 0; i < dirListEx.Count; i++)
            {
                if (dirListEx[i].name == subDir)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Brings the per-level folder cache up to date for each level of the path and hands every
        /// level's subfolder names to the breadcrumb. It first finds how far the leading path
        /// levels match cached names, discards cache entries beyond that point, then reuses or
        /// fetches each level in turn.
        /// </summary>
        private void ParsePath(string path)
        {
            List<string> list = PathToList(path);
            List<List<string>> subFolderList = new List<List<string>>();
            string dir = "";

            int indexFound = -1;
            // Walks from the root; the loop stops at the first level with no cached entry, so
            // indexFound marks the end of the leading run of matches.
            for (int i = 0; i < list.Count; i++)
            {
                int index = FindSubDir(list[i]);

                if (index < 0)
                    break;

                indexFound = i;
            }

            // Remove the last directory. This directory does not
            // exist anymore and should be removed from the
            // global listing of directories
            if (indexFound > 0)
            {
                // Walks from the end toward indexFound so that RemoveAt does not shift entries
                // still to be visited.
                for (int i = dirListEx.Count - 1; i > indexFound; i--)
                {
                    dirListEx.RemoveAt(i);
                }
            }

            // dir builds the path one level at a time: with \A\B it is \ first, then \A, then
            // \A\B, a backslash being added after each level that does not already end with one.
            for (int i = 0; i < list.Count; i++)
            {
                dir += list[i];

                int index = FindSubDir(list[i]);
                DirListEx dirInfo = null;
                bool addNew = true;
                // Only an index above 0 is treated as a cache hit here, so a match at position 0
                // is handled as a new entry.
                if (index > 0)
                {
                    dirInfo = dirListEx[index];
                    addNew = false;
                }

                // A missing or dirty entry is fetched again from the device using the level's path
                // with a *.* pattern.
                if (dirInfo == null || dirInfo.dirty)
                {
                    List<Win32FileInfo> dirList = new List<Win32FileInfo>();

                    string dir1 = dir;

                    if (!dir1.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        dir1 += Path.DirectorySeparatorChar;

                    dir1 += "*.*";

                    TSFILEIO_ERRORS error = fileInterface.GetDirList(dir1, out dirList);

                    if (error == TSFILEIO_ERRORS.TSE_OK)
                    {
                        // A listing of one entry holds only the "." reference, so only longer
                        // listings build a new cache entry.
                        if (dirList.Count > 1)
                        {
                            // Remove the "." directory reference.
                            dirList.RemoveAt(0);

                            dirInfo = new DirListEx();
                            dirInfo.dirty = false;
                            dirInfo.dirListSorted = SortDirList(dirList);
                            // The sorted list puts folders first, so the loop can stop at the
                            // first non-folder entry.
                            foreach (Win32FileInfo fi in dirInfo.dirListSorted)
                            {
                                if ((fi.attributes & FileAttributes.Directory) == 0)
                                    break;

                                dirInfo.listSubDirs.Add(fi.name);
                            }
                        }
                    }
                }

                if (addNew)
                {
                    dirListEx.Add(dirInfo);
                }
                else
                {
                    dirListEx[index] = dirInfo;
                }
                // The breadcrumb receives one list of subfolder names per path level, in
                // root-first order.
                subFolderList.Add(dirInfo.listSubDirs);

                if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    dir += Path.DirectorySeparatorChar;
            }

            breadcrumb.SetFolderPath(path, subFolderList);
        }

        /// <summary>
        /// This function retrieves the directory list of the current folder. Since
        /// the directory list of the current folder is needed often and this can be time intensive due
        /// to slow communications, the folder list is cached until the bDirListDirty flag is set.
        /// 
        /// This function should be called if the current directory list is needed. It will call fileInterface.GetDirList()
        /// to retrieve the list.
        /// </summary>
        private void UpdateCurDirList()
        {
            // Builds a pattern such as \A\*.* from curFolder, first removing one backslash when
            // the path starts with two.
            string dir1 = curFolder;

            if (dir1.StartsWith("\\\\"))
            {
                dir1 = dir1.Remove(0, 1);
            }

            if (!dir1.EndsWith("\\"))
                dir1 += "\\";

            dir1 += "*.*";

            TSFILEIO_ERRORS error = fileInterface.GetDirList(dir1, out curDirList);

            // The cache is marked fresh even when the call fails; in that case curSubFolderList
            // keeps its previous contents.
            bDirListDirty = false;

            // Create a subdirectory list from curDirList.
            if (error == TSFILEIO_ERRORS.TSE_OK)
            {
                // Entries here are not sorted and may still include the "." reference when the
                // device lists it.
                curSubFolderList = new List<string>();

                foreach (Win32FileInfo fi in curDirList)
                {
                    if ((fi.attributes & FileAttributes.Directory) != 0)
                    {
                        curSubFolderList.Add(fi.name);
                    }
                }
            }
        }

        /// <summary>
        /// Lazy getter that fetches only when nothing is cached yet or bDirListDirty has been set.
        /// </summary>
        private List<Win32FileInfo> CurDirList
        {
            get
            {
                if (curDirList == null || bDirListDirty)
                    UpdateCurDirList();
                return curDirList;
            }
        }

        /// <summary>
        /// Shares one fetch with CurDirList, since UpdateCurDirList fills both lists.
        /// </summary>
        private List<string> CurSubFolderList
        {
            get
            {
                if (curSubFolderList == null || bDirListDirty)
                    UpdateCurDirList();
                return curSubFolderList;
            }
        }

        /// <summary>
        /// Looped until one path fails.
        /// </summary>
        /// <param name="path">Path to create the tree for.</param>
        private void CreateTreeForPath(string path)
        {
            // Starting from the root, loads each folder of the path one level at a time, choosing
            // the next child through UpdateTree's selectedFile argument. It stops at the first
            // part that the device reports as missing, or at a file, which it selects in the list
            // view. For example, with \A\f.txt it loads the root, then A, then finds that f.txt is
            // a file and selects that row.
            TreeNode parentNode = treeView1.Nodes[0];

            string[] splitArray = path.Split(new Char[] { '\\' },
                                StringSplitOptions.RemoveEmptyEntries);
            List<string> list = new List<string>(splitArray);
            list.Insert(0, "\\");
            // The extra empty entry lets the loop run once more after the last path part, so the
            // last part also has its attributes checked.
            list.Add("");

            string dirStr = "";
            for (int i = 1; i < list.Count; i++)
            {
                dirStr += list[i - 1];
                // Joining the root "\" with the next part can produce two backslashes; this
                // collapses them.
                dirStr = dirStr.Replace("\\\\", "\\");

                if (i > 1)
                {
                    string pathCheck = dirStr;

                    // The root level (i equal to 1) is never checked, because the loop begins its
                    // checks only once dirStr holds a folder below the root.
                    if (pathCheck.StartsWith("\\\\"))
                    {
                        pathCheck = pathCheck.Remove(0, 1);
                    }

                    FileAttributes attr = fileInterface.GetFileAttributes(pathCheck);

                    // A zero attribute value is taken to mean the path does not exist, so the tree
                    // stays at the last folder that loaded.
                    if (attr == 0)
                        break;

                    // A file as the last part: its row, already listed by the previous UpdateTree
                    // call, is selected and scrolled into view, and dirStr is cut back to its
                    // folder so that the breadcrumb shows the folder.
                    if ((attr & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        pathCheck = Path.GetFileName(pathCheck);
                        ListViewItem item = listView1.FindItemWithText(pathCheck);
                        if (item != null)
                        {
                            listView1.Select();
                            this.listView1.FocusedItem = item;
                            this.listView1.EnsureVisible(item.Index);
                            this.listView1.Items[item.Index].Selected = true;
                            this.listView1.Items[item.Index].Focused = true;
                        }
                        dirStr = dirStr.Remove(dirStr.Length - list[i - 1].Length);
                        break;
                    }
                }

                // UpdateTree takes the folder with a trailing backslash, and list[i] names the
                // child to return.
                dirStr += "\\";

                // Passing false skips the breadcrumb on each intermediate level; SetBreadcrumbPath
                // runs once after the loop.
                TreeNode node = UpdateTree(parentNode, dirStr, list[i], false);
                // UpdateTree returns the parent itself when the named child is not among the
                // entries, which ends the walk.
                if (node == parentNode)
                    break;

                parentNode = node;
            }

            // Setting SelectedNode fires treeView1_AfterSelect, which fills the filename box and
            // listSelectedFiles from the selected node.
            treeView1.SelectedNode = parentNode;
            SetBreadcrumbPath(dirStr);
        }

        /// <summary>
        /// Moves down the existing tree nodes by matching each path part against node texts,
        /// without loading anything from the device; then reloads the deepest node it reached.
        /// </summary>
        private void SetTreeToPath(string path)
        {
            TreeNode parentNode = treeView1.Nodes[0];

            string[] splitArray = path.Split(new Char[] { '\\' },
                                    StringSplitOptions.RemoveEmptyEntries);
            List<string> list = new List<string>(splitArray);
            list.Insert(0, "\\");

            // A part with no matching child leaves parentNode unchanged, and the parts that follow
            // are compared against that same node's children.
            foreach (string s in list)
            {
                foreach (TreeNode node in parentNode.Nodes)
                {
                    if (node.Text == s)
                    {
                        parentNode = node;
                        break;
                    }
                }
            }
            // The original path is passed, so curFolder becomes that path even when the walk
            // stopped early.
            UpdateTree(parentNode, path);
        }

        /// <summary>
        /// Gives the breadcrumb one list per path level, root first, holding the names of the
        /// subfolders at that level, for example for \A the subfolders of \ and then those of \A.
        /// </summary>
        private void SetBreadcrumbPath(string path)
        {
            string[] splitArray = path.Split(new Char[] { '\\' },
                                    StringSplitOptions.RemoveEmptyEntries);
            List<string> list = new List<string>(splitArray);
            List<List<string>> subFolderList = new List<List<string>>();
            list.Insert(0, "\\");
            string dir = "";
            for (int i = 0; i < list.Count; i++)
            {
                dir += list[i];

                List<string> folderList = new List<string>();

                // The last argument is false; judging from the name and its use per level, each
                // call collects only direct subfolders.
                fileInterface.GetAllSubFoldersInFolder(dir,
                                    "*.*",
                                    folderList,
                                    false);
                subFolderList.Add(folderList);

                // Adds a separator after every level except the root, which already ends with one.
                if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    dir += Path.DirectorySeparatorChar;
            }

            breadcrumb.SetFolderPath(path, subFolderList);
        }

        /// <summary>
        /// Finds the tree node for the clicked breadcrumb link by matching link texts down the
        /// tree; path1 ends up with a backslash after every link, which UpdateTree then normalises.
        /// </summary>
        void breadcrumb_ItemClicked(object sender, ItemClickedEventArgs e)
        {
            TreeNode parentNode = treeView1.Nodes[0];
            string path1 = "";
            // listLinksToItem holds the link texts from the root to the clicked item; a text
            // without a matching child leaves parentNode where it is.
            foreach (string p in e.listLinksToItem)
            {
                path1 += p;
                path1 += "\\";
                foreach (TreeNode node in parentNode.Nodes)
                {
                    if (node.Text == p)
                    {
                        parentNode = node;
                        break;
                    }
                }
            }

            // Reloading a folder removes its subfolder nodes; a selected one must not be among
            // them, or Mono selects the next node in the tree and loads that folder instead. The
            // clicked link is gone afterwards, so the list takes the keys.
            treeView1.SelectedNode = parentNode;
            UpdateTree(parentNode, path1);
            listView1.Focus();
        }
        /// <summary>
        /// Convert a FILETIME to a string that can be outputed for human reading
        /// </summary>
        /// <param name="ftLastWriteTime">FILETIME to convert.</param>
        /// <returns>String containing FILETIME.</returns>
        private string FileDateToString(System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime)
        {
            // A zero time is shown as an empty string instead of a 1601 date.
            if (ftLastWriteTime.dwHighDateTime == 0 && ftLastWriteTime.dwLowDateTime == 0)
                return "";

            // The two 32-bit halves are cast to uint first so that a negative low half is not
            // sign-extended over the high half; for example high 1 and low 0 give 4294967296 ticks
            // of 100 ns.
            long filetime = (uint)ftLastWriteTime.dwHighDateTime;
            filetime <<= 32;
            filetime |= (uint)ftLastWriteTime.dwLowDateTime;

            string dateTime = "";

            // FromFileTime converts to local time, and both date and time use the current
            // culture's short formats.
            DateTime dt = DateTime.FromFileTime(filetime);
            dateTime = dt.ToShortDateString() + " " + DateTime.FromFileTime(filetime).ToShortTimeString();

            return dateTime;
        }

        /// <summary>
        /// Convert a FILEATTRIBUTES flag to a string for human reading
        /// </summary>
        /// <param name="attributes">File attributes</param>
        /// <returns>String containing attribute flags.</returns>
        private string FileAttributesToString(FileAttributes attributes)
        {
            // Any entry with the Directory flag reads as "Folder"; all other attribute
            // combinations read as "File".
            string attr = "File";
            if ((attributes & FileAttributes.Directory) != 0)
                attr = "Folder";

            return attr;
        }

        /// <summary>
        /// Picks the unit from the size using 1024-based steps; for example 1536 bytes gives 1.5
        /// KB, and 3 145 728 bytes gives 3.000 MB.
        /// </summary>
        private string FileSizeToString(ulong size)
        {
            string fileSize = "";

            // Sizes below 1024 are shown as whole bytes with no decimal places.
            if (size < 1024)
            {
                fileSize = size.ToString() + " B";
            }
            // We're doing some rough calculations here. Not true MB or GB
            else if (size < Math.Pow(1024, 2))
            {
                // Kilo
                double fs = size / 1024.0;
                fileSize = fs.ToString("0.0 KB");
            }
            else if (size < Math.Pow(1024, 3))
            {
                // Mega
                double fs = size / Math.Pow(1024, 2);
                fileSize = fs.ToString("0.000 MB");
            }
            else
            {
                // Giga
                double fs = size / Math.Pow(1024, 3);
                fileSize = fs.ToString("0.000 GB");
            }

            return fileSize;
        }

        /// <summary>
        /// Sort the directory listing so that all of the folders are first followed
        /// by the files. This sort is also alphabetized
        /// </summary>
        /// <param name="dirList">Directory listing to sort</param>
        /// <returns></returns>
        private List<Win32FileInfo> SortDirList(List<Win32FileInfo> dirList)
        {
            // Sorts a copy, so the caller's list keeps its order. For each position i, every later
            // entry j is compared with it and the two swap when j should come first. Folders come
            // before files, and names inside each group are ordered by String.CompareTo, which
            // depends on the culture. For example file b.txt, folder Z, file a.txt becomes Z,
            // a.txt, b.txt.
            List<Win32FileInfo> sortedList = new List<Win32FileInfo>(dirList);
            // Sort list
            for (int i = 0; i < dirList.Count - 1; i++)
            {
                for (int j = i + 1; j < dirList.Count; j++)
                {
                    bool swap = false;
                    bool objDir1 = ((sortedList[i].attributes & FileAttributes.Directory) != 0);
                    bool objDir2 = ((sortedList[j].attributes & FileAttributes.Directory) != 0);
                    bool checkAlphabet = true;

                    // A file before a folder always swaps. A folder before a file never swaps, so
                    // names are compared only between two entries of the same kind.
                    if (!objDir1 && objDir2 == true)
                        swap = true;
                    else if (objDir1 == true && !objDir2)
                        checkAlphabet = false;

                    // A swap already chosen for the folder rule stays chosen, since this line can
                    // only set swap to true.
                    if (checkAlphabet && (sortedList[j].name.CompareTo(sortedList[i].name) < 0))
                        swap = true;

                    if (swap)
                    {
                        // The i entry is saved through a new Win32FileInfo built from it before
                        // its slot is overwritten.
                        Win32FileInfo temp = new Win32FileInfo(sortedList[i]);
                        sortedList[i] = sortedList[j];
                        sortedList[j] = temp;
                    }
                }
            }

            return sortedList;
        }

        /// <summary>
        /// Rebuilds parent's children and the list view from the device listing of directory, and
        /// makes that folder current. Returns the child whose name equals selectedFile, or parent
        /// itself when no child matches or the listing fails. On failure both views are already
        /// cleared, so the folder looks empty.
        /// </summary>
        private TreeNode UpdateTree(TreeNode parent, string directory, string selectedFile, bool bUpdateBreadcrumb)
        {
            TreeNode retNode = parent;
            List<Win32FileInfo> dirList = null;

            // Tree FullPath values begin with two backslashes because the root's text is one, so
            // one is removed here.
            if (directory.StartsWith("\\\\"))
            {
                directory = directory.Remove(0, 1);
            }
            // The trailing backslash is dropped except on the root itself, so curFolder keeps one
            // form, for example \A and not \A\.
            if (directory != "\\" && directory.EndsWith("\\"))
            {
                directory = directory.Remove(directory.Length - 1);
            }

            // curFolder and curNode are set before the fetch, so they point at this folder even if
            // the listing fails.
            curFolder = directory;
            if (bUpdateBreadcrumb)
                SetBreadcrumbPath(curFolder);

            curNode = parent;

            // Adds the separator back so that the pattern becomes, for example, \A\*.*.
            if (!directory.EndsWith("\\"))
                directory += "\\";

            directory += "*.*";

            // The old children are removed first; any placeholder child added earlier to show an
            // expand glyph goes with them.
            parent.Nodes.Clear();
            listView1.Items.Clear();
            listView1.SelectedIndices.Clear();

            dirItemsList.Clear();

            // The old sorted list is emptied here, even though a successful fetch replaces it
            // below.
            if (dirListSorted != null)
                dirListSorted.Clear();

            TSFILEIO_ERRORS error = fileInterface.GetDirList(directory, out dirList);

            // The first entry is taken to be the "." reference; a listing of only that entry
            // leaves both views empty.
            if (error == TSFILEIO_ERRORS.TSE_OK && dirList.Count > 1)
            {
                // Remove the "." directory reference.
                dirList.RemoveAt(0);

                treeView1.BeginUpdate();
                listView1.BeginUpdate();

                // Sorting happens once, and the tree, the list view, dirItemsList and
                // dirListSorted are all filled from this one order.
                dirListSorted = SortDirList(dirList);

                TreeNode[] nodes = new TreeNode[dirList.Count];
                TreeFileInfo tag1 = null;
                for (int i = 0; i < dirListSorted.Count; i++)
                {
                    TreeNode node = null;

                    tag1 = new TreeFileInfo();

                    // A folder gets an empty child node so that the tree shows an expand glyph,
                    // and it is marked as a placeholder so that expanding or selecting it loads
                    // its real contents.
                    if ((dirListSorted[i].attributes & FileAttributes.Directory) != 0)
                    {
                        TreeNode[] nodeLocal = new TreeNode[1] { new TreeNode() };
                        node = new TreeNode(dirListSorted[i].name, nodeLocal);
                        tag1.nodeTag = eNodeTag.DirectoryPlaceHolder;
                    }
                    else
                    {
                        node = new TreeNode(dirListSorted[i].name);
                        tag1.nodeTag = eNodeTag.File;
                    }

                    // Every node's Tag gets a TreeFileInfo; the tree handlers cast Tag to it
                    // without a null check.
                    node.Tag = tag1;

                    nodes[i] = node;
                    parent.Nodes.Add(node);

                    // The same index i is used for dirItemsList and the list view row, which keeps
                    // the row and the node aligned.
                    DirItem di = new DirItem();
                    di.fileInfo = dirListSorted[i];
                    di.treeNode = node;
                    dirItemsList.Add(di);

                    // When several entries share the name, the later one wins.
                    if (selectedFile == dirListSorted[i].name)
                    {
                        retNode = node;
                    }

                    // Each row has the columns Name, Date Modified, Type and Size, in that order,
                    // matching the headers added in CEFileTree_Load.
                    ListViewItem item = new ListViewItem(new string[] {dirListSorted[i].name,
                        FileDateToString(dirListSorted[i].ftLastWriteTime),
                        FileAttributesToString(dirListSorted[i].attributes),
                        FileSizeToString(dirListSorted[i].fileSize)});
                    listView1.Items.Add(item);
                }
                // Once loaded, the parent stops being a placeholder, so treeView1_AfterSelect will
                // not reload it while it is curNode.
                tag1 = new TreeFileInfo();
                tag1.nodeTag = eNodeTag.Directory;
                parent.Tag = tag1;
                parent.Expand();

                // Columns are resized to their contents after every item has been added, while
                // updating is still suspended.
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

                listView1.EndUpdate();
                treeView1.EndUpdate();

                UpdateObjectCount();
            }

            return retNode;
        }

        /// <summary>
        /// Loads a folder with no child to select and with the breadcrumb updated.
        /// </summary>
        private TreeNode UpdateTree(TreeNode parent, string directory)
        {
            return UpdateTree(parent, directory, "", true);
        }

        /// <summary>
        /// Reloads the current folder from curNode and curFolder, as used after a paste.
        /// </summary>
        private TreeNode UpdateTree()
        {
            return UpdateTree(curNode, curFolder, "", true);
        }

        /// <summary>
        /// Updates the status bar at the bottom of the folder dialog.
        /// This displays the number of objects in the folder and the free space
        /// of the folder. This function should be called when the tree has been updated
        /// or new items have been selected in the listView.
        /// </summary>
        private void UpdateObjectCount()
        {
            // The first call reads both free-space values; later calls reuse the cached numbers.
            if (queryDiskSpaceFree == true)
            {
                fileInterface.GetDiskFreeSpace(out diskFreeSpaceRAM, out diskFreeSpaceNV);
                queryDiskSpaceFree = false;
            }

            // A selection count replaces the total; the total appears only when nothing is
            // selected and a listing exists.
            if (listView1.SelectedIndices.Count > 0)
            {
                labelObjectCount.Text = listView1.SelectedIndices.Count.ToString() + " objects selected";
            }
            else if (dirListSorted != null)
            {
                labelObjectCount.Text = dirListSorted.Count.ToString() + " objects";
            }

            // Folders under \YAFFS, matched without regard to case, show the non-volatile free
            // space; all other folders show the RAM figure.
            if (curFolder.StartsWith(@"\YAFFS", StringComparison.CurrentCultureIgnoreCase))
            {
                labelObjectCount.Text += " (Disk free space: " + FileSizeToString(diskFreeSpaceNV) + ")";
            }
            else
            {
                labelObjectCount.Text += " (Disk free space: " + FileSizeToString(diskFreeSpaceRAM) + ")";
            }
        }

        /// <summary>
        /// A placeholder node, or a loaded folder other than curNode, is loaded first; then the
        /// node's path becomes the single selection unless folder mode is on and the node is a
        /// file.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeFileInfo tag1 = (TreeFileInfo)e.Node.Tag;

            // The current folder is skipped so that reselecting it does not fetch its listing
            // again.
            if (tag1.nodeTag == eNodeTag.DirectoryPlaceHolder ||
                ((tag1.nodeTag == eNodeTag.Directory) && (e.Node != curNode)))
            {
                UpdateTree(e.Node, e.Node.FullPath);
            }

            // Ok stays disabled and the filename box stays empty when a file is clicked in folder
            // mode.
            buttonOk.Enabled = false;
            textBoxFileName.Text = "";

            if (selectFolder && tag1.nodeTag == eNodeTag.File)
                return;

            textBoxFileName.Text = e.Node.FullPath;

            // Removes the extra leading backslash that FullPath gets from the root node's text.
            if (textBoxFileName.Text.StartsWith("\\\\"))
            {
                textBoxFileName.Text = textBoxFileName.Text.Remove(0, 1);
            }

            // A tree click always replaces any list selection with this single path.
            listSelectedFiles.Clear();
            listSelectedFiles.Add(textBoxFileName.Text);

            buttonOk.Enabled = true;

            UpdateObjectCount();
        }

        /// <summary>
        /// Any node other than curNode is reloaded before it expands, so an expanded folder shows
        /// the device's current contents and becomes the current folder.
        /// </summary>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeFileInfo tag1 = (TreeFileInfo)e.Node.Tag;

            if (tag1.nodeTag == eNodeTag.DirectoryPlaceHolder ||
                (e.Node != curNode))
                UpdateTree(e.Node, e.Node.FullPath);
        }

        /// <summary>
        /// Creates subDir in path only if nothing by that name exists there yet: the probe must
        /// fail with an invalid-file or invalid-directory error. The folder is then reloaded and
        /// the new child node selected.
        /// </summary>
        private void CreateSubDirectory(string path, string subDir)
        {
            string dir = path + Path.DirectorySeparatorChar + subDir;

            // Joining the root "\" with the separator gives two leading backslashes, and one is
            // removed.
            if (dir.StartsWith("\\\\"))
            {
                dir = dir.Remove(0, 1);
            }

            ulong fileSize = 0;
            System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
            FileAttributes attributes;

            // Any other result, including success for an existing entry, leaves the folder
            // untouched and shows no message.
            TSFILEIO_ERRORS error = fileInterface.GetFileInfo(dir,
                                    out fileSize,
                                    out ftLastWriteTime,
                                    out attributes);

            if (error == TSFILEIO_ERRORS.TSE_INVALID_FILE ||
                error == TSFILEIO_ERRORS.TSE_INVALID_DIRECTORY)
            {
                if (fileInterface.CreateDirectory(dir) == TSFILEIO_ERRORS.TSE_OK)
                {
                    // UpdateTree returns the new child by name, and selecting it runs
                    // treeView1_AfterSelect, which loads that folder.
                    TreeNode node = UpdateTree(curNode, curFolder, subDir, true);
                    treeView1.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// On a right click on a folder node, selects the node first so that New folder and Paste
        /// act on that folder, then shows the menu at the click point.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                TreeFileInfo tag1 = (TreeFileInfo)e.Node.Tag;

                if (tag1.nodeTag == eNodeTag.Directory ||
                    tag1.nodeTag == eNodeTag.DirectoryPlaceHolder)
                {
                    treeView1.SelectedNode = e.Node;

                    // Paste appears only when the clipboard list has entries.
                    MenuItem[] items = new MenuItem[] { new MenuItem("New folder", new EventHandler(NewFolder_OnClick)) };
                    if (_clipboardFileNames.Count > 0)
                    {
                        MenuItem[] items1 = new MenuItem[] { new MenuItem("Paste", new EventHandler(Paste_OnClick)) };

                        items = items.Concat(items1).ToArray();
                    }
                    treeView1.ContextMenu = new System.Windows.Forms.ContextMenu(items);
                    treeView1.ContextMenu.Show(treeView1, new System.Drawing.Point(e.X, e.Y));
                    // Mono pops a stored menu at the next right click, before this handler has
                    // selected that node, so the menu is not kept.
                    treeView1.ContextMenu = null;
                }
            }
        }

        /// <summary>
        /// Asks for a name and creates it in curFolder, which is the folder last loaded by
        /// UpdateTree, whether it was picked in the tree or the list.
        /// </summary>
        private void NewFolder_OnClick(object sender, EventArgs e)
        {
            EnterText enterText = new EnterText();
            enterText.Text = "New Folder";

            // An empty name is passed on unchanged; CreateSubDirectory then probes the folder path
            // itself.
            enterText.labelTextField.Text = "Add folder to " + curFolder;
            if (enterText.ShowDialog() == DialogResult.OK)
            {
                CreateSubDirectory(curFolder, enterText.textBoxTextField.Text);
            }
        }

        /// <summary>
        /// Turns the selected list rows into full device paths. In file mode any rows are accepted;
        /// in folder mode only a first selected row that is a folder counts, and its tree node is
        /// selected too.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // File mode. One row shows the plain path in the box; several rows show each name in
            // quotes, separated by spaces, while listSelectedFiles holds the full paths.
            if (!selectFolder)
            {
                textBoxFileName.Text = "";

                listSelectedFiles.Clear();
                if (listView1.SelectedIndices.Count == 1)
                {
                    // TrimEnd keeps the root from giving two backslashes: for the root the path is
                    // \name, and for \A it is \A\name.
                    textBoxFileName.Text += curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + listView1.Items[listView1.SelectedIndices[0]].SubItems[0].Text;
                    listSelectedFiles.Add(textBoxFileName.Text);
                }
                else
                {
                    // For example the rows a.txt and b.txt in \A give the text "a.txt" "b.txt" and
                    // the paths \A\a.txt and \A\b.txt.
                    for (int i = 0; i < listView1.SelectedIndices.Count; i++)
                    {
                        textBoxFileName.Text += "\"" + listView1.Items[listView1.SelectedIndices[i]].SubItems[0].Text + "\" ";

                        string dir = curFolder;
                        if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            dir += Path.DirectorySeparatorChar;
                        dir += listView1.Items[listView1.SelectedIndices[i]].SubItems[0].Text;
                        listSelectedFiles.Add(dir);
                    }
                }
                // Ok is enabled here but never disabled in this branch, even when the selection
                // becomes empty.
                if (listSelectedFiles.Count > 0)
                    buttonOk.Enabled = true;
            }
            else
            {
                listSelectedFiles.Clear();
                // dirListSorted and the list view share row order, so the row index gives this
                // entry's attributes.
                if (dirListSorted != null && listView1.SelectedIndices.Count > 0 &&
                    ((dirListSorted[listView1.SelectedIndices[0]].attributes & FileAttributes.Directory) != 0))
                {
                    string dir = curFolder;
                    if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        dir += Path.DirectorySeparatorChar;
                    dir += listView1.Items[listView1.SelectedIndices[0]].SubItems[0].Text;
                    listSelectedFiles.Add(dir);
                    textBoxFileName.Text = listSelectedFiles[0];
                    // Selecting the node fires treeView1_AfterSelect; because the node is still a
                    // placeholder, that loads the folder and replaces the list view's contents.
                    treeView1.SelectedNode = dirItemsList[listView1.SelectedIndices[0]].treeNode;
                }
            }
            UpdateObjectCount();
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {

        }

        private void textBoxFileName_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Chooses the context menu by what is selected: a single file gets rename, copy, delete
        /// and properties; a single folder gets new folder and delete; several rows get copy and
        /// delete; no selection gets new folder, refresh and perhaps paste. The menu is assigned to
        /// the control rather than shown here.
        /// </summary>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                bool showMenu = false;
                // Reads dirListSorted by row index, which relies on UpdateTree having filled both
                // in the same order.
                if (listView1.SelectedIndices.Count == 1)
                {
                    // File
                    if ((dirListSorted[listView1.SelectedIndices[0]].attributes & FileAttributes.Directory) == 0)
                    {
                        // Copy here makes a renamed copy in the same folder, while multi-row Copy
                        // fills the paste clipboard instead.
                        MenuItem[] items = new MenuItem[]{
                                new MenuItem("Rename", new EventHandler(Rename_OnClick)),
                                new MenuItem("Copy", new EventHandler(Copy_OnClick)),
                                new MenuItem("Delete", new EventHandler(Delete_OnClick)),
                                new MenuItem("Properties", new EventHandler(Properties_OnClick))};
                        listView1.ContextMenu = new System.Windows.Forms.ContextMenu(items);
                        showMenu = true;
                    }
                    else
                    {
                        MenuItem[] items = new MenuItem[]{new MenuItem("New folder",
                                new EventHandler(NewFolder_OnClick)),
                                new MenuItem("Delete", new EventHandler(Delete_OnClick))};

                        listView1.ContextMenu = new System.Windows.Forms.ContextMenu(items);
                        showMenu = true;
                    }
                }
                else if (listView1.SelectedIndices.Count > 1)
                {
                    MenuItem[] items = new MenuItem[]{
                                new MenuItem("Copy", new EventHandler(CopyMultiple_OnClick)),
                                new MenuItem("Delete", new EventHandler(Delete_OnClick))};

                    listView1.ContextMenu = new System.Windows.Forms.ContextMenu(items);
                    showMenu = true;
                }
                else
                {
                    showMenu = true;

                    MenuItem[] items = new MenuItem[]{new MenuItem("New folder",
                                new EventHandler(NewFolder_OnClick)),
                                new MenuItem("Refresh", new EventHandler(Refresh_OnClick))};

                    if (_clipboardFileNames.Count > 0)
                    {
                        MenuItem[] items1 = new MenuItem[] {new MenuItem("Paste", new EventHandler(Paste_OnClick))};

                        items = items.Concat(items1).ToArray();
                    }
                    listView1.ContextMenu = new System.Windows.Forms.ContextMenu(items);
                }
            }
        }

        /// <summary>
        /// Double-clicking a single folder row loads that folder into its own tree node and selects
        /// the node; files are ignored.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count == 1)
            {
                // dirItemsList shares row order with the list view, so the row gives both the
                // entry and its node.
                if ((dirItemsList[listView1.SelectedIndices[0]].fileInfo.attributes & FileAttributes.Directory) != 0)
                {
                    UpdateTree(dirItemsList[listView1.SelectedIndices[0]].treeNode,
                        curFolder + "\\" + dirItemsList[listView1.SelectedIndices[0]].fileInfo.name);
                    // UpdateTree has just set curNode to the folder's node, and this keeps the
                    // tree selection on it.
                    treeView1.SelectedNode = curNode;
                }
            }
            
        }

        /// <summary>
        /// Renames the first selected row within curFolder using the name typed in a prompt; an
        /// unchanged name or a failed rename leaves the view as it is.
        /// </summary>
        private void Rename_OnClick(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                // fileToRename is a shared field, also read by doneButton_Click.
                fileToRename = dirListSorted[listView1.SelectedIndices[0]].name;

                EnterText enterText = new EnterText();
                enterText.Text = "Rename file";
                enterText.labelTextField.Text = "File name:";

                enterText.textBoxTextField.Text = fileToRename;

                if (enterText.ShowDialog() == DialogResult.OK)
                {
                    if (fileToRename != enterText.textBoxTextField.Text)
                    {
                        // Both paths are built with TrimEnd so that renaming in the root gives
                        // \old and \new.
                        string srcFile = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + fileToRename;
                        string destFile = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + enterText.textBoxTextField.Text;

                        if (fileInterface.RenameFile(srcFile, destFile) == TSFILEIO_ERRORS.TSE_OK)
                        {
                            UpdateTree(curNode, curFolder);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ends an inline rename: takes the edit box text, removes and disposes both inline
        /// controls, then renames only if the text differs from fileToRename, and reloads on
        /// success.
        /// </summary>
        void doneButton_Click(object sender, EventArgs e)
        {
            bool renameFile = false;
            string srcFile = "";
            string destFile = "";

            // The paths are computed before the text box is disposed, because its text is not read
            // again afterwards.
            if (textBox.Text != fileToRename)
            {
                srcFile = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + fileToRename;
                destFile = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + textBox.Text;
                renameFile = true;
            }

            // Removing the controls before Dispose takes them out of the list view's collection,
            // and both fields are set to null afterwards.
            listView1.Controls.Remove(textBox);
            listView1.Controls.Remove(doneButton);

            textBox.Dispose();
            textBox = null;

            doneButton.Dispose();
            doneButton = null;

            if (renameFile)
            {
                if (fileInterface.RenameFile(srcFile, destFile) == TSFILEIO_ERRORS.TSE_OK)
                {
                    UpdateTree(curNode, curFolder);
                }
            }
        }

        /// <summary>
        /// Copies the first selected file within the same folder under a new name; the proposed
        /// name for report.txt is "report - copy.txt".
        /// </summary>
        private void Copy_OnClick(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                string fileName = dirListSorted[listView1.SelectedIndices[0]].name;

                EnterText enterText = new EnterText();
                enterText.Text = "Copy file";
                enterText.labelTextField.Text = "File name:";

                string newFileName = fileName;

                // For a name with no extension, GetExtension returns an empty string, so only " -
                // copy" is appended.
                newFileName = Path.GetFileNameWithoutExtension(fileName) + " - copy" + Path.GetExtension(fileName);

                enterText.textBoxTextField.Text = newFileName;

                if (enterText.ShowDialog() == DialogResult.OK)
                {
                    // Keeping the original name skips the copy entirely.
                    if (fileName != enterText.textBoxTextField.Text)
                    {
                        string srcFile = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + fileName;
                        string destFile = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + enterText.textBoxTextField.Text;

                        if (fileInterface.CopyFile(srcFile, destFile) == TSFILEIO_ERRORS.TSE_OK)
                        {
                            UpdateTree(curNode, curFolder);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the paste clipboard with the full paths of every selected row, replacing its
        /// earlier contents; nothing is copied until Paste.
        /// </summary>
        private void CopyMultiple_OnClick(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count > 0)
            {
                _clipboardFileNames.Clear();

                for (int i = 0; i < listView1.SelectedIndices.Count; i++)
                {
                    // Paths come from dirListSorted by row index, so folders can be placed on the
                    // clipboard as well as files.
                    string path = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + dirListSorted[listView1.SelectedIndices[i]].name;
                    _clipboardFileNames.Add(path);
                }
            }

            // Clearing the menu makes the next right click rebuild it, so Paste can appear there.
            listView1.ContextMenu = null;
        }

        /// <summary>
        /// Gets the filename for the copy. If the destination file already exists, the
        /// user is asked how to handle the copy unless a previous answer is being repeated.
        /// </summary>
        /// <param name="destFile">The name of the destination file after this functino returns</param>
        /// <returns>False if the file should be skipped.</returns>
        private bool GetCopyDestFileName(string sourceFile, string destFile, out string newDestName)
        {
            // Defaults to the requested destination, so only the rename-new choice changes the
            // name returned.
            newDestName = destFile;

            // Candidate names are placed in the destination's folder.
            string path = Path.GetDirectoryName(destFile);

            bool retval = true;

            // After an overwrite answer with repeat set, existing files are not even checked.
            if (fileHandling != OverwriteFileHandling.overwrite)
            {
                if (fileInterface.FileExists(destFile))
                {
                    // The question is asked only when no answer is pending; a repeated answer is
                    // reused for each later file.
                    if (fileHandling == OverwriteFileHandling.none)
                    {
                        // Need to ask user what to do
                        OverwriteFileForm ov = new OverwriteFileForm(sourceFile,
                                            false,
                                            destFile,
                                            false);

                        ov.ShowDialog();

                        fileHandling = ov.FileHandling;

                        repeatAction = ov.RepeatAction;
                    }

                    // Overwrite leaves retval true and the name unchanged, so the caller copies
                    // over the existing file.
                    switch (fileHandling)
                    {
                        case OverwriteFileHandling.renameNew:
                            // Tries "name - Copy.ext", then "name - Copy (1).ext" up to "(999)";
                            // if all 1000 names are taken, retval stays false and the file is
                            // skipped.
                            retval = false;
                            // We need to figure out a file name
                            for (int i = 0; i < 1000; i++)
                            {
                                string file = Path.GetFileNameWithoutExtension(sourceFile);
                                file += " - Copy";
                                // The first attempt carries no number, so the numbered names start
                                // at (1).
                                if (i > 0)
                                    file += " (" + i.ToString() + ")";
                                file += Path.GetExtension(sourceFile);
                                string newDestFile = path + "\\" + file;

                                if (!fileInterface.FileExists(newDestFile))
                                {
                                    newDestName = newDestFile;
                                    retval = true;
                                    break;
                                }
                            }

                            break;

                        case OverwriteFileHandling.renameExisting:
                            {
                                // Moves the existing destination aside to the first free "- Copy"
                                // name built from the source's name, and then copies under the
                                // original destination name.
                                retval = false;

                                // Rename the existing destination file
                                for (int i = 0; i < 1000; i++)
                                {
                                    string file = Path.GetFileNameWithoutExtension(sourceFile);
                                    file += " - Copy";
                                    if (i > 0)
                                        file += " (" + i.ToString() + ")";
                                    file += Path.GetExtension(sourceFile);
                                    string newDestFile = path + "\\" + file;

                                    if (!fileInterface.FileExists(newDestFile))
                                    {
                                        // The result of the rename is not checked before retval is
                                        // set to true.
                                        fileInterface.RenameFile(destFile, newDestFile);
                                        retval = true;
                                        break;
                                    }
                                }
                            }
                            break;

                        // Skip returns false, so CopyFile does not copy this file.
                        case OverwriteFileHandling.skip:
                            retval = false;
                            break;
                    }

                    // Without repeat, the next existing file asks again.
                    if (!repeatAction)
                        fileHandling = OverwriteFileHandling.none;
                }
            }
            
            return retval;
        }

        /// <summary>
        /// Copies one file after GetCopyDestFileName has settled the overwrite question; a false
        /// result skips it.
        /// </summary>
        private void CopyFile(string sourceName, string destName)
        {
            string finalName;

            if (GetCopyDestFileName(sourceName, destName, out finalName))
            {
                // The progress form shows the requested destination, which can differ from
                // finalName after a rename.
                if (DisplayDlg != null)
                {
                    DisplayDlg.labelSourceFile.Text = sourceName;
                    DisplayDlg.labelDestFile.Text = destName;

                    DisplayDlg.Update();
                }

                // The result of the copy is not checked here.
                fileInterface.CopyFile(sourceName, finalName);
            }
        }

        /// <summary>
        /// Copies every file found under dirName into curFolder, keeping only the name of each
        /// file's immediate parent folder as a subfolder; for example \X\A\B\f.txt goes to
        /// curFolder\B\f.txt.
        /// </summary>
        private void CopyDir(string dirName)
        {
            List<string> fileList = new List<string>();
            List<string> folderList = new List<string>();

            fileInterface.GetAllFileNamesInFolder(dirName, "*.*", fileList, folderList);

            for (int i = 0; i < fileList.Count; i++)
            {
                // Only the last folder name is kept, by cutting everything before the last
                // separator and then trimming separators, so \X\A\B becomes B.
                string dirStr = Path.GetDirectoryName(fileList[i]);

                // Uses the platform separator, so this cut applies only where that separator
                // occurs in the device path.
                int index = dirStr.LastIndexOf(Path.DirectorySeparatorChar);
                if (index >= 0)
                    dirStr = dirStr.Remove(0, index);
                dirStr = dirStr.Trim(Path.DirectorySeparatorChar);

                // Nothing here creates the destination subfolder before the copy.
                string destPath = curFolder + Path.DirectorySeparatorChar + dirStr + Path.DirectorySeparatorChar + Path.GetFileName(fileList[i]);
                CopyFile(fileList[i], destPath);
            }
        }

        /// <summary>
        /// This will traverse a directory tree and create a list of all file names and
        /// the destination paths. This will also encompass all of the folder structure
        /// for the destinations.
        /// </summary>
        /// <param name="dirName">Base directory</param>
        /// <param name="listSourceFiles">String list of source file names.</param>
        /// <param name="listDestFiles">String list of destination file names.</param>
        private void GetDirFileNames(string dirName, List<string> listSourceFiles,
                                    List<string> listDestFiles)
        {
            List<string> fileList = new List<string>();
            List<string> folderList = new List<string>();

            // The position of the last separator in dirName marks where relative paths start, so
            // the copied folder's own name is kept; for dirName \A\B the cut is after \A.
            int index = dirName.LastIndexOf(Path.DirectorySeparatorChar);

            fileInterface.GetAllFileNamesInFolder(dirName, "*.*", fileList, folderList);

            for (int i = 0; i < fileList.Count; i++)
            {
                string dirStr = Path.GetDirectoryName(fileList[i]);

                // For a file \A\B\C\f.txt, removing the first two characters leaves \B\C, and the
                // trim leaves B\C, so the destination becomes curFolder\B\C\f.txt.
                dirStr = dirStr.Remove(0, index);
                dirStr = dirStr.Trim(Path.DirectorySeparatorChar);

                // Only files are listed; a destination folder is implied by its files' paths, so
                // an empty source folder produces no entries.
                string destPath = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + dirStr + Path.DirectorySeparatorChar + Path.GetFileName(fileList[i]);

                listSourceFiles.Add(fileList[i]);
                listDestFiles.Add(destPath);
            }
        }

        /// <summary>
        /// Turns the clipboard into matching source and destination lists for curFolder, runs them
        /// through a FileTransferDialog with overwrite questions, then empties the clipboard and
        /// reloads the folder.
        /// </summary>
        private void Paste_OnClick(object sender, EventArgs e)
        {
            // Both menus are dropped so that the next right click rebuilds them without Paste.
            treeView1.ContextMenu = null;
            listView1.ContextMenu = null;

            if (_clipboardFileNames.Count > 0)
            {
                // Save the source and destination names.
                List<string> sourceFileList = new List<string>();
                List<string> destFileList = new List<string>();

                for (int i = 0; i < _clipboardFileNames.Count; i++)
                {
                    string file = _clipboardFileNames[i];

                    // A folder is expanded into all of its files; a folder equal to curFolder,
                    // compared without regard to case, is skipped so that it is not pasted into
                    // itself.
                    if (fileInterface.IsDirectory(file))
                    {
                        if (string.Compare(file, curFolder, true) != 0)
                        {
                            GetDirFileNames(file, sourceFileList, destFileList);
                        }
                    }
                    else
                    {
                        // A plain file lands directly in curFolder under its own name.
                        string dest = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + Path.GetFileName(file);
                        sourceFileList.Add(file);
                        destFileList.Add(dest);
                    }
                }

                // The transfer runs only when at least one pair was gathered, but the clipboard is
                // emptied either way.
                if (sourceFileList.Count > 0)
                {
                    FileTransferDialog fd = new FileTransferDialog();
                    fd.TransferType = TRANSFER_TYPE.COPY;
                    fd.SourceFiles = sourceFileList;
                    fd.DestFiles = destFileList;
                    fd.AskUserToOverwrite = true;

                    // The dialog is shown without being modal, runs TransferFiles on this thread,
                    // and is closed once that call returns.
                    fd.Show();

                    fd.TransferFiles();

                    fd.Close();
                }

                _clipboardFileNames.Clear();

                UpdateTree();
            }
        }

        /// <summary>
        /// Recursively lists everything under dirName, depth first: each folder path is added
        /// before the contents of that folder, and files go into listFiles.
        /// </summary>
        private void GetAllFileNamesInFolder(string dirName, List<string> listFiles, List<string> listFolders)
        {
            string dir1 = dirName;

            if (!dir1.EndsWith("\\"))
                dir1 += "\\";

            dir1 += "*.*";

            List<Win32FileInfo> dirList = null;

            TSFILEIO_ERRORS error = fileInterface.GetDirList(dir1, out dirList);

            // As elsewhere, the first entry is taken as the "." reference and removed; a failed or
            // one-entry listing adds nothing.
            if (error == TSFILEIO_ERRORS.TSE_OK && dirList.Count > 1)
            {
                // Remove the "." directory reference.
                dirList.RemoveAt(0);

                for (int i = 0; i < dirList.Count; i++)
                {
                    // Paths are joined with the platform separator, so dirName should not end with
                    // one or the path gets a doubled separator.
                    string fullPath = dirName + Path.DirectorySeparatorChar + dirList[i].name;
                    if ((dirList[i].attributes & FileAttributes.Directory) != 0)
                    {
                        listFolders.Add(fullPath);
                        // Recursion depth follows the depth of the folder tree.
                        GetAllFileNamesInFolder(fullPath, listFiles, listFolders);
                    }
                    else
                    {
                        listFiles.Add(fullPath);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every file under dirName, then the listed folders, then dirName itself, each
        /// through DeleteFile. Returns true if any single deletion succeeded, even if others
        /// failed.
        /// </summary>
        private bool RemoveDirectory(string dirName)
        {
            bool deleted = false;

            List<string> fileList = new List<string>();
            List<string> folderList = new List<string>();

            fileInterface.GetAllFileNamesInFolder(dirName, "*.*", fileList, folderList);

            // Files go first so that folders are as empty as possible when their turn comes.
            for (int i = 0; i < fileList.Count; i++)
            {
                if (fileInterface.DeleteFile(fileList[i]) == TSFILEIO_ERRORS.TSE_OK)
                    deleted = true;
            }

            // dirName is added last so that it is attempted after everything inside it.
            folderList.Add(dirName);

            for (int i = 0; i < folderList.Count; i++)
            {
                if (fileInterface.DeleteFile(folderList[i]) == TSFILEIO_ERRORS.TSE_OK)
                    deleted = true;
            }

            // A true result only tells the caller that something changed and the view should be
            // reloaded.
            return deleted;
        }

        /// <summary>
        /// Deletes the selected rows after the critical-path checks and a confirmation; with one
        /// row a denial stops, while with several rows each denial is reported and the others still
        /// go ahead. The view reloads only if something was deleted.
        /// </summary>
        private void Delete_OnClick(object sender, EventArgs e)
        {
            bool refresh = false;

            // The item's type is read again from the device rather than from the cached listing,
            // so the folder or file branch matches the device's current state.
            if (listView1.SelectedIndices.Count == 1)
            {
                string path = curFolder;
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    path += Path.DirectorySeparatorChar;
                path += dirListSorted[listView1.SelectedIndices[0]].name;
                ulong fileSize;
                System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
                FileAttributes attributes;

                TSFILEIO_ERRORS error = fileInterface.GetFileInfo(path,
                                                        out fileSize,
                                                        out ftLastWriteTime,
                                                        out attributes);
                // If the lookup fails, nothing is deleted and no message is shown.
                if (error == TSFILEIO_ERRORS.TSE_OK)
                {
                    if ((attributes & FileAttributes.Directory) != 0)
                    {
                        // Critical folders and files are refused before any confirmation is asked
                        // for.
                        if (CriticalFiles.IsCriticalFolder(path))
                        {
                            MessageBox.Show(path + " is a critical system folder.\r\nDeletion is denied", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        string msg = "Are you sure you want to delete this directory and all of its contents?\r\n" + path;
                        if (MessageBox.Show(msg, "Delete Directory", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            refresh = RemoveDirectory(path);
                        }
                    }
                    else
                    {
                        if (CriticalFiles.IsCriticalFile(path))
                        {
                            MessageBox.Show(path + " is a critical system file.\r\nDeletion is denied", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        string msg = "Are you sure you want to delete this file?\r\n" + path;
                        if (MessageBox.Show(msg, "Delete File", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            if (fileInterface.DeleteFile(path) == TSFILEIO_ERRORS.TSE_OK)
                                refresh = true;
                        }
                    }
                }
            }
            else if (listView1.SelectedIndices.Count > 1)
            {
                // One confirmation covers the whole selection, but each folder still asks again,
                // because it deletes contents as well.
                string msg = "Are you sure you want to delete these " + listView1.SelectedIndices.Count.ToString() + " items?\r\n";

                if (MessageBox.Show(msg, "Delete Multiple Items", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The list view is not refreshed inside the loop, so SelectedIndices and
                    // dirListSorted stay aligned until every row has been handled.
                    for (int i = 0; i < listView1.SelectedIndices.Count; i++)
                    {
                        string path = curFolder;
                        if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            path += Path.DirectorySeparatorChar;
                        path += dirListSorted[listView1.SelectedIndices[i]].name;
                        ulong fileSize;
                        System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
                        FileAttributes attributes;

                        TSFILEIO_ERRORS error = fileInterface.GetFileInfo(path,
                                                        out fileSize,
                                                        out ftLastWriteTime,
                                                        out attributes);
                        if (error == TSFILEIO_ERRORS.TSE_OK)
                        {
                            if ((attributes & FileAttributes.Directory) != 0)
                            {
                                if (CriticalFiles.IsCriticalFolder(path))
                                {
                                    MessageBox.Show(path + " is a critical system folder.\r\nDeletion is denied", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    msg = "Are you sure you want to delete this directory and all of its contents?\r\n" + path;
                                    if (MessageBox.Show(msg, "Delete Directory", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    {
                                        // refresh is placed second so that RemoveDirectory still
                                        // runs after an earlier success.
                                        refresh = RemoveDirectory(path) || refresh;
                                    }
                                }
                            }
                            else if (CriticalFiles.IsCriticalFile(path))
                            {
                                MessageBox.Show(path + " is a critical system file.\r\nDeletion is denied", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                if (fileInterface.DeleteFile(path) == TSFILEIO_ERRORS.TSE_OK)
                                    refresh = true;
                            }
                        }
                    }
                }
            }

            // A reload rebuilds the list, which also clears the selection.
            if (refresh == true)
            {
                UpdateTree(curNode, curFolder);
            }
        }


        /// <summary>
        /// Shows the properties form for a single selected row, with details read fresh from the
        /// device.
        /// </summary>
        private void Properties_OnClick(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count == 1)
            {
                // TrimEnd keeps root entries as \name, while the location box shows curFolder as
                // it is.
                string path = curFolder.TrimEnd('\\') + Path.DirectorySeparatorChar + dirListSorted[listView1.SelectedIndices[0]].name;
                Win32FileInfo fileInfo = null;

                TSFILEIO_ERRORS error = fileInterface.GetFileInfo(path,
                                                        out fileInfo);
                if (error == TSFILEIO_ERRORS.TSE_OK)
                {
                    FileProperties fp = new FileProperties();
                    fp.textBoxFileName.Text = dirListSorted[listView1.SelectedIndices[0]].name;
                    fp.textBoxLocation.Text = curFolder;
                    fp.labelCreated.Text = FileDateToString(fileInfo.ftCreationTime);
                    fp.labelModified.Text = FileDateToString(fileInfo.ftLastWriteTime);
                    fp.labelAccessed.Text = FileDateToString(fileInfo.ftLastAccessTime);
                    // The size appears twice, for example "1.5 KB (1,536 bytes)", the second using
                    // the current culture's group separator.
                    fp.labelSize.Text = FileSizeToString(fileInfo.fileSize) + " ("
                                        + fileInfo.fileSize.ToString("#,##0") + " bytes)";
                    fp.checkBoxDirectory.Checked = ((fileInfo.attributes & FileAttributes.Directory) != 0) ? true : false;
                    fp.checkBoxReadOnly.Checked = ((fileInfo.attributes & FileAttributes.ReadOnly) != 0) ? true : false;
                    fp.checkBoxSystem.Checked = ((fileInfo.attributes & FileAttributes.System) != 0) ? true : false;
                    fp.checkBoxHidden.Checked = ((fileInfo.attributes & FileAttributes.Hidden) != 0) ? true : false;

                    fp.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Keyboard shortcuts for the list: Ctrl+A selects all rows, Ctrl+D clears the selection,
        /// Ctrl+C fills the clipboard, Ctrl+V pastes, and Delete deletes.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true)
            {
                switch (e.KeyCode)
                {
                    // Select All All Listed
                    case Keys.A:
                        // Selecting each row raises SelectedIndexChanged each time, so the
                        // filename box and listSelectedFiles are rebuilt as the loop runs.
                        foreach (ListViewItem item in listView1.Items)
                        {
                            item.Selected = true;
                        }
                        break;

                    // Unselect Items
                    case Keys.D:
                        foreach (ListViewItem item in listView1.Items)
                        {
                            item.Selected = false;
                        }
                        break;

                    // Copy
                    case Keys.C:
                        // Handlers are called directly with a null EventArgs, which they do not
                        // read.
                        CopyMultiple_OnClick(this, null);
                        break;

                    case Keys.V:
                        // Paste needs a non-empty clipboard, and Paste_OnClick checks this again.
                        if (_clipboardFileNames.Count > 0)
                        {
                            Paste_OnClick(this, null);
                        }
                        break;

                    // Ctrl+B is caught and does nothing.
                    case Keys.B:
                        break;
                }
            }
            else
            {
                // Delete without Ctrl opens the same confirmation as the menu item.
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        Delete_OnClick(this, null);
                        break;
                }
            }
        }

        private void listView1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On a right press, assigns a general menu with new folder, refresh, delete when rows are
        /// selected, and paste when the clipboard has entries. With a selection,
        /// listView1_MouseClick then replaces it with the menu for that selection.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            // For any other button the empty array is built but not used, and the existing menu
            // stays.
            MenuItem[] items = new MenuItem[]{};

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                items = new MenuItem[]{new MenuItem("New folder",
                            new EventHandler(NewFolder_OnClick)),
                            new MenuItem("Refresh", new EventHandler(Refresh_OnClick))};

                // The Delete added here lasts only when the MouseClick call below does not replace
                // the menu.
                if (listView1.SelectedIndices.Count > 0)
                {
                    MenuItem[] items1 = new MenuItem[]{new MenuItem("Delete", new EventHandler(Delete_OnClick))};

                    items = items.Concat(items1).ToArray();
                }

                if (_clipboardFileNames.Count > 0)
                {
                    MenuItem[] items1 = new MenuItem[] {new MenuItem("Paste", new EventHandler(Paste_OnClick))};

                    items = items.Concat(items1).ToArray();
                }

                listView1.ContextMenu = new System.Windows.Forms.ContextMenu(items);

                // Mono raises no MouseClick for a right press in a list view, so the menu for the
                // selected items is set here as well.
                if (listView1.SelectedIndices.Count > 0)
                    listView1_MouseClick(sender, e);
            }
        }

        /// <summary>
        /// Clearing the cache for this folder makes the next listing come from the device instead
        /// of the stored copy.
        /// </summary>
        private void Refresh_OnClick(object sender, EventArgs e)
        {
            // The interface's cache is cleared for curFolder only; other folders keep their cached
            // listings.
            fileInterface.ClearDirCache(curFolder);
            UpdateTree(curNode, curFolder);
        }

        /// <summary>
        /// Creates and lays out the two views, the filename row, the buttons and the status label,
        /// and connects their events; the breadcrumb is added later in CEFileTree_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.labelObjectCount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 2);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(260, 237);
            this.treeView1.TabIndex = 0;
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // labelFileName
            // 
            this.labelFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(-3, 271);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(52, 13);
            this.labelFileName.TabIndex = 1;
            this.labelFileName.Text = "Filename:";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFileName.Location = new System.Drawing.Point(55, 268);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(653, 20);
            this.textBoxFileName.TabIndex = 2;
            this.textBoxFileName.TextChanged += new System.EventHandler(this.textBoxFileName_TextChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Enabled = false;
            this.buttonOk.Location = new System.Drawing.Point(225, 293);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(383, 293);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(266, 2);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(442, 237);
            this.listView1.TabIndex = 5;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            // 
            // labelObjectCount
            // 
            this.labelObjectCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelObjectCount.AutoSize = true;
            this.labelObjectCount.Location = new System.Drawing.Point(266, 243);
            this.labelObjectCount.Name = "labelObjectCount";
            this.labelObjectCount.Size = new System.Drawing.Size(35, 13);
            this.labelObjectCount.TabIndex = 6;
            this.labelObjectCount.Text = "label1";
            // 
            // CEFileTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 318);
            this.Controls.Add(this.labelObjectCount);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.treeView1);
            this.Name = "CEFileTree";
            this.Text = "CEFileTree";
            this.Load += new System.EventHandler(this.CEFileTree_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
