using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Elvovia.Setup.ClassLibraries.FileJsonParser
{
    #region ConfigJsonKeyData

    /// <summary>
    /// One key of a section: a leaf value named by the JSON path of its property. The items of an
    /// array share one key, their values joined with "|".
    /// </summary>
    public class ConfigJsonKeyData
    {
        public string KeyName;
        public string Value;

        /// <summary>
        /// The counterpart key's value, set by the comparison.
        /// </summary>
        public string ValueBkp;
        public bool KeyBkpNotPresent;
        public ConfigJsonKeyData KeyBackupRef;
        public ConfigJsonSectionData SectionRef;

        /// <summary>
        /// The token the key was read from; its property's path finds the key again in the file.
        /// </summary>
        public JToken KeyJTokenRef;

        public ConfigJsonKeyData(string strKeyName, string strValue, ConfigJsonSectionData sectionData, JToken keyJTokenRef)
        {
            KeyName = strKeyName;
            Value = strValue;
            ValueBkp = string.Empty;
            SectionRef = sectionData;
            KeyJTokenRef = keyJTokenRef;
        }

        /// <summary>
        /// Surrounding whitespace is ignored, as in the comparison.
        /// </summary>
        public bool ValueBkpIsDifferent
        {
            get { return Value.Trim() != ValueBkp.Trim(); }
        }

        /// <summary>
        /// Writes <strNewValue> for this key into the JSON file <strFileConfigPath>, the rest of the
        /// file keeping its content. The old value and <strComment> are not written, since JSON
        /// has no comments. Returns false when the file can't be read or written or no longer
        /// holds the key.
        /// </summary>
        public bool ConfigWriteValueStringEx(string strFileConfigPath,
                                             ConfigJsonData configData,
                                             ConfigJsonSectionData sectionData,
                                             string strNewValue,
                                             string strOldValue,
                                             string strComment)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    DateParseHandling = DateParseHandling.None,
                    FloatParseHandling = FloatParseHandling.Decimal
                };
                JObject root = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(strFileConfigPath), settings);

                string strPath = KeyJTokenRef.AncestorsAndSelf().OfType<JProperty>().First().Path;
                JProperty property = root.SelectToken(strPath)?.Parent as JProperty;
                if (property == null)
                    return false;

                if (property.Value is JArray)
                {
                    JArray oldItems = (JArray)property.Value;
                    JArray newItems = new JArray();
                    string[] items = strNewValue.Split('|');
                    for (int i = 0; i < items.Length; i++)
                    {
                        newItems.Add(ToJsonValue(items[i], i < oldItems.Count ? oldItems[i] : oldItems.FirstOrDefault()));
                    }
                    property.Value = newItems;
                }
                else
                {
                    property.Value = ToJsonValue(strNewValue, property.Value);
                }

                File.WriteAllText(strFileConfigPath, root.ToString(Formatting.Indented));
                Value = strNewValue;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The new text keeps the JSON type of the old value where it fits it, else it is text.
        /// </summary>
        private static JToken ToJsonValue(string strValue, JToken oldValue)
        {
            JTokenType type = oldValue == null ? JTokenType.String : oldValue.Type;
            bool bNumber = type == JTokenType.Integer || type == JTokenType.Float;
            long lValue;
            decimal dValue;
            bool bValue;

            if (bNumber && long.TryParse(strValue.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out lValue))
                return new JValue(lValue);
            if (bNumber && decimal.TryParse(strValue.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out dValue))
                return new JValue(dValue);
            if (type == JTokenType.Boolean && bool.TryParse(strValue.Trim(), out bValue))
                return new JValue(bValue);

            return new JValue(strValue);
        }
    }

    #endregion
}
