/*
 * Collects files, language folders and embedded C# source texts, then compiles them into a
 * standalone Windows executable that carries those files as embedded resources. A caller fills an
 * UpdateMaker through AddResource, AddFolder, AddLanguageDirectory, AddSource and AddFileToDelete,
 * sets ExecutableName and UpdateMakerFlags, and then calls Generate. Generate copies each file to
 * a temp file and writes the source of a Global class. That class holds static arrays of file
 * timestamps, file names, languages and files to delete, plus the flags. Generate compiles it with
 * the queued sources through CSharpCodeProvider and returns the temp file paths so the caller can
 * delete them later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.IO;

using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Permissions;
using Microsoft.CSharp;
using System.Threading;

namespace ElvaZa
{
    /// <summary>
    /// Pairs a file path with the relative base that was current when the file was added; Generate
    /// uses that base to shorten the name it writes into the output.
    /// </summary>
    class ResourceFile
    {
        public ResourceFile(string name, string path)
        {
            RelativePath = path;
            FileName = name;
        }

        public string RelativePath { get; set; }

        public string FileName { get; set; }
    }

    /// <summary>
    /// Four switches that Generate writes as bool constants into the compiled Global class; the
    /// parameterless constructor leaves all of them false.
    /// </summary>
    public class UpgradeFlags
    {
        public bool UpgradeTopPassFirst;
        public bool UpgradeWinCeFirst;
        public bool DebugUpgraderNoComm;
        public bool DebugUpgraderNoSend;

        public UpgradeFlags()
        {
            this.UpgradeTopPassFirst = false;
            this.UpgradeWinCeFirst = false;
            this.DebugUpgraderNoComm = false;
            this.DebugUpgraderNoSend = false;
        }

        public UpgradeFlags(bool bUpdateTopPassFirst, bool bUpgradeWinCeFirst, bool bDebugUpgraderNoComm, bool bDebugUpgraderNoSend)
        {
            this.UpgradeTopPassFirst = bUpdateTopPassFirst;
            this.UpgradeWinCeFirst = bUpgradeWinCeFirst;
            this.DebugUpgraderNoComm = bDebugUpgraderNoComm;
            this.DebugUpgraderNoSend = bDebugUpgraderNoSend;
        }
    }

    class UpdateMaker
    {
        /// <summary>
        /// Records the file together with whichever RelativePath is set at this moment, so setting
        /// RelativePath before the call changes how Generate names the file; the same path can be
        /// added twice.
        /// </summary>
        public void AddResource(string resource)
        {
            _resourceFiles.Add(new ResourceFile(resource, RelativePath));
        }

        /// <summary>
        /// Does nothing for a folder that does not exist. Otherwise the folder becomes the relative
        /// base, which also turns relative mode on for every later Generate, and all files under it
        /// are added.
        /// </summary>
        public void AddFolder(string folder)
        {
            if (!Directory.Exists(folder))
                return;
         
            RelativePath = folder;             
            DirectoryInfo di = new DirectoryInfo(folder);
            AddFolder(di, folder);
        }

        /// <summary>
        /// Depth-first: files in subfolders are added before the files of dir itself, and all of
        /// them share the base set by the public AddFolder.
        /// </summary>
        void AddFolder(DirectoryInfo dir, string refPath)
        {
            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                AddFolder(d, refPath);
            }

            foreach (FileInfo f in dir.GetFiles())
            {
                AddResource(f.FullName);
            }
        }

        /// <summary>
        /// Matches the exact stored path string and removes only the first match, so a path added
        /// twice is still present once afterwards.
        /// </summary>
        public void RemoveResource(string resName)
        {
            ResourceFile rf = _resourceFiles.Find(n => n.FileName == resName);
            if (rf != null)
            {
                _resourceFiles.Remove(rf);
            }
        }

        /// <summary>
        /// The folder's own name becomes the language key, and files in its subfolders are not
        /// taken; an empty folder creates no key at all.
        /// </summary>
        public void AddLanguage(DirectoryInfo dir)
        {
            string lang = dir.Name;
            foreach (FileInfo f in dir.GetFiles())
            {
                if (!_languageFiles.ContainsKey(lang))
                {
                    _languageFiles[lang] = new List<string>();
                }
                _languageFiles[lang].Add(f.FullName);
            }
        }

        /// <summary>
        /// Case-insensitive check of the folder name alone against ten fixed language names; the
        /// path above the folder plays no part.
        /// </summary>
        static public bool IsLanguageDirectory(DirectoryInfo dir)
        {
            bool result = false;
            string lang = dir.Name.ToLower();
            result = (lang == "chinese" || lang == "english" ||
                                    lang == "french" || lang == "german" || lang == "italian" || lang == "japanese" ||
                                    lang == "portuguese" || lang == "russian" || lang == "spanish" || lang == "turkish");
            return result;
        }

        /// <summary>
        /// True when dirName exists and at least one direct subfolder has a language name; the
        /// search stops at the first hit, and a missing folder gives false.
        /// </summary>
        static public bool IsLanguageParentDirectory(string dirName)
        {
            bool result = false;
            if (Directory.Exists(dirName))
            {
                DirectoryInfo di = new DirectoryInfo(dirName);
                DirectoryInfo[] langDirs = di.GetDirectories();
                foreach (DirectoryInfo ldir in langDirs)
                {
                    if (IsLanguageDirectory(ldir))
                    { 
                        result = true;
                        break; 
                    }
                }
            } 

            return result;
        }

        /// <summary>
        /// Adds every direct subfolder as a language, including subfolders whose names
        /// IsLanguageDirectory would not accept.
        /// </summary>
        public  void AddLanguageDirectory(string folder)
        {
            DirectoryInfo di = new DirectoryInfo(folder);
            DirectoryInfo[] langDirs = di.GetDirectories();
            foreach (DirectoryInfo ldir in langDirs)
            {
                AddLanguage(ldir);
            }
        }

        public void RemoveLanguages(string dirName)
        {
            _languageFiles.Clear();
        }

        /// <summary>
        /// Removes the first occurrence of fileName from the first language that holds it, and
        /// drops that language key once its list is empty.
        /// </summary>
        public void RemoveLanguage(string fileName)
        {
            int index;
            foreach (string langKey in _languageFiles.Keys)
            {
                index = _languageFiles[langKey].IndexOf(fileName);

                if (index >= 0)
                {
                    _languageFiles[langKey].RemoveAt(index);
                    if (_languageFiles[langKey].Count == 0)
                    {
                        _languageFiles.Remove(langKey);
                    }
                    // Leaving the loop right after the change is required, because a SortedList's
                    // Keys enumeration fails if it continues after the list is modified.
                    break;
                }
            }
        }

        /// <summary>
        /// Setting any value, null included, switches relative mode on; nothing in this class
        /// switches it off again, and Clear leaves it set.
        /// </summary>
        public string RelativePath 
        {
            get { return _relativeDirectory; }

            set
            {
                _useRelativePaths = true;
                _relativeDirectory = value;
            } 
        }

        public string ExecutableName 
        {
            get { return _executableName; }
            set { _executableName = value; }
        }

        static public string MakeRelative(string filePath, string referencePath)
        {
            // Role of function is to make filePath into a 
            // path relative to reference path.
            // example: filePath = c:\sdef\kdlfji\file.ext, reference path = c:\sdef
            // path returned is kdlfji\file.ext
            return filePath.Replace(referencePath, "");
        }

        /// <summary>
        /// Reads a manifest resource of this assembly, looked up by its full resource name, as text
        /// and queues it for compilation; a missing name is only logged to the console and skipped.
        /// </summary>
        public void AddSource(string source)
        {
            Assembly _assembly=Assembly.GetExecutingAssembly();
            System.IO.Stream resourceStream = _assembly.GetManifestResourceStream(source);
            if(resourceStream != null)
            {
                StreamReader reader = new StreamReader(resourceStream);
                _sourceFiles.Add(reader.ReadToEnd());
            }
            else
            {
                Console.WriteLine("SOURCE NOT FOUND! {0}", source);
            }
        }

        /// <summary>
        /// Empties the four lists but keeps ExecutableName, the flags, RelativePath and relative
        /// mode.
        /// </summary>
        public void Clear()
        {
            _sourceFiles.Clear();
            _resourceFiles.Clear();
            _languageFiles.Clear();
            _deleteFiles.Clear();
        }
        /// <summary>
        /// A fresh GUID name in the temp folder, so copies cannot collide with each other or with
        /// the original files.
        /// </summary>
        private string GetTempFileName()
        {
            string result = System.IO.Path.GetTempPath() + System.Guid.NewGuid().ToString() + ".tmp";
            return result;
        }
        List<ResourceFile> _resourceFiles = new List<ResourceFile>();
        /// <summary>
        /// Maps a language name to full file paths. The SortedList keeps the keys in one fixed
        /// order, and Generate depends on every pass walking them that same way so that _dates,
        /// _files and _languages line up.
        /// </summary>
        SortedList<string, List<string>> _languageFiles = new SortedList<string, List<string>>();
        List<string> _sourceFiles = new List<string>();
        string _executableName = "NewUpdate.exe";
        UpgradeFlags _upgradeFlags = new UpgradeFlags();
        List<string> _deleteFiles = new List<string>();
        string _relativeDirectory;
        bool _useRelativePaths;

        public UpgradeFlags UpdateMakerFlags { get { return _upgradeFlags; } set { _upgradeFlags = value; } }
        
        public void AddFileToDelete(string file)
        {
            _deleteFiles.Add(file);
        }

        /// <summary>
        /// Returns the temp copies that were made even when compilation fails; compile errors go to
        /// the console and a message box instead of being thrown.
        /// </summary>
        public string[] Generate()
        {
            List<string> tempFiles = new List<string>();

            bool haveSystemData = false;
            bool haveXmlLinq = false;
            bool haveMSCoreDll = false;
            List<string> mscoreDllNames = new List<string>();
            // The output name given here is overwritten with _executableName further down.
            CompilerParameters comparam =
                new CompilerParameters(new string[0], "UpdateTest.exe");
            // Reference every assembly loaded in this application domain.
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Console.WriteLine("Using Reference: {0}", a.Location);
                comparam.ReferencedAssemblies.Add(a.Location);
                // Notes whether these three assemblies are already loaded, so that only the
                // missing ones are added by name afterwards.
                if (a.Location.EndsWith("System.Data.dll"))
                {
                    haveSystemData = true;
                }
                else if (a.Location.EndsWith("System.Xml.Linq.dll"))
                {
                    haveXmlLinq = true;
                }
                else if (a.Location.EndsWith("mscorlib.dll"))
                {
                    haveMSCoreDll = true;
                }
            }

            if (!haveSystemData)
            {
                mscoreDllNames.Add("System.Data.dll");
            }

            if (!haveXmlLinq)
            {
                // System.Xml.Linq is referenced through the location of the assembly that this
                // program itself loads for the Extensions type.
                mscoreDllNames.Add(typeof(System.Xml.Linq.Extensions).Assembly.Location);
            }

            if(!haveMSCoreDll)
            {
                mscoreDllNames.Add("mscorlib.dll");
            }

            foreach (string name in mscoreDllNames)
            {
                Console.WriteLine("Using Reference By Name: {0}", name);
                comparam.ReferencedAssemblies.Add(name);
            }

            comparam.OutputAssembly = _executableName;
            // The generated Global class starts here. _dates gets one UTC FILETIME value per
            // embedded file, language files first and then resources; for example, two language
            // files and one resource give three entries in the same order as _files below.
            string source =
              "using System.Collections.Generic;\r\npublic class Global{ static public long[] _dates ={";
            int langCount = 0;
            int index = 0;
            foreach (string lang in _languageFiles.Keys)
            {
                langCount++;
                foreach (string file in _languageFiles[lang])
                {
                    string fileName = GetTempFileName();
                    tempFiles.Add(fileName);
                    // The copy is what gets embedded and returned; its read-only bit is cleared so
                    // that the later cleanup run can delete it.
                    File.Copy(file, fileName);
                    FileAttributes attributes = File.GetAttributes(fileName);
                    File.SetAttributes(fileName, attributes & ~FileAttributes.ReadOnly);
                    // index is shared by the language and resource loops, so one comma separates
                    // every pair of entries in the single _dates array.
                    if (index > 0)
                        source += ",";
                    DateTime dt = File.GetLastWriteTime(file);
                    source += dt.ToFileTimeUtc().ToString();
                    comparam.EmbeddedResources.Add(fileName);
                    index++;
                }
            }

            foreach (ResourceFile resourceFile in _resourceFiles)
            {
                // copy all resources to temporary files so the source directory is not modified
                string fileName = GetTempFileName();
                tempFiles.Add(fileName);
                File.Copy(resourceFile.FileName, fileName);
                FileAttributes attributes = File.GetAttributes(fileName);
                File.SetAttributes(fileName, attributes & ~FileAttributes.ReadOnly);
                if (index > 0)
                    source += ",";
                DateTime dt = File.GetLastWriteTime(resourceFile.FileName);
                source += dt.ToFileTimeUtc().ToString();
                index++;
                // Without relative mode the original file is embedded, and the temp copy is still
                // made and returned.
                if (_useRelativePaths)
                {
                    comparam.EmbeddedResources.Add(fileName);
                }
                else
                {
                    comparam.EmbeddedResources.Add(resourceFile.FileName);
                }
            }

            // _files follows the same order as _dates; language files keep their full source
            // paths.
            source += "};static public string[] _files={";
            index = 0;
            foreach (string lang in _languageFiles.Keys)
            {
                foreach (string file in _languageFiles[lang])
                {
                    if (index > 0)
                        source += ",";
                    // Each path is written as a verbatim string literal, so its backslashes need
                    // no escaping in the generated source.
                    source += @"@""" + file + @"""";
                    index++;
                }

            }
            foreach (ResourceFile resourceFile in _resourceFiles)
            {
                if (index > 0)
                    source += ",";
                // A resource added while no relative base was set keeps its path as given.
                if (_useRelativePaths && !string.IsNullOrEmpty(resourceFile.RelativePath))
                {
                    source += @"@""" + MakeRelative(resourceFile.FileName,resourceFile.RelativePath) + @"""";
                }
                else
                {
                    source += @"@""" + resourceFile.FileName + @"""";
                }
                index++;
            }
            source += "};static public string[] _languages={";
            index = 0;
            foreach (string lang in _languageFiles.Keys)
            {
                if (index > 0)
                    source += ",";
                source += @"@""" + lang + @"""";
                index++;
            }
            // LangCount equals the number of language keys, because an empty language folder never
            // gets a key.
            source += "}; static public int LangCount = " + langCount.ToString() + ";";
            int numLangFiles = 0;
            source += "static public SortedList<string, List<string>> _sortedListLanguageFiles; ";
            // now generate code to populate _sortedListLanguageFiles in a constructor
            if (_languageFiles.Count > 0)
            {
            // The static constructor is emitted only when there are languages; without one,
            // _sortedListLanguageFiles stays null in the compiled program.
            source += "static Global() { ";
            // So that global.cs will populate a member static variable with all language resource file data
            string sortedListLanguageFilesComplete = "_sortedListLanguageFiles = new SortedList<string, List<string>>(); ";
            langCount = 0;
            foreach (string lang in _languageFiles.Keys)
            {
                sortedListLanguageFilesComplete = sortedListLanguageFilesComplete +
                    "_sortedListLanguageFiles.Add(@\"" + lang + "\", new List<string>()); ";
                index = 0;
                foreach (string file in _languageFiles[lang])
                {
                    sortedListLanguageFilesComplete = sortedListLanguageFilesComplete + 
                        "_sortedListLanguageFiles[@\"" + lang + 
                        "\"].Add(@\"" + file + 
                        "\"); ";
                    index++;
                    numLangFiles++;
                }
                langCount++;
            }
            source += sortedListLanguageFilesComplete;
            source += "} ";
            }
            // LangFilesCount stays zero when there are no languages, because the counting happens
            // only inside the branch above.
            source += "static public int LangFilesCount = " + numLangFiles.ToString() + ";";
            source += "static public string[] _deleteFiles={";
            index = 0;
            foreach (string filename in _deleteFiles)
            {
                if (index > 0)
                    source += ",";
                source += @"@""" + filename + @""""; 
                index++;
            }

            source += "}; static public int DeleteFileCount = " + _deleteFiles.Count().ToString() + ";";
            // bool.ToString gives True or False, and ToLower turns these into the C# keywords true
            // and false.
            source += " static public bool UpgradeTopPassFirst = " +  _upgradeFlags.UpgradeTopPassFirst.ToString().ToLower() + ";";
            source += " static public bool UpgradeWinCeFirst = " + _upgradeFlags.UpgradeWinCeFirst.ToString().ToLower() + ";";
            source += " static public bool DebugUpgraderNoComm = " + _upgradeFlags.DebugUpgraderNoComm.ToString().ToLower() + ";";
            source += " static public bool DebugUpgraderNoSend = " + _upgradeFlags.DebugUpgraderNoSend.ToString().ToLower() + "; }";

            // The generated Global source is compiled with the others and removed again below, so
            // a second Generate on the same instance defines Global only once.
            _sourceFiles.Add(source);
            comparam.GenerateInMemory = false;
            comparam.GenerateExecutable = true;
            // x86 and winexe produce a 32-bit Windows GUI program that opens no console window.
            comparam.CompilerOptions = "/optimize /platform:x86 /target:winexe";

            Microsoft.CSharp.CSharpCodeProvider codeProvider = new CSharpCodeProvider();
            // All queued sources and Global are compiled as one assembly, so the embedded program
            // sources can refer to Global's members.
            CompilerResults cr = codeProvider.CompileAssemblyFromSource(comparam, _sourceFiles.ToArray());
            _sourceFiles.Remove(source);
            
            if (cr.Errors.Count > 0)
            {
                string message = "";
                foreach (CompilerError ce in cr.Errors)
                {
                    Console.WriteLine("Compile Error: {0}", ce.ToString());
                    message += ce.ToString() + "\r\n";
                }
                MessageBox.Show(message, "Compile errors");
            }

            return tempFiles.ToArray();
        }
    }
}
