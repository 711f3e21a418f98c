using System;
using System.Windows.Forms;

using Elvovia.Setup.ClassLibraries.FileJsonParser;

namespace FileJsonParser.App
{
    /// <summary>
    /// Edits the value of one key of a config file. The update writes the new value into the file
    /// and tells the caller through NotifyUpdateEvent: "UpdateError" when the write failed,
    /// "UpdateOk" when it succeeded.
    /// </summary>
    public partial class Form_SectionUpdate : Form
    {
        public delegate void FireNotifyUpdateEventHandler(object sender, NotifyUpdateEventArgs a);

        public event FireNotifyUpdateEventHandler NotifyUpdateEvent;

        private ConfigJsonData _fileConfig;
        private ConfigJsonKeyData _configKeyData;

        public Form_SectionUpdate(ConfigJsonData fileConfig, ConfigJsonKeyData configKeyData)
        {
            InitializeComponent();

            _fileConfig = fileConfig;
            _configKeyData = configKeyData;

            tbFile.Text = _fileConfig.strFileConfigFullPath;
            tbSection.Text = _configKeyData.SectionRef.SectionName;
            tbKey.Text = _configKeyData.KeyName;
            tbValue.Text = _configKeyData.Value;
            tbValueBkp.Text = _configKeyData.ValueBkp;
            // The backup value is offered as the new value.
            tbNewValue.Text = _configKeyData.ValueBkp;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            bool bWritten = _configKeyData.ConfigWriteValueStringEx(_fileConfig.strFileConfigFullPath,
                                                                    _fileConfig,
                                                                    _configKeyData.SectionRef,
                                                                    tbNewValue.Text,
                                                                    _configKeyData.Value,
                                                                    string.Empty);
            FireNotifyUpdate(bWritten ? "UpdateOk" : "UpdateError");
            this.Close();
        }

        private void FireNotifyUpdate(string strActionInfo)
        {
            if (NotifyUpdateEvent != null)
            {
                NotifyUpdateEvent(this, new NotifyUpdateEventArgs(strActionInfo));
            }
        }
    }

    /// <summary>
    /// Event data of Form_SectionUpdate.NotifyUpdateEvent.
    /// </summary>
    public class NotifyUpdateEventArgs : EventArgs
    {
        public string actionInfo;

        public NotifyUpdateEventArgs(string strActionInfo)
        {
            actionInfo = strActionInfo;
        }
    }
}
