/*
 * End-to-end tests of Form_Main. Each test hands its checks to FormMainDriver.Run as a lambda and
 * reaches the form's controls through the driver by their designer names. Most tests build target
 * and backup folders with TestFolders, which the using block disposes afterwards. The helpers Item
 * and Select find a list row by the text in one column, so that text must be unique in the list.
 * Tests that edit, align or copy a file call WaitCompared before they check the lists.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Elvovia.Setup.ClassLibraries.FileJsonParser;
using FileJsonParser.App;
using Xunit;

namespace FileJsonParser.Tests
{
    /// <summary>
    /// What the program does, through Form_Main as Program starts it.
    /// </summary>
    public class FormMainTests
    {
        /// <summary>The value in the .config file itself, which Mono's AppSettings does not reread.</summary>
        private static string SavedSetting(string key)
        {
            // Settings[key] is used without a null check, so a key absent from the file throws
            // instead of giving null.
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key].Value;
        }

        private static ListViewItem Item(FormMainDriver d, string listView, int column, string text)
        {
            // Single throws when no row, or more than one row, has the text in that column, so a
            // lookup doubles as a uniqueness check.
            return d.Items(listView).Cast<ListViewItem>().Single(i => i.SubItems[column].Text == text);
        }

        private static void Select(FormMainDriver d, string listView, int column, string text)
        {
            Item(d, listView, column, text).Selected = true;
            // DoEvents lets the messages queued by the selection run, so the caller sees the lists
            // the selection produced.
            Application.DoEvents();
        }

        [Fact]
        public void Start_TakesFoldersFromConfigAndLoadsImages()
        {
            // The folder values are the ones SaveSettings restores in the settings test, so that
            // test must put them back for this one to pass.
            FormMainDriver.Run(d =>
            {
                Assert.Equal("configured-target", d.Get<TextBox>("tbTargetDirectory").Text);
                Assert.Equal("configured-backup", d.Get<TextBox>("tbBackupDirectory").Text);
                Assert.NotNull(d.Get<PictureBox>("pictureBox").Image);
                // The file list's small image list holds five images; the compare tests below
                // check that list rows use indexes 1, 3 and 4.
                Assert.Equal(5, d.Get<ListView>("listViewFileConfig").SmallImageList.Images.Count);
            });
        }

        [Fact]
        public void Parse_ListsJsonFilesOfFolderAndSubfoldersAndKeysOfFirst()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                // notes.txt holds valid JSON but lacks the .json extension, so it must not be
                // listed.
                folders.Write("target/notes.txt", "{}");
                FormMainDriver.Run(d =>
                {
                    d.ParseCompare(folders.Target);

                    string[] files = d.Items("listViewFileConfig").Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                    // The list order is not assumed: the names are sorted before comparing.
                    // same.json sits in a subfolder, which shows that subfolders are searched.
                    Assert.Equal(new[] { "app.json", "same.json" }, files.OrderBy(f => f));
                    // After parsing, the first listed file is the selected one, and its keys fill
                    // listViewKeys.
                    Assert.Equal(files[0], d.Get<TextBox>("tbSelectedFileConfig").Text);
                    Assert.NotEmpty(d.Items("listViewKeys"));
                    // Without a backup compare the key list has four columns; a compare adds a
                    // fifth, "Backup".
                    Assert.Equal(4, d.Get<ListView>("listViewKeys").Columns.Count);

                    // A run that fails is shown in the log and leaves Parse enabled.
                    d.Get<TextBox>("tbCompareFilter").Text = "missing/*.json";
                    d.ParseCompare(folders.Target);
                    Assert.Contains("###ERROR: ", d.Get<RichTextBox>("rtbLogWindow").Text);
                });
            }
        }

        [Fact]
        public void Parse_RefusesFolderWithoutJsonFiles()
        {
            using (TestFolders folders = new TestFolders())
            {
                // GetDirectoryName gives the "empty" folder, which holds only a .txt file.
                string empty = Path.GetDirectoryName(folders.Write("empty/notes.txt", "{}"));
                FormMainDriver.Run(d =>
                {
                    string seen = null;
                    // The message box is answered with OK and its text captured in seen.
                    d.AnswerMessageBox(DialogResult.OK, s => seen = s);
                    d.ParseCompare(empty);

                    Assert.Equal("Error: Selected directory doesn't contain *.json files", seen);
                    // The refused folder must not be copied into the target box.
                    Assert.NotEqual(empty, d.Get<TextBox>("tbTargetDirectory").Text);
                    Assert.Empty(d.Items("listViewFileConfig"));
                });
            }
        }

        [Fact]
        public void SelectFile_ShowsItsNameSubfolderAndKeys()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                FormMainDriver.Run(d =>
                {
                    d.ParseCompare(folders.Target);
                    Select(d, "listViewFileConfig", 1, "same.json");

                    Assert.Equal("same.json", d.Get<TextBox>("tbSelectedFileConfig").Text);
                    // same.json lies in target/sub, and the Subdir box shows that relative folder.
                    Assert.Equal("sub", d.Get<TextBox>("tbSubdir").Text);
                    ListViewItem key = d.Items("listViewKeys").Cast<ListViewItem>().Single();
                    // Skip(1) drops the first column; the rest are the section "A", the key path
                    // "A.B" and the value "True".
                    Assert.Equal(new[] { "A", "A.B", "True" }, key.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text));
                });
            }
        }

        [Fact]
        public void Compare_MarksFilesAndKeysAndListsFilesOnlyInBackup()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                // more.json lacks key b in the backup, so the two files differ in their number of
                // keys.
                folders.Write("target/more.json", "{ \"S\": { \"a\": 1, \"b\": 2 } }");
                folders.Write("backup/more.json", "{ \"S\": { \"a\": 1 } }");
                // onlytarget.json has no backup counterpart, and onlybackup.json exists only in
                // the backup folder.
                folders.Write("target/onlytarget.json", "{ \"X\": 1 }");
                folders.Write("backup/onlybackup.json", "{ \"Y\": 2 }");
                FormMainDriver.Run(d =>
                {
                    d.ParseCompare(folders.Target, folders.Backup, true);

                    // Image indexes mark the outcome: 1 for identical same.json, 3 for more.json
                    // with its key count differing, and 4 for app.json, whose values differ.
                    Assert.Equal(1, Item(d, "listViewFileConfig", 1, "same.json").ImageIndex);
                    Assert.Equal(Color.Violet, Item(d, "listViewFileConfig", 1, "onlytarget.json").ForeColor);
                    Assert.Equal(3, Item(d, "listViewFileConfig", 1, "more.json").ImageIndex);
                    Assert.Equal(4, Item(d, "listViewFileConfig", 1, "app.json").ImageIndex);
                    // A file found only in the backup is listed apart, in
                    // listViewFileConfigBackupDir, and not in the main list.
                    Assert.Equal("onlybackup.json", d.Items("listViewFileConfigBackupDir").Cast<ListViewItem>().Single().SubItems[1].Text);

                    Select(d, "listViewFileConfig", 1, "app.json");
                    Assert.Equal("Backup", d.Get<ListView>("listViewKeys").Columns[4].Text);
                    ListViewItem timeout = Item(d, "listViewKeys", 2, "Db.Timeout");
                    // The three keys of app.json are listed in their file order with images 3, 1
                    // and 3; the middle key equals its backup.
                    Assert.Equal(new[] { 3, 1, 3 }, d.Items("listViewKeys").Cast<ListViewItem>().Select(i => i.ImageIndex));
                    Assert.Equal("60", timeout.SubItems[4].Text);

                    Select(d, "listViewFileConfig", 1, "more.json");
                    Assert.Equal(2, Item(d, "listViewKeys", 2, "S.b").ImageIndex);
                    // A key missing from the backup gets image 2 and the placeholder text in the
                    // Backup column.
                    Assert.Equal("*** NOT DEFINED ***", Item(d, "listViewKeys", 2, "S.b").SubItems[4].Text);
                });
            }
        }

        [Fact]
        public void ShowOnlyModifiedFiles_ListsOnlyTheFilesThatDiffer()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                FormMainDriver.Run(d =>
                {
                    d.Get<CheckBox>("cbShowOnlyModified").Checked = true;
                    d.ParseCompare(folders.Target, folders.Backup, true);
                    // With the box checked only app.json is listed, since same.json equals its
                    // backup.
                    Assert.Equal("app.json", d.Items("listViewFileConfig").Cast<ListViewItem>().Single().SubItems[1].Text);

                    d.Get<CheckBox>("cbShowOnlyModified").Checked = false;
                    d.ParseCompare(folders.Target, folders.Backup, true);
                    Assert.Equal(2, d.Items("listViewFileConfig").Count);
                });
            }
        }

        [Fact]
        public void SaveSettings_WritesFoldersToConfigOnlyWhenChecked()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                // Mono's AppSettings keeps the values it first read, so the file is put back after.
                FormMainDriver.SaveSettings("configured-target", "configured-backup");
                try
                {
                    FormMainDriver.Run(d =>
                    {
                        d.Get<CheckBox>("cbSettingsSave").Checked = false;
                        // With the box unchecked, parsing leaves the .config file's
                        // TargetDirectory as it was.
                        d.ParseCompare(folders.Target, folders.Backup, true);
                        Assert.Equal("configured-target", SavedSetting("TargetDirectory"));

                        d.Get<CheckBox>("cbSettingsSave").Checked = true;
                        d.ParseCompare(folders.Target, folders.Backup, true);
                        Assert.Equal(folders.Target, SavedSetting("TargetDirectory"));
                        Assert.Equal(folders.Backup, SavedSetting("BackupDirectory"));
                    });
                }
                finally
                {
                    // The folders written by the checked run are replaced, so later tests see the
                    // configured values again.
                    FormMainDriver.SaveSettings("configured-target", "configured-backup");
                }
            }
        }

        private static Form_SectionUpdate OpenKeyEditor(FormMainDriver d, TestFolders folders)
        {
            d.ParseCompare(folders.Target, folders.Backup, true);
            Select(d, "listViewFileConfig", 1, "app.json");
            Select(d, "listViewKeys", 2, "Db.Timeout");
            // The double-click handler is invoked by name, as a real click on the row would invoke
            // it; it opens the key editor, which OpenForm then returns.
            d.Call("listViewKeys_DoubleClick");
            return d.OpenForm<Form_SectionUpdate>();
        }

        [Fact]
        public void EditKey_WritesTheNewValueAndComparesAgain()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                FormMainDriver.Run(d =>
                {
                    Form_SectionUpdate editor = OpenKeyEditor(d, folders);
                    ((TextBox)FormMainDriver.Control(editor, "tbNewValue")).Text = "45";
                    ((Button)FormMainDriver.Control(editor, "btnUpdate")).PerformClick();
                    // The editor closes after the update, and the main form compares again before
                    // the checks.
                    d.WaitCompared();

                    // Timeout was a number, so "45" parses as a long in ToJsonValue and is written
                    // unquoted in the indented file.
                    Assert.Contains("\"Timeout\": 45", File.ReadAllText(Path.Combine(folders.Target, "app.json")));
                    // Column 3 is the target value, which the repeated compare has refreshed.
                    Assert.Equal("45", Item(d, "listViewKeys", 2, "Db.Timeout").SubItems[3].Text);
                });
            }
        }

        [Fact]
        public void EditKey_FailedWriteShowsConfigurationChangeFailed()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                FormMainDriver.Run(d =>
                {
                    Form_SectionUpdate editor = OpenKeyEditor(d, folders);
                    // With the file gone, ReadAllText throws inside ConfigWriteValueStringEx,
                    // which returns false, so the editor fires "UpdateError".
                    File.Delete(Path.Combine(folders.Target, "app.json"));
                    string seen = null;
                    d.AnswerMessageBox(DialogResult.OK, s => seen = s);
                    ((Button)FormMainDriver.Control(editor, "btnUpdate")).PerformClick();

                    Assert.Equal("Error: Configuration change failed", seen);
                });
            }
        }

        [Fact]
        public void AlignTargetFile_WritesBackupValuesAndComparesAgain()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                FormMainDriver.Run(d =>
                {
                    d.ParseCompare(folders.Target, folders.Backup, true);
                    Select(d, "listViewFileConfig", 1, "app.json");
                    // Every confirmation or result message box is answered with OK.
                    d.AnswerMessageBox(DialogResult.OK, s => { });
                    d.Get<Button>("btnAlignTarget").PerformClick();
                    d.WaitCompared();

                    string text = File.ReadAllText(Path.Combine(folders.Target, "app.json"));
                    Assert.Contains("\"Timeout\": 60", text);
                    // Both differing values are aligned: Timeout takes the backup's 60, and the
                    // other value its 8443.
                    Assert.Contains("8443", text);
                    // After the rewrite the file is marked with image 1, the same as the identical
                    // same.json.
                    Assert.Equal(1, Item(d, "listViewFileConfig", 1, "app.json").ImageIndex);
                });
            }
        }

        [Fact]
        public void CopyBackupFile_ReplacesTheTargetFileAndComparesAgain()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                FormMainDriver.Run(d =>
                {
                    d.ParseCompare(folders.Target, folders.Backup, true);
                    Select(d, "listViewFileConfig", 1, "app.json");
                    d.AnswerMessageBox(DialogResult.OK, s => { });
                    d.Get<Button>("btnCopyBkpToTarget").PerformClick();
                    d.WaitCompared();

                    // The copy makes the target's text equal to the backup's text character for
                    // character.
                    Assert.Equal(File.ReadAllText(Path.Combine(folders.Backup, "app.json")), File.ReadAllText(Path.Combine(folders.Target, "app.json")));
                    Assert.Equal(1, Item(d, "listViewFileConfig", 1, "app.json").ImageIndex);
                });
            }
        }

        [Fact]
        public void About_OpensOnDoubleClickOfThePicture()
        {
            FormMainDriver.Run(d =>
            {
                // The picture's double-click handler is called by name, and it opens the About
                // form.
                d.Call("pictureBox_DoubleClick");
                Form_About about = d.OpenForm<Form_About>();
                Assert.StartsWith("Version ", ((Label)FormMainDriver.Control(about, "lblVersion")).Text);
            });
        }

        [Fact]
        public void LogWindow_ShowsParserNotificationsInTheirColour()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                FormMainDriver.Run(d =>
                {
                    d.ParseCompare(folders.Target, folders.Backup, true);
                    RichTextBox log = d.Get<RichTextBox>("rtbLogWindow");
                    Assert.Contains("Target Dir: " + folders.Target, log.Text);
                    Assert.Contains("Backup Dir: " + folders.Backup, log.Text);

                    // The private handler is reached through reflection with a null sender,
                    // feeding an Error notification as the parser would.
                    typeof(Form_Main).GetMethod("HandleNotifyGuiEvent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d.Form, new object[]
                        { null, new FileConfiJsonParserNotifyGuiEventArgs("###ERROR: broken", FileConfiJsonParserNotifyGuiEventArgs.enumActionStatus.Error) });
                    log.Select(log.Text.IndexOf("###ERROR: broken"), 5);
                    // ToArgb is compared because Color equality also compares the colour's name,
                    // so a named Red and the same ARGB value could be unequal.
                    Assert.Equal(Color.Red.ToArgb(), log.SelectionColor.ToArgb());
                });
            }
        }
    }
}
