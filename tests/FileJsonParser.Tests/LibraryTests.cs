/*
 * Tests that drive the JSON config library through its public classes, each on files written into
 * fresh temporary target and backup folders by TestFolders. They cover reading one file into
 * sections and keys, listing a folder, pairing a target folder with a backup folder, writing
 * backup values back into target files, the summary text and the section collection. Because the
 * helpers File and Key use Single, a test also fails when a name is missing or appears twice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Elvovia.Setup.ClassLibraries.FileJsonParser;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FileJsonParser.Tests
{
    /// <summary>
    /// What the library does, through its own classes as its callers use them.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Picks a parsed file by bare file name from the backup list when backup is true,
        /// otherwise from the target list; two files of the same name in different subfolders of
        /// one side would make Single throw.
        /// </summary>
        private static ConfigJsonData File(FileConfigJsonDataCompareResults results, string name, bool backup = false)
        {
            return (backup ? results.ListFileBackupDirectory : results.ListFileTargetDirectory).Single(f => f.strFileConfigName == name);
        }

        /// <summary>
        /// Searches the keys of every section at once, which works because a key name is its full
        /// path from the root, e.g. "Db.Conn.Timeout", not just the leaf name.
        /// </summary>
        private static ConfigJsonKeyData Key(ConfigJsonData file, string keyName)
        {
            return file.Sections.SelectMany(s => s.Keys).Single(k => k.KeyName == keyName);
        }

        /// <summary>
        /// Pins the naming scheme: each top-level property is a section, nested objects join names
        /// with dots, arrays of scalars become one key whose value joins the items with "|"
        /// ([1,2,3] gives "1|2|3"), and arrays of objects index each item ("List[0].v").
        /// strFilePath holds the folder, not the full path, and a key's SectionRef is the very
        /// section object stored in the collection.
        /// </summary>
        [Fact]
        public void ReadFile_MakesSectionsOfTopLevelPropertiesAndKeysOfLeafValues()
        {
            using (TestFolders folders = new TestFolders())
            {
                string path = folders.Write("target/a.json",
                    "{ \"Name\": \"x\", \"Db\": { \"Conn\": { \"Timeout\": 30 } }, \"Ports\": [1, 2, 3], \"List\": [ { \"v\": 1 }, { \"v\": 2 } ] }");

                ConfigJsonData data = new FileConfigJsonDataParser().ReadFile(path);

                Assert.Equal("a.json", data.strFileConfigName);
                Assert.Equal(folders.Target, data.strFilePath);
                Assert.Equal(new[] { "Name", "Db", "Ports", "List" }, data.Sections.Select(s => s.SectionName));
                Assert.Equal(new[] { "Name=x", "Db.Conn.Timeout=30", "Ports=1|2|3", "List[0].v=1", "List[1].v=2" },
                    data.Sections.SelectMany(s => s.Keys).Select(k => k.KeyName + "=" + k.Value));
                Assert.Same(data.Sections.GetSectionData("Db"), Key(data, "Db.Conn.Timeout").SectionRef);
            }
        }

        /// <summary>
        /// Parse answers null for truncated text and for a root that is an array, while ReadFile
        /// throws a Format ConfigJsonParsingException for bad content and also for a missing file,
        /// where the FileNotFoundException is kept as the inner exception.
        /// </summary>
        [Fact]
        public void ReadFile_RejectsBadJsonAndMissingFiles()
        {
            using (TestFolders folders = new TestFolders())
            {
                FileConfigJsonDataParser parser = new FileConfigJsonDataParser();
                // The same truncated text as in the Parse call is written to disk so ReadFile can
                // be checked against it.
                folders.Write("target/bad.json", "{ \"a\": ");
                Assert.Null(parser.Parse(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes("{ \"a\": ")))));
                Assert.Null(parser.Parse(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes("[1, 2]")))));
                Assert.Equal(ConfigJsonParsingException.ConfigJsonParsingExceptionType.Format,
                    Assert.Throws<ConfigJsonParsingException>(() => parser.ReadFile(Path.Combine(folders.Target, "bad.json"))).exType);

                ConfigJsonParsingException e = Assert.Throws<ConfigJsonParsingException>(() => parser.ReadFile(Path.Combine(folders.Target, "none.json")));
                Assert.Equal(ConfigJsonParsingException.ConfigJsonParsingExceptionType.Format, e.exType);
                Assert.IsType<FileNotFoundException>(e.InnerException);
            }
        }

        /// <summary>
        /// AnalyzeSingleFile returns the parsed data for a good file and null for both failures
        /// that make ReadFile throw.
        /// </summary>
        [Fact]
        public void AnalyzeSingleFile_GivesNullForBadOrMissingFile()
        {
            using (TestFolders folders = new TestFolders())
            {
                FileConfigJsonDataParser parser = new FileConfigJsonDataParser();
                Assert.Equal("A", parser.AnalyzeSingleFile(folders.Write("target/a.json", "{ \"A\": 1 }")).Sections.Single().SectionName);
                Assert.Null(parser.AnalyzeSingleFile(folders.Write("target/bad.json", "{")));
                Assert.Null(parser.AnalyzeSingleFile(Path.Combine(folders.Target, "none.json")));
            }
        }

        /// <summary>
        /// Analyze also reads subfolders, so sub/same.json is listed under its bare name, while a
        /// file that fails to parse goes by full path into the bad-format list only. With no backup
        /// folder given, both backup lists stay empty.
        /// </summary>
        [Fact]
        public void Analyze_ListsFilesOfFolderAndSubfoldersAndBadFiles()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                string bad = folders.Write("target/bad.json", "{ \"a\": ");

                FileConfigJsonDataCompareResults results = new FileConfigJsonDataParser().Analyze(folders.Target);

                Assert.Equal(new[] { "app.json", "same.json" }, results.ListFileTargetDirectory.Select(f => f.strFileConfigName).OrderBy(n => n));
                Assert.Equal(new[] { bad }, results.ListFileTargetBadConfigFormat);
                Assert.Empty(results.ListFileBackupDirectory);
                Assert.Empty(results.ListFileOnlyInBackupDirectory);
            }
        }

        /// <summary>
        /// more.json has sections S and T in the target but S, U and V in the backup, and section S
        /// holds two keys against one. Flags are set on both sides, so U is marked missing on the
        /// backup file's own section.
        /// </summary>
        [Fact]
        public void Compare_FlagsFilesSectionsAndKeys()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                folders.Write("target/more.json", "{ \"S\": { \"a\": 1, \"b\": 2 }, \"T\": 1 }");
                folders.Write("backup/more.json", "{ \"S\": { \"a\": 1 }, \"U\": 1, \"V\": 2 }");
                folders.Write("target/onlytarget.json", "{ \"X\": 1 }");
                folders.Write("backup/onlybackup.json", "{ \"Y\": 2 }");
                string bad = folders.Write("backup/bad.json", "{");

                FileConfigJsonDataCompareResults results = new FileConfigJsonDataParser().Compare(folders.Target, folders.Backup);

                ConfigJsonData app = File(results, "app.json");
                // app.json differs only in values, so the content flag is set while the section
                // and key count flags are not.
                Assert.True(app.ConfigBkpContentIsDifferent);
                Assert.False(app.ConfigBkpNumberOfSectionsIsDifferent || app.ConfigBkpNumberOfKeysIsDifferent);
                // The target file keeps a reference to the same object that sits in the backup
                // list.
                Assert.Same(File(results, "app.json", true), app.ConfigBackupRef);
                Assert.True(Key(app, "Db.Timeout").ValueBkpIsDifferent);
                Assert.Equal("60", Key(app, "Db.Timeout").ValueBkp);
                Assert.False(Key(app, "Db.Host").ValueBkpIsDifferent);
                Assert.False(File(results, "same.json").ConfigBkpContentIsDifferent);

                ConfigJsonData more = File(results, "more.json");
                Assert.True(more.ConfigBkpNumberOfSectionsIsDifferent && more.ConfigBkpNumberOfKeysIsDifferent);
                Assert.True(more.Sections.GetSectionData("S").SectionBkpNumberOfKeysIsDifferent);
                Assert.Equal(1, more.Sections.GetSectionData("S").KeysBkpNum);
                // S.b has no counterpart, so it is flagged as missing rather than as a different
                // value.
                Assert.True(Key(more, "S.b").KeyBkpNotPresent);
                Assert.True(more.Sections.GetSectionData("T").SectionBkpNotPresent);
                Assert.True(File(results, "more.json", true).Sections.GetSectionData("U").SectionBkpNotPresent);

                ConfigJsonData onlyTarget = File(results, "onlytarget.json");
                Assert.True(onlyTarget.ConfigBkpNotPresent && Key(onlyTarget, "X").KeyBkpNotPresent);
                // A file found only in the backup is listed apart, while a file found only in the
                // target stays in the target list with every key flagged missing.
                Assert.Equal("onlybackup.json", results.ListFileOnlyInBackupDirectory.Single().strFileConfigName);
                Assert.Equal(new[] { bad }, results.ListFileBackupBadConfigFormat);
            }
        }

        /// <summary>
        /// Pairing goes by path relative to each root and ignores case in folders, file, section
        /// and key names. A backup value is compared without its surrounding white space but stored
        /// as read.
        /// </summary>
        [Fact]
        public void Compare_PairsByRelativePathIgnoringCaseAndSurroundingWhiteSpace()
        {
            using (TestFolders folders = new TestFolders())
            {
                folders.Write("target/Sub/Cased.json", "{ \"DB\": { \"Host\": \"a\" } }");
                folders.Write("backup/sub/cased.json", "{ \"db\": { \"host\": \" a \" } }");
                folders.Write("target/one/moved.json", "{ \"A\": 1 }");
                folders.Write("backup/two/moved.json", "{ \"A\": 1 }");
                folders.Write("target/skip.json", "{ \"A\": 1 }");

                // The pattern keeps Cased.json and moved.json and drops skip.json, on both sides.
                FileConfigJsonDataCompareResults results = new FileConfigJsonDataParser().Compare(folders.Target, folders.Backup, "*d.json");

                ConfigJsonData paired = File(results, "Cased.json");
                // GetRelativePath gives only the folder part below the target root, with the
                // casing of the target side.
                Assert.Equal("Sub", paired.GetRelativePath(folders.Target));
                Assert.False(paired.ConfigBkpNotPresent || paired.ConfigBkpContentIsDifferent);
                Assert.Equal(" a ", Key(paired, "DB.Host").ValueBkp);
                Assert.False(Key(paired, "DB.Host").ValueBkpIsDifferent);
                // moved.json sits under different subfolders, so the two copies are not paired
                // although their file names match.
                Assert.True(File(results, "moved.json").ConfigBkpNotPresent);
                Assert.Equal("moved.json", results.ListFileOnlyInBackupDirectory.Single().strFileConfigName);
                Assert.DoesNotContain(results.ListFileTargetDirectory, f => f.strFileConfigName == "skip.json");
            }
        }

        /// <summary>
        /// With two file paths, the out parameters return the parsed target and backup, and the
        /// result's target list holds just that target.
        /// </summary>
        [Fact]
        public void CompareConfigFiles_FlagsTwoFilesOrReadsTheOnePresent()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                FileConfigJsonDataParser parser = new FileConfigJsonDataParser();
                ConfigJsonData target, backup;
                FileConfigJsonDataCompareResults results = parser.CompareConfigFiles(
                    Path.Combine(folders.Target, "app.json"), Path.Combine(folders.Backup, "app.json"), out target, out backup);

                Assert.Same(target, results.ListFileTargetDirectory.Single());
                Assert.Same(backup, target.ConfigBackupRef);
                Assert.True(target.ConfigBkpContentIsDifferent);
                // A backup array value is kept in the same "|" joined form as a target value.
                Assert.Equal("80|8443", Key(target, "Ports").ValueBkp);

                // Unlike a folder comparison, a backup path that does not exist leaves backup null
                // and sets neither the content flag nor the missing flag.
                parser.CompareConfigFiles(Path.Combine(folders.Target, "app.json"), Path.Combine(folders.Backup, "none.json"), out target, out backup);
                Assert.Null(backup);
                Assert.False(target.ConfigBkpContentIsDifferent || target.ConfigBkpNotPresent);
            }
        }

        /// <summary>
        /// The copy changes only keys whose values differ, in file order, logs each with its
        /// section and both values, and keeps the JSON types of what it writes: the integer stays
        /// an integer and the array stays an array of integers. A second comparison then finds no
        /// difference.
        /// </summary>
        [Fact]
        public void CopyBackupDirDataToTargetDirData_WritesBackupValuesListsKeysAndLogs()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                FileConfigJsonDataParser parser = new FileConfigJsonDataParser();
                FileConfigJsonDataCompareResults results = parser.Compare(folders.Target, folders.Backup);
                List<string> log = new List<string>();
                results.NotifyLogEvent += (sender, a) => log.Add(a.LogMessage);

                Assert.True(results.CopyBackupDirDataToTargetDirData());

                Assert.Equal(new[] { "Db.Timeout", "Ports" }, results.ListKeyTargetModifiedWithCopyBackupDirDataToTargetDirData.Select(k => k.KeyName));
                // The log line is numbered from 1 and names the section, the full key name, then
                // the backup value before the target value.
                Assert.Contains("1) Section: Db Key: Db.Timeout Backup value: 60 Target value: 30", log);
                JObject written = JObject.Parse(System.IO.File.ReadAllText(Path.Combine(folders.Target, "app.json")));
                Assert.Equal(JTokenType.Integer, written["Db"]["Timeout"].Type);
                Assert.Equal(new[] { 80, 8443 }, written["Ports"].Values<int>());
                Assert.Equal("a", (string)written["Db"]["Host"]);
                Assert.False(File(parser.Compare(folders.Target, folders.Backup), "app.json").ConfigBkpContentIsDifferent);
            }
        }

        /// <summary>
        /// The written text is converted to the type of the token already in the file: "2.25"
        /// becomes the decimal 2.25, "False" becomes false, "7" stays a string because the old
        /// value was one, and "c|2|d" is split on "|" with each item typed on its own, giving "c",
        /// 2 and "d". The date string is not written and is left as it was.
        /// </summary>
        [Fact]
        public void ConfigWriteValueStringEx_KeepsJsonTypesWhereTheTextFits()
        {
            using (TestFolders folders = new TestFolders())
            {
                string path = folders.Write("target/a.json", "{ \"S\": { \"f\": 1.5, \"b\": true, \"t\": \"x\", \"d\": \"2020-01-01\", \"arr\": [\"a\", 1] } }");
                ConfigJsonData data = new FileConfigJsonDataParser().ReadFile(path);
                Func<string, string, bool> write = (key, value) =>
                    Key(data, key).ConfigWriteValueStringEx(path, data, Key(data, key).SectionRef, value, Key(data, key).Value, string.Empty);

                Assert.True(write("S.f", "2.25") && write("S.b", "False") && write("S.t", "7") && write("S.arr", "c|2|d"));

                JToken section = JObject.Parse(System.IO.File.ReadAllText(path))["S"];
                Assert.Equal(new JValue(2.25m), section["f"]);
                Assert.Equal(new JValue(false), section["b"]);
                Assert.Equal(new JValue("7"), section["t"]);
                Assert.Equal(new JArray("c", 2L, "d"), section["arr"]);
                Assert.Equal("2020-01-01", section["d"].ToString());
            }
        }

        /// <summary>
        /// The write returns false instead of throwing when the key no longer exists in the file on
        /// disk and when the file itself has been deleted.
        /// </summary>
        [Fact]
        public void ConfigWriteValueStringEx_ReturnsFalseWhenTheFileOrKeyIsGone()
        {
            using (TestFolders folders = new TestFolders())
            {
                string path = folders.Write("target/a.json", "{ \"S\": { \"k\": 1 } }");
                ConfigJsonData data = new FileConfigJsonDataParser().ReadFile(path);
                ConfigJsonKeyData key = Key(data, "S.k");

                // The file is rewritten after parsing, so the parsed data still holds S.k but the
                // file no longer does.
                folders.Write("target/a.json", "{ \"S\": { \"other\": 1 } }");
                Assert.False(key.ConfigWriteValueStringEx(path, data, key.SectionRef, "2", "1", string.Empty));
                System.IO.File.Delete(path);
                Assert.False(key.ConfigWriteValueStringEx(path, data, key.SectionRef, "2", "1", string.Empty));
            }
        }

        /// <summary>
        /// The summary counts both target files, including the one in a subfolder, and the one
        /// backup file that fails to parse.
        /// </summary>
        [Fact]
        public void GetStringInfo_GivesTheCountsOfTheComparison()
        {
            using (TestFolders folders = TestFolders.WithDifferences())
            {
                folders.Write("backup/bad.json", "{");

                string info = new FileConfigJsonDataParser().Compare(folders.Target, folders.Backup).GetStringInfo();

                Assert.Contains("Target Config Directory: " + folders.Target, info);
                Assert.Contains("Target Directory Number of Config Files: 2", info);
                Assert.Contains("Backup Directory Number of Bad Format Config Files: 1", info);
            }
        }

        /// <summary>
        /// Within the collection, names are case sensitive, unlike the pairing done by Compare, and
        /// adding a duplicate name returns false and keeps the first section. The indexer returns
        /// that section's Keys.
        /// </summary>
        [Fact]
        public void SectionCollection_KeepsTheFirstOfTwoNamesAndClonesShallow()
        {
            ConfigJsonSectionDataCollection sections = new ConfigJsonSectionDataCollection();
            Assert.True(sections.AddSection("A", new JValue(1)));
            ConfigJsonSectionData first = sections.GetSectionData("A");
            Assert.False(sections.AddSection("A", new JValue(2)));
            Assert.Same(first, sections.GetSectionData("A"));
            Assert.Same(first.Keys, sections["A"]);
            Assert.Null(sections["a"]);

            sections.SetSectionData("B", new ConfigJsonSectionData("B", new JValue(3)));
            // Setting null for an existing name leaves the name in the collection, as the two
            // names still seen on the original show.
            sections.SetSectionData("B", null);
            // The clone is shallow: it holds the same section objects, yet removing from the clone
            // or clearing the original leaves the other's membership as it was.
            ConfigJsonSectionDataCollection clone = (ConfigJsonSectionDataCollection)sections.Clone();
            Assert.True(clone.RemoveSection("B"));
            Assert.Same(first, clone.Single());
            Assert.Equal(new[] { "A", "B" }, sections.Select(s => s.SectionName));

            sections.Clear();
            Assert.Equal(0, sections.Count);
            Assert.Equal(1, clone.Count);
        }
    }
}
