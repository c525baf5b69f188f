/*
 * Runs a transfer script. ParseScript turns its lines into TransferFileInfo entries, defining
 * $variables and expanding repeat counts along the way. Run then expands each entry's source
 * pattern into concrete lists of source and destination paths. Download entries look up their
 * sources with System.IO and their destinations through fileInterface, and upload entries do the
 * reverse. Run merges runs of consecutive entries of the same type, drops entries that did not
 * expand, and passes each remaining group in script order to a single FileTransferDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TSFileTransfer
{
  public class RunScript
  {
    /// <summary>
    /// Shared by both expand methods: download uses it only to ask whether the destination is a
    /// folder, while upload uses it to list or stat the sources.
    /// </summary>
    TSFileIOInterface fileInterface = new TSFileIOInterface();

    private void ParseScript(string ScriptName, out List<TransferFileInfo> listTransferInfo)
    {
      listTransferInfo = new List<TransferFileInfo>();

      System.IO.StreamReader TransferScript = new System.IO.StreamReader(ScriptName);

      // Splits on a space only when an even number of double quotes come before it, so a quoted
      // path with spaces stays one word; e.g. UPLOAD "a b.txt" c gives three words, and their
      // quotes are stripped afterwards.
      string pattern = @"(?<=^(?:[^""]*""[^""]*"")*[^""]*) ";

      // Maps each variable name, including the leading $, to its value; a later definition of the
      // same name replaces the earlier one for the lines that follow.
      System.Collections.Generic.Dictionary<string, string> dictVar = new System.Collections.Generic.Dictionary<string, string>();

      // The reader is closed also when a line throws, such as one of an unknown transfer type.
      using (TransferScript)
      while (!TransferScript.EndOfStream)
      {
        string line = TransferScript.ReadLine();

        if (line != string.Empty)
        {
          // Trimming happens after the empty check, so a line of only whitespace reaches the split
          // as one empty word and is then ignored for having fewer than three words.
          line = line.Trim();

          if(!(line.StartsWith("REM", System.StringComparison.InvariantCultureIgnoreCase) || 
            line.StartsWith(";") || 
            line.StartsWith("//")))
          {
            string[] words = System.Text.RegularExpressions.Regex.Split(line, pattern);

            if (words.Count() > 0)
            {
              for(int i = 0; i < words.Count(); i ++)
              {
                words[i] = words[i].Replace("\"", "");
              }

              if(words[0].StartsWith("$"))
              {
                // A definition must have exactly three words, as in $ROOT = \Flash; the middle
                // word is not checked, and any other word count is silently ignored.
                if(words.Count() == 3)
                {
                  if (dictVar.ContainsKey(words[0]))
                  {
                    dictVar.Remove(words[0]);
                  }

                  dictVar.Add(words[0], words[2]);
                }
              }
              else if(words.Count() >= 3)
              {
                TransferFileInfo transferFileInfo = new TransferFileInfo();

                // Enum.Parse ignores case here and throws for an unknown type word, which ends the
                // whole parse.
                transferFileInfo.Type = (TRANSFER_TYPE) Enum.Parse(typeof(TRANSFER_TYPE), words[0], true);
                for(int i = 1; i < words.Count(); i ++)
                {
                  string word = words[i];

                  if(word.StartsWith("$"))
                  {
                    // The first key, in dictionary order, that prefixes the word is used, and
                    // Replace substitutes every occurrence of that name in the word; e.g. with
                    // $ROOT = C:\data, $ROOT\x.bin becomes C:\data\x.bin. A word naming no defined
                    // variable is left as written.
                    foreach(var varName in dictVar.Keys)
                    {
                      if(word.StartsWith(varName))
                      {
                        word = word.Replace(varName, dictVar[varName]);
                        words[i] = word;
                        break;
                      }
                    }
                  }
                }
                transferFileInfo.sourceFile = words[1];
                transferFileInfo.destFile = words[2];

                // Words after the source and destination: one that parses as an unsigned integer
                // sets the repeat count, and any other sets the compare file, the last of each
                // kind winning; e.g. UPLOAD a b 3 ref.bin gives count 3 and compare file ref.bin.
                for(int i = 3; i < words.Count(); i ++)
                {
                  uint repeatCount = 0;

                  if(UInt32.TryParse(words[i], out repeatCount))
                  {
                    transferFileInfo.nRepeatCount = repeatCount;
                  }
                  else
                  {
                    transferFileInfo.compareToFile = words[i];
                  }
                }

                // A count of N queues N separate copies, whose lists the copy constructor clones;
                // a count of 0, whether by default or written out, queues the entry once. Run
                // later merges these consecutive copies into one group.
                if(transferFileInfo.nRepeatCount > 0)
                {
                  for (int i = 0; i < transferFileInfo.nRepeatCount; i++)
                  {
                    TransferFileInfo transferFileInfoRepeat = new TransferFileInfo(transferFileInfo);
                    listTransferInfo.Add(transferFileInfoRepeat);
                  }
                }
                else
                {
                  listTransferInfo.Add(transferFileInfo);
                }
              }
            }
          }
        }
      }

      TransferScript.Close();
    }

    /// <summary>
    /// Resolves a download source against the local file system. A name starting with *. is matched
    /// in its folder, and each hit is sent into destFile as a folder; this returns true whenever
    /// the folder exists, even with no matches. A single existing file is sent to destFile, or into
    /// it when fileInterface reports it as a directory; a missing folder or file returns false.
    /// </summary>
    private bool ExpandDownloadFileList(string sourceFile, string destFile, out List<string> sourceList, out List<string> destList)
    {
      bool ret = false;

      sourceList = new List<string>();
      destList = new List<string>();

      string strDirectory = System.IO.Path.GetDirectoryName(sourceFile);
      string strFileName = System.IO.Path.GetFileName(sourceFile);
      string strDestDir = destFile;

      if(strFileName.StartsWith("*."))
      {
        //search and expand file name
        if(System.IO.Directory.Exists(strDirectory))
        {
          ret = true;
          string[] strFileArray = System.IO.Directory.GetFiles(strDirectory, strFileName);
          foreach(string fileName in strFileArray)
          {
            string simpleFileName = System.IO.Path.GetFileName(fileName);
            sourceList.Add(strDirectory + System.IO.Path.DirectorySeparatorChar + simpleFileName);
            destList.Add(strDestDir + System.IO.Path.DirectorySeparatorChar + simpleFileName);
          }
        }
      }
      else if (System.IO.File.Exists(sourceFile))
      {
        ret = true;
        sourceList.Add(sourceFile);

        ulong fileSize = 0;
        System.Runtime.InteropServices.ComTypes.FILETIME lastWriteTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
        System.IO.FileAttributes fattr;
        string fullDestFile = destFile;

        // If this lookup fails, for instance because the target does not exist yet, destFile is
        // used as the full file name.
        TSFILEIO_ERRORS nRet = fileInterface.GetFileInfo(destFile, out fileSize, out lastWriteTime, out fattr);

        if (nRet == TSFILEIO_ERRORS.TSE_OK && (fattr & System.IO.FileAttributes.Directory) != 0)
        {
          fullDestFile += System.IO.Path.DirectorySeparatorChar;
          fullDestFile += strFileName;
        }

        destList.Add(fullDestFile);
      }

      return ret;
    }

    /// <summary>
    /// Resolves an upload source through fileInterface and maps it onto local paths. A *. pattern
    /// succeeds only if at least one file is found. A single source succeeds when fileInterface can
    /// stat it, and goes into destFile when that is an existing local folder.
    /// </summary>
    private bool ExpandUploadFileList(string sourceFile, string destFile, out List<string> sourceList, out List<string> destList)
    {
      bool ret = false;

      sourceList = new List<string>();
      destList = new List<string>();

      string strDirectory = System.IO.Path.GetDirectoryName(sourceFile);
      string strFileName = System.IO.Path.GetFileName(sourceFile);
      string strDestDir = destFile;

      if (strFileName.StartsWith("*."))
      {
        // Expand *.* recursively through the folder tree
        var sourceList2 = new List<string>();
        var destList2 = new List<string>();

        fileInterface.GetAllFileNamesInFolder(strDirectory, strFileName, sourceList2, destList2);

        if (sourceList2.Count > 0)
        {
          ret = true;

          //remove strDirectory and replace with strDest
          var dir = strDirectory.ToLower();
          
          for (int i=0; i<sourceList2.Count; i++)
          {
            var dir2 = System.IO.Path.GetDirectoryName(sourceList2[i]).ToLower();
            var fileName = System.IO.Path.GetFileName(sourceList2[i]);

            // This cuts the source root off each found folder to get its relative subpath. It
            // assumes every result lies under strDirectory. The comparison is done in lower case;
            // the recreated subfolder names keep the device's case.
            var partialDir = System.IO.Path.GetDirectoryName(sourceList2[i]).Remove(0, dir.Length);
            var strNewDestDir = strDestDir + System.IO.Path.DirectorySeparatorChar + partialDir;

            // Files directly in the root need no new folder. For a file in a subfolder,
            // CreateDirectory builds every missing level of its local folder and does nothing if
            // it already exists.
            if (dir2 != dir)
            {
              System.IO.Directory.CreateDirectory(strNewDestDir);
            }

            // For a file in the root, partialDir is empty, so the path already ends in a
            // separator; e.g. root \Flash, destFile C:\out and \Flash\a.txt give C:\out\a.txt.
            if (!strNewDestDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
              strNewDestDir += System.IO.Path.DirectorySeparatorChar;
            }

            strNewDestDir = strNewDestDir + fileName;

            sourceList.Add(sourceList2[i]);
            destList.Add(strNewDestDir);
          }
        }
      }
      else
      {
        ulong fileSize = 0;
        System.Runtime.InteropServices.ComTypes.FILETIME lastWriteTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
        System.IO.FileAttributes fattr;

        TSFILEIO_ERRORS nRet = fileInterface.GetFileInfo(sourceFile, out fileSize, out lastWriteTime, out fattr);
        if (nRet == TSFILEIO_ERRORS.TSE_OK)
        {
          ret = true;

          string fullDestFile = destFile;

          // Unlike in download, the test for a destination folder is made locally here.
          if(System.IO.Directory.Exists(destFile))
          {
            fullDestFile += System.IO.Path.DirectorySeparatorChar;

            fullDestFile += strFileName;
          }

          sourceList.Add(sourceFile);
          destList.Add(fullDestFile);
        }
      }

      return ret;
    }

    /// <summary>
    /// Parses the script, resolves each entry, merges and prunes the list, then runs each group
    /// through one dialog with overwrite prompts turned off. An empty script does nothing and shows
    /// no dialog.
    /// </summary>
    public void Run(string ScriptName)
    {
      List<TransferFileInfo> listTransferInfo = null;
      ParseScript(ScriptName, out listTransferInfo);

      if(listTransferInfo.Count > 0)
      {
        // prevIndex marks the current group head that later entries of the same type are appended
        // to; prevTransferType is the type of the last entry that expanded.
        TRANSFER_TYPE prevTransferType = listTransferInfo[0].Type;
        int prevIndex = 0;
        // Entries are collected here and removed only after the loop, so the indices used while
        // merging stay valid.
        List<TransferFileInfo> removeListTransferInfo = new List<TransferFileInfo>();

        for (int i = 0; i < listTransferInfo.Count; i ++ )
        {
          List<string> listSourceFiles = null;
          List<string> listDestFiles = null;

          bool bExpanded = false;

          switch(listTransferInfo[i].Type)
          {
            case TRANSFER_TYPE.DOWNLOAD:
              if(ExpandDownloadFileList(listTransferInfo[i].sourceFile, listTransferInfo[i].destFile, out  listSourceFiles, out listDestFiles))
              {
                bExpanded = true;
              }
              break;
            case TRANSFER_TYPE.UPLOAD:
            case TRANSFER_TYPE.UPLOAD_AND_COMPARE:
              if (ExpandUploadFileList(listTransferInfo[i].sourceFile, listTransferInfo[i].destFile, out listSourceFiles, out listDestFiles))
              {
                bExpanded = true;
              }
              break;
            default:
              break;
          }

          if(bExpanded)
          {
            // An entry joins the head when its type matches the last expanded type and the head
            // itself was not dropped. The Contains test stops merging into a head at index 0 that
            // failed to expand, so the next entry becomes the head instead. The first entry is its
            // own head, and it fills its initially empty lists here.
            if (listTransferInfo[i].Type == prevTransferType &&
              !removeListTransferInfo.Contains(listTransferInfo[prevIndex]))
            {
              listTransferInfo[prevIndex].SourceFiles.AddRange(listSourceFiles);
              listTransferInfo[prevIndex].DestFiles.AddRange(listDestFiles);
              // One compare file is recorded for each merged script line, not for each expanded
              // file.
              listTransferInfo[prevIndex].CompareToFiles.Add(listTransferInfo[i].compareToFile);

              if (i != prevIndex)
              {
                removeListTransferInfo.Add(listTransferInfo[i]);
              }
            }
            else
            {
              // Starts a new group, either after a change of type or as the first entry after a
              // dropped head.
              listTransferInfo[i].SourceFiles = listSourceFiles;
              listTransferInfo[i].DestFiles = listDestFiles;
              listTransferInfo[i].CompareToFiles = new List<string>();
              listTransferInfo[i].CompareToFiles.Add(listTransferInfo[i].compareToFile);
              prevIndex = i;
            }

            // Updated only for expanded entries, so a dropped entry between two of the same type
            // does not split their group; e.g. UPLOAD, a missing UPLOAD, then UPLOAD gives one
            // group of the first and third.
            prevTransferType = listTransferInfo[i].Type;
          }
          else
          {
            // Sources that did not resolve, and types other than the three handled ones, are
            // dropped here.
            removeListTransferInfo.Add(listTransferInfo[i]);
          }
        }

        for(int i = 0; i < removeListTransferInfo.Count; i ++)
        {
          // Removal works by reference, since TransferFileInfo does not override Equals.
          listTransferInfo.Remove(removeListTransferInfo[i]);
        }

        FileTransferDialog fileTransferDialog = new FileTransferDialog();
        fileTransferDialog.AskUserToOverwrite = false;
        fileTransferDialog.Show();

        // The same dialog is reused for every group, with its lists replaced before each
        // TransferFiles call.
        for (int i = 0; i < listTransferInfo.Count; i++)
        {
          fileTransferDialog.TransferType = listTransferInfo[i].Type;
          fileTransferDialog.SourceFiles = listTransferInfo[i].SourceFiles;
          fileTransferDialog.DestFiles = listTransferInfo[i].DestFiles;
          fileTransferDialog.CompareToFiles = listTransferInfo[i].CompareToFiles;

          fileTransferDialog.TransferFiles();
        }
        fileTransferDialog.Close();
      }
    }

    /// <summary>
    /// One parsed script line: sourceFile, destFile, nRepeatCount and compareToFile come from the
    /// script, while Run fills SourceFiles, DestFiles and CompareToFiles.
    /// </summary>
    private class TransferFileInfo
    {
      public TransferFileInfo()
      {

      }

      /// <summary>
      /// Copies the list fields into new lists, so each repeated copy can be grown or replaced on
      /// its own.
      /// </summary>
      public TransferFileInfo(TransferFileInfo source)
      {
        this.Type = source.Type;
        this.sourceFile = source.sourceFile;
        this.destFile = source.destFile;
        this.SourceFiles = new List<string>(source.SourceFiles);
        this.DestFiles = new List<string>(source.DestFiles);
        this.nRepeatCount = source.nRepeatCount;
        this.compareToFile = source.compareToFile;
        this.CompareToFiles = new List<string>(source.CompareToFiles);
      }

      public TRANSFER_TYPE Type { get; set; }
      public string sourceFile = "";
      public string destFile = "";
      public List<string> SourceFiles = new List<string>();
      public List<string> DestFiles = new List<string>();
      public uint nRepeatCount = 0;
      public string compareToFile = "";
      public List<string> CompareToFiles = new List<string>();
    }
  }
}
