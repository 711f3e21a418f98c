/*
 * A desktop form compares JSON configuration files in a target directory tree against a backup
 * tree and shows the results in three list views. A run goes Compare → DirsOk, which commits the
 * text-box paths and saves the current selection → optional WriteConfigFile → Start_ThreadCompare.
 * The BackgroundWorker then calls FileConfigJsonDataParser.Compare and stores its output in
 * _resCompare. bw_RunWorkerCompleted then restores the selection on the form's thread and calls
 * Populate. Parser notifications are marshalled to the form's thread and appended to the colored
 * log window. Form_Main_Load must run before any run starts, because it creates the worker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;

using Elvovia.Setup.ClassLibraries.FileJsonParser;

using FileJsonParser.App.Properties;

namespace FileJsonParser.App
{
    public partial class Form_Main : Form
    {
        #region Private Variables

        /// <summary>
        /// Mirrors cbCheckModifications. It decides whether the backup path reaches the parser,
        /// whether file and key rows get status icons and colors, and whether the key list has a
        /// Backup column.
        /// </summary>
        private bool _bCheckForModifications;
        /// <summary>
        /// Mirrors cbShowOnlyModified. PopulateFileList honours it only while checking is on, but
        /// Populate uses it to choose the first file whatever the checking flag.
        /// </summary>
        private bool _bShowOnlyModified;

        /// <summary>
        /// Paths the worker reads and WriteConfigFile saves. The browse buttons only change the
        /// text boxes, and DirsOk copies the text into these fields just before a run.
        /// </summary>
        private string _strPathTargetDirectory;
        private string _strPathBackupDirectory;

        /// <summary>
        /// Null until the first run completes. The worker thread writes it, and the completed
        /// handler, the populate methods and btnAlignTarget read it on the form's thread.
        /// </summary>
        private FileConfigJsonDataCompareResults _resCompare;

        /// <summary>
        /// The live selection, set by the two list views' selection handlers. DirsOk clears it
        /// before every run.
        /// </summary>
        private ConfigJsonData _selectedFileConfig;
        private ConfigJsonKeyData _selectedConfigKeyData;

        /// <summary>
        /// Copies of the selection taken by DirsOk before a run. A run builds new result objects,
        /// so the completed handler uses these to find the matching file and key again.
        /// </summary>
        private ConfigJsonData _selectedFileConfigMem;
        private ConfigJsonKeyData _selectedConfigKeyDataMem;

        /// <summary>
        /// When set, every run that passes DirsOk writes both paths back to the application config
        /// file.
        /// </summary>
        private bool _bSaveSettings;

        /// <summary>
        /// Created in Form_Main_Load, so Compare and Start_ThreadCompare rely on Load having run.
        /// </summary>
        private BackgroundWorker _workerThread;

        #endregion
        #region Constructor


        /// <summary>
        /// InitializeComponent has already wired the CheckedChanged handlers. Setting
        /// cbSettingsSave to true therefore raises its handler, while setting the other two to
        /// their default false raises nothing. The field assignments below set the same values
        /// directly either way.
        /// </summary>
        public Form_Main()
        {
            InitializeComponent();
            _resCompare = null;

            // The show-only-modified box stays disabled until checking is turned on. CheckControls
            // keeps it in step after that.
            cbShowOnlyModified.Enabled = false;
            tbBackupDirectory.Enabled = true;
            btnBrowseBackupDirectory.Enabled = true;

            cbSettingsSave.Checked = true;
            cbCheckModifications.Checked = false;
            cbShowOnlyModified.Checked = false;

            _strPathTargetDirectory = string.Empty;
            _strPathBackupDirectory = string.Empty;
            _bCheckForModifications = false;
            _bShowOnlyModified = false;
            _bSaveSettings = true;

            _selectedFileConfig = null;
            _selectedConfigKeyData = null;

            _selectedFileConfigMem = null;
            _selectedConfigKeyDataMem = null;
        }

        #endregion
        #region Form_Main Load Event Handler


        private void Form_Main_Load(object sender, EventArgs e)
        {
            // Both file lists get their columns only here. Their init methods add columns on every
            // call, so calling them again would duplicate the columns.
            InitFileList();
            InitFileOnlyInBackupDirList();

            // A Resize before Load has already added the key columns.
            listViewKeys.Clear();
            InitKeyList();

            // Reading the config must come before the text boxes are filled, so that the saved
            // paths appear in them. Assigning the text raises TextChanged, which runs
            // CheckControls.
            ReadConfigFile();

            tbTargetDirectory.Text = _strPathTargetDirectory;
            tbBackupDirectory.Text = _strPathBackupDirectory;

            // Called again for the case where the text did not change, such as an empty path,
            // which raises no TextChanged.
            CheckControls();

            // *** Worker thread components Init
            _workerThread = new BackgroundWorker();
            // No progress is reported, so the ProgressChanged handler below is empty.
            _workerThread.DoWork += new DoWorkEventHandler(bw_DoWork);
            _workerThread.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            _workerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

        }


        /// <summary>
        /// Callers have already disabled the button. If the worker is busy, nothing starts and the
        /// button keeps the state the caller gave it.
        /// </summary>
        public void Start_ThreadCompare()
        {
            if (!_workerThread.IsBusy)
            {
                btnParseCompare.Enabled = false;
                // The filter is read here, on the form's thread, and handed to the worker.
                _workerThread.RunWorkerAsync(tbCompareFilter.Text);
            }
        }

        /// <summary>
        /// The parser raises this on the worker thread, where InvokeRequired is true. BeginInvoke
        /// queues UpdateGuiInfo on the form's thread without blocking the worker.
        /// </summary>
        private void HandleNotifyGuiEvent(object sender, FileConfiJsonParserNotifyGuiEventArgs a)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateGuiInfoInvoker(UpdateGuiInfo), new object[] { a });
            }
            else
            {
                UpdateGuiInfo(a);
            }
        }

        public delegate void UpdateGuiInfoInvoker(FileConfiJsonParserNotifyGuiEventArgs actionInfo);
        /// <summary>
        /// Each parser status maps to the log message type of the same name. A status outside the
        /// four cases logs nothing.
        /// </summary>
        private void UpdateGuiInfo(FileConfiJsonParserNotifyGuiEventArgs actionInfo)
        {
            switch (actionInfo.enStatus)
            {
                case FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus.Info:
                    LogWindowTrace(LogWindowMsgType.Info, actionInfo.StatusMessage);
                    break;

                case FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus.Normal:
                    LogWindowTrace(LogWindowMsgType.Normal, actionInfo.StatusMessage);
                    break;

                case FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus.Warning:
                    LogWindowTrace(LogWindowMsgType.Warning, actionInfo.StatusMessage);
                    break;

                case FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus.Error:
                    LogWindowTrace(LogWindowMsgType.Error, actionInfo.StatusMessage);
                    break;

            }
        }

        /// <summary>
        /// The integer values index LogWindowMsgTypeColor, so the order here and the order of that
        /// array must match.
        /// </summary>
        public enum LogWindowMsgType
        {
            Info = 0,
            Normal = 1,
            Warning = 2,
            Error = 3
        }

        /// <summary>
        /// Colors by message type: Info is blue, Normal black, Warning orange and Error red.
        /// </summary>
        private Color[] LogWindowMsgTypeColor = { Color.Blue, Color.Black, Color.Orange, Color.Red };

        /// <summary>
        /// Moving the caret to the end before setting SelectionColor makes the appended text take
        /// that color and leaves earlier lines as they were. It touches the control directly, so it
        /// must run on the form's thread. Any exception is swallowed, so a failed log line is lost
        /// without notice.
        /// </summary>
        private void LogWindowTrace(LogWindowMsgType msgtype, string msg)
        {
            try
            {
                msg = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff ") + msg;

                rtbLogWindow.SelectionStart = rtbLogWindow.TextLength;
                rtbLogWindow.SelectionColor = LogWindowMsgTypeColor[(int)msgtype];
                rtbLogWindow.AppendText(msg + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        #endregion


        /// <summary>
        /// Runs on the worker thread. It reads field values and the filter passed as its argument,
        /// and leaves its output in _resCompare for the completed handler.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // get the Worker
            BackgroundWorker worker = sender as BackgroundWorker;

            // If cancellation was requested before the work starts, e.Cancel marks the run
            // cancelled. The completed handler then skips the repopulation.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                // A new parser is created for each run, with the handler attached to that
                // instance, so subscriptions do not pile up across runs.
                FileConfigJsonDataParser parser = new FileConfigJsonDataParser();
                parser.NotifyGuiEvent += new FileConfigParserNotifyGuiEventHandler(HandleNotifyGuiEvent);

                // These fields were set on the form's thread by DirsOk before RunWorkerAsync. With
                // checking off, an empty string is passed in place of the backup path.
                string strBackupDir = _strPathBackupDirectory;
                if (!_bCheckForModifications)
                    strBackupDir = string.Empty;

                // IndexOf here is case-sensitive. "*.json" and "app*.json" pass through unchanged,
                // while "*.xml" and "*.JSON" both become "*json".
                string strFilter = (string)e.Argument;
                if (strFilter.IndexOf(".json") == -1)
                    strFilter = "*json";

                // An exception thrown by Compare is captured by BackgroundWorker and arrives as
                // e.Error in the completed handler.
                _resCompare = parser.Compare(_strPathTargetDirectory, strBackupDir, strFilter);
                // A null result is replaced with an empty results object, so the completed handler
                // and Populate can dereference _resCompare.
                if (_resCompare == null)
                    _resCompare = new FileConfigJsonDataCompareResults();
            }
        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The selection is restored and the views repainted only when the run was not
            // cancelled and raised no error. An error is shown in the log window, and the button
            // and image come back whatever the outcome.
            if (!e.Cancelled && e.Error == null)
            {
                // Paths are compared after ToUpper, so "C:\Cfg\a.json" matches "c:\cfg\A.JSON".
                // When nothing matches, or nothing was remembered, the selection stays null and
                // Populate picks a default file.
                if (_selectedFileConfigMem != null)
                    _selectedFileConfig = _resCompare.ListFileTargetDirectory.FirstOrDefault<ConfigJsonData>(ii => ii.strFileConfigFullPath.ToUpper() == _selectedFileConfigMem.strFileConfigFullPath.ToUpper());

                // The section name must match exactly, unlike the key name. A remembered key with
                // no SectionRef is not restored.
                if (_selectedFileConfig != null && _selectedConfigKeyDataMem != null)
                {
                    // The key is looked up by name, ignoring case, in the new file's section that
                    // bears the name of the remembered key's section.
                    if (_selectedConfigKeyDataMem.SectionRef != null)
                        _selectedConfigKeyData = _selectedFileConfig.Sections.Where(s => s.SectionName == _selectedConfigKeyDataMem.SectionRef.SectionName).SelectMany(s => s.Keys).FirstOrDefault<ConfigJsonKeyData>(ii => ii.KeyName.ToUpper() == _selectedConfigKeyDataMem.KeyName.ToUpper());
                }

                // The restored key is only stored in the field; Populate does not highlight it in
                // the key list.
                Populate();

                // Blocks the form's thread for one second while the wait image is still shown. The
                // button and image are restored only after it.
                Thread.Sleep(1000);
            }
            else if (e.Error != null)
            {
                LogWindowTrace(LogWindowMsgType.Error, string.Format("###ERROR: {0}", e.Error.Message));
            }
            btnParseCompare.Enabled = true;
            pictureBox.Image = Resources.FileJsonParserImage;
        }

        /// <summary>
        /// A missing appSettings key yields null and leaves the field as the constructor set it.
        /// Errors go to the file log, not the log window.
        /// </summary>
        private void ReadConfigFile()
        {
            try
            {
                string strTargetDirectory = ConfigurationManager.AppSettings["TargetDirectory"];
                string strBackupDirectory = ConfigurationManager.AppSettings["BackupDirectory"];

                if (strTargetDirectory != null)
                {
                    _strPathTargetDirectory = strTargetDirectory;
                }
                if (strBackupDirectory != null)
                {
                    _strPathBackupDirectory = strBackupDirectory;
                }
            }

            catch (Exception)
            {
                Log("###ERROR: Configuration not present - check .config file");
            }
        }

        /// <summary>
        /// Both keys must already exist in appSettings. For an absent key the indexer returns null,
        /// the assignment throws, and the catch logs it to file, so nothing is saved.
        /// </summary>
        private void WriteConfigFile()
        {
            try
            {
                Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                configuration.AppSettings.Settings["TargetDirectory"].Value = _strPathTargetDirectory;
                configuration.AppSettings.Settings["BackupDirectory"].Value = _strPathBackupDirectory;

                // Modified mode writes back only the settings that changed.
                configuration.Save(ConfigurationSaveMode.Modified);

                // Makes the next AppSettings read load the saved values from disk instead of the
                // cached section.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception ex)
            {
                Log(string.Format("Error saving the config file {0}", ex.Message));
            }
        }

        /// <summary>
        /// Appends to a file beside the assembly whose name starts with the date in yyyyMMdd_ form,
        /// so a new file begins each day. Every failure is swallowed.
        /// </summary>
        public void Log(string strLog)
        {
            try
            {
                //Adjust path a seconda delle necessità
                string strCurrPath = Assembly.GetAssembly(this.GetType()).Location;
                string strPath = Path.GetDirectoryName(strCurrPath);

                string stryyyyMMdd_ = System.DateTime.Now.ToString("yyyyMMdd_");

                TextWriter log = new StreamWriter(strPath + @"\" + stryyyyMMdd_ + "TestIniParser.log", true);

                string strDate = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff ");
                log.WriteLine(strDate + strLog);
                log.Close();
            }
            catch (Exception)
            {
            }
        }


        #region FileViewer.App.Form_Main.FileList managment
        /// <summary>
        /// The icon column is fixed and the name column takes the remaining width. At the designer
        /// width of 310 that gives 310 - 20 - 25 = 265.
        /// </summary>
        private void InitFileList()
        {
            // file viewer settings        
            listViewFileConfig.View = View.Details;
            listViewFileConfig.GridLines = true;
            listViewFileConfig.FullRowSelect = true;
            listViewFileConfig.MultiSelect = false;

            // file stype view
            int iIconWidth = 20;
            int iMargin = 25;
            listViewFileConfig.Columns.Add("", iIconWidth);
            listViewFileConfig.Columns.Add("File Name", (listViewFileConfig.Size.Width - iIconWidth - iMargin));

            // load images
            System.Drawing.Image imgNone = Properties.Resources.NoCheck.ToBitmap();
            System.Drawing.Image imgEqual = Properties.Resources.Equal.ToBitmap();
            System.Drawing.Image imgPlus = Properties.Resources.Plus.ToBitmap();
            System.Drawing.Image imgDiff = Properties.Resources.Different.ToBitmap();
            System.Drawing.Image imgValuesDiff = Properties.Resources.ValuesDiff.ToBitmap();

            // build image list
            ImageList imgList = new ImageList();
            // The order of these images sets the ImageIndex values PopulateFileList uses: 0
            // unchecked, 1 equal, 2 missing backup, 3 count differs, 4 content differs.
            imgList.Images.Add(imgNone);
            imgList.Images.Add(imgEqual);
            imgList.Images.Add(imgPlus);
            imgList.Images.Add(imgDiff);
            imgList.Images.Add(imgValuesDiff);

            // attribut to list control
            listViewFileConfig.SmallImageList = imgList;

        }

        /// <summary>
        /// Called only from Populate, after a selection has been chosen. A null target list returns
        /// before the list is touched.
        /// </summary>
        private void PopulateFileList()
        {
            if (_resCompare.ListFileTargetDirectory == null)
                return;

            if (_selectedFileConfig != null)
            {
                tbSelectedFileConfig.Text = _selectedFileConfig.strFileConfigName;
                tbSubdir.Text = _selectedFileConfig.GetRelativePath(_strPathTargetDirectory);
            }

            // Old rows are cleared here, after the null check, so a null list leaves the previous
            // rows in place.
            listViewFileConfig.Items.Clear();
            foreach (ConfigJsonData res in _resCompare.ListFileTargetDirectory)
            {
                string strFileName = Path.GetFileName(res.strFileConfigFullPath);

                ListViewItem item = new ListViewItem();
                item.Tag = res;
                item.ImageIndex = 0;

                // check modifications
                if (_bCheckForModifications)
                {
                    // check if different and in case color the item
                    if (res.ConfigBkpNotPresent)
                    {
                        item.ForeColor = Color.Violet;
                        item.ImageIndex = 2;
                    }
                    else if (res.ConfigBkpNumberOfSectionsIsDifferent || res.ConfigBkpNumberOfKeysIsDifferent)
                    {
                        item.ForeColor = Color.Red;
                        item.ImageIndex = 3;
                    }
                    else if (res.ConfigBkpContentIsDifferent)
                    {
                        item.ForeColor = Color.Blue;
                        item.ImageIndex = 4;
                    }
                    else
                    {
                        item.ImageIndex = 1;
                    }
                }

                // data representation
                ListViewItem.ListViewSubItem subitem1 = new ListViewItem.ListViewSubItem();
                subitem1.Text = strFileName;
                item.SubItems.Add(subitem1);

                // add item
                if (_bCheckForModifications)
                {
                    // With show-only-modified on, files that match their backup are skipped. Such
                    // a file is also never chosen as the default selection by Populate.
                    if (_bShowOnlyModified)
                    {
                        if (res.ConfigBkpNotPresent || res.ConfigBkpNumberOfSectionsIsDifferent || res.ConfigBkpNumberOfKeysIsDifferent || res.ConfigBkpContentIsDifferent)
                        {
                            listViewFileConfig.Items.Add(item);
                        }
                    }
                    else
                    {
                        listViewFileConfig.Items.Add(item);
                    }
                }
                else
                    listViewFileConfig.Items.Add(item);

            }

        }

        #endregion


        #region FileViewer.App.Form_Main.KeyList management

        /// <summary>
        /// Adds columns on every call, so each caller (Load, ResetViews, Resize) clears
        /// listViewKeys first. It reads _bCheckForModifications, so it must run after that flag
        /// changes for the columns to follow it.
        /// </summary>
        private void InitKeyList()
        {
            // file viewer settings        
            listViewKeys.View = View.Details;
            listViewKeys.GridLines = true;
            listViewKeys.FullRowSelect = true;
            listViewKeys.MultiSelect = false;

            // file stype view
            int iIconWidth = 20;
            int iSectionWidth = 200;
            int iAttributeWidth = 80;
            int iMargin = 25;
            int iValueWidth = 200;

            // The section, attribute and value widths are shared out in proportion over the space
            // left beside the icon column and the margin; value and backup split the value share.
            int iColumnsWidth = iSectionWidth + iAttributeWidth + iValueWidth;
            // At the designer width of 638, dRatio = 593 / 480 ≈ 1.2354. That gives Tags Section
            // 247, Attribute 98, and Value and Backup 123 each, or Value 247 when the Backup
            // column is dropped.
            double dRatio = (double)(listViewKeys.Size.Width - iIconWidth - iMargin) / iColumnsWidth;

            listViewKeys.Columns.Add("", iIconWidth);
            listViewKeys.Columns.Add("Tags Section", (int)(iSectionWidth * dRatio));
            listViewKeys.Columns.Add("Attribute", (int)(iAttributeWidth * dRatio));
            listViewKeys.Columns.Add("Value", (int)(iValueWidth * dRatio) / 2);
            listViewKeys.Columns.Add("Backup", (int)(iValueWidth * dRatio) / 2);

            // The backup column is dropped when checking is off, and the value column takes its
            // full share. The column count must match the subitems added in PopulateKeyList.
            if (!_bCheckForModifications)
            {
                listViewKeys.Columns.RemoveAt(4);
                listViewKeys.Columns[3].Width = (int)(iValueWidth * dRatio);
            }

            // load images
            System.Drawing.Image imgNone = Properties.Resources.NoCheck.ToBitmap();
            System.Drawing.Image imgEqual = Properties.Resources.Equal.ToBitmap();
            System.Drawing.Image imgPlus = Properties.Resources.PlusKey.ToBitmap();
            System.Drawing.Image imgDiffValues = Properties.Resources.ValuesDiff.ToBitmap();

            // build image list
            ImageList imgList = new ImageList();
            // The image order sets the ImageIndex values PopulateKeyList uses: 0 unchecked, 1
            // equal, 2 key missing in backup, 3 value differs.
            imgList.Images.Add(imgNone);
            imgList.Images.Add(imgEqual);
            imgList.Images.Add(imgPlus);
            imgList.Images.Add(imgDiffValues);

            // attribut to list control
            listViewKeys.SmallImageList = imgList;

        }

        private void PopulateKeyList()
        {
            // Clearing comes before the null checks, so having no selected file leaves an empty
            // key list.
            listViewKeys.Items.Clear();

            if (_selectedFileConfig == null)
                return;

            if (_selectedFileConfig.Sections == null)
                return;

            foreach (ConfigJsonSectionData sectionData in _selectedFileConfig.Sections)
            {
                foreach (ConfigJsonKeyData keyData in sectionData.Keys)
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = keyData;
                    item.ImageIndex = 0;

                    // check modifications
                    if (_bCheckForModifications)
                    {
                        // A key missing from the backup takes precedence over a value difference.
                        // A key that is neither missing nor different gets icon 1.
                        if (keyData.KeyBkpNotPresent)
                        {
                            item.ForeColor = Color.Violet;
                            item.ImageIndex = 2;
                        }
                        else if (keyData.ValueBkpIsDifferent)
                        {
                            item.ForeColor = Color.Blue;
                            item.ImageIndex = 3;
                        }
                        else
                        {
                            item.ImageIndex = 1;
                        }
                    }

                    // data representation
                    ListViewItem.ListViewSubItem subitem1 = new ListViewItem.ListViewSubItem();
                    subitem1.Text = sectionData.SectionName;

                    ListViewItem.ListViewSubItem subitem2 = new ListViewItem.ListViewSubItem();
                    subitem2.Text = keyData.KeyName;

                    ListViewItem.ListViewSubItem subitem3 = new ListViewItem.ListViewSubItem();
                    subitem3.Text = keyData.Value;

                    ListViewItem.ListViewSubItem subitem4 = new ListViewItem.ListViewSubItem();
                    // A key with no backup counterpart shows a fixed placeholder instead of a
                    // backup value.
                    if (keyData.KeyBkpNotPresent)
                    {
                        subitem4.Text = "*** NOT DEFINED ***";
                    }
                    else
                    {
                        subitem4.Text = keyData.ValueBkp;
                    }

                    item.SubItems.Add(subitem1);
                    item.SubItems.Add(subitem2);
                    item.SubItems.Add(subitem3);
                    // The fourth subitem is added only while checking is on, matching the Backup
                    // column InitKeyList keeps in that case.
                    if (_bCheckForModifications)
                    {
                        item.SubItems.Add(subitem4);
                    }

                    listViewKeys.Items.Add(item);
                }
            }

        }

        #endregion
        
        #region FileViewer.App.Form_Main.FileOnlyInBackupDirList management

        /// <summary>
        /// Same layout and image list as the target file list. The rows added by
        /// PopulateFileOnlyInBackupDirList use icon 0.
        /// </summary>
        private void InitFileOnlyInBackupDirList()
        {
            // file viewer settings        
            listViewFileConfigBackupDir.View = View.Details;
            listViewFileConfigBackupDir.GridLines = true;
            listViewFileConfigBackupDir.FullRowSelect = true;
            listViewFileConfigBackupDir.MultiSelect = false;

            // file stype view
            int iIconWidth = 20;
            int iMargin = 25;
            listViewFileConfigBackupDir.Columns.Add("", iIconWidth);
            listViewFileConfigBackupDir.Columns.Add("File Name", (listViewFileConfigBackupDir.Size.Width - iIconWidth - iMargin));

            // load images
            System.Drawing.Image imgNone = Properties.Resources.NoCheck.ToBitmap();
            System.Drawing.Image imgEqual = Properties.Resources.Equal.ToBitmap();
            System.Drawing.Image imgPlus = Properties.Resources.Plus.ToBitmap();
            System.Drawing.Image imgDiff = Properties.Resources.Different.ToBitmap();
            System.Drawing.Image imgValuesDiff = Properties.Resources.ValuesDiff.ToBitmap();

            // build image list
            ImageList imgList = new ImageList();
            imgList.Images.Add(imgNone);
            imgList.Images.Add(imgEqual);
            imgList.Images.Add(imgPlus);
            imgList.Images.Add(imgDiff);
            imgList.Images.Add(imgValuesDiff);

            // attribut to list control
            listViewFileConfigBackupDir.SmallImageList = imgList;

        }

        /// <summary>
        /// Called from Populate only when checking is on.
        /// </summary>
        private void PopulateFileOnlyInBackupDirList()
        {
            if (_resCompare.ListFileOnlyInBackupDirectory == null)
                return;

            listViewFileConfigBackupDir.Items.Clear();
            foreach (ConfigJsonData res in _resCompare.ListFileOnlyInBackupDirectory)
            {
                string strFileName = Path.GetFileName(res.strFileConfigFullPath);

                // Only entries whose ConfigBkpNotPresent flag is set become rows. Any others in
                // the list are skipped.
                if (res.ConfigBkpNotPresent)
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = res;
                    item.ImageIndex = 0;

                    // data representation
                    ListViewItem.ListViewSubItem subitem1 = new ListViewItem.ListViewSubItem();
                    subitem1.Text = strFileName;
                    item.SubItems.Add(subitem1);

                    // add item
                    listViewFileConfigBackupDir.Items.Add(item);
                }
            }

            // The selected and subdir boxes show the first entry of the list whether or not it
            // passed the flag test above. Its relative path is taken against the backup directory.
            ConfigJsonData selData = _resCompare.ListFileOnlyInBackupDirectory.FirstOrDefault<ConfigJsonData>();
            if (selData != null)
            {
                tbOnlyBackupSel.Text = selData.strFileConfigName;
                tbSubdirOnlyBackup.Text = selData.GetRelativePath(_strPathBackupDirectory);
            }
        }

        #endregion



        /// <summary>
        /// Empties all three lists but keeps _resCompare and the selection fields, so the views
        /// stay blank until Populate runs after the next completed run.
        /// </summary>
        public void ResetViews()
        {
            listViewFileConfig.Items.Clear();
            listViewKeys.Items.Clear();
            listViewFileConfigBackupDir.Items.Clear();
            // Clear also removes the columns, unlike Items.Clear, so InitKeyList can add them
            // again without doubling them. The column set then follows the current checking
            // flag, whether it was just turned on or off.
            listViewKeys.Clear();
            InitKeyList();
        }

        private void Populate()
        {
            // The views are rebuilt from scratch, so the key columns match the current checking
            // flag.
            ResetViews();

            if (_resCompare.ListFileTargetDirectory != null)
            {
                // With no selection (first run, or the remembered file not found), the first
                // modified file is chosen when show-only-modified is on, otherwise the first file.
                // If show-only-modified is on and no file differs, the selection stays null and
                // every list stays empty.
                if (_selectedFileConfig == null)
                {
                    if (_bShowOnlyModified)
                    {
                        _selectedFileConfig = _resCompare.ListFileTargetDirectory.FirstOrDefault<ConfigJsonData>(ii => ii.ConfigBkpContentIsDifferent ||
                                                                                                                                   ii.ConfigBkpNotPresent ||
                                                                                                                                   ii.ConfigBkpNumberOfSectionsIsDifferent ||
                                                                                                                                   ii.ConfigBkpNumberOfKeysIsDifferent);
                    }
                    else
                    {
                        _selectedFileConfig = _resCompare.ListFileTargetDirectory.FirstOrDefault<ConfigJsonData>();
                    }
                }

                if (_selectedFileConfig != null)
                {
                    PopulateFileList();
                    PopulateKeyList();

                    if (_bCheckForModifications)
                    {
                        PopulateFileOnlyInBackupDirList();
                    }
                }
            }
        }

        #region Form_Main.btnBrowseTargetDirectory managment

        private bool CheckDirectory(string strPath, string strFileTypes)
        {
            bool bRes = true;

            // The directory tree is searched recursively. An existing directory with no file
            // matching the pattern shows a warning and returns false.
            if (System.IO.Directory.Exists(strPath))
            {
                string[] bodyFiles = System.IO.Directory.EnumerateFiles(strPath, strFileTypes, System.IO.SearchOption.AllDirectories).ToArray();
                if (bodyFiles.Length <= 0)
                {
                    MessageBox.Show(string.Format("Selected directory doesn't contain {0} files", strFileTypes), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bRes = false;
                }
            }
            return bRes;
        }

        private void btnBrowseTargetDirectory_Click(object sender, EventArgs e)
        {
            string strFileTypes = "*.json";

            // open file broeser
            FolderBrowserDialog fsb = new FolderBrowserDialog();
            fsb.Description = "Select target directory containing file " + strFileTypes;
            fsb.ShowNewFolderButton = false;
            fsb.SelectedPath = _strPathTargetDirectory;

            // Only a new path that passes the file check is accepted. The text box changes, but
            // the path field waits for DirsOk. ResetViews empties the lists, which belonged to the
            // old directory.
            if (fsb.ShowDialog() == DialogResult.OK)
            {
                if (fsb.SelectedPath != _strPathTargetDirectory)
                {
                    bool bOk = CheckDirectory(fsb.SelectedPath, strFileTypes);
                    if (bOk)
                    {
                        tbTargetDirectory.Text = fsb.SelectedPath;
                        ResetViews();
                    }
                }
            }
        }

        private void btnBrowseBackupDirectory_Click(object sender, EventArgs e)
        {
            string strFileTypes = "*.json";

            // open file broeser
            FolderBrowserDialog fsb = new FolderBrowserDialog();
            fsb.Description = "Select backup directory containing file " + strFileTypes;
            fsb.ShowNewFolderButton = false;
            fsb.SelectedPath = _strPathBackupDirectory;

            // Same flow as the target browse. The backup path field is likewise committed only by
            // DirsOk.
            if (fsb.ShowDialog() == DialogResult.OK)
            {
                if (fsb.SelectedPath != _strPathBackupDirectory)
                {
                    bool bOk = CheckDirectory(fsb.SelectedPath, strFileTypes);
                    if (bOk)
                    {
                        tbBackupDirectory.Text = fsb.SelectedPath;
                        ResetViews();
                    }
                }
            }
        }

        #endregion



        #region FileViewer.App.Form_Main.FileList Controls management



        private void tbTargetDirectory_TextChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void tbBackupDirectory_TextChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// CheckControls updates the button text and dependent controls. ResetViews then rebuilds
        /// the key columns, adding or dropping the Backup column. The results stay hidden until the
        /// next run.
        /// </summary>
        private void cbCheckModifications_CheckedChanged(object sender, EventArgs e)
        {
            if (cbCheckModifications.Checked)
            {
                _bCheckForModifications = true;
            }
            else
            {
                _bCheckForModifications = false;
            }
            CheckControls();
            ResetViews();
        }

        /// <summary>
        /// Takes effect only at the next Populate, which follows the next completed run; until then
        /// the views stay empty.
        /// </summary>
        private void cbShowOnlyModified_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShowOnlyModified.Checked)
            {
                _bShowOnlyModified = true;
            }
            else
            {
                _bShowOnlyModified = false;
            }
            ResetViews();
        }

        /// <summary>
        /// Read only by Compare, to decide whether to write the paths back to the config file.
        /// </summary>
        private void cbSettingsSave_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSettingsSave.Checked)
            {
                _bSaveSettings = true;
            }
            else
            {
                _bSaveSettings = false;
            }
        }

        #endregion


        #region FileViewer.App.Form_Main.FileList management

        private void listViewFileConfig_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Every row's Tag is a ConfigJsonData set by PopulateFileList. The event also fires
            // when a row is deselected, and this handler does not check e.IsSelected.
            ConfigJsonData selectedData = (ConfigJsonData)e.Item.Tag;
            if (selectedData != null)
            {
                _selectedFileConfig = selectedData;
                tbSelectedFileConfig.Text = selectedData.strFileConfigName;
                tbSubdir.Text = selectedData.GetRelativePath(_strPathTargetDirectory);

                // Only the key list is rebuilt. The file list and the backup-only list stay as
                // they are.
                PopulateKeyList();
            }
        }

        #endregion

        #region FileViewer.App.Form_Main.KeyList management


        private void listViewKeys_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ConfigJsonKeyData selectedData = (ConfigJsonKeyData)e.Item.Tag;
            if (selectedData != null)
            {
                _selectedConfigKeyData = selectedData;
            }
        }

        /// <summary>
        /// The edit form opens only for a key that exists in the backup. It is modeless, so the
        /// main form stays usable while it is open.
        /// </summary>
        private void listViewKeys_DoubleClick(object sender, EventArgs e)
        {
            if (_selectedConfigKeyData == null)
                return;
            if (_selectedFileConfig == null)
                return;

            if (!_selectedConfigKeyData.KeyBkpNotPresent)
            {
                Form_SectionUpdate fsu = new Form_SectionUpdate(_selectedFileConfig, _selectedConfigKeyData);
                fsu.NotifyUpdateEvent += new Form_SectionUpdate.FireNotifyUpdateEventHandler(fsu_NotifyUpdateEvent);
                fsu.Show();
            }
        }

        private void fsu_NotifyUpdateEvent(object sender, NotifyUpdateEventArgs a)
        {
            // Any value other than "UpdateError" starts a new run so the views reload the changed
            // file from disk.
            if (a.actionInfo == "UpdateError")
            {
                MessageBox.Show("Configuration change failed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                Compare();
            }

        }

        #endregion



        private void CheckControls()
        {
            // The parse button follows the target text. The later tests also set
            // cbCheckModifications, so the last assignment to it is the one that holds.
            if (tbTargetDirectory.Text.Trim() == string.Empty)
            {
                btnParseCompare.Enabled = false;
                cbCheckModifications.Enabled = false;
            }
            else
            {
                btnParseCompare.Enabled = true;
                cbCheckModifications.Enabled = true;
            }

            if (tbBackupDirectory.Text.Trim() == string.Empty)
            {
                cbCheckModifications.Enabled = false;
            }
            else
            {
                cbCheckModifications.Enabled = true;
            }

            // The button caption names the mode: "Compare" with checking on, "Parse" without.
            if (_bCheckForModifications)
            {
                cbShowOnlyModified.Enabled = true;
                btnParseCompare.Text = "Compare";
                listViewFileConfigBackupDir.Enabled = true;
            }
            else
            {
                cbShowOnlyModified.Enabled = false;
                btnParseCompare.Text = "Parse";
                listViewFileConfigBackupDir.Enabled = false;
            }
        }

        private bool DirsOk()
        {
            bool bRes = false;

            string strPathTargetDirectoryMem = _strPathTargetDirectory;
            string strPathBackupDirectoryMem = _strPathBackupDirectory;

            // The text boxes are committed here, before the checks, so the worker and
            // WriteConfigFile see exactly what was typed.
            _strPathTargetDirectory = tbTargetDirectory.Text;
            _strPathBackupDirectory = tbBackupDirectory.Text;

            // save current selection
            _selectedFileConfigMem = _selectedFileConfig;
            _selectedConfigKeyDataMem = _selectedConfigKeyData;
            // reset for next time
            _selectedFileConfig = null;
            _selectedConfigKeyData = null;

            bool bRes1 = CheckDirectory(_strPathTargetDirectory, "*.json");
            if (!bRes1)
            {
                // A target without matching files restores both the text and the field to the
                // previous path. Setting the text raises TextChanged, which runs CheckControls.
                tbTargetDirectory.Text = strPathTargetDirectoryMem;
                _strPathTargetDirectory = strPathTargetDirectoryMem;
            }

            bool bRes2 = true;
            // The backup is checked only when the target passed and checking is on. Otherwise
            // bRes2 stays true.
            if (bRes1 && _bCheckForModifications)
            {
                bRes2 = CheckDirectory(_strPathBackupDirectory, "*.json");
                if (!bRes2)
                {
                    tbBackupDirectory.Text = strPathBackupDirectoryMem;
                    _strPathBackupDirectory = strPathBackupDirectoryMem;
                }
            }

            // OK conditions
            if ((bRes1 && !_bCheckForModifications) ||
                (bRes1 && bRes2 == true && _bCheckForModifications))
            {
                bRes = true;
            }

            return bRes;
        }


        private void btnParseCompare_Click(object sender, EventArgs e)
        {
            Compare();
        }

        /// <summary>
        /// The wait image and disabled button are set first. When a run starts,
        /// bw_RunWorkerCompleted restores them; otherwise the block below does. Besides the button,
        /// this is also called after an edit-form update and after align or copy.
        /// </summary>
        private void Compare()
        {
            pictureBox.Image = Resources.circleWait;
            btnParseCompare.Enabled = false;

            bool bQuit = false;
            if (!_workerThread.IsBusy)
            {
                if (DirsOk())
                {
                    // The config is written before the worker starts, using the paths DirsOk just
                    // committed.
                    if (_bSaveSettings)
                    {
                        WriteConfigFile();
                    }

                    bQuit = true;
                    Start_ThreadCompare();
                }
            }
            if (!bQuit)
            {
                pictureBox.Image = Resources.FileJsonParserImage;
                btnParseCompare.Enabled = true;
            }
        }

        private void Form_Main_Resize(object sender, EventArgs e)
        {
            // Rebuilds the key columns to fit the new width and refills them from the current
            // selection. This can run before Load, when there is no selection and the list just
            // stays empty.
            listViewKeys.Clear();
            InitKeyList();
            PopulateKeyList();
        }

        private void pictureBox_DoubleClick(object sender, EventArgs e)
        {
            Form_About fa = new Form_About();
            fa.Show();
        }

        private void btnAlignTarget_Click(object sender, EventArgs e)
        {
            // Both special actions require a selected file whose backup is known and whose backup
            // file still exists on disk. Otherwise the click does nothing.
            if (_selectedFileConfig != null && !_selectedFileConfig.ConfigBkpNotPresent && _selectedFileConfig.ConfigBackupRef != null &&
                System.IO.File.Exists(_selectedFileConfig.ConfigBackupRef.strFileConfigFullPath))
            {
                string strInfo = string.Format("Are you sure to align target file: \n{0}\nusing backup file data ?", _selectedFileConfig.ConfigBackupRef.strFileConfigName);
                // The warning line is added only when the target file exists.
                if (System.IO.File.Exists(_selectedFileConfig.strFileConfigFullPath))
                {
                    strInfo += Environment.NewLine + "WARNING: target file original data will be lost";
                }
                DialogResult resDialog = MessageBox.Show(strInfo, "Confirm alignment", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (resDialog == System.Windows.Forms.DialogResult.OK)
                {
                    if (_resCompare != null)
                    {
                        // Called on the whole comparison result, not on the selected file. A new
                        // run then reloads the views from disk.
                        _resCompare.CopyBackupDirDataToTargetDirData();
                        Compare();
                    }
                }
            }
        }

        private void btnCopyBkpToTarget_Click(object sender, EventArgs e)
        {
            if (_selectedFileConfig != null && !_selectedFileConfig.ConfigBkpNotPresent && _selectedFileConfig.ConfigBackupRef != null &&
                System.IO.File.Exists(_selectedFileConfig.ConfigBackupRef.strFileConfigFullPath))
            {
                string strInfo = string.Format("Are you sure to copy backup file: {0} in target directory ?", _selectedFileConfig.ConfigBackupRef.strFileConfigName);
                if (System.IO.File.Exists(_selectedFileConfig.strFileConfigFullPath))
                {
                    strInfo += Environment.NewLine + "WARNING: target file will be deleted";
                }
                DialogResult resDialog = MessageBox.Show(strInfo, "Confirm copy", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (resDialog == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // With overwrite set to true, an existing target file is replaced. A new
                        // run starts only after the copy succeeds. Any exception from the copy or
                        // from starting the run is shown in the message box.
                        System.IO.File.Copy(_selectedFileConfig.ConfigBackupRef.strFileConfigFullPath, _selectedFileConfig.strFileConfigFullPath, true);
                        Compare();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("Copy failed: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
