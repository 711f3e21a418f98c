using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Elvovia.Setup.ClassLibraries.FileJsonParser
{
    #region ConfigJsonSectionDataCollection

    /// <summary>
    /// This section contains specific section and keys that are specified inside this section
    /// </summary>
    /// 
    public class ConfigJsonSectionDataCollection : ICloneable, IEnumerable<ConfigJsonSectionData>
    {
        public ConfigJsonSectionDataCollection()
        {
            _sectionData = new Dictionary<string, ConfigJsonSectionData>();
        }

        /// <summary>
        /// Copy constructor. Performs a shallow copy
        /// </summary>
        /// <param name="ori"></param>
        public ConfigJsonSectionDataCollection(ConfigJsonSectionDataCollection ori)
        {
            // The new dictionary holds the same section objects as the source, so changing a
            // section's keys through the copy also changes them in the original; only adding or
            // removing sections stays separate.
            _sectionData = new Dictionary<string, ConfigJsonSectionData>(ori._sectionData);
        }

        /// <summary>
        /// Total number of section for this Config file i.e., number of key in _sectionData
        /// </summary>
        /// 
        public int Count { get { return _sectionData.Count; } }

        /// <summary>
        /// Get the appropriate <KeyData> if it exists, indexed by <sectionName>
        /// If the index doesn't exist, returns null;
        /// </summary>
        /// 
        public ConfigJsonKeyDataCollection this[string sectionName]
        {
            get
            {
                return _sectionData.ContainsKey(sectionName) ? _sectionData[sectionName].Keys : null;
            }
        }

        /// <summary>
        /// If <sectionName> does not already exist in the collection, map it to
        /// the passed ConfigData object. Use this as a convenience function
        /// to only create mappings. We can use index operator to modify a KeyData from the collection.
        /// </summary>
        /// 
        public bool AddSection(String strSectionName, XElement sectionXElement)
        {
            if (!ContainsSection(strSectionName))
            {
                _sectionData.Add(strSectionName, new ConfigJsonSectionData(strSectionName, sectionXElement));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Add new section into the Config file. Section name is saved in strSectionName and
        /// section items is saved in sectiontJToken
        /// </summary>
        /// <param name="strSectionName"></param>
        /// <param name="sectionJToken"></param>
        /// <returns></returns>
        public bool AddSection(String strSectionName, JToken sectionJToken)
        {
            if (!ContainsSection(strSectionName))
            {
                _sectionData.Add(strSectionName, new ConfigJsonSectionData(strSectionName, sectionJToken));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if the collection contains the specified section name, else false.
        /// </summary>
        public bool ContainsSection(String keyName)
        {
            return _sectionData.ContainsKey(keyName);
        }

        /// <summary>
        /// If the collection contains the specified section, then the corresponding SectionData will be returned, else null.
        /// </summary>
        public ConfigJsonSectionData GetSectionData(String sectionName)
        {
            if (ContainsSection(sectionName))
                return _sectionData[sectionName];

            return null;
        }


        /// <summary>
        /// Change represented data of section
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="data"></param>
        public void SetSectionData(String sectionName, ConfigJsonSectionData data)
        {
            if (data != null)
                _sectionData[sectionName] = data;
        }

        /// <summary>
        /// Removes the mapping for the specified section name from the collection. The method returns false if
        /// <sectionName> is not present in the collection.
        /// </summary>
        /// 
        public bool RemoveSection(String keyName)
        {
            return (_sectionData.Remove(keyName));
        }

        /// <summary>
        /// Clears all mappings from the collection. Use with caution.
        /// </summary>
        /// 
        public void Clear()
        {
            _sectionData.Clear();
        }

        /// <summary>
        /// Enumerator implementation, so we can easily iterate through the section data.
        /// </summary>
        /// 
        public IEnumerator<ConfigJsonSectionData> GetEnumerator()
        {
            foreach (String key in _sectionData.Keys)
            {
                yield return _sectionData[key];
            }
        }

        /// <summary>
        /// For non-Generic enumerators
        /// </summary>
        /// 
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Creates a shallow copy of the SectionDataCollection
        /// </summary>
        /// 
        public object Clone()
        {
            return new ConfigJsonSectionDataCollection(this);
        }

        /// <summary>
        /// Represent list of sections that are in Config file, where key is name of section and items is <KeyData>
        /// </summary>
        /// 
        readonly Dictionary<String, ConfigJsonSectionData> _sectionData;
    }

    #endregion
}
