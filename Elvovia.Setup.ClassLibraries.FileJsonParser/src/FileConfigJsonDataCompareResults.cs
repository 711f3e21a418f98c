/*
 * Collects what a comparison found and carries out the backup-to-target write step. Other code
 * fills the public fields and sets the difference flags on the files, sections and keys before
 * CopyBackupDirDataToTargetDirData runs; that method only reads those flags, so calling it on data
 * that has not been compared logs nothing and writes nothing. Log and FireNotifyLogString send
 * every message through NotifyLogEvent, and GetStringInfo turns the directory paths and list sizes
 * into a short text report.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Elvovia.Setup.ClassLibraries.FileJsonParser
{
    /// <summary>
    /// Holds the outcome of one comparison: the parsed files found on each side, the paths that
    /// failed to parse and the keys rewritten by CopyBackupDirDataToTargetDirData.
    /// </summary>
    public class FileConfigJsonDataCompareResults
    {
        #region NotifyLogEvent

        // Declare event to export notification
        public event NotifyConfigLogEventHandler NotifyLogEvent;
       
        #endregion // NotifyLogEvent

        public string strTargetDirectory;
        public string strBackupDirectory;
        public List<ConfigJsonData> ListFileTargetDirectory;
        public List<ConfigJsonData> ListFileBackupDirectory;
        public List<ConfigJsonData> ListFileOnlyInBackupDirectory;
        public List<string> ListFileTargetBadConfigFormat;
        public List<string> ListFileBackupBadConfigFormat;
        /// <summary>
        /// Only keys whose write reported success are added, so this list can be shorter than the
        /// number of differences logged.
        /// </summary>
        public List<ConfigJsonKeyData> ListKeyTargetModifiedWithCopyBackupDirDataToTargetDirData;

        public FileConfigJsonDataCompareResults()
        {
            strTargetDirectory = string.Empty;
            strBackupDirectory = string.Empty;
            ListFileTargetDirectory = new List<ConfigJsonData>();
            ListFileBackupDirectory = new List<ConfigJsonData>();
            // Left null, unlike the other lists, until a comparison assigns it, so any reader of
            // this field must handle null.
            ListFileOnlyInBackupDirectory = null;
            ListFileTargetBadConfigFormat = new List<string>();
            ListFileBackupBadConfigFormat = new List<string>();
            ListKeyTargetModifiedWithCopyBackupDirDataToTargetDirData = new List<ConfigJsonKeyData>();
        }

        public void Log(string strLog)
        {
            FireNotifyLogString(strLog);
        }

        public string GetStringInfo()
        {
            StringBuilder strbuilder = new StringBuilder();
            
            // The added Environment.NewLine plus AppendLine's own line break put a blank line
            // between the title and the dashed rule.
            strbuilder.AppendLine("Config Files Comparing information" + Environment.NewLine);
            strbuilder.AppendLine("----------------------------------------");
            strbuilder.AppendLine(string.Format("Target Config Directory: {0}", strTargetDirectory));
            strbuilder.AppendLine(string.Format("Backup Config Directory: {0}", strBackupDirectory));
            // The count comes from the list as it is now, so the report reflects the latest
            // contents rather than a snapshot taken at comparison time.
            strbuilder.AppendLine(string.Format("Target Directory Number of Config Files: {0}", 
                ListFileTargetDirectory.Count()));
            strbuilder.AppendLine(string.Format("Target Directory Number of Bad Format Config Files: {0}", 
                ListFileTargetBadConfigFormat.Count()));
            strbuilder.AppendLine(string.Format("Backup Directory Number of Config Files: {0}",
                ListFileBackupDirectory.Count()));
            strbuilder.AppendLine(string.Format("Backup Directory Number of Bad Format Config Files: {0}", 
                ListFileBackupBadConfigFormat.Count()));
            strbuilder.AppendLine("----------------------------------------");
            
            return strbuilder.ToString();
        }

        public void FireNotifyLogString(string strLog)
        {
            // With no handler attached, the message is dropped and nothing is reported anywhere.
            if (NotifyLogEvent != null)
            {
                // Notify log event with parameters
                NotifyConfigLogEventArgs notifyLogEvent = new NotifyConfigLogEventArgs(strLog);
                NotifyLogEvent(this, notifyLogEvent);
            }
        }

        /// <summary>
        /// Writes each differing backup value into its target file. Only keys present on both sides
        /// are written; sections or keys missing from the backup are skipped. Returns false if any
        /// exception stops the loop, and writes done before the failure are not undone.
        /// </summary>
        public bool CopyBackupDirDataToTargetDirData()
        {
            // Stays true unless the catch block runs; a write that returns false does not change
            // it.
            bool bRet = true;
            
            this.Log("Compare Backup and Target directory");
            
            try
            {
                // Backup-only files are not in this list, so they are never written back.
                foreach (ConfigJsonData ConfigTarget in ListFileTargetDirectory)
                {
                    // A target file without a backup counterpart is only logged, never written.
                    if (ConfigTarget.ConfigBkpNotPresent)
                    {
                        this.Log(string.Format("Config file in backup directory not found - Path Target: {0}", ConfigTarget.strFileConfigFullPath));
                    }
                    else
                    {
                        // The section and key count checks only produce log lines; they do not
                        // stop or change the key-by-key write below.
                        if (ConfigTarget.ConfigBkpNumberOfSectionsIsDifferent)
                        {
                            this.Log(string.Format("Config file in backup directory has a sections number different - Path: {0}", ConfigTarget.strFileConfigFullPath));
                        }
                        if (ConfigTarget.ConfigBkpNumberOfKeysIsDifferent)
                        {
                            this.Log(string.Format("Config file in backup directory has a keys number different - Path: {0}", ConfigTarget.strFileConfigFullPath));
                        }

                        // Only files flagged as having different content are walked key by key; a
                        // file that matched fully produces no per-key work.
                        if (ConfigTarget.ConfigBkpContentIsDifferent)
                        {
                            this.Log(string.Format("Config file in backup directory has different values - Path: {0}", ConfigTarget.strFileConfigFullPath));
                            // Restarts for each file, so numbering in the log begins at 1 per
                            // file, e.g. "1) Section: Db Key: Db.Port Backup value: 5432 Target
                            // value: 5433".
                            int iNumberOfDiff = 0;
                            foreach (ConfigJsonSectionData SectionTarget in ConfigTarget.Sections)
                            {
                                // Sections that have no backup counterpart are skipped whole,
                                // since none of their keys has a backup value to copy.
                                if (!SectionTarget.SectionBkpNotPresent)
                                {
                                    foreach (ConfigJsonKeyData keyTarget in SectionTarget.Keys)
                                    {
                                        // Both checks are needed: KeyBkpNotPresent keys never had
                                        // ValueBkp set by the comparison.
                                        if ((!keyTarget.KeyBkpNotPresent) && (keyTarget.ValueBkpIsDifferent))
                                        {
                                            iNumberOfDiff++;
                                            this.Log(string.Format("{0}) Section: {1} Key: {2} Backup value: {3} Target value: {4}",
                                                iNumberOfDiff,
                                                SectionTarget.SectionName,
                                                keyTarget.KeyName,
                                                keyTarget.ValueBkp,
                                                keyTarget.Value));
                                            // The key's backup value is passed ahead of its
                                            // current target value, together with the target file,
                                            // section and an empty string. Only a true result adds
                                            // the key to the modified list.
                                            bool bCopied = keyTarget.ConfigWriteValueStringEx(
                                                ConfigTarget.strFileConfigFullPath,
                                                ConfigTarget,
                                                SectionTarget,
                                                keyTarget.ValueBkp,
                                                keyTarget.Value,
                                                string.Empty);
                                            if (bCopied)
                                            {
                                                // The key's owning file reference is set to the
                                                // target file so that entries in the modified-key
                                                // list report the target path.
                                                keyTarget.SectionRef.FileConfigRef.strFileConfigFullPath = ConfigTarget.strFileConfigFullPath;
                                                keyTarget.SectionRef.FileConfigRef.strFileConfigName = ConfigTarget.strFileConfigName;
                                                keyTarget.SectionRef.FileConfigRef.strFilePath = ConfigTarget.strFilePath;

                                                // The same key object is added, not a copy, so later
                                                // changes to it show up in this list.
                                                ListKeyTargetModifiedWithCopyBackupDirDataToTargetDirData.Add(keyTarget);
                                            }
                                        }
                                    }
                                } //if (!SectionTarget.SectionBkpNotPresent)
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // One exception ends the whole loop, so files after the failing one are not
                // processed in this call.
                bRet = false;
                // Only the exception message is logged; the exception type and stack trace are
                // discarded.
                this.Log(string.Format("###ERROR: copying backup config data - Error Details: {0}", e.Message));
            }
            return bRet;
        }
    }


}
