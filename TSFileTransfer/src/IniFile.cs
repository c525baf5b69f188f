using System;
using System.Collections.Generic;
using System.IO;

namespace TSFileTransfer
{
    /// <summary>
    /// Plain ini text, "[Section]" lines followed by "Key=Value" lines. Both programs keep their
    /// path histories and settings in one of these beside the executable. Section and key names
    /// are compared without regard to case and kept in the order they were added.
    /// </summary>
    public class IniFile
    {
        private string fileName;
        private List<IniSection> sections = new List<IniSection>();

        public IniFile()
        {
        }

        public IniFile(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Replaces the sections with the file's. Returns false when the file can't be read.
        /// </summary>
        public bool Load()
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(fileName);
            }
            catch (Exception)
            {
                return false;
            }

            RemoveAllSections();
            IniSection section = null;
            foreach (string rawLine in lines)
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = AddSection(line.Substring(1, line.Length - 2));
                }
                else if (section != null && line.IndexOf('=') > 0)
                {
                    int split = line.IndexOf('=');
                    section.AddKey(line.Substring(0, split)).Value = line.Substring(split + 1);
                }
            }
            return true;
        }

        public void Save()
        {
            using (StreamWriter writer = new StreamWriter(fileName, false))
            {
                foreach (IniSection section in sections)
                {
                    writer.WriteLine("[" + section.Name + "]");
                    foreach (IniSection.IniKey key in section.Keys)
                    {
                        writer.WriteLine(key.Name + "=" + key.Value);
                    }
                    writer.WriteLine();
                }
            }
        }

        /// <returns>null when there is no such section</returns>
        public IniSection GetSection(string name)
        {
            return sections.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <returns>the existing section of that name, or a new one</returns>
        public IniSection AddSection(string name)
        {
            IniSection section = GetSection(name);
            if (section == null)
            {
                section = new IniSection(name);
                sections.Add(section);
            }
            return section;
        }

        public void RemoveAllSections()
        {
            sections.Clear();
        }

        public class IniSection
        {
            private List<IniKey> keys = new List<IniKey>();

            public IniSection(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }

            public List<IniKey> Keys
            {
                get { return keys; }
            }

            /// <returns>null when there is no such key</returns>
            public IniKey GetKey(string name)
            {
                return keys.Find(k => string.Equals(k.Name, name, StringComparison.OrdinalIgnoreCase));
            }

            /// <returns>the existing key of that name, or a new one with an empty value</returns>
            public IniKey AddKey(string name)
            {
                IniKey key = GetKey(name);
                if (key == null)
                {
                    key = new IniKey(name);
                    keys.Add(key);
                }
                return key;
            }

            public class IniKey
            {
                public IniKey(string name)
                {
                    Name = name;
                    Value = "";
                }

                public string Name { get; private set; }

                public string Value { get; set; }
            }
        }
    }
}
