using System;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Elvovia.Setup.ClassLibraries.FileJsonParser
{
    #region ConfigJsonSectionData

    /// <summary>
    /// One section of a config file, i.e. one top-level property, with its keys.
    /// </summary>
    public class ConfigJsonSectionData
    {
        public string SectionName;
        public ConfigJsonKeyDataCollection Keys;

        /// <summary>
        /// The file that the section was parsed into.
        /// </summary>
        public ConfigJsonData FileConfigRef;

        public bool SectionBkpNotPresent;
        public bool SectionBkpNumberOfKeysIsDifferent;

        /// <summary>
        /// Number of keys of the counterpart section, set when the counts differ.
        /// </summary>
        public int KeysBkpNum;

        public ConfigJsonSectionData(string strSectionName, JToken sectionJToken)
        {
            SectionName = strSectionName;
            Keys = new ConfigJsonKeyDataCollection();
        }

        public ConfigJsonSectionData(string strSectionName, XElement sectionXElement)
        {
            SectionName = strSectionName;
            Keys = new ConfigJsonKeyDataCollection();
        }
    }

    #endregion
}
