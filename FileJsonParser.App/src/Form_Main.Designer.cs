namespace FileJsonParser.App
{
    partial class Form_Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
            this.btnBrowseTargetDirectory = new System.Windows.Forms.Button();
            this.tbTargetDirectory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnParseCompare = new System.Windows.Forms.Button();
            this.btnBrowseBackupDirectory = new System.Windows.Forms.Button();
            this.tbBackupDirectory = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbShowOnlyModified = new System.Windows.Forms.CheckBox();
            this.cbSettingsSave = new System.Windows.Forms.CheckBox();
            this.cbCheckModifications = new System.Windows.Forms.CheckBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tbOnlyBackupSel = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbSubdirOnlyBackup = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.listViewFileConfigBackupDir = new System.Windows.Forms.ListView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbSubdir = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbSelectedFileConfig = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.listViewFileConfig = new System.Windows.Forms.ListView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listViewKeys = new System.Windows.Forms.ListView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCopyBkpToTarget = new System.Windows.Forms.Button();
            this.btnAlignTarget = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCompareFilter = new System.Windows.Forms.TextBox();
            this.rtbLogWindow = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowseTargetDirectory
            // 
            this.btnBrowseTargetDirectory.Location = new System.Drawing.Point(487, 11);
            this.btnBrowseTargetDirectory.Name = "btnBrowseTargetDirectory";
            this.btnBrowseTargetDirectory.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseTargetDirectory.TabIndex = 15;
            this.btnBrowseTargetDirectory.Text = "Browse";
            this.btnBrowseTargetDirectory.UseVisualStyleBackColor = true;
            this.btnBrowseTargetDirectory.Click += new System.EventHandler(this.btnBrowseTargetDirectory_Click);
            // 
            // tbTargetDirectory
            // 
            this.tbTargetDirectory.Location = new System.Drawing.Point(104, 12);
            this.tbTargetDirectory.Name = "tbTargetDirectory";
            this.tbTargetDirectory.Size = new System.Drawing.Size(376, 20);
            this.tbTargetDirectory.TabIndex = 14;
            this.tbTargetDirectory.TextChanged += new System.EventHandler(this.tbTargetDirectory_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Target Directory:";
            // 
            // btnParseCompare
            // 
            this.btnParseCompare.Location = new System.Drawing.Point(816, 11);
            this.btnParseCompare.Name = "btnParseCompare";
            this.btnParseCompare.Size = new System.Drawing.Size(117, 48);
            this.btnParseCompare.TabIndex = 25;
            this.btnParseCompare.Text = "Parse";
            this.btnParseCompare.UseVisualStyleBackColor = true;
            this.btnParseCompare.Click += new System.EventHandler(this.btnParseCompare_Click);
            // 
            // btnBrowseBackupDirectory
            // 
            this.btnBrowseBackupDirectory.Location = new System.Drawing.Point(487, 37);
            this.btnBrowseBackupDirectory.Name = "btnBrowseBackupDirectory";
            this.btnBrowseBackupDirectory.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseBackupDirectory.TabIndex = 28;
            this.btnBrowseBackupDirectory.Text = "Browse";
            this.btnBrowseBackupDirectory.UseVisualStyleBackColor = true;
            this.btnBrowseBackupDirectory.Click += new System.EventHandler(this.btnBrowseBackupDirectory_Click);
            // 
            // tbBackupDirectory
            // 
            this.tbBackupDirectory.Location = new System.Drawing.Point(104, 38);
            this.tbBackupDirectory.Name = "tbBackupDirectory";
            this.tbBackupDirectory.Size = new System.Drawing.Size(376, 20);
            this.tbBackupDirectory.TabIndex = 27;
            this.tbBackupDirectory.TextChanged += new System.EventHandler(this.tbBackupDirectory_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Backup Directory:";
            // 
            // cbShowOnlyModified
            // 
            this.cbShowOnlyModified.AutoSize = true;
            this.cbShowOnlyModified.Location = new System.Drawing.Point(578, 37);
            this.cbShowOnlyModified.Name = "cbShowOnlyModified";
            this.cbShowOnlyModified.Size = new System.Drawing.Size(144, 17);
            this.cbShowOnlyModified.TabIndex = 43;
            this.cbShowOnlyModified.Text = "Show Only Modified Files";
            this.cbShowOnlyModified.UseVisualStyleBackColor = true;
            this.cbShowOnlyModified.CheckedChanged += new System.EventHandler(this.cbShowOnlyModified_CheckedChanged);
            // 
            // cbSettingsSave
            // 
            this.cbSettingsSave.AutoSize = true;
            this.cbSettingsSave.Location = new System.Drawing.Point(720, 14);
            this.cbSettingsSave.Name = "cbSettingsSave";
            this.cbSettingsSave.Size = new System.Drawing.Size(90, 17);
            this.cbSettingsSave.TabIndex = 42;
            this.cbSettingsSave.Text = "Save settings";
            this.cbSettingsSave.UseVisualStyleBackColor = true;
            this.cbSettingsSave.CheckedChanged += new System.EventHandler(this.cbSettingsSave_CheckedChanged);
            // 
            // cbCheckModifications
            // 
            this.cbCheckModifications.AutoSize = true;
            this.cbCheckModifications.Location = new System.Drawing.Point(578, 14);
            this.cbCheckModifications.Name = "cbCheckModifications";
            this.cbCheckModifications.Size = new System.Drawing.Size(136, 17);
            this.cbCheckModifications.TabIndex = 41;
            this.cbCheckModifications.Text = "Check for modifications";
            this.cbCheckModifications.UseVisualStyleBackColor = true;
            this.cbCheckModifications.CheckedChanged += new System.EventHandler(this.cbCheckModifications_CheckedChanged);
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox.InitialImage")));
            this.pictureBox.Location = new System.Drawing.Point(939, 10);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(59, 53);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 44;
            this.pictureBox.TabStop = false;
            this.pictureBox.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox6.Controls.Add(this.tbOnlyBackupSel);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.tbSubdirOnlyBackup);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.listViewFileConfigBackupDir);
            this.groupBox6.Location = new System.Drawing.Point(15, 469);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(324, 247);
            this.groupBox6.TabIndex = 46;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "File Config only in Backup Directory && Subdirectories";
            // 
            // tbOnlyBackupSel
            // 
            this.tbOnlyBackupSel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tbOnlyBackupSel.Location = new System.Drawing.Point(67, 198);
            this.tbOnlyBackupSel.Name = "tbOnlyBackupSel";
            this.tbOnlyBackupSel.ReadOnly = true;
            this.tbOnlyBackupSel.Size = new System.Drawing.Size(251, 20);
            this.tbOnlyBackupSel.TabIndex = 29;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(9, 201);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(61, 13);
            this.label9.TabIndex = 28;
            this.label9.Text = "Selected:";
            // 
            // tbSubdirOnlyBackup
            // 
            this.tbSubdirOnlyBackup.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tbSubdirOnlyBackup.Location = new System.Drawing.Point(67, 221);
            this.tbSubdirOnlyBackup.Name = "tbSubdirOnlyBackup";
            this.tbSubdirOnlyBackup.ReadOnly = true;
            this.tbSubdirOnlyBackup.Size = new System.Drawing.Size(251, 20);
            this.tbSubdirOnlyBackup.TabIndex = 30;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(9, 224);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 27;
            this.label6.Text = "Subdir:";
            // 
            // listViewFileConfigBackupDir
            // 
            this.listViewFileConfigBackupDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.listViewFileConfigBackupDir.Location = new System.Drawing.Point(8, 19);
            this.listViewFileConfigBackupDir.Name = "listViewFileConfigBackupDir";
            this.listViewFileConfigBackupDir.Size = new System.Drawing.Size(310, 173);
            this.listViewFileConfigBackupDir.TabIndex = 26;
            this.listViewFileConfigBackupDir.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tbSubdir);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.tbSelectedFileConfig);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.listViewFileConfig);
            this.groupBox3.Location = new System.Drawing.Point(15, 82);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(324, 381);
            this.groupBox3.TabIndex = 45;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "File Config in Target Directory && Subdirectories";
            // 
            // tbSubdir
            // 
            this.tbSubdir.Location = new System.Drawing.Point(67, 351);
            this.tbSubdir.Name = "tbSubdir";
            this.tbSubdir.ReadOnly = true;
            this.tbSubdir.Size = new System.Drawing.Size(251, 20);
            this.tbSubdir.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(9, 354);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Subdir:";
            // 
            // tbSelectedFileConfig
            // 
            this.tbSelectedFileConfig.Location = new System.Drawing.Point(67, 325);
            this.tbSelectedFileConfig.Name = "tbSelectedFileConfig";
            this.tbSelectedFileConfig.ReadOnly = true;
            this.tbSelectedFileConfig.Size = new System.Drawing.Size(251, 20);
            this.tbSelectedFileConfig.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 328);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Selected:";
            // 
            // listViewFileConfig
            // 
            this.listViewFileConfig.Location = new System.Drawing.Point(8, 19);
            this.listViewFileConfig.MultiSelect = false;
            this.listViewFileConfig.Name = "listViewFileConfig";
            this.listViewFileConfig.Size = new System.Drawing.Size(310, 300);
            this.listViewFileConfig.TabIndex = 8;
            this.listViewFileConfig.UseCompatibleStateImageBehavior = false;
            this.listViewFileConfig.View = System.Windows.Forms.View.Details;
            this.listViewFileConfig.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewFileConfig_ItemSelectionChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.listViewKeys);
            this.groupBox2.Location = new System.Drawing.Point(345, 82);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(651, 573);
            this.groupBox2.TabIndex = 47;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tag Section Attributes and Values";
            // 
            // listViewKeys
            // 
            this.listViewKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewKeys.Location = new System.Drawing.Point(7, 20);
            this.listViewKeys.Name = "listViewKeys";
            this.listViewKeys.Size = new System.Drawing.Size(638, 547);
            this.listViewKeys.TabIndex = 0;
            this.listViewKeys.UseCompatibleStateImageBehavior = false;
            this.listViewKeys.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewKeys_ItemSelectionChanged);
            this.listViewKeys.DoubleClick += new System.EventHandler(this.listViewKeys_DoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnCopyBkpToTarget);
            this.groupBox1.Controls.Add(this.btnAlignTarget);
            this.groupBox1.Location = new System.Drawing.Point(345, 661);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(651, 55);
            this.groupBox1.TabIndex = 48;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Special actions";
            // 
            // btnCopyBkpToTarget
            // 
            this.btnCopyBkpToTarget.Location = new System.Drawing.Point(224, 19);
            this.btnCopyBkpToTarget.Name = "btnCopyBkpToTarget";
            this.btnCopyBkpToTarget.Size = new System.Drawing.Size(210, 30);
            this.btnCopyBkpToTarget.TabIndex = 1;
            this.btnCopyBkpToTarget.Text = "Copy backup file in target directory";
            this.btnCopyBkpToTarget.UseVisualStyleBackColor = true;
            this.btnCopyBkpToTarget.Click += new System.EventHandler(this.btnCopyBkpToTarget_Click);
            // 
            // btnAlignTarget
            // 
            this.btnAlignTarget.Location = new System.Drawing.Point(7, 19);
            this.btnAlignTarget.Name = "btnAlignTarget";
            this.btnAlignTarget.Size = new System.Drawing.Size(210, 30);
            this.btnAlignTarget.TabIndex = 0;
            this.btnAlignTarget.Text = "Align target file - copy data by backup";
            this.btnAlignTarget.UseVisualStyleBackColor = true;
            this.btnAlignTarget.Click += new System.EventHandler(this.btnAlignTarget_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(575, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 49;
            this.label4.Text = "Compare filter:";
            // 
            // tbCompareFilter
            // 
            this.tbCompareFilter.Location = new System.Drawing.Point(655, 58);
            this.tbCompareFilter.Name = "tbCompareFilter";
            this.tbCompareFilter.Size = new System.Drawing.Size(146, 20);
            this.tbCompareFilter.TabIndex = 50;
            this.tbCompareFilter.Text = "*.json";
            // 
            // rtbLogWindow
            // 
            this.rtbLogWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbLogWindow.Location = new System.Drawing.Point(15, 722);
            this.rtbLogWindow.Name = "rtbLogWindow";
            this.rtbLogWindow.ReadOnly = true;
            this.rtbLogWindow.Size = new System.Drawing.Size(981, 100);
            this.rtbLogWindow.TabIndex = 51;
            this.rtbLogWindow.Text = "";
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 828);
            this.Controls.Add(this.rtbLogWindow);
            this.Controls.Add(this.tbCompareFilter);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.cbShowOnlyModified);
            this.Controls.Add(this.cbSettingsSave);
            this.Controls.Add(this.cbCheckModifications);
            this.Controls.Add(this.btnBrowseBackupDirectory);
            this.Controls.Add(this.tbBackupDirectory);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnParseCompare);
            this.Controls.Add(this.btnBrowseTargetDirectory);
            this.Controls.Add(this.tbTargetDirectory);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_Main";
            this.Text = "File JSON Parser";
            this.Load += new System.EventHandler(this.Form_Main_Load);
            this.Resize += new System.EventHandler(this.Form_Main_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnBrowseTargetDirectory;
        private System.Windows.Forms.TextBox tbTargetDirectory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnParseCompare;
        private System.Windows.Forms.Button btnBrowseBackupDirectory;
        private System.Windows.Forms.TextBox tbBackupDirectory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbShowOnlyModified;
        private System.Windows.Forms.CheckBox cbSettingsSave;
        private System.Windows.Forms.CheckBox cbCheckModifications;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ListView listViewFileConfigBackupDir;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox tbSubdir;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbSelectedFileConfig;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView listViewFileConfig;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView listViewKeys;
        private System.Windows.Forms.TextBox tbOnlyBackupSel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbSubdirOnlyBackup;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCopyBkpToTarget;
        private System.Windows.Forms.Button btnAlignTarget;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbCompareFilter;
        private System.Windows.Forms.RichTextBox rtbLogWindow;
    }
}
