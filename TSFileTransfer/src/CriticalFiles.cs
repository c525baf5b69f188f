using System;
using System.Collections.Generic;

namespace TSFileTransfer
{
    /// <summary>
    /// The device paths of the TopPass application, which the Upgrade TopPass tab sends, and of
    /// the device's system folders. Directory List refuses to delete any of them.
    /// </summary>
    public static class CriticalFiles
    {
        private static readonly string[] topPassFiles =
        {
            @"\YAFFS_PART1\TopPass\TopPass.exe",
            @"\YAFFS_PART1\TopPass\TopPassLib.dll",
            @"\YAFFS_PART1\TopPass\TopPass.cfg"
        };

        private static readonly string[] systemFolders =
        {
            @"\Windows",
            @"\YAFFS_PART1",
            @"\YAFFS_PART1\TopPass",
            @"\YAFFS_PART1\update"
        };

        /// <summary>
        /// A new list on each call; entry 0 is the application's main file.
        /// </summary>
        public static List<string> TopPassFiles
        {
            get { return new List<string>(topPassFiles); }
        }

        public static bool IsCriticalFolder(string path)
        {
            return Contains(systemFolders, path);
        }

        public static bool IsCriticalFile(string path)
        {
            return Contains(topPassFiles, path);
        }

        /// <summary>
        /// Paths meet without regard to case or to the separator, \ or /.
        /// </summary>
        private static bool Contains(string[] list, string path)
        {
            string normalized = "\\" + path.Replace('/', '\\').Trim('\\');
            return Array.Exists(list, item => string.Equals(item, normalized, StringComparison.OrdinalIgnoreCase));
        }
    }
}
