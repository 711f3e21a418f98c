/*
 * Reads JSON configuration files into ConfigJsonData trees and compares target files against
 * backup copies. Reading goes through ReadFile, ReadData and Parse to the recursive ParseJson,
 * which turns each top-level property into a section and each leaf value into a key named by its
 * full JSON path. Compare scans two directory trees and pairs files by name and relative path. It
 * then lets CompareConfigFilesScanBackup and CompareConfigFilesScanTarget set difference flags,
 * cross references and backup values directly on the parsed objects. Progress and per-file errors
 * go out through NotifyGuiEvent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Elvovia.Setup.ClassLibraries.FileJsonParser
{
    public class FileConfigJsonDataParser
    {
        #region ConfigParserNotifyGuiEvent

        // Declare event to export notification
        public event FileConfigParserNotifyGuiEventHandler NotifyGuiEvent;

        /// <summary>
        /// Raises NotifyGuiEvent synchronously on the calling thread; with no subscribers the
        /// message is dropped. Compare uses it to report each scanned directory and every per-file
        /// pairing error.
        /// </summary>
        public void FireConfigParserNotifyGuiEvent(string strMsg, FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus status)
        {
            if (NotifyGuiEvent != null)
            {
                // Notify log event with parameters
                FileConfiJsonParserNotifyGuiEventArgs FileConfigParserEvent = new FileConfiJsonParserNotifyGuiEventArgs(strMsg, status);
                NotifyGuiEvent(this, FileConfigParserEvent);
            }
        }

        #endregion // ConfigParserNotifyGuiEvent

        #region Methods
        /// <summary>
        /// Shared by every Compare call on this instance: the flag marks a Compare in progress and
        /// the lock serialises the work done between setting and clearing it.
        /// </summary>
        private bool _bInCompare = false;
        private object _oLockCompare = new object();

        public FileConfigJsonDataParser()
        {

        }

        /// <summary>
        /// <para>Add a Key name and value to a KeyValueCollection</para>
        /// </summary>
        /// <param name="key">Its is the key name</param>
        /// <param name="value">Its is the key value</param>
        /// <param name="keyDataCollection">An instance of a KeyValueCollection</param>
        /// <param name="sectionData">The current section</param>
        private void AddKeyToKeyValueCollection(string key,
                                                string value,
                                                ConfigJsonKeyDataCollection keyDataCollection,
                                                ConfigJsonSectionData sectionData,
                                                JToken keyJTokenRef)
        {
            // ParseJson calls this for every leaf, so for an array the same key name arrives once
            // per element, each time with a longer joined value.
            keyDataCollection.AddKey(key, value, sectionData, keyJTokenRef);
        }

        /// <summary>
        /// Reads a file and stamps the result with its file name, full path and directory. An empty
        /// path throws ArgumentException. Unreadable JSON and any IOException, such as a missing
        /// file, become a ConfigJsonParsingException of type Format with an empty field name, and
        /// the IOException is kept as the inner exception. Other exceptions from File.Open, such as
        /// UnauthorizedAccessException, are not caught here and reach the caller unchanged.
        /// </summary>
        public ConfigJsonData ReadFile(string strFileConfigPath, Encoding fileEncoding)
        {
            ConfigJsonData configData = null;

            if (strFileConfigPath == string.Empty)
                throw new ArgumentException("Bad filename.");

            // Open and take advantage of the C# using block, which ensures            
            // the reader is closed no matter what. More concise than try/catch/finally.
            
            try
            {
                using (FileStream fileStream = File.Open(strFileConfigPath, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader reader = new StreamReader(fileStream, fileEncoding))
                    {
                        // Parse returns null for invalid JSON, which is reported as a Format
                        // parsing error. GetListOfFileConfig catches it and lists the file as bad.
                        configData = ReadData(reader);
                        if (configData == null)
                            throw new ConfigJsonParsingException(string.Format("Could not parse file {0}", strFileConfigPath),
                                ConfigJsonParsingException.ConfigJsonParsingExceptionType.Format, string.Empty);
                        // For cfg\sub\app.json this gives the name app.json and the directory
                        // cfg\sub, while the full path is kept exactly as passed.
                        configData.strFileConfigName = Path.GetFileName(strFileConfigPath);
                        configData.strFileConfigFullPath = strFileConfigPath;
                        configData.strFilePath = Path.GetDirectoryName(strFileConfigPath);
                    }
                }
            }
            catch (IOException e)
            {
                throw new ConfigJsonParsingException(string.Format("Could not parse file {0}", strFileConfigPath),
                    ConfigJsonParsingException.ConfigJsonParsingExceptionType.Format, string.Empty, e);
            }

            return configData;
        }

        /// <summary>
        /// Uses Encoding.Default, whose value depends on the runtime, so a file in a specific
        /// encoding must go through the two-argument overload.
        /// </summary>
        public ConfigJsonData ReadFile(string fileName)
        {
            return ReadFile(fileName, Encoding.Default);
        }


        /// <summary>
        /// Rejects a null reader with ArgumentNullException, so Parse's own null branch, which
        /// returns an empty ConfigJsonData, is never reached through this method.
        /// </summary>
        public ConfigJsonData ReadData(StreamReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            return Parse(reader);
        }

        /// <summary>
        /// Walks the JSON tree depth first. parentLocation holds the name of the enclosing
        /// top-level property, and once a property below it is met, that property's full Path; at
        /// that point iLeafLevel becomes 1 or more. A section is only ever created at level 0.
        /// Example: {"S":{"A":{"B":1}}} creates section S, then property A sets location S.A and
        /// level 1, property B sets S.A.B and level 2, and the leaf 1 becomes key S.A.B with value
        /// "1".
        /// </summary>
        private bool ParseJson(ref ConfigJsonData configData, 
            int iLeafLevel, 
            ConfigJsonSectionData currentSection, 
            JToken token, 
            Dictionary<string, string> nodes, 
            string parentLocation = "")
        {
            if (token.HasValues)
            {
                foreach (var child in token.Children())
                {
                    // A JProperty has exactly one child, its value, so this runs once per property
                    // and raises iLeafLevel by one.
                    if (token.Type == JTokenType.Property)
                    {
                        if (parentLocation == "")
                        {
                            // A property directly under the root names a section by its plain
                            // Name. Deeper properties use Path instead, which already includes the
                            // section, for example S.A.
                            parentLocation = ((JProperty)token).Name;
                        }
                        else
                        {
                            parentLocation = ((JProperty)token).Path;
                            iLeafLevel++;
                        }
                    }
                    // Containers at level 0 are the root, the section property and its direct
                    // value. A section is added only for a non-empty location not yet in Sections,
                    // so when the same section is met again through its value object,
                    // currentSection stays as passed in.
                    if (iLeafLevel == 0)
                    {
                        if(!string.IsNullOrEmpty(parentLocation))
                        {
                            string strSectionName = parentLocation;
                            if (configData.Sections.FirstOrDefault(ii => ii.SectionName == strSectionName) == null)
                            {
                                configData.Sections.AddSection(strSectionName, token);
                                currentSection = configData.Sections.GetSectionData(strSectionName);
                                currentSection.FileConfigRef = configData;
                            }
                        }
                    }

                    // parentLocation is passed by value, so changes made deeper in the tree do not
                    // leak back into this level's later siblings.
                    ParseJson(ref configData, iLeafLevel, currentSection, child, nodes, parentLocation);
                }

                return true;
            }
            else
            {
                // Leaves that share a location are elements of one array, or of nested arrays,
                // under the same property, since object members get distinct paths such as
                // S.arr[0].x. Their text is joined with '|', so [1,2] under S.arr gives "1" and
                // then "1|2".
                if (nodes.ContainsKey(parentLocation))
                {
                    nodes[parentLocation] = nodes[parentLocation] + "|" + token.ToString();
                    // An empty root object is not walked, so every leaf here lies in a section.
                    // A root that is not an object fails earlier, in JObject.Parse.
                    AddKeyToKeyValueCollection(parentLocation, nodes[parentLocation], currentSection.Keys, currentSection, token);
                }
                else
                {
                    // The first leaf at a location. Empty objects and arrays also arrive here,
                    // because they have no values, with the text {} or [].
                    nodes.Add(parentLocation, token.ToString());
                    AddKeyToKeyValueCollection(parentLocation, nodes[parentLocation], currentSection.Keys, currentSection, token);
                }
                
                return false;
            }              
        }
        /// <summary>
        /// Reads the data from System.IO.StreamReader and parses it to a ConfigData element
        /// </summary>
        /// <param name="reader">Data reader</param>
        /// <returns><see cref="ConfigJsonData"/> instance</returns>
        public ConfigJsonData Parse(StreamReader reader)
        {
            // Reads the whole stream, parses it as a JSON object and fills a fresh ConfigJsonData.
            // Any exception makes it return null, whether from invalid JSON, a root that is not an
            // object, or the tree walk itself. A null reader returns the empty instance without
            // cloning it. On success the caller gets a Clone of the filled object, not the
            // instance the walk built.
            ConfigJsonData configData = new ConfigJsonData();
            if (reader == null)
            {
                return configData;
            }

            try
            {
                string text = reader.ReadToEnd();
                configData.JsonRootObject = JObject.Parse(text);
                // An empty root object has no sections and no keys.
                if (configData.JsonRootObject != null && configData.JsonRootObject.HasValues)
                {
                    Dictionary<string, string> nodes = new Dictionary<string, string>();
                    ParseJson(ref configData, 0, null, configData.JsonRootObject, nodes, "");
                }
            }
            catch
            {
                return null;
            }

            return (ConfigJsonData)configData.Clone();
        }

        /// <summary>
        /// Parses every file matching strSearchPattern in the directory and all its subdirectories.
        /// A missing directory gives an empty list. A file whose read throws anything is left out
        /// of the result and its path is appended to ListFileBadConfigFormat, so one bad file does
        /// not stop the scan.
        /// </summary>
        private List<ConfigJsonData> GetListOfFileConfig(string strPathToScan, ref List<string> ListFileBadConfigFormat, string strSearchPattern)
        {
            List<ConfigJsonData> configList = new List<ConfigJsonData>();

            if (!Directory.Exists(strPathToScan))
                return configList;

            string[] files = Directory.GetFiles(strPathToScan, strSearchPattern, SearchOption.AllDirectories);
    
            foreach (string f in files)
            {
                try
                {
                    
                    ConfigJsonData configData = ReadFile(f);
                    configList.Add(configData);
                }
                catch (Exception)
                {
                    ListFileBadConfigFormat.Add(f);
                }
            }

            return configList;
        }


        /// <summary>
        /// Calls Compare with an empty backup path, which skips the backup scan, so only the target
        /// files and their bad-format list are read.
        /// </summary>
        public FileConfigJsonDataCompareResults Analyze(string strPathTargetDirectory)
        {
            return Compare(strPathTargetDirectory, string.Empty);
        }

        /// <summary>
        /// Returns null when the file does not exist or when reading it throws for any reason; the
        /// exception itself is discarded.
        /// </summary>
        public ConfigJsonData AnalyzeSingleFile(string strPathSingleFile)
        {
            ConfigJsonData configData = null;
            if (!File.Exists(strPathSingleFile)) return null;

            try
            {

                configData = ReadFile(strPathSingleFile);

            }
            catch (Exception)
            {
            }

            return configData;
        }

        /// <summary>
        /// Compares one target file with one backup file. A path that does not exist leaves its out
        /// parameter null and adds nothing to the results; with either side missing, both scans do
        /// nothing and no difference flags are set. Exceptions from ReadFile are not caught here.
        /// The backup pass sets values, cross references and count flags, and the target pass adds
        /// only the marks for sections and keys found in the target alone.
        /// </summary>
        public FileConfigJsonDataCompareResults CompareConfigFiles(string strPathFileTarget,
                                                                string strPathFileBackup,
                                                                out ConfigJsonData ConfigTarget,
                                                                out ConfigJsonData ConfigBackup)
        {

            FileConfigJsonDataCompareResults ResultsConfigs = new FileConfigJsonDataCompareResults();
            ConfigTarget = null;
            ConfigBackup = null;

            //
            // Read Config Target
            //
            if (File.Exists(strPathFileTarget))
            {
                 ConfigTarget = ReadFile(strPathFileTarget);
                if (ConfigTarget != null)
                {
                    ResultsConfigs.ListFileTargetDirectory.Add(ConfigTarget);
                }
            }

            //
            // Read Config Backup
            //
            if (File.Exists(strPathFileBackup))
            {
                ConfigBackup = ReadFile(strPathFileBackup);
                if (ConfigBackup != null)
                {
                    ResultsConfigs.ListFileBackupDirectory.Add(ConfigBackup);
                }
            }

            //
            // Copy data from backup to data from the target
            //
            CompareConfigFilesScanBackup(ConfigTarget, ConfigBackup);

            //
            // Copy data from target to data for the backup directory 
            //
            CompareConfigFilesScanTarget(ConfigTarget, ConfigBackup);

            return ResultsConfigs;
        }

        /// <summary>
        /// Walks every section and key of the backup, matching names case-insensitively through
        /// ToUpper, and writes the outcome onto both objects. Matched keys get each other's value
        /// in ValueBkp and each other in KeyBackupRef. A value that differs after trimming, or a
        /// backup section or key with no match in the target, sets ConfigBkpContentIsDifferent on
        /// both files. Does nothing if either argument is null.
        /// </summary>
        private void CompareConfigFilesScanBackup(ConfigJsonData ConfigTarget, ConfigJsonData ConfigBkp)
        {
            if (ConfigBkp == null) return;
            
            if (ConfigTarget != null)
            {
                ConfigTarget.ConfigBackupRef = ConfigBkp;
                ConfigBkp.ConfigBackupRef = ConfigTarget;

                if (ConfigTarget.Sections.Count != ConfigBkp.Sections.Count)
                {
                    ConfigTarget.ConfigBkpNumberOfSectionsIsDifferent = true;
                    ConfigBkp.ConfigBkpNumberOfSectionsIsDifferent = true;
                }

                ConfigJsonSectionData SectionTarget;

                //
                // Foreach section in backup config dir
                //
                foreach (ConfigJsonSectionData SectionBkp in ConfigBkp.Sections)
                {
                    //
                    // Retrieve the corrisponding section in target config dir
                    //
                    SectionTarget = ConfigTarget.Sections.FirstOrDefault(c => c.SectionName.ToUpper() == SectionBkp.SectionName.ToUpper());
                    if (SectionTarget != null)
                    {
                        // A key count mismatch flags the target section and the target file only,
                        // and stores the other side's count crosswise: 3 keys in the target and 5
                        // in the backup give SectionTarget.KeysBkpNum 5 and SectionBkp.KeysBkpNum
                        // 3.
                        if (SectionTarget.Keys.Count != SectionBkp.Keys.Count)
                        {
                            SectionTarget.SectionBkpNumberOfKeysIsDifferent = true;
                            ConfigTarget.ConfigBkpNumberOfKeysIsDifferent = true;
                            SectionTarget.KeysBkpNum = SectionBkp.Keys.Count;
                            SectionBkp.KeysBkpNum = SectionTarget.Keys.Count; 
                        }

                        //
                        // Foreach key in section of Backup config dir 
                        //
                        foreach (ConfigJsonKeyData KeyBkp in SectionBkp.Keys)
                        {
                            //
                            // Make a key comparing  between MainCongig[SectionName][KeyName] == Config_BACKUP[SectionName][KeyName]? 
                            //
                            ConfigJsonKeyData KeyTarget = SectionTarget.Keys.FirstOrDefault(k => k.KeyName.ToUpper() == KeyBkp.KeyName.ToUpper());
                            // Key names are full paths such as S.A.B, so this match also compares
                            // the section part, ignoring case.
                            if (KeyTarget != null)
                            {
                                // Values and references are cross-linked for every matched key,
                                // equal or not, so each side can reach its counterpart.
                                KeyBkp.ValueBkp = KeyTarget.Value;
                                KeyTarget.ValueBkp = KeyBkp.Value;
                                KeyTarget.KeyBackupRef = KeyBkp;
                                KeyBkp.KeyBackupRef = KeyTarget;

                                // Surrounding whitespace is ignored, so "a " and "a" count as
                                // equal.
                                if (KeyBkp.Value.Trim() != KeyTarget.Value.Trim())
                                {
                                    KeyTarget.ValueBkp = KeyBkp.Value;
                                    KeyBkp.ValueBkp = KeyTarget.Value;

                                    ConfigTarget.ConfigBkpContentIsDifferent = true;
                                    ConfigBkp.ConfigBkpContentIsDifferent = true;
                                }
                            }
                            else
                            {
                                // key not found in some files...
                                KeyBkp.KeyBkpNotPresent = true;
                                // A backup key with no target counterpart is flagged on the backup
                                // key itself, since the target has no key to mark.
                                ConfigTarget.ConfigBkpContentIsDifferent = true;
                                ConfigBkp.ConfigBkpContentIsDifferent = true;
                            }
                        }

                    }
                    else
                    {
                        // An unmatched backup section is flagged as a whole; its keys are not
                        // marked one by one here.
                        SectionBkp.SectionBkpNotPresent = true;
                        ConfigTarget.ConfigBkpContentIsDifferent = true;
                        ConfigBkp.ConfigBkpContentIsDifferent = true;
                    }
                } // foreach (ConfigJsonSectionData SectionBkp in ConfigBkp.Sections)
            }
        }

        /// <summary>
        /// Marks what exists only in the target: keys absent from the matching backup section, and
        /// whole sections absent from the backup together with all their keys. Each such case also
        /// sets ConfigBkpContentIsDifferent on both files. Matched keys are left alone here,
        /// because CompareConfigFilesScanBackup sets their values and references. Does nothing if
        /// either side is null.
        /// </summary>
        private void CompareConfigFilesScanTarget(ConfigJsonData ConfigTarget, ConfigJsonData ConfigBackup)
        {
            if (ConfigTarget == null) return;

            if (ConfigBackup != null)
            {
                ConfigJsonSectionData SectionBkp;

                //
                // Foreach section in target config dir
                //
                foreach (ConfigJsonSectionData sectionTarget in ConfigTarget.Sections)
                {
                    //
                    // Retrieve the corrisponding section in backup config dir
                    //
                    SectionBkp = ConfigBackup.Sections.FirstOrDefault(ii => ii.SectionName.ToUpper() == sectionTarget.SectionName.ToUpper());
                    if (SectionBkp != null)
                    {
                        //
                        // Foreach key in section of Target config dir 
                        //
                        foreach (ConfigJsonKeyData keyTarget in sectionTarget.Keys)
                        {
                            //
                            // Make a key comparing  between MainCongig[SectionName][KeyName] == Config_Target[SectionName][KeyName]? 
                            //
                            ConfigJsonKeyData KeyBkp = SectionBkp.Keys.FirstOrDefault(ii => ii.KeyName.ToUpper() == keyTarget.KeyName.ToUpper());
                            if (KeyBkp != null)
                            {

                            }
                            else
                            {
                                // key not found in some files...
                                keyTarget.KeyBkpNotPresent = true;
                                ConfigTarget.ConfigBkpContentIsDifferent = true;
                                ConfigBackup.ConfigBkpContentIsDifferent = true;
                            }
                        }
                    }
                    else
                    {
                        sectionTarget.SectionBkpNotPresent = true;
                        ConfigTarget.ConfigBkpContentIsDifferent = true;
                        ConfigBackup.ConfigBkpContentIsDifferent = true;
                        foreach (ConfigJsonKeyData keyTarget in sectionTarget.Keys)
                        {
                            keyTarget.KeyBkpNotPresent = true;
                        }
                    }
                } // foreach (ConfigJsonSectionData sectionTarget in ConfigTarget.Sections)
            }
        }

        public FileConfigJsonDataCompareResults Compare(string strPathTargetDirectory, string strPathBackupDirectory)
        {
            return Compare(strPathTargetDirectory, strPathBackupDirectory, "*.json");
        }

        /// <summary>
        /// Scans both directories, pairs the files and runs the section and key comparison on each
        /// pair. Two files pair when their names match and GetRelativePath against each side's own
        /// root is equal, both compared ignoring case. Backup files without a pair are marked
        /// ConfigBkpNotPresent and collected in ListFileOnlyInBackupDirectory. Target files without
        /// a pair are marked together with all their sections and keys.
        /// </summary>
        public FileConfigJsonDataCompareResults Compare(string strPathTargetDirectory, string strPathBackupDirectory, string strSearchPattern)
        {

            FileConfigJsonDataCompareResults ResultsConfigs = new FileConfigJsonDataCompareResults();

            if (strSearchPattern == null || strSearchPattern == string.Empty)
            {
                strSearchPattern = "*.json";
            }

            // Checked before taking the lock, so a caller that finds the flag set gets null at
            // once rather than waiting for the running Compare.
            if (_bInCompare) return null;

            lock (_oLockCompare)
            {
                try
                {

                    // Cleared in the finally block, so an exception during the scan does not leave
                    // every later Compare returning null.
                    _bInCompare = true;

                    //
                    // Get the list of all config file in two directory
                    //

                    if (strPathTargetDirectory != string.Empty && Directory.Exists(strPathTargetDirectory))
                    {
                        ResultsConfigs.strTargetDirectory = strPathTargetDirectory;
                        FireConfigParserNotifyGuiEvent(string.Format("Target Dir: {0}", strPathTargetDirectory),
                            FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus.Normal);
                        // Unparseable files go to the bad-format list instead of throwing. A side
                        // whose path is empty, null or missing is skipped (Directory.Exists(null)
                        // is false), and its lists stay as the result object created them.
                        ResultsConfigs.ListFileTargetDirectory = GetListOfFileConfig(strPathTargetDirectory,
                            ref ResultsConfigs.ListFileTargetBadConfigFormat, strSearchPattern);
                    }

                    if (strPathBackupDirectory != string.Empty && Directory.Exists(strPathBackupDirectory))
                    {
                        ResultsConfigs.strBackupDirectory = strPathBackupDirectory;
                        FireConfigParserNotifyGuiEvent(string.Format("Backup Dir: {0}", strPathBackupDirectory),
                            FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus.Normal);
                        ResultsConfigs.ListFileBackupDirectory = GetListOfFileConfig(strPathBackupDirectory,
                            ref ResultsConfigs.ListFileBackupBadConfigFormat, strSearchPattern);
                    }

                    // Pairing runs only when both file lists exist. The backup-only list built
                    // afterwards depends on the ConfigBkpNotPresent flags set in the first loop
                    // below.
                    if (ResultsConfigs.ListFileTargetDirectory != null && ResultsConfigs.ListFileBackupDirectory != null)
                    {

                        //
                        // Copy data from backup to data from the target
                        //
                        foreach (ConfigJsonData ConfigBkp in ResultsConfigs.ListFileBackupDirectory)
                        {
                            // Each pairing has its own try block, so an exception is reported as
                            // an Error notification and the remaining files are still paired.
                            try
                            {
                                // FirstOrDefault is used, so if two files compare equal ignoring
                                // case, only the first of them is paired.
                                ConfigJsonData ConfigTarget = ResultsConfigs.ListFileTargetDirectory.FirstOrDefault(
                                    ii => ii.strFileConfigName.ToUpper() == ConfigBkp.strFileConfigName.ToUpper()
                                            && ii.GetRelativePath(strPathTargetDirectory).ToUpper() ==
                                                ConfigBkp.GetRelativePath(strPathBackupDirectory).ToUpper());
                                if (ConfigTarget != null)
                                {
                                    CompareConfigFilesScanBackup(ConfigTarget, ConfigBkp);
                                }
                                else
                                {
                                    // backup config file not found in target directory
                                    ConfigBkp.ConfigBkpNotPresent = true;
                                    // The unmatched backup file keeps no link to any target, and
                                    // its sections and keys are not marked.
                                    ConfigBkp.ConfigBackupRef = null;
                                }
                            }
                            catch (Exception e)
                            {
                                FireConfigParserNotifyGuiEvent(string.Format("###ERROR: File Config Parser - {0}", e.Message),
                                    FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus.Error);
                            }
                        }

                        //
                        // Copy data from target to data for the backup directory 
                        //
                        foreach (ConfigJsonData ConfigTarget in ResultsConfigs.ListFileTargetDirectory)
                        {
                            try
                            {
                                ConfigJsonData ConfigBkp = ResultsConfigs.ListFileBackupDirectory.FirstOrDefault(
                                    ii => ii.strFileConfigName.ToUpper() == ConfigTarget.strFileConfigName.ToUpper()
                                        && ii.GetRelativePath(strPathBackupDirectory).ToUpper() ==
                                            ConfigTarget.GetRelativePath(strPathTargetDirectory).ToUpper());
                                if (ConfigBkp != null)
                                {
                                    // For a pair that the first loop also matched,
                                    // CompareConfigFilesScanBackup has already set values and
                                    // links; this call adds only the target-only marks.
                                    CompareConfigFilesScanTarget(ConfigTarget, ConfigBkp);
                                }
                                else
                                {
                                    // target config file not found in backup directory
                                    ConfigTarget.ConfigBkpNotPresent = true;
                                    ConfigTarget.ConfigBackupRef = null;
                                    // Every section and key of an unpaired target file is marked
                                    // absent as well, unlike an unpaired backup file.
                                    foreach (ConfigJsonSectionData sectionTarget in ConfigTarget.Sections)
                                    {
                                        sectionTarget.SectionBkpNotPresent = true;
                                        foreach (ConfigJsonKeyData keyTarget in sectionTarget.Keys)
                                        {
                                            keyTarget.KeyBkpNotPresent = true;
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                FireConfigParserNotifyGuiEvent(string.Format("###ERROR: File Config Parser - {0}", e.Message),
                                    FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus.Error);
                            }
                        }
                    } // if (ResultsConfigs.ListFileBackupDirectory != null)


                    //
                    // Get the list of config files only in backup directory
                    //
                    ResultsConfigs.ListFileOnlyInBackupDirectory = new List<ConfigJsonData>();
                    if (ResultsConfigs.ListFileBackupDirectory != null)
                    {
                        foreach (ConfigJsonData ConfigBkp in ResultsConfigs.ListFileBackupDirectory)
                        {
                            if (ConfigBkp.ConfigBkpNotPresent)
                            {
                                ResultsConfigs.ListFileOnlyInBackupDirectory.Add(ConfigBkp);
                            }
                        }
                    }
                }
                finally
                {
                    _bInCompare = false;
                }
            }

            return ResultsConfigs;
        }
        #endregion Methods
    } // FileConfigJsonDataParser
}
