/*
 * Holds the names, paths and size limit that Logs uses for its folders and files.
 */
namespace Logger
{
    public sealed class LogFileConstant
    {
        public static string DA_BUILD_VERSION => "1.0.3.0";

        public static string LOG_FOLDER_NAME => "Logs";
        public static string LOG_FILE_NAME => "Log.txt";
        public static string CREATE_LOG_FILE => "Createlog";
        public static string LOG_OLD_FILE_NAME => "OldLogs.txt";
        public static string LOG_BACKUP_FILE_NAME => "LogBackup.txt";
        public static string NEW_LINE => "\r\n";
        /// <summary>
        /// The only settable value; Logs.WriteLine repoints it at a Logs folder above the assembly
        /// directory.
        /// </summary>
        public static string DA_LOG_FOLDER_NAME { get; internal set; } = "C:\\Logs";
        /// <summary>
        /// Byte limit; a larger Log.txt is rotated.
        /// </summary>
        public static ulong LOG_FILE_SIZE => 3000000;

        public static string EXTRACTED_CAB_FOLDER_NAME => "ExtractedCABFile";
        
        public static string ETW_FOLDER_NAME => "EventTraceLogs";
    }
}
