/*
 * Builds an update executable from three lists chosen in the form: dependency assemblies, files
 * and folders to transfer, and device file names to delete. The lists, four flags and the output
 * name are kept in an ini file beside the assembly; they are loaded on Load and rewritten on
 * closing, when a batch file is also written by Program.CreateBatchFile. Generate runs two
 * UpdateMaker passes: the shared _updateMaker packs the transfer items, sources and deletions into
 * the UpdateMakerSources.ExeName executable, and a second maker embeds that executable and the
 * dependency assemblies into the output file. btnGenerate is enabled only while the transfer or
 * delete list has items, and the handlers that change those two lists keep it that way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TSFileTransfer;

namespace ElvaZa
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// Shared across Generate clicks and emptied at the end of each Generate and by the transfer
    /// Clear button, so items do not pile up between runs.
    /// </summary>
    private UpdateMaker _updateMaker;
    /// <summary>
    /// Created in Form1_Load, so every load and save helper below needs Load to have run first.
    /// </summary>
    private IniFile iniFile;
    /// <summary>
    /// Start folder for the output save dialog, moved to the folder of each accepted choice.
    /// </summary>
    private string _curOutputDirectory = Directory.GetCurrentDirectory();

    public Form1()
    {
      InitializeComponent();
      _updateMaker = new UpdateMaker();

      // A relative default that resolves against the current directory; LoadMRUItems replaces it
      // with the saved value when the ini file has one.
      txtOutputFile.Text = "NewUpdate.exe";
    }

    private void Form1_Load(object sender, EventArgs e)
    {
      // The assembly's own path, so the ini file sits beside it rather than in the working
      // directory.
      var iniFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ElvaZa.ini");
      iniFile = new IniFile(iniFileName);

      LoadMRUItems();
    }

    /// <summary>
    /// Reads keys Dir0, Dir1, ... in order and stops at the first missing key, so a gap ends the
    /// list: Dir0, Dir1, Dir3 loads two items. A missing section adds nothing.
    /// </summary>
    private void AddMRUItemsToList(string section, ListBox listBox)
    {
      var items = iniFile.GetSection(section);
      if (items != null)
      {
        for (var i = 0; i < int.MaxValue; i++)
        {
          var keyName = "Dir" + i;
          var keyValue = items.GetKey(keyName);
          if (keyValue == null)
          {
            break;
          }
          listBox.Items.Add(keyValue.Value);
        }
      }
    }

    /// <summary>
    /// The key is the checkbox's Name under "Flags". A missing section or key, or text that
    /// bool.TryParse rejects, leaves the designer's unchecked state.
    /// </summary>
    private void LoadFlagFromIniFile(CheckBox cb)
    {
      var items = iniFile.GetSection("Flags");
      if (items != null)
      {
        var keyValue = items.GetKey(cb.Name);
        if (keyValue != null)
        {
          bool b;
          if (bool.TryParse(keyValue.Value, out b))
          {
            cb.Checked = b;
          }
        }
      }
    }
    
    /// <summary>
    /// Same lookup as the flags, under "GeneralText" and keyed by the text box's Name; a missing
    /// entry keeps the current text.
    /// </summary>
    private void LoadTextFromIniFile(TextBox tb)
    {
      var items = iniFile.GetSection("GeneralText");
      if (items != null)
      {
        var keyValue = items.GetKey(tb.Name);
        if (keyValue != null)
        {
          tb.Text = keyValue.Value;
        }
      }
    }

    private void LoadMRUItems()
    {
      iniFile.Load();

      AddMRUItemsToList("DependencyAssemblies", lstDependencyFiles);
      AddMRUItemsToList("TransferFiles", lstTransferFiles);
      AddMRUItemsToList("DeleteFiles", lstFileToDelete);
      // Dependency assemblies alone do not enable Generate; only transfer or delete items do.
      if (lstTransferFiles.Items.Count > 0 || lstFileToDelete.Items.Count > 0)
      {
        btnGenerate.Enabled = true;
      }

      LoadFlagFromIniFile(cbUpgradeTopPassFirst);
      LoadFlagFromIniFile(cbUpgradeWinCeFirst);
      LoadFlagFromIniFile(cbDebugNoComm);
      LoadFlagFromIniFile(cbDebugNoSend);

      LoadTextFromIniFile(txtOutputFile);
    }

    /// <summary>
    /// Writes Dir0 to Dir(n-1), the scheme AddMRUItemsToList reads back. The handlers add items
    /// only as strings, so the cast holds.
    /// </summary>
    private void AddMRUItemsFromList(string section, ListBox listBox)
    {
      for (var i = 0; i < listBox.Items.Count; i++)
      {
        var keyName = "Dir" + i;
        var keyValue = listBox.Items[i];
        iniFile.AddSection(section).AddKey(keyName).Value = (string) keyValue;
      }
    }

    private void SaveFlagToIniFile(CheckBox cb)
    {
      // Stored as "true" or "false", which LoadFlagFromIniFile parses back.
      var flag = cb.Checked.ToString().ToLower();
      iniFile.AddSection("Flags").AddKey(cb.Name).Value = flag;
    }
    
    private void SaveTextToIniFile(TextBox tb)
    {
      iniFile.AddSection("GeneralText").AddKey(tb.Name).Value = tb.Text;
    }

    private void SaveMRUItems()
    {
      // Dropping every section first means a list that shrank from three items to one leaves no
      // stale Dir1 or Dir2 behind.
      iniFile.RemoveAllSections();

      AddMRUItemsFromList("DependencyAssemblies", lstDependencyFiles);
      AddMRUItemsFromList("TransferFiles", lstTransferFiles);
      AddMRUItemsFromList("DeleteFiles", lstFileToDelete);
      
      SaveFlagToIniFile(cbUpgradeTopPassFirst);
      SaveFlagToIniFile(cbUpgradeWinCeFirst);
      SaveFlagToIniFile(cbDebugNoComm);
      SaveFlagToIniFile(cbDebugNoSend);

      SaveTextToIniFile(txtOutputFile);
      
      iniFile.Save();
    }

    // Save the strings to our ini file
    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Runs before the early return, so settings are saved even when no batch file is written.
      SaveMRUItems();

      // Without an output file name there is nothing to build, so no batch file is written.
      if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
      {
        return;
      }

      // Save the batch file in the output folder.
      var outputFileFolder = Path.GetDirectoryName(txtOutputFile.Text);
      // "C:\out\NewUpdate.exe" gives "MakeNewUpdate.bat" in C:\out. Replace is case-sensitive, so
      // ".EXE" is kept. For the bare default name the folder is empty and the batch file lands in
      // the current directory.
      var batFileName = "Make" + Path.GetFileName(txtOutputFile.Text).Replace(".exe", ".bat");
      var file = Path.Combine(outputFileFolder, batFileName);
      var dependencyAssemblies = lstDependencyFiles.Items.Cast<object>().Select(item => item.ToString()).ToList();
      var transferFiles = lstTransferFiles.Items.Cast<object>().Select(item => item.ToString()).ToList();
      var filesToDelete = lstFileToDelete.Items.Cast<object>().Select(item => item.ToString()).ToList();
      // UpgradeFlags takes TopPass, WinCE, NoComm, NoSend in that order.
      Program.CreateBatchFile(file, txtOutputFile.Text, new UpgradeFlags(cbUpgradeTopPassFirst.Checked,
                                                                         cbUpgradeWinCeFirst.Checked,
                                                                         cbDebugNoComm.Checked, 
                                                                         cbDebugNoSend.Checked), 
                              dependencyAssemblies, transferFiles, filesToDelete);
    }

    private void btnGenerate_Click(object sender, EventArgs e)
    {
      // Cancelling here leaves _updateMaker untouched, because nothing has been added yet.
      if (File.Exists(txtOutputFile.Text))
      {
        if (MessageBox.Show("Installer\r\n" + txtOutputFile.Text + "\r\nalready exists\r\n\nPress OK to overwrite the file", "Overwrite file?", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
        {
          return;
        }
      }
      
      // Make the ExecutableName file, which gets copied to the Installer
      _updateMaker.ExecutableName = UpdateMakerSources.ExeName;

      // Each transfer item is sent by whether it is a folder or a file now; a path that no longer
      // exists is skipped without notice.
      foreach (string item in lstTransferFiles.Items)
      {
        AddLBItemToUpdateMaker(item);
      }

      foreach (string i in UpdateMakerSources.Sources)
      {
        _updateMaker.AddSource(i);
      }

      foreach (string i in lstFileToDelete.Items)
      {
        _updateMaker.AddFileToDelete(i);
      }

      // Tell the upgrader what order the files should be transferred
      _updateMaker.UpdateMakerFlags.UpgradeTopPassFirst = cbUpgradeTopPassFirst.Checked;
      _updateMaker.UpdateMakerFlags.UpgradeWinCeFirst = cbUpgradeWinCeFirst.Checked;

      _updateMaker.UpdateMakerFlags.DebugUpgraderNoComm = cbDebugNoComm.Checked;
      _updateMaker.UpdateMakerFlags.DebugUpgraderNoSend = cbDebugNoSend.Checked;

      // Returns the temporary files this pass produced, so they can be logged below.
      var tempFiles = _updateMaker.Generate();
      var fileList = new List<string>(tempFiles);

      // Add the ExecutableName file to the list of temporary files.
      var executableNamePath = Path.Combine(Directory.GetCurrentDirectory(), _updateMaker.ExecutableName);

      fileList.Add(executableNamePath);

      // Generate the installer file with all files to be uploaded
      var setupMaker = new UpdateMaker();
      // The second maker is local and built fresh on each click; its name comes from the output
      // field.
      setupMaker.ExecutableName = txtOutputFile.Text;
      foreach (string item in lstDependencyFiles.Items)
      {
        setupMaker.AddResource(item);
      }

      // A relative name for the inner executable, the same file that executableNamePath points to
      // under the current directory.
      setupMaker.AddResource(UpdateMakerSources.ExeName);

      foreach (string i in SetupMakerSources.Sources)
      {
        setupMaker.AddSource(i);
      }

      tempFiles = setupMaker.Generate();
      fileList.AddRange(tempFiles);

      // Record the temporary embedded files that exist on the local hard drive.
      var sw = new StreamWriter("TempFiles.txt", true);
      foreach (var i in fileList)
      {
        if(File.Exists(i))
        {
          sw.WriteLine(i);
        }
      }
      sw.Close();

      // Resets the shared maker so the next click starts from an empty state.
      _updateMaker.Clear();
    }


    // Make relative folder path from absolute path
    public static string MakeRelative(string filePath, string referencePath)
    {
      // A plain substring removal of every match, not path-aware: ("C:\a\b\f.txt", "C:\a") gives
      // "\b\f.txt".
      return filePath.Replace(referencePath, "");
    }


    private void AddLBItemToUpdateMaker(string item)
    {
      // Folders are checked before files. A language parent folder goes to AddLanguageDirectory,
      // any other folder to AddFolder, and a path that is neither is ignored.
      if (Directory.Exists(item))
      {
        if (UpdateMaker.IsLanguageParentDirectory(item))
        {
          _updateMaker.AddLanguageDirectory(item);
        }
        else
        {
          _updateMaker.AddFolder(item);
        }
      }
      else if (File.Exists(item))
      {
        AddFileToUpdateMaker(item);
      }
    }

    private void AddFileToUpdateMaker(string file)
    {
      var filePath = Path.GetDirectoryName(file);
      // Set before each file, because transfer files can come from different folders and each must
      // be placed relative to its own directory.
      _updateMaker.RelativePath = filePath;

      _updateMaker.AddResource(file);
    }


    private void btnSelectFolder_Click(object sender, EventArgs e)
    {
      if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        var browseFolder = folderBrowserDialog1.SelectedPath;
        // No duplicate check, so the same folder can be listed twice.
        lstTransferFiles.Items.Add(browseFolder);
        btnGenerate.Enabled = true;
      }
    }


    private void btnSelectFiles_Click(object sender, EventArgs e)
    {
      // These options are reset on every call because btnSelectAssemblies_Click sets a DLL filter
      // on the same dialog.
      openFileDialog1.Multiselect = true;
      openFileDialog1.FileName = "";
      openFileDialog1.DefaultExt = "";
      openFileDialog1.Filter = "All files (*.*)|*.*";
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        lstTransferFiles.Items.AddRange(openFileDialog1.FileNames);
        btnGenerate.Enabled = true;
      }
    }

    private void btnAddLanguages_Click(object sender, EventArgs e)
    {
      if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
      {
        var path = folderBrowserDialog1.SelectedPath;
        // Shares folderBrowserDialog1 with Add Folder; the item is sorted later by
        // AddLBItemToUpdateMaker.
        if (Directory.Exists(path))
        {
          lstTransferFiles.Items.Add(path);
          btnGenerate.Enabled = true;
        }
      }
    }

    private void lstTransferFiles_SelectedIndexChanged(object sender, EventArgs e)
    {
      btnRemoveTransferItem.Enabled = lstTransferFiles.SelectedIndices.Count > 0;
    }

    private void btnRemoveTransferItem_Click(object sender, EventArgs e)
    {
      // SelectedIndices is in ascending order, so removing from the last entry down keeps the
      // lower indices valid: with 1 and 3 selected, 3 is removed first, then 1.
      for (int i = lstTransferFiles.SelectedIndices.Count - 1; i >= 0; i--)
      {
        lstTransferFiles.Items.RemoveAt(lstTransferFiles.SelectedIndices[i]);
      }

      if (lstTransferFiles.Items.Count == 0 && lstFileToDelete.Items.Count == 0)
      {
        btnGenerate.Enabled = false;
      }
    }

    private void btnClearTransferItems_Click(object sender, EventArgs e)
    {
      lstTransferFiles.Items.Clear();
      _updateMaker.Clear();

      // Generate stays enabled while files to delete remain.
      if (lstFileToDelete.Items.Count == 0)
      {
        btnGenerate.Enabled = false;
      }
    }


    private void btnSelectAssemblies_Click(object sender, EventArgs e)
    {
      openFileDialog1.Multiselect = true;
      openFileDialog1.FileName = "";
      openFileDialog1.DefaultExt = ".dll";
      openFileDialog1.Filter = "DLL files (*.dll)|*.dll|All files (*.*)|*.*";
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        // Dependency items do not change whether Generate is enabled.
        lstDependencyFiles.Items.AddRange(openFileDialog1.FileNames);
      }
    }

    private void lstDependencyFiles_SelectedIndexChanged(object sender, EventArgs e)
    {
      btnRemoveDependencyItem.Enabled = lstDependencyFiles.SelectedIndices.Count > 0;
    }

    private void btnRemoveDependencyItem_Click(object sender, EventArgs e)
    {
      for (int i = lstDependencyFiles.SelectedIndices.Count - 1; i >= 0; i--)
      {
        lstDependencyFiles.Items.RemoveAt(lstDependencyFiles.SelectedIndices[i]);
      }
    }

    private void btnClearDependencyItems_Click(object sender, EventArgs e)
    {
      lstDependencyFiles.Items.Clear();
    }

    private void btnSelectOutput_Click(object sender, EventArgs e)
    {
      // A new dialog each time that opens in the last chosen folder; AddExtension appends ".exe"
      // when the user types none.
      var sfd = new SaveFileDialog();
      sfd.Filter = "Executable|*.exe";
      sfd.FileName = txtOutputFile.Text;
      sfd.AddExtension = true;
      sfd.InitialDirectory = _curOutputDirectory;

      if (sfd.ShowDialog() == DialogResult.OK)
      {
        txtOutputFile.Text = sfd.FileName;
        _curOutputDirectory = Path.GetDirectoryName(sfd.FileName);
      }
    }

    private void buttonAddFileToDelete_Click(object sender, EventArgs e)
    {
      if (tbFileToDelete.Text.Length > 0)
      {
        // Contains compares the strings exactly and case-sensitively, so "A.txt" and "a.txt" are
        // both added.
        if (!lstFileToDelete.Items.Contains(tbFileToDelete.Text))
        {
          lstFileToDelete.Items.Add(tbFileToDelete.Text);
          btnGenerate.Enabled = true;
        }
      }
    }

    private void buttonRemoveFileToDelete_Click(object sender, EventArgs e)
    {
      // This list uses single selection, so only SelectedIndex is removed; -1 means nothing is
      // selected.
      if (lstFileToDelete.SelectedIndex >= 0)
      {
        lstFileToDelete.Items.RemoveAt(lstFileToDelete.SelectedIndex);
        if (lstTransferFiles.Items.Count == 0 && lstFileToDelete.Items.Count == 0)
        {
          btnGenerate.Enabled = false;
        }
      }
    }

    private void buttonClearDeleteFiles_Click(object sender, EventArgs e)
    {
      lstFileToDelete.Items.Clear();
      if (lstTransferFiles.Items.Count == 0)
      {
        btnGenerate.Enabled = false;
      }
    }

    private void tbFileToDelete_TextChanged(object sender, EventArgs e)
    {
      // The add handler also checks for empty text, because the button starts enabled before any
      // text change.
      buttonAddFileToDelete.Enabled = tbFileToDelete.Text.Length > 0;
    }

    private void lstFileToDelete_SelectedIndexChanged(object sender, EventArgs e)
    {
      buttonRemoveFileToDelete.Enabled = lstFileToDelete.SelectedIndex >= 0;
    }
  }
}
