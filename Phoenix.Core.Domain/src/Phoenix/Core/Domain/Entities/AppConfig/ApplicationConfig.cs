using System;
using System.IO;

namespace Phoenix.Core.Domain.Entities.AppConfig
{
    /// <summary>
    /// Fixed settings of the application: the appSettings keys, the folders where extracted and
    /// compressed logs are kept and the files the open dialog takes. The upload folder is
    /// &lt;CommonApplicationData&gt;\Phoenix and the logs to upload go to its Logs\&lt;serial&gt;
    /// subfolder, the work folders the uploader reads.
    /// </summary>
    public static class ApplicationConfig
    {
        public static readonly string UserKeyDirectoryExtractFiles = "UserDirectoryExtractFiles";
        public static readonly string KeyToStorageHistoryExtractedFiles = "HistoryExtractedFiles";
        public static string StandardDirectoryPhoenixUpload
            => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Phoenix");
        public static readonly string PasteToStorageLogsToUpload = "Logs";
        public static readonly string CompactationFormatToUpload = ".bz2";
        public static string DefaultUserDirectorySaveExtractFiles
            => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Phoenix");
        public static readonly int MaxLogQuantityToOpen = 10;
        public static readonly string[] LogsExtesionsAvailable = new string[] { ".log" };
    }
}
