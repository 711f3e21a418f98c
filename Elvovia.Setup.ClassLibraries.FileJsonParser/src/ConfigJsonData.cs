using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Elvovia.Setup.ClassLibraries.FileJsonParser
{
    #region ConfigJsonData

    /// <summary>
    /// One parsed JSON config file: its sections, its root object, where it lies and how it
    /// compares with its counterpart in the backup directory.
    /// </summary>
    public class ConfigJsonData : ICloneable
    {
        public ConfigJsonSectionDataCollection Sections;
        public JObject JsonRootObject;

        public string strFileConfigName;
        public string strFileConfigFullPath;
        public string strFilePath;

        /// <summary>
        /// The counterpart file in the other directory, set by the comparison.
        /// </summary>
        public ConfigJsonData ConfigBackupRef;

        public bool ConfigBkpNotPresent;
        public bool ConfigBkpNumberOfSectionsIsDifferent;
        public bool ConfigBkpNumberOfKeysIsDifferent;
        public bool ConfigBkpContentIsDifferent;

        public ConfigJsonData()
        {
            Sections = new ConfigJsonSectionDataCollection();
            JsonRootObject = null;
            strFileConfigName = string.Empty;
            strFileConfigFullPath = string.Empty;
            strFilePath = string.Empty;
            ConfigBackupRef = null;
        }

        /// <summary>
        /// The file's folder relative to <strBaseFolder>, empty for a file directly in it. A file
        /// outside the base folder gives its own folder.
        /// </summary>
        public string GetRelativePath(string strBaseFolder)
        {
            char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string strBase = Path.GetFullPath(strBaseFolder).TrimEnd(separators);
            string strFolder = Path.GetFullPath(strFilePath).TrimEnd(separators);

            if (string.Equals(strFolder, strBase, StringComparison.OrdinalIgnoreCase))
                return string.Empty;

            if (strFolder.StartsWith(strBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                return strFolder.Substring(strBase.Length + 1);

            return strFolder;
        }

        /// <summary>
        /// Shallow copy: the copy shares the section collection and the JSON tree, so the
        /// sections' FileConfigRef still points at the original object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    #endregion
}
