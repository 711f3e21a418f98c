using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Elvovia.Setup.ClassLibraries.FileJsonParser
{
    #region ConfigJsonKeyDataCollection

    /// <summary>
    /// The keys of one section, in the order they were first added.
    /// </summary>
    public class ConfigJsonKeyDataCollection : IEnumerable<ConfigJsonKeyData>
    {
        public ConfigJsonKeyDataCollection()
        {
            _keyData = new List<ConfigJsonKeyData>();
        }

        public int Count { get { return _keyData.Count; } }

        /// <summary>
        /// Adds a key, or gives an existing key of the same name the new value, so that an
        /// array's key ends with all its items joined.
        /// </summary>
        public void AddKey(string strKeyName, string strValue, ConfigJsonSectionData sectionData, JToken keyJTokenRef)
        {
            ConfigJsonKeyData keyData = _keyData.Find(k => k.KeyName == strKeyName);
            if (keyData != null)
            {
                keyData.Value = strValue;
            }
            else
            {
                _keyData.Add(new ConfigJsonKeyData(strKeyName, strValue, sectionData, keyJTokenRef));
            }
        }

        public IEnumerator<ConfigJsonKeyData> GetEnumerator()
        {
            return _keyData.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        readonly List<ConfigJsonKeyData> _keyData;
    }

    #endregion
}
