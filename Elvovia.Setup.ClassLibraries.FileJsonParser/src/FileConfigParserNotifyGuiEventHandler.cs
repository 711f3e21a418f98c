using System;
using System.Linq;

namespace Elvovia.Setup.ClassLibraries.FileJsonParser
{
    /// <summary>
    /// Event handler for notification to GUI about events from the config parser.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="a"></param>
    /// 
    public delegate void FileConfigParserNotifyGuiEventHandler(Object sender, FileConfiJsonParserNotifyGuiEventArgs a);

    /// <summary>
    /// Event handler for notification to log.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="a"></param>
    /// 
    public delegate void NotifyConfigLogEventHandler(Object sender, NotifyConfigLogEventArgs a);

    #region config action message enumeration

    /// <summary>
    /// Config Action Message: Notification message from the elvovia parse processing.
    /// </summary>
    /// 
    public class FileConfiJsonParserNotifyGuiEventArgs
    {
        public enum enumActionStatus
        {
            Info = 0,
            Normal,
            Warning,
            Error
        }

        public enumActionStatus enStatus = enumActionStatus.Normal;

        private string _StatusMessage = string.Empty;
        public string StatusMessage
        {
            get { return _StatusMessage; }
            set { _StatusMessage = value; }
        }

        public FileConfiJsonParserNotifyGuiEventArgs(string strMsg, enumActionStatus status)
        {
            StatusMessage = strMsg;
            enStatus = status;
        }
    }
    #endregion

    /// <summary>
    /// Event data of NotifyConfigLogEventHandler: one log line.
    /// </summary>
    public class NotifyConfigLogEventArgs : EventArgs
    {
        public string LogMessage;

        public NotifyConfigLogEventArgs(string strLog)
        {
            LogMessage = strLog;
        }
    }
}
