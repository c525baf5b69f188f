using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.IO;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace TSFileTransfer
{
	/// <summary>
	/// Error codes returned by the file interface. TSE_OK is the only success value, and callers
	/// compare against it.
	/// </summary>
	public enum TSFILEIO_ERRORS
	{
        TSE_OK,
        TSE_DEVICE_NOT_AVAILABLE,
        TSE_CLIENT_NOT_AVAILABLE,
        TSE_COMM_NOT_STARTED,
        TSE_SEND_FAILURE,
        TSE_RECEIVE_FAILURE,
        TSE_INVALID_MESSAGE,
        TSE_INVALID_FILE,
        TSE_INVALID_DIRECTORY,
        TSE_SEND_FILE_FAILED,
        TSE_RECEIVE_FILE_FAILED,
        TSE_GET_DISK_SPACE_FAILED,
        TSE_RENAME_FILE_FAILED,
        TSE_CREATE_DIRECTORY_FAILED,
        TSE_GET_SERIAL_NUM_FAILED,
        TSE_FUNCTION_NOT_SUPPORTED,
        TSE_FINISH_UPGRADE_FAILED,
        TSE_INVALID_OPERATION,
        TSE_ACCESS_DENIED,
        TSE_IO_ERROR,
        TSE_OUT_OF_MEMORY,
        TSE_GENERAL_FAILURE,
        TSE_FILE_ALREADY_EXISTS,
        TSE_TOO_MANY_OPEN_FILES,
        TSE_DISK_FULL,
        TSE_FILE_READONLY,
        TSE_DIRECTORY_NOT_EMPTY
    };

	public enum TSFILEIO_STATUS
	{
        TSS_NOT_CONNECTED,
        TSS_IDLE,
        TSS_SENDING_FILE,
        TSS_RECEIVING_FILE,
        TSS_RECEIVING_DIR_LIST,
        TSS_RECEIVING_DISK_SPACE,
        TSS_DELETING_FILE,
        TSS_SETTING_FILE_INFO,
        TSS_RENAMING_FILE,
        TSS_CREATING_DIRECTORY,
        TSS_FINISHING_UPGRADE
	};

	/// <summary>
	/// Selects whether file transfers run against the instrument or are simulated at the file or
	/// communication level.
	/// </summary>
	public enum TSFILEIO_SIMULATION_MODE
	{
        TSSM_OFF,			// not in simulation mode
        TSSM_FILE_LEVEL,	// simulate file interface only
        TSSM_COMM_LEVEL		// simulate low-level comm link
    };

	public enum enum_TSFILEIO_VERSION_COMPONENT 
	{
	    /// <summary>
	    /// The description text gives each component its display label.
	    /// </summary>
	    [DescriptionAttribute("TopPass Version")]
		eTSVC_TOPPASS,

	    [DescriptionAttribute("FPGA Version")]
		eTSVV_FPGA,

	    [DescriptionAttribute("PWR Board Version")]
		eTSVV_PWR,

		[DescriptionAttribute("MSC Board Version")]
		eTSVV_MSC,

	    [DescriptionAttribute("ACQ Board Version")]
        eTSVV_ACQ
	};

	public struct VERSION_INFO
	{
		public enum_TSFILEIO_VERSION_COMPONENT Component;
        public string Version; 
	};

	/// <summary>
	/// RunScript parses the first script word into this type without regard to case. COPY entries
	/// are not expanded by RunScript, so they are dropped.
	/// </summary>
	public enum TRANSFER_TYPE
	{
		DOWNLOAD,
		UPLOAD,
		UPLOAD_AND_COMPARE,
		COPY
	};

	public delegate void ProgressCallback(ProgressInfo progress);

    /// <summary>
    /// One entry of a device listing, as the interface hands it on from WIN32_FIND_DATA.
    /// </summary>
    public class Win32FileInfo
    {
        public string name;
        public FileAttributes attributes;
        public ulong fileSize;
        public FILETIME ftCreationTime;
        public FILETIME ftLastAccessTime;
        public FILETIME ftLastWriteTime;

        public Win32FileInfo()
        {
        }

        public Win32FileInfo(Win32FileInfo other)
        {
            name = other.name;
            attributes = other.attributes;
            fileSize = other.fileSize;
            ftCreationTime = other.ftCreationTime;
            ftLastAccessTime = other.ftLastAccessTime;
            ftLastWriteTime = other.ftLastWriteTime;
        }
    }

    /// <summary>
    /// Progress of a file transfer, as the native library reports it; nProgress runs from 0 to 100.
    /// </summary>
    public class ProgressInfo
    {
        public TSFILEIO_STATUS nStatus;
        public string DestFile;
        public string SourceFile;
        public int nProgress;
    }

    /// <summary>
    /// Keeps the device listings that GetDirList fetched, by folder, so that browsing does not ask
    /// the device again. A listing is stored without its entry 0 (the folder itself); a hit hands
    /// back a new entry 0 first, so callers get the same shape as from the device.
    /// </summary>
    public class DirCache
    {
        private static readonly DirCache instance = new DirCache();

        private readonly Dictionary<string, Dictionary<string, Win32FileInfo>> dirs =
            new Dictionary<string, Dictionary<string, Win32FileInfo>>(StringComparer.OrdinalIgnoreCase);

        public static DirCache Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// "\Temp", "/Temp/" and "Temp" all give the key "\Temp"; the root is "\".
        /// </summary>
        private static string Key(string dir)
        {
            return "\\" + (dir ?? "").Replace('/', '\\').Trim('\\');
        }

        private static string ParentOf(string path)
        {
            string key = Key(path);
            return key.Substring(0, Math.Max(1, key.LastIndexOf('\\')));
        }

        /// <summary>
        /// DOS-style match without regard to case: * any run, ? one character, *.* every name.
        /// </summary>
        internal static bool Matches(string name, string pattern)
        {
            if (pattern == "*.*")
                pattern = "*";
            string regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(name, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        public bool GetDirList(string request, out List<Win32FileInfo> fileInfo)
        {
            fileInfo = null;
            string path = request.Replace('/', '\\');
            int split = path.LastIndexOf('\\');
            lock (dirs)
            {
                Dictionary<string, Win32FileInfo> entries;
                if (!dirs.TryGetValue(Key(path.Substring(0, split + 1)), out entries))
                    return false;

                Win32FileInfo folder = new Win32FileInfo();
                folder.name = ".";
                folder.attributes = FileAttributes.Directory;
                fileInfo = new List<Win32FileInfo>();
                fileInfo.Add(folder);
                foreach (Win32FileInfo entry in entries.Values)
                {
                    if (Matches(entry.name, path.Substring(split + 1)))
                        fileInfo.Add(new Win32FileInfo(entry));
                }
            }
            return true;
        }

        public void AddDirList(string dir, Dictionary<string, Win32FileInfo> dirList)
        {
            lock (dirs)
                dirs[Key(dir)] = dirList;
        }

        /// <summary>
        /// A new folder is known to be empty; its parent is read again on the next listing.
        /// </summary>
        public void AddDir(string path)
        {
            lock (dirs)
            {
                dirs.Remove(ParentOf(path));
                dirs[Key(path)] = new Dictionary<string, Win32FileInfo>();
            }
        }

        /// <summary>
        /// The folder of a sent, copied, renamed or deleted file is read again on the next listing,
        /// and so are the folders above it: a send or copy creates missing folders.
        /// </summary>
        public void ClearFile(string path)
        {
            for (string dir = ParentOf(path); dir != "\\"; dir = ParentOf(dir))
                ClearDir(dir);
            ClearDir("\\");
        }

        public void ClearDir(string dir)
        {
            lock (dirs)
                dirs.Remove(Key(dir));
        }

        public void ClearAll()
        {
            lock (dirs)
                dirs.Clear();
        }
    }

    /// <summary>
    /// Exposes access to TSFileIO DLL (native code communication library)
    /// Provides methods to connect and start comm with a TSU and
    /// exchange data between host and TSU
    /// </summary>
    public class TSFileIOInterface
    {
        private ProgressCallback m_progressHandler;
        /// <summary>
        /// Event triggered when TSFileIO DLL notifies about the progress in
        /// file send/receive
        /// </summary>
        public event ProgressCallback ProgressHandler
        {
            // Synchronized locks the instance so that adding and removing handlers from several
            // threads cannot lose a subscription.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_progressHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_progressHandler -= value; }
        }

        private NativeMethods.NativeProgressCallback nativeProgressHandler;
        /// <summary>
        /// Added to allow suppressing the progress bar during upgrade
        /// </summary>
        private event NativeMethods.NativeProgressCallback NativeProgressHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { nativeProgressHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { nativeProgressHandler -= value; }
        }

        private TSFILEIO_SIMULATION_MODE simulationMode;
        /// <summary>
        /// Simulation mode
        /// Using this, one or both of native target and native host comm can be disabled
        /// </summary>
        public TSFILEIO_SIMULATION_MODE SimulationMode
        {
            get { return simulationMode; }
            // The mode is forwarded to the native library immediately, not only when communication
            // starts.
            set { simulationMode = value;
                TSFileIOInterface.NativeMethods.TSFileIOSetSimulationMode(simulationMode);
            }
        }

        /// <summary>
        /// Returns the list of auto detected device connections
        /// </summary>
        /// <param name="listConnections">IN the connection paths are added to this</param>
        /// <returns>error if any</returns>
        public TSFILEIO_ERRORS GetAvailableConnections(out List<string> listConnections)
        {
            TSFILEIO_ERRORS nReturn = TSFILEIO_ERRORS.TSE_OK;
            uint nConnections = 0;
            IntPtr pConnections = IntPtr.Zero;
            IntPtr pCurConnection = IntPtr.Zero;

            // Stays null when the native call fails, so callers must check the returned code
            // before using the list.
            listConnections = null; 

            nReturn = NativeMethods.TSFileIOGetAvailableConnections(ref nConnections, ref pConnections);
            if (nReturn == TSFILEIO_ERRORS.TSE_OK)
            {
                pCurConnection = pConnections;
                listConnections = new List<string>((Int32)nConnections);

                IntPtr cbConnectionInfoSize = (IntPtr)Marshal.SizeOf(typeof(NativeMethods.USB_CONNECTION_INFO));

                for (int i=0;i<nConnections;i++) 
                {
                    NativeMethods.USB_CONNECTION_INFO connInfo = (NativeMethods.USB_CONNECTION_INFO)Marshal.PtrToStructure(pConnections, typeof(NativeMethods.USB_CONNECTION_INFO));
                    string connection = connInfo.ConnectionName;
                    listConnections.Add(connection);
                    // Steps one USB_CONNECTION_INFO record at a time; pCurConnection keeps the
                    // buffer start for the free call below.
                    pConnections = (IntPtr)(pConnections.ToInt32() + cbConnectionInfoSize.ToInt32());
                }
            }

            // Called on failure too, with pCurConnection still IntPtr.Zero, so the native free
            // routine must accept a null pointer.
            NativeMethods.TSFileIOFreeConnectionList(pCurConnection);

            return nReturn;
        }

        /// <summary>
        /// Sets the connection path to try and connect to.
        /// </summary>
        /// <param name="connectionName">Connection path</param>
        public void SetPreferredConnection(string connectionName)
        {
            NativeMethods.TSFileIOSetPreferredConnection(connectionName);
        }

        /// <summary>
        /// Connects to a TSU and starts host - target communication
        /// This method should be called before any file operations 
        /// </summary>
        /// <returns>error if any</returns>
        public TSFILEIO_ERRORS StartComm()
        {
            return NativeMethods.TSFileIOStartComm();
        }

        /// <summary>
        /// Checks if host-target communication is activated
        /// </summary>
        /// <param name="isConnected">OUT  True, if communication is active. False otherwise</param>
        /// <returns>error if any</returns>
        public TSFILEIO_ERRORS IsConnected(out bool isConnected)
        {
            int iIsConnected=0;
            isConnected = false;
            TSFILEIO_ERRORS nReturn = NativeMethods.TSFileIOIsConnected(ref iIsConnected);
            if (nReturn == TSFILEIO_ERRORS.TSE_OK)
            {
                isConnected = (iIsConnected ==0? false : true);
            }
            return nReturn;
        }

        /// <summary>
        /// Disconnect from a TSU and stops host-target communication
        /// This method should be called after all file operations are done
        /// </summary>
        public void StopComm()
        {
            // 0 is passed as bSendDisconnect. The directory cache is cleared afterwards so that
            // listings from this session are not reused on the next connection.
            NativeMethods.TSFileIOStopComm(0);
            DirCache.Instance.ClearAll();
        }

        /// <summary>
        /// Forces clearing all caches for listing
        /// a directory. Thus, the next call for a directory listing will result in
        /// a server request.
        /// </summary>
        public void ClearDirCache()
        {
            DirCache.Instance.ClearAll();
        }
        /// <summary>
        ///  Forces clearing a cache for listing
        /// a specific directory. Thus, the next call for a directory listing for that dir will result in
        /// a server request.
        /// </summary>
        /// <param name="dir"></param>
        public void ClearDirCache(string dir)
        {
            DirCache.Instance.ClearDir(dir);
        }

        private void NativeCallback(IntPtr userArg, ref NativeMethods.TSFILEIO_PROGRESS status)
        {
            // Runs on whatever thread the native library reports from; handlers that update
            // Windows Forms controls must marshal to the UI thread themselves.
            // The handler is read once, so a removal on another thread can't null it in between.
            ProgressCallback handler = m_progressHandler;
            if (handler != null)
            {
                ProgressInfo info = new ProgressInfo();
                info.nStatus = status.nStatus;
                info.DestFile = status.awcDestination;
                info.SourceFile = status.awcSource;
                info.nProgress = status.nProgress;

                handler(info);
            }
        }

        /// <summary>
        /// A reference to the delegate is held here for as long as the native side may call it;
        /// without it the garbage collector could collect the delegate and the callback would call
        /// into freed code.
        /// </summary>
        private NativeMethods.NativeProgressCallback _nativeCallBack; // prevent garbage collection for delegate

        /// <summary>
        /// Sets up this class instance to listen to native progress report events
        /// </summary>
        public void SetNativeProgressCallback()
        {
            // Handlers must be attached before this call; when none are attached, any native
            // callback is removed instead of being installed.
            if (m_progressHandler != null)
            {
                IntPtr arg = IntPtr.Zero;
                _nativeCallBack = new NativeMethods.NativeProgressCallback(NativeCallback);
                NativeMethods.TSFileIOSetProgressCallback(arg, _nativeCallBack); // delegate is kept in a class level variable so that it is not garbage collected
            }
            else
                NativeMethods.TSFileIOSetProgressCallback(IntPtr.Zero, null); // remove callback

        }

        /// <summary>
        /// Removes callback for native progress report events
        /// </summary>
        public void RemoveNativeProgressCallback()
        {
            NativeMethods.TSFileIOSetProgressCallback(IntPtr.Zero, null);
        }


        /// <summary>
        /// Provides text description for error codes returned by native methods
        /// </summary>
        /// <param name="nError">Error code</param>
        /// <returns>Text description for error. An empty string if fails</returns>
        public string GetErrorText(TSFILEIO_ERRORS nError)
        {
            string szError = "";
            IntPtr pError = IntPtr.Zero;

            TSFILEIO_ERRORS nReturn = NativeMethods.TSFileIOGetErrorText(nError, ref  pError);
            if (nReturn == TSFILEIO_ERRORS.TSE_OK)
            {
                // The native text is copied into a managed string before it is freed; on failure
                // an empty string is returned and nothing is freed.
                szError = Marshal.PtrToStringAuto(pError);
                NativeMethods.TSFileIOFreeErrorText(pError);
            }

            return szError;
        }

        /// <summary>
        /// Sends a file to TSU
        /// </summary>
        /// <param name="szSourceFile">Path of file to send</param>
        /// <param name="szDestFile">Path of file on TSU</param>
        /// <returns>error if any</returns>
        public TSFILEIO_ERRORS SendFile(string szSourceFile, string szDestFile)
        {
            TSFILEIO_ERRORS status = NativeMethods.TSFileIOSendFile(szSourceFile, szDestFile);
            // The cache entry is cleared whether or not the send succeeded, since a failed
            // transfer may still have left a partial file.
            DirCache.Instance.ClearFile(szDestFile);
            return status;
        }

        /// <summary>
        /// Gets a file from TSU
        /// </summary>
        /// <param name="szSourceFile">Path of file on TSU</param>
        /// <param name="szDestFile">Path on host to save the file</param>
        /// <returns>error if any</returns>
        public TSFILEIO_ERRORS ReceiveFile(string szSourceFile, string szDestFile)
        {
            TSFILEIO_ERRORS status = NativeMethods.TSFileIOReceiveFile(szSourceFile, szDestFile);
            return status;
        }

        private bool usingDirDictionary = true;
        /// <summary>
        /// Gets the content of a given directory on TSU
        /// </summary>
        /// <param name="szSourceDir">Directory to list</param>
        /// <param name="fileInfo">files in the given directory - ret value</param>
        /// <returns>OK if successfull</returns>
        public TSFILEIO_ERRORS GetDirList(string szSourceDir, out List<Win32FileInfo> fileInfo)
        {
            uint nNumEntries = 0;
            IntPtr pInfo = IntPtr.Zero;
            IntPtr pCurInfo = IntPtr.Zero;
            fileInfo = null;

            if (usingDirDictionary)
            {
                // A cache hit returns without asking the device; entries only leave the cache
                // through the ClearFile, ClearDir and ClearAll calls in this class.
                if (DirCache.Instance.GetDirList(szSourceDir, out fileInfo)) 
                    return TSFILEIO_ERRORS.TSE_OK;
            }
            
            TSFILEIO_ERRORS status = NativeMethods.TSFileIOGetDirList(szSourceDir, ref nNumEntries, ref pInfo);
            pCurInfo = pInfo;
            if (status == TSFILEIO_ERRORS.TSE_OK)
            {
                fileInfo = new List<Win32FileInfo>((Int32)nNumEntries);
                
                IntPtr cbFindDataSize = (IntPtr)Marshal.SizeOf(typeof(NativeMethods.WIN32_FIND_DATA));
                // The dictionary skips entry 0, the first record returned by the native list, so
                // it holds at most nNumEntries - 1 items; the capacity matches that count.
                Dictionary<string, Win32FileInfo> dict = new Dictionary<string, Win32FileInfo>((Int32)nNumEntries - 1);
                for (int i = 0; i < nNumEntries; i++)
                {
                    NativeMethods.WIN32_FIND_DATA data = (NativeMethods.WIN32_FIND_DATA)Marshal.PtrToStructure(pInfo, typeof(NativeMethods.WIN32_FIND_DATA));
                    Win32FileInfo info = new Win32FileInfo();
                    fileInfo.Add(info);
                    fileInfo[i].attributes = (System.IO.FileAttributes)data.dwFileAttributes;
                    fileInfo[i].name = data.cFileName;
                    // Recombines the 64-bit size from its two halves, e.g. high 1, low 16 gives
                    // 4294967312.
                    fileInfo[i].fileSize = ((ulong)data.nFileSizeHigh << 32) | data.nFileSizeLow;
                    fileInfo[i].ftCreationTime = data.ftCreationTime;
                    fileInfo[i].ftLastAccessTime = data.ftLastAccessTime;
                    fileInfo[i].ftLastWriteTime = data.ftLastWriteTime;
                    // Pointer arithmetic goes through ToInt32, which assumes the native buffer
                    // lies in a 32-bit address range; each step advances by one marshalled
                    // WIN32_FIND_DATA.
                    pInfo = (IntPtr)(pInfo.ToInt32() + cbFindDataSize.ToInt32());
                    // Entry 0 is left out of the cache but still returned in fileInfo, so callers
                    // see it and remove it themselves (see GetAllSubFoldersInFolder).
                    if (usingDirDictionary && i > 0)
                    {
                        dict[fileInfo[i].name] = info;
                    }
                }
                // Only a whole folder ("*.*" or "*") is kept, under the directory part of
                // szSourceDir; the cache answers narrower patterns from it.
                if (usingDirDictionary && (Path.GetFileName(szSourceDir) == "*.*" || Path.GetFileName(szSourceDir) == "*"))
                {
                    string dirName = Path.GetDirectoryName(szSourceDir);
                    DirCache.Instance.AddDirList(dirName, dict);
                }

            }

            // Freed on every path, including failure; pCurInfo keeps the start of the buffer
            // because pInfo has been advanced by the loop.
            NativeMethods.TSFileIOFreeDirList(pCurInfo);
            return status;
        }

        /// <summary>
        /// Gets the size, modified time and attributes of a given file on TSU
        /// 
        /// </summary>
        /// <param name="szFileName">File whose info is needed</param>
        /// <param name="nSize">OUT  file size</param>
        /// <param name="ModifiedTime">OUT  Last modified time stamp</param>
        /// <param name="attributes">OUT  attributes</param>
        /// <returns>OK, if the information is got successfully</returns>
        public TSFILEIO_ERRORS GetFileInfo( string szFileName, out ulong nSize, out FILETIME ModifiedTime, out System.IO.FileAttributes attributes)
        {
            nSize = 0;
            ModifiedTime = new FILETIME();   
            attributes = (System.IO.FileAttributes)0;

            ulong size = 0;
            FILETIME ftModified = new FILETIME();
            uint nAttributes=0;
            TSFILEIO_ERRORS nReturn = NativeMethods.TSFileIOGetFileInfo(szFileName, ref size, ref ftModified, ref nAttributes);
            if (nReturn == TSFILEIO_ERRORS.TSE_OK)
            {
                nSize = size;
                ModifiedTime = ftModified;
                attributes = (System.IO.FileAttributes)nAttributes;
            }
            return nReturn;
        }

        /// <summary>
        /// Gets the size, times, name and attributes of a given file on TSU
        /// 
        /// </summary>
        /// <param name="szFileName">File whose info is needed</param>
        /// <param name="fileInfo">OUT  information about the file</param>
        /// <returns>OK, if the information is got successfully</returns>
        public TSFILEIO_ERRORS GetFileInfo( string szFileName, out Win32FileInfo fileInfo)
        {
            uint nNumEntries = 0;
            IntPtr pInfo = IntPtr.Zero;
            IntPtr pCurInfo = IntPtr.Zero;
            fileInfo = null;
            
            TSFILEIO_ERRORS status = NativeMethods.TSFileIOGetDirList(szFileName, ref  nNumEntries, ref pInfo);
            pCurInfo = pInfo;
            if (status == TSFILEIO_ERRORS.TSE_OK)
            {
                // A single file is reported as a two-entry list: the parent directory first and
                // the file second. Any other count is turned into TSE_INVALID_FILE.
                if (nNumEntries == 2)
                {
                    fileInfo = new Win32FileInfo();
                    
                    IntPtr cbFindDataSize = (IntPtr)Marshal.SizeOf(typeof(NativeMethods.WIN32_FIND_DATA));
                    pInfo = (IntPtr)(pInfo.ToInt32() + cbFindDataSize.ToInt32());   // move the first one, which is file's parent dir
                    NativeMethods.WIN32_FIND_DATA data = (NativeMethods.WIN32_FIND_DATA)Marshal.PtrToStructure(pInfo, typeof(NativeMethods.WIN32_FIND_DATA));
                    fileInfo.attributes = (System.IO.FileAttributes)data.dwFileAttributes;
                    fileInfo.name = data.cFileName;
                    fileInfo.fileSize = ((ulong)data.nFileSizeHigh << 32) | data.nFileSizeLow;
                    fileInfo.ftCreationTime = data.ftCreationTime;
                    fileInfo.ftLastAccessTime = data.ftLastAccessTime;
                    fileInfo.ftLastWriteTime = data.ftLastWriteTime;
                }
                else
                {
                    status = TSFILEIO_ERRORS.TSE_INVALID_FILE;
                }

            }
            // Freed even when the count check fails, since the native list was still allocated.
            NativeMethods.TSFileIOFreeDirList(pCurInfo);

            return status;
        }

        /// <summary>
        /// Checks if the given path on TSU is a directory
        /// </summary>
        /// <param name="fileName">path on TSU</param>
        /// <returns>True if the path refers to a folder</returns>
        public bool IsDirectory(string fileName)
        {
            bool bDirectory=false;
            ulong nSize;
            FILETIME ModifiedTime;
            System.IO.FileAttributes attributes;
            TSFILEIO_ERRORS nReturn = GetFileInfo(fileName, out nSize, out ModifiedTime, out attributes);
            if (nReturn == TSFILEIO_ERRORS.TSE_OK && ((attributes & System.IO.FileAttributes.Directory) != 0)) 
                    bDirectory = true;
            return bDirectory;
        }

        /// <summary>
        /// Checks if a given file exists
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>true if the path is an existing file or dir</returns>
        public bool FileExists(string fileName)
        {
            bool bExists = false;
            ulong nSize;
            FILETIME ModifiedTime;
            System.IO.FileAttributes attributes;
            TSFILEIO_ERRORS nReturn = GetFileInfo(fileName, out nSize, out ModifiedTime, out attributes);
            if (nReturn == TSFILEIO_ERRORS.TSE_OK) 
                    bExists = true;

            return bExists;
        }

        /// <summary>
        /// Gets the attributes of a file on TSU
        /// </summary>
        /// <param name="fileName">path of the file</param>
        /// <returns>File attributes</returns>
        public FileAttributes GetFileAttributes(string fileName)
        {
            ulong nSize;
            FILETIME ModifiedTime;
            // When the lookup fails, the attributes stay 0 and the error code is discarded, so a
            // missing file looks like one with no attributes.
            System.IO.FileAttributes attributes =(FileAttributes)0;
            GetFileInfo(fileName, out nSize, out ModifiedTime, out attributes);
            return attributes;
        }

        /// <summary>
        /// Gets all sub-folders of a given folder
        /// </summary>
        /// <param name="dirName">folder</param>
        /// <param name="match">file extension criteria (e.g. *.txt)</param>
        /// <param name="listFolders">OUT - returned list of folders</param>
        /// <param name="bFullPath">true to return list of folders in the format path/subfoldername</param>
        public void GetAllSubFoldersInFolder(string dirName, string match, List<string> listFolders, bool bFullPath)
        {
            string szSourceDir = dirName;
            // The request path uses a backslash, while the names in the result are joined with
            // Path.DirectorySeparatorChar.
            if (!szSourceDir.EndsWith("\\")) szSourceDir += "\\";
            szSourceDir += match;

            List<Win32FileInfo> fileInfoList=null;
            TSFILEIO_ERRORS retVal = GetDirList(szSourceDir, out fileInfoList);
            // A count of 1 means only the leading entry came back, so there is nothing to return;
            // that leading entry is removed before the loop.
            if (retVal == TSFILEIO_ERRORS.TSE_OK && fileInfoList.Count > 1)
            {
                fileInfoList.RemoveAt(0);
                for (int i = 0; i < fileInfoList.Count; i++)
                {
                    string fileName = "";
                    if (bFullPath)
                    {
                        if (!dirName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                            fileName = dirName + System.IO.Path.DirectorySeparatorChar + fileInfoList[i].name;
                        else
                            fileName = dirName + fileInfoList[i].name;
                    }
                    else
                        fileName = fileInfoList[i].name;
                    if ((fileInfoList[i].attributes & System.IO.FileAttributes.Directory) != 0)
                    {
                        listFolders.Add(fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Gets all file names and directories inside a given folder
        /// </summary>
        /// <param name="dirName">folder</param>
        /// <param name="match">file extension criteria(e.g. *.txt)</param>
        /// <param name="listFiles">returned list of file paths on TSU</param>
        /// <param name="listFolders">returned list of directory paths on TSU</param>
        public void GetAllFileNamesInFolder(string dirName, string match, List<string> listFiles, List<string> listFolders)
        {
            string szSourceDir = dirName;
            if (!szSourceDir.EndsWith("\\")) szSourceDir += "\\";
            // Every entry is listed, so that subfolders are found whatever their names; match
            // selects the files.
            szSourceDir += "*.*";

            List<Win32FileInfo> fileInfoList=null;
            TSFILEIO_ERRORS retVal = GetDirList(szSourceDir, out fileInfoList);
            if (retVal == TSFILEIO_ERRORS.TSE_OK && fileInfoList.Count > 1)
            {
                fileInfoList.RemoveAt(0);
                for (int i = 0; i < fileInfoList.Count; i++)
                {
                    // dirName is joined with a separator even if it already ends in one, unlike
                    // GetAllSubFoldersInFolder.
                    string absoluteFileName = dirName + System.IO.Path.DirectorySeparatorChar + fileInfoList[i].name;
                    if ((fileInfoList[i].attributes & System.IO.FileAttributes.Directory) != 0)
                    {
                        listFolders.Add(absoluteFileName);
                        // Recurses depth-first into every subfolder with the same match pattern.
                        GetAllFileNamesInFolder(absoluteFileName, match, listFiles, listFolders);
                    }
                    else if (DirCache.Matches(fileInfoList[i].name, match))
                    {
                        listFiles.Add(absoluteFileName);
                    }
                }
            }
        }

        /// <summary>
        /// Gets size of space free on Ram disk and nv ram disk on TSU
        /// </summary>
        /// <param name="nRamDiskFree">OUT - free size on Ram disk</param>
        /// <param name="nNVDiskFree">OUT - free size on NV Ram disk</param>
        /// <returns>OK, if the information is got successfully</returns>
        public TSFILEIO_ERRORS GetDiskFreeSpace(out ulong nRamDiskFree, out ulong nNVDiskFree)
        {
            nRamDiskFree = 0;
            nNVDiskFree = 0;
            return NativeMethods.TSFileIOGetDiskFreeSpace(ref nRamDiskFree, ref nNVDiskFree);
        }

        /// <summary>
        /// Deletes a given file on TSU
        /// </summary>
        /// <param name="szFile">path of file on TSU</param>
        /// <returns>OK, if the delete succeeds</returns>
        public TSFILEIO_ERRORS DeleteFile( string szFile)
        {
            TSFILEIO_ERRORS status = NativeMethods.TSFileIODeleteFile(szFile);
            DirCache.Instance.ClearFile(szFile);
            return status;
        }

        /// <summary>
        /// Sets the attributes of a given file on TSU
        /// </summary>
        /// <param name="szFile">File whose info is set</param>
        /// <param name="fileData">information about the file</param>
        /// <returns>OK, if successfull</returns>
        public TSFILEIO_ERRORS SetFileInfo(string szFile, Win32FileInfo fileData)
        {
            NativeMethods.WIN32_FIND_DATA FindData = new NativeMethods.WIN32_FIND_DATA();
            FindData.dwFileAttributes = (uint)fileData.attributes;
            FindData.cFileName = fileData.name;
            // Splits the 64-bit size into two halves, e.g. 4294967312 gives high 1 and low 16.
            FindData.nFileSizeHigh = (uint)(fileData.fileSize >> 32);
            FindData.nFileSizeLow = (uint)((fileData.fileSize) & 0xffffffff);
            FindData.ftCreationTime = fileData.ftCreationTime;
            FindData.ftLastAccessTime = fileData.ftLastAccessTime;
            FindData.ftLastWriteTime = fileData.ftLastWriteTime;


            return NativeMethods.TSFileIOSetFileInfo(szFile, ref FindData);

        }

        /// <summary>
        /// Copies a file on TSU to another location
        /// </summary>
        /// <param name="szSourceFile">path of file that needs to be copied</param>
        /// <param name="szDestFile">path of file that needs to be created by copying szSourceFile</param>
        /// <returns>OK, if the copy succeeds</returns>
        public TSFILEIO_ERRORS CopyFile( string szSourceFile, string szDestFile)
        {
            // 1 tells the native copy to overwrite an existing destination.
            TSFILEIO_ERRORS nReturn = NativeMethods.TSFileIOCopyFile(szSourceFile, szDestFile, 1);
            DirCache.Instance.ClearFile(szDestFile);
            return nReturn;    
        }

        /// <summary>
        /// Renames a file on TSU
        /// </summary>
        /// <param name="szSourceFile">path of file that needs to be be renamed</param>
        /// <param name="szDestFile">path with the new name of szSourceFile</param>
        /// <returns>OK, if the rename succeeds</returns>
        public TSFILEIO_ERRORS RenameFile( string szSourceFile, string szDestFile)
        {
            // 0 tells the native rename not to overwrite an existing destination. The folders of
            // both names are cleared from the cache.
            TSFILEIO_ERRORS nReturn = NativeMethods.TSFileIORenameFile(szSourceFile, szDestFile, 0);
            DirCache.Instance.ClearFile(szSourceFile);
            DirCache.Instance.ClearFile(szDestFile);
            return nReturn;
        }

        /// <summary>
        /// Creates a directory on TSU
        /// </summary>
        /// <param name="path">directory to create</param>
        /// <returns>OK, if the directory is created successfully</returns>
        public TSFILEIO_ERRORS CreateDirectory(string path)
        {
            TSFILEIO_ERRORS nReturn = NativeMethods.TSFileIOCreateDirectory(path);
            if (nReturn == TSFILEIO_ERRORS.TSE_OK)
                DirCache.Instance.AddDir(path);
            return nReturn;
        }

        /// <summary>
        /// Gets the serial number of the TSU device
        /// </summary>
        /// <param name="serialNum">The TSU serial number</param>
        /// <returns>OK if successfull</returns>
        public TSFILEIO_ERRORS GetSerialNum(out string serialNum)
        {
            serialNum = "";
            IntPtr pSerialNum = IntPtr.Zero;
            TSFILEIO_ERRORS nReturn = NativeMethods.TSFileIOGetSerialNum(ref pSerialNum);
            if (nReturn == TSFILEIO_ERRORS.TSE_OK)
            {
                // The string is copied before the native buffer is freed, and it is freed only on
                // success.
                serialNum = Marshal.PtrToStringAuto(pSerialNum);
                NativeMethods.TSFileIOFreeSerialNum(pSerialNum);
            }
            return nReturn;
        }

        /// <summary>
        /// Checks if calling FinishUpgrade() is supported by target
        /// </summary>
        /// <returns>True or False</returns>
        public bool IsFinishUpgradeSupported()
        {
            int isSupported = 0;
            // The native return code is ignored; any failure leaves isSupported at 0 and reads as
            // false.
            NativeMethods.TSFileIOIsFinishUpgradeSupported(ref isSupported);
            return (isSupported == 0 ? false : true);
        }

        /// <summary>
        /// Checks if calling FinishUpgrade() is allowed now
        /// </summary>
        /// <returns>True or False</returns>
        public bool IsFinishUpgradeEnabled()
        {
            int isEnabled = 0;
            NativeMethods.TSFileIOIsFinishUpgradeEnabled(ref isEnabled);
            return (isEnabled == 0 ? false : true);
        }

        /// <summary>
        /// Completes the software upgrade by restarting the target, if an upgrade file
        /// was sent to its RAM disk. If there is no upgrade file, does nothing.
        /// This command needs to be issued *after* sending the upgrade file
        /// to complete the update.
        /// 
        /// After the target restarts the update happens
        /// 
        /// This command also needs to be issued after sending the upgrade file to restart
        /// Imaging App after uploading TechApp
        /// </summary>
        /// <returns>OK, if requsted is processed  successfully</returns>
        public TSFILEIO_ERRORS FinishUpgrade()
        {
            return NativeMethods.TSFileIOFinishUpgrade();
        }

        /// <summary>
        /// Power down target device
        /// </summary>
        /// <returns>OK, if requsted is processed  successfully</returns>
        public TSFILEIO_ERRORS PowerDown()
        {
            return NativeMethods.TSFileIOPowerDown();
        }

        /// <summary>
        /// Restart target device
        /// </summary>
        /// <returns>OK, if requsted is processed  successfully</returns>
        public TSFILEIO_ERRORS Restart()
        {
            return NativeMethods.TSFileIORestart();
        }

        /// <summary>
        /// Executes a TSU command that is supposed to *write*
        /// a debug capture file - see doc for this command on target
        /// </summary>
        /// <returns>OK, if requsted is processed  successfully</returns>
        public TSFILEIO_ERRORS DebugUpgrade()
        {
            return NativeMethods.TSFileIODebugUpgrade();
        }

        /// <summary>
        /// Captures target screen and saves it at a given location on host
        /// </summary>
        /// <param name="szDestFile">location to save the captured screen image</param>
        /// <returns>OK, if requsted is processed  successfully</returns>
        public TSFILEIO_ERRORS CaptureScreen(string szDestFile)
        {
            return NativeMethods.TSFileIOCaptureScreen(szDestFile);
        }

        /// <summary>
        /// Cancels an ongoing target operation if any.
        /// any target operation that is in progress (i.e send/receive file)
        /// is aborted immediately and an EC_CANCELLED error code returned.
        /// </summary>
        public void CancelCurrentOperation()
        {
            NativeMethods.TSFileIOCancelCurrentOperation();
        }

        /// <summary>
        /// Gets target software component versions 
        /// </summary>
        /// <param name="listVersions">list of version numbers returned</param>
        /// <returns>OK, if successfully returns values</returns>
        public TSFILEIO_ERRORS GetVersions(out List<VERSION_INFO> listVersions)
        {
            listVersions = null;
            uint nVersions = 0;
            IntPtr pVersions = IntPtr.Zero;
            // The maximum entry count passed in is the number of names in
            // enum_TSFILEIO_VERSION_COMPONENT, so adding a component to that enum raises the
            // limit.
            TSFILEIO_ERRORS nReturn = NativeMethods.TSFileIOGetVersions((uint)Enum.GetNames(typeof(enum_TSFILEIO_VERSION_COMPONENT)).Length, ref nVersions, ref pVersions);
            if (nReturn == TSFILEIO_ERRORS.TSE_OK)
            {
                IntPtr pCurVersion = pVersions;
                listVersions = new List<VERSION_INFO>((Int32)nVersions);

                IntPtr cbVersionInfoSize = (IntPtr)Marshal.SizeOf(typeof(NativeMethods.TSFILEIO_VERSION_INFO));

                for (int i = 0; i < nVersions; i++)
                {
                    NativeMethods.TSFILEIO_VERSION_INFO verInfo = (NativeMethods.TSFILEIO_VERSION_INFO)Marshal.PtrToStructure(pCurVersion, typeof(NativeMethods.TSFILEIO_VERSION_INFO));
                    VERSION_INFO info = new VERSION_INFO();
                    info.Component = verInfo.Component;
                    info.Version = verInfo.Version;
                    listVersions.Add(info);
                    pCurVersion = (IntPtr)(pCurVersion.ToInt32() + cbVersionInfoSize.ToInt32());
                }

                // Freed only on success, unlike the connection and directory lists.
                NativeMethods.TSFileIOFreeVersions(pVersions);
            }
            return nReturn;
        }
        private static class NativeMethods
        {
            #region DLLImports

            private const Int32 MAX_PATH = 260;
            private const Int32 INVALID_HANDLE_VALUE = -1;
            private const Int32 VERSION_LENGTH = 32;

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern void TSFileIOSetSimulationMode(TSFILEIO_SIMULATION_MODE nSimulationMode);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern void TSFileIOSetProgressCallback(IntPtr userArg, [MarshalAs(UnmanagedType.FunctionPtr)] NativeProgressCallback callbackPointer);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOGetErrorText(TSFILEIO_ERRORS nError, ref IntPtr hText);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern void TSFileIOFreeErrorText(IntPtr hText);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOGetAvailableConnections(ref uint nNumEntries, ref IntPtr hDirList);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern void TSFileIOFreeConnectionList(IntPtr hConnectionList);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOSetPreferredConnection(string szConnection);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOStartComm();        

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern void TSFileIOStopComm(Int32 bSendDisconnect);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOSendConnectCmd();        

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOSendDisconnectCmd();        

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOIsConnected(ref Int32 IsConnected);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOSendFile(string szSourceFile, string szDestFile);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOReceiveFile(string szSourceFile, string szDestFile);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOGetDirList(string szSourceDir, ref uint nNumEntries, ref IntPtr hDirList);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern void TSFileIOFreeDirList(IntPtr hDirList);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOGetFileInfo(string szFileName, ref ulong  nSize, ref FILETIME ModifiedTime, ref uint nAttributes);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOGetDiskFreeSpace(ref UInt64 nFreeRAMSpace, ref UInt64 nFreeNVRAMSpace);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIODeleteFile(string szFile);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOSetFileInfo(string szFile, ref WIN32_FIND_DATA FindData);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOCopyFile(string szSourceFile, string szDestFile, int bOverwriteExisting);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIORenameFile(string szSourceFile, string szDestFile, int bOverwriteExisting);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOCreateDirectory(string path);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOGetSerialNum(ref IntPtr hSerialNum);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
           internal  static extern void TSFileIOFreeSerialNum(IntPtr hSerialNum);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOIsFinishUpgradeSupported(ref Int32 IsSupported);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOIsFinishUpgradeEnabled(ref Int32 IsEnabled);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOFinishUpgrade();

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOPowerDown();

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIORestart();

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIODebugUpgrade();

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOCaptureScreen(string szFile);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern void TSFileIOCancelCurrentOperation();

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern TSFILEIO_ERRORS TSFileIOGetVersions(UInt32 nMaxEntries, ref UInt32 nNumEntries, ref IntPtr ppVersionList);

            [DllImport("TSFileIO.dll", CharSet = CharSet.Unicode)]
            internal static extern void TSFileIOFreeVersions(IntPtr pVersionList);
            #endregion

            #region structs
            /// <summary>
            /// The field order and sizes must match the native layout exactly, because records are
            /// read by stepping through a raw buffer by Marshal.SizeOf.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            public struct WIN32_FIND_DATA
            {
                public uint dwFileAttributes;
                public FILETIME ftCreationTime;
                public FILETIME ftLastAccessTime;
                public FILETIME ftLastWriteTime;
                public uint nFileSizeHigh;
                public uint nFileSizeLow;
                public uint dwReserved0;
                public uint dwReserved1;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
                public string cFileName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
                public string cAlternateFileName;
            }

            [Serializable]
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            public struct TSFILEIO_PROGRESS
            {
                internal TSFILEIO_STATUS nStatus;
                /// <summary>
                /// MAX_PATH + 1 characters leaves room for the terminating null in a full-length
                /// path.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH + 1)]
                internal string awcDestination;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH + 1)]
                internal string awcSource;
                internal Int32 nProgress;
            }

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            public struct USB_CONNECTION_INFO
            {
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH + 1)]
                public string ConnectionName;
            }

            /// <summary>
            /// Pack = 1 removes padding, so each record's stride is the enum size plus the inline
            /// string.
            /// </summary>
            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
            public struct TSFILEIO_VERSION_INFO
            {
                public enum_TSFILEIO_VERSION_COMPONENT Component;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = VERSION_LENGTH + 1)]
                public string Version;
            }
            #endregion
            /// <summary>
            /// StdCall must match the calling convention the native library uses for the callback,
            /// or the stack will be unbalanced.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void NativeProgressCallback(IntPtr userArg, ref TSFILEIO_PROGRESS Progress);

        }
    }
}
