using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using FileJsonParser.App;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileJsonParser.Tests
{
    /// <summary>
    /// A target and a backup folder of JSON files under a fresh temporary folder.
    /// </summary>
    public sealed class TestFolders : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "fjp-" + Guid.NewGuid().ToString("N"));
        public string Target { get { return Path.Combine(Root, "target"); } }
        public string Backup { get { return Path.Combine(Root, "backup"); } }

        public TestFolders()
        {
            Directory.CreateDirectory(Target);
            Directory.CreateDirectory(Backup);
        }

        /// <summary>Writes a file below Root, e.g. "target/sub/a.json", and gives its full path.</summary>
        public string Write(string relativePath, string text)
        {
            string path = Path.Combine(Root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A target app.json whose keys differ from the backup's, and a sub/same.json equal on both sides.</summary>
        public static TestFolders WithDifferences()
        {
            TestFolders folders = new TestFolders();
            folders.Write("target/app.json", "{ \"Db\": { \"Timeout\": 30, \"Host\": \"a\" }, \"Ports\": [80, 443] }");
            folders.Write("backup/app.json", "{ \"Db\": { \"Timeout\": 60, \"Host\": \"a\" }, \"Ports\": [80, 8443] }");
            folders.Write("target/sub/same.json", "{ \"A\": { \"B\": true } }");
            folders.Write("backup/sub/same.json", "{ \"A\": { \"B\": true } }");
            return folders;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// Runs Form_Main as Program does, on an STA thread of its own whose messages the test pumps,
    /// and reaches its controls and handlers by name.
    /// </summary>
    public sealed class FormMainDriver
    {
        public Form_Main Form;

        /// <summary>
        /// Every form runs on this one thread, since Mono keeps the thread of the first form for
        /// the BackgroundWorker's completion.
        /// </summary>
        private static readonly BlockingCollection<Action> _uiWork = StartUiThread();

        /// <summary>
        /// The .config is put back before any form reads it, whatever an earlier run left there.
        /// </summary>
        static FormMainDriver()
        {
            SaveSettings("configured-target", "configured-backup");
        }

        public static void SaveSettings(string target, string backup)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            configuration.AppSettings.Settings["TargetDirectory"].Value = target;
            configuration.AppSettings.Settings["BackupDirectory"].Value = backup;
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        private static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        public static void Run(Action<FormMainDriver> test)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            _uiWork.Add(() =>
            {
                FormMainDriver driver = new FormMainDriver();
                try
                {
                    driver.Form = new Form_Main();
                    driver.Form.Show();
                    Application.DoEvents();
                    // Only the test of Save settings writes the folders to the .config.
                    driver.Get<CheckBox>("cbSettingsSave").Checked = false;
                    test(driver);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Close();
                    Application.DoEvents();
                    done.Set();
                }
            });
            done.Wait();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form_Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Call(string handler)
        {
            typeof(Form_Main).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty });
        }

        public ListView.ListViewItemCollection Items(string listView)
        {
            return Get<ListView>(listView).Items;
        }

        /// <summary>Clicks Parse/Compare and pumps messages until the run has been shown.</summary>
        public void ParseCompare(string target, string backup = null, bool checkModifications = false)
        {
            Get<TextBox>("tbTargetDirectory").Text = target;
            if (backup != null)
                Get<TextBox>("tbBackupDirectory").Text = backup;
            Get<CheckBox>("cbCheckModifications").Checked = checkModifications;
            Get<Button>("btnParseCompare").PerformClick();
            WaitCompared();
        }

        public void WaitCompared()
        {
            Button button = Get<Button>("btnParseCompare");
            DateTime limit = DateTime.Now.AddSeconds(30);
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
            } while (!button.Enabled && DateTime.Now < limit);
            Application.DoEvents();
            Assert.True(button.Enabled, "the comparison did not finish");
        }

        /// <summary>
        /// Answers the next message box with <answer> once it is open, and gives its caption and
        /// text through <seen>.
        /// </summary>
        public void AnswerMessageBox(DialogResult answer, Action<string> seen)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                timer.Stop();
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen(box.Text + ": " + text.GetValue(box));
                box.DialogResult = answer;
            };
            timer.Start();
        }

        public T OpenForm<T>() where T : Form
        {
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().Single();
        }

        public static object Control(Form form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
