/*
 * Supplies the logger's fixed file names, folder names, line separator and size value as static
 * read-only properties, so every caller gets the same values; each getter returns a literal and
 * holds no state.
 */
namespace Logger
{
    using global::Windows.Foundation.Metadata;

    [MarshalingBehavior(MarshalingType.Agile)]
    [Static(typeof(Logger.ILogFileConstantStatic), 16777216u)]
    [Activatable(16777216u)]
    [Threading(ThreadingModel.Both)]
    [Version(16777216u)]
    public sealed class LogFileConstant : ILogFileConstantClass
    {
        /// <summary>
        /// The public parameterless constructor lets the class be activated, but all values are
        /// static and need no instance.
        /// </summary>
        public LogFileConstant()
        {
        }

        public static string LOG_FILE_NAME
        {
            get
            {
                return "LogFile.txt";
            }
        }

        public static string LOG_FOLDER_NAME
        {
            get
            {
                return "Logs";
            }
        }

        public static string ETW_FOLDER_NAME
        {
            get
            {
                return "ETWLog";
            }
        }

        public static string EXTRACTED_CAB_FOLDER_NAME
        {
            get
            {
                return "ExtractedCAB";
            }
        }

        public static string LOG_OLD_FILE_NAME
        {
            get
            {
                return "LogFileOld.txt";
            }
        }

        public static string NEW_LINE
        {
            get
            {
                // Carriage return plus line feed, the Windows line ending, so entries written with
                // it end their lines the same way everywhere.
                return "\r\n";
            }
        }

        public static string DA_LOG_FOLDER_NAME
        {
            get
            {
                return "DALog";
            }
        }

        public static string DA_BUILD_VERSION
        {
            get
            {
                return "V.2.0.0.45";
            }
        }

        public static string CREATE_LOG_FILE
        {
            get
            {
                return "Is_Create_LogFile";
            }
        }

        public static string LOG_BACKUP_FILE_NAME
        {
            get
            {
                return "LogFile_Backup.txt";
            }
        }

        public static ulong LOG_FILE_SIZE
        {
            get
            {
                // Typed as ulong so it can be compared directly with other unsigned 64-bit sizes
                // without a cast.
                return 512000;
            }
        }
    }
}
