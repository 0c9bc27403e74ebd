namespace Logger
{
    using Windows.Storage;
    using System;
    using Windows.ApplicationModel.Core;
    using System.Text;
    using Windows.Storage.Search;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Runtime.InteropServices;
    #pragma warning disable

    public sealed class Logs : ILogsClass
    {
        // object to lock
        private static object _lockInstance = new object();

        // log file name, constants
        private string _fileNameOld = LogFileConstant.LOG_OLD_FILE_NAME;

        private string _logFolderName = LogFileConstant.LOG_FOLDER_NAME;

        private string _CABlogFolderName = LogFileConstant.EXTRACTED_CAB_FOLDER_NAME;

        private string _fileName = LogFileConstant.LOG_FILE_NAME;

        private string _etwFolderName = LogFileConstant.ETW_FOLDER_NAME;

        private string STRING_NEWLINE = LogFileConstant.NEW_LINE;

        private string _daLogFolder = LogFileConstant.DA_LOG_FOLDER_NAME;

        // Pictures library folder
        private StorageFolder _pictureLibrary = DAKnownFolderUtil.KnownFolderProvider.PicturesLibrary;

        /// <summary>
        /// Storage file to store detailed logs
        /// </summary>
        private static StorageFile _storageFile = null;

        /// <summary>
        /// It contains old log file when detailed log size exceeds the limit
        /// </summary>
        private static StorageFile _storageBackUpFile = null;

        /// <summary>
        /// Storage folder for log.
        /// </summary>
        private static StorageFolder _createDALogFolder = null;

        private static StorageFolder _createDASubLogFolder = null;

        private static StorageFolder _createETWSubFolder = null;

        private static StorageFolder _createCABSubFolder = null;

        /// <summary>
        /// Is Log Created, read from App Setting
        /// </summary>
        private static bool IsLogCreate { get; set; }

        /// <summary>
        /// Set while this thread logs a failed write, so a write that fails again is not logged
        /// once more.
        /// </summary>
        [ThreadStatic]
        private static bool _isLoggingWriteFailure;

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static Logs _instance;

        /// <summary>
        /// Method to return the singleton instance
        /// </summary>
        /// <returns></returns>
        public static Logs Instance()
        {
            // The create-log setting is read again on every call, so turning it on or off affects
            // the next write without making a new instance.
            IsLogCreate = Convert.ToBoolean(ApplicationData.Current.LocalSettings.Values[LogFileConstant.CREATE_LOG_FILE]);

            if (_instance == null)
            {
                _instance = new Logs();
            }

            return _instance;
        }

        /// <summary>
        /// Private constructor  - Singleton class
        /// </summary>
        private Logs()
        {
            // Fire-and-forget: the constructor returns before the folders and file exist, so the
            // first writes may find the file still null and build it themselves.
            CreateFile();
        }

        /// <summary>
        /// Method to create log file. 
        /// </summary>
        private async void CreateFile()
        {
            try
            {
                await CreateDALogFolder();
            }
            catch (Exception)
            {
                // ignoring the exception, as WriteLine does: a write builds the folders again
            }
        }

        #region interface methods

        /// <summary>
        /// Method to write log.
        /// </summary>
        /// <param name="_priority">Priority</param>
        /// <param name="_message">Message to Write</param>
        public static void WriteLine([In]int _priority, [In]string _message)
        {
            try
            {

                // Every failure, including a null file or instance, is swallowed so that logging
                // never throws into the caller.
                Instance().WriteOperation(_priority, _message);
            }
            catch (NullReferenceException)
            {
                //ignoring the exception as that thorws if the Log instance is notset
            }
            catch (Exception)
            {
                //ignoring the exception
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Method to get current thread information
        /// </summary>
        /// <returns></returns>
        internal static string ThreadStampString()
        {
            // Managed thread id, used only as a tag to tell interleaved entries apart.
            var curThreadID = Environment.CurrentManagedThreadId;
            var isUiThread = false;
            StringBuilder threadInfo = new StringBuilder();

            try
            {
                if (Dispatcherx.Current != null)
                {
                    // HasAccess is true only on the dispatcher's thread; if the dispatcher is
                    // missing or throws, the entry is tagged as background.
                    isUiThread = Dispatcherx.Current.HasAccess;
                }
                else
                {
                    isUiThread = false;
                }
            }
            catch (Exception)
            {
                isUiThread = false;
            }

            if (isUiThread)
            {
                threadInfo.Append(" Ui: ");
            }
            else
            {
                threadInfo.Append(" Bg: ");
            }

            threadInfo.Append(curThreadID);
            threadInfo.Append(' ');

            return threadInfo.ToString();
        }

        /// <summary>
        /// Method to get Time Stamp
        /// </summary>
        /// <returns></returns>
        internal static string TimeStampString()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ");
        }

        private void WriteOperation(int _priority, string _message)
        {
            if (IsLogCreate)
            {
                try
                {
                    string _logInformation = string.Empty;
                    // One lock is shared by all callers, so entry text and the append are never
                    // interleaved between threads.
                    lock (_lockInstance)
                    {
                        StringBuilder _sb = new StringBuilder();

                        // Each entry starts and ends with a newline, so entries are separated by a
                        // blank line, as in "\n3: 2024-01-05 10:20:30 : <build>:  Bg: 7
                        // message\n".
                        _sb.Append(STRING_NEWLINE);
                        _sb.Append(_priority);
                        _sb.Append(": ");
                        _sb.Append(TimeStampString());
                        _sb.Append(": ");
                        _sb.Append(LogFileConstant.DA_BUILD_VERSION);
                        _sb.Append(": ");
                        _sb.Append(ThreadStampString());
                        _sb.Append(_message);
                        _sb.Append(STRING_NEWLINE);

                        _logInformation = _sb.ToString();

                        _sb.Clear();

                        if (null == _storageFile)
                        {
                            // Runs only when no log file is open yet. Blocking here under the lock
                            // means the next append has a file to write to; if the log flag is
                            // off, CreateLogFile leaves it null and the append below throws.
                            CreateDALogFolder().AsTask().Wait();
                        }

                        // write the log message async.
                        Windows.Foundation.IAsyncAction asyncAction = FileIO.AppendTextAsync(_storageFile, _logInformation);
                        // The append is bridged to a blocking wait so entries land in the file one
                        // at a time, in the order they were taken under the lock.
                        ManualResetEventSlim writeOperationManualResetEventSlim = new ManualResetEventSlim(false);
                        asyncAction.Completed = new Windows.Foundation.AsyncActionCompletedHandler((async, asyncStatus) =>
                        {
                            writeOperationManualResetEventSlim.Set();
                        });
                        writeOperationManualResetEventSlim.Wait();
                        writeOperationManualResetEventSlim.Reset();
                    }
                }
                catch (Exception ex) when (!_isLoggingWriteFailure)
                {
                    // A failed write is logged through WriteLine, which comes back here once; if
                    // that write fails too, the failure is dropped, and the catch in WriteLine
                    // swallows whatever escapes.
                    _isLoggingWriteFailure = true;
                    try
                    {
                        WriteLine((int)LogKind.Exception, "WriteMessage Exception: " + ex);
                    }
                    finally
                    {
                        _isLoggingWriteFailure = false;
                    }
                }
            }
        }
        #endregion

        #region interface methods

        /// <summary>
        /// Method to create log folder and its sub folders.
        /// </summary>
        /// <returns>bool</returns>
        public Windows.Foundation.IAsyncOperation<bool> CreateDALogFolder()
        {
            return Task.Run<bool>(async () =>
            {
                // OpenIfExists lets this run again after the log file is deleted or rolled over,
                // reusing existing folders instead of failing.
                _createDALogFolder = await _pictureLibrary.CreateFolderAsync(_daLogFolder, CreationCollisionOption.OpenIfExists);
                // Order matters: the sub folders need the root folder assigned above, and each
                // call blocks until its folder is set.
                CreateETWSubFolder();
                CreateLogSubFolder();
                CreateUnzipCABFileFolder();
                return true;
            }).AsAsyncOperation();
        }

        /// <summary>
        /// Create LogFolder subfolder then file
        /// </summary>
        public void CreateLogSubFolder()
        {
            // When the root folder is still null nothing is created and _createDASubLogFolder
            // stays as it was.
            if (null != _createDALogFolder)
            {
                ManualResetEventSlim manualResetEvent = new ManualResetEventSlim(false);
                var task = _createDALogFolder.CreateFolderAsync(_logFolderName, CreationCollisionOption.OpenIfExists);

                // The handler calls GetResults without checking status, so if creation failed it
                // throws inside the callback; the event is set all the same, so Wait returns.
                task.Completed = new Windows.Foundation.AsyncOperationCompletedHandler<StorageFolder>((async, asyncStatus) =>
                {
                    try
                    {
                        _createDASubLogFolder = task.GetResults();
                        // The log file is created inside the completion so it only runs once the
                        // sub folder is known.
                        CreateLogFile();
                    }
                    finally
                    {
                        manualResetEvent.Set();
                    }
                });
                manualResetEvent.Wait();
                manualResetEvent.Reset();
            }
        }

        /// <summary>
        /// Create LogFolder subfolder for extracted CAB files
        /// </summary>
        public void CreateUnzipCABFileFolder()
        {
            if (null != _createDALogFolder)
            {
                ManualResetEventSlim manualResetEvent = new ManualResetEventSlim(false);
                var task = _createDALogFolder.CreateFolderAsync(_CABlogFolderName, CreationCollisionOption.OpenIfExists);

                task.Completed = new Windows.Foundation.AsyncOperationCompletedHandler<StorageFolder>((async, asyncStatus) =>
                {
                    try
                    {
                        _createCABSubFolder = task.GetResults();
                    }
                    finally
                    {
                        manualResetEvent.Set();
                    }
                });
                manualResetEvent.Wait();
                manualResetEvent.Reset();
            }
        }

        /// <summary>
        /// Method to create LOG file
        /// </summary>
        public void CreateLogFile()
        {
            // With logging switched off no file is opened, so _storageFile stays null.
            if (true == IsLogCreate)
            {
                if (null != _createDASubLogFolder)
                {
                    ManualResetEventSlim manualResetEvent = new ManualResetEventSlim(false);
                    var task = _createDASubLogFolder.CreateFileAsync(_fileName, CreationCollisionOption.OpenIfExists);

                    task.Completed = new Windows.Foundation.AsyncOperationCompletedHandler<StorageFile>((async, asyncStatus) =>
                    {
                        try
                        {
                            _storageFile = task.GetResults();
                        }
                        finally
                        {
                            manualResetEvent.Set();
                        }
                    });
                    manualResetEvent.Wait();
                    manualResetEvent.Reset();
                }
            }
        }

        /// <summary>
        /// Create LogFolder subfolder for ETW
        /// </summary>
        public void CreateETWSubFolder()
        {
            if (null != _createDALogFolder)
            {
                ManualResetEventSlim manualResetEvent = new ManualResetEventSlim(false);
                var task = _createDALogFolder.CreateFolderAsync(_etwFolderName, CreationCollisionOption.OpenIfExists);

                task.Completed = new Windows.Foundation.AsyncOperationCompletedHandler<StorageFolder>((async, asyncStatus) =>
                {
                    try
                    {
                        _createETWSubFolder = task.GetResults();
                    }
                    finally
                    {
                        manualResetEvent.Set();
                    }
                });
                manualResetEvent.Wait();
                manualResetEvent.Reset();
            }
        }

        /// <summary>
        /// Copies the log file under a new name and deletes the original
        /// </summary>
        public void CopyLogFile()
        {
            if (null != _storageFile && null != _createDALogFolder)
            {
                // TickCount in the name keeps copies made at different ticks apart; two copies in
                // the same tick would get the same name.
                string _tempLogFile = "LogFile_" + Environment.TickCount + ".txt";
                // The copy goes into the log sub folder, while the check above tests the root
                // folder. The write lock keeps entries from landing between the copy and the
                // delete.
                lock (_lockInstance)
                {
                    _storageFile.CopyAsync(_createDASubLogFolder, _tempLogFile).AsTask().Wait();
                    _storageFile.DeleteAsync().AsTask().Wait();
                    // Clearing the file makes the next write create a fresh, empty log file.
                    _storageFile = null;
                }
            }
            else
            {
                // With no file or folder yet, this only starts creating them and does not copy
                // anything.
                CreateFile();
            }
        }

        /// <summary>
        /// Copies the log file, deletes the original and returns the copy's path
        /// </summary>
        /// <returns></returns>
        public Windows.Foundation.IAsyncOperation<string> GetCopiedLogFile()
        {
            return Task.Run<string>(async () =>
            {
                string _path = string.Empty;
                if (null != _storageFile && null != _createDALogFolder)
                {
                    string _tempLogFile = "LogFile_" + Environment.TickCount + ".txt";
                    StorageFile _copiedFile = await _storageFile.CopyAsync(_createDASubLogFolder, _tempLogFile);
                    _storageFile.DeleteAsync().AsTask().Wait();
                    _storageFile = null;

                    _path = _copiedFile.Path;
                }
               
                // Empty string when there was no open log file to copy.
                return _path;

            }).AsAsyncOperation();
        }

        /// <summary>
        /// Method to return log folder
        /// </summary>
        /// <returns></returns>
        public Windows.Foundation.IAsyncOperation<StorageFolder> ReturnLogFolder()
        {
            return Task.Run<StorageFolder>(async () =>
            {
                if (null == _createDALogFolder)
                {
                    await CreateDALogFolder();
                }

                // Returns the log sub folder, not the root that the null check tests.
                return _createDASubLogFolder;
            }).AsAsyncOperation();

        }

        /// <summary>
        /// Method to return ETW log folder
        /// </summary>
        /// <returns></returns>
        public Windows.Foundation.IAsyncOperation<StorageFolder> ReturnEtwLogFolder()
        {
            return Task.Run<StorageFolder>(async () =>
            {
                if (null == _createETWSubFolder)
                {
                    await CreateDALogFolder();
                }

                return _createETWSubFolder;
            }).AsAsyncOperation();
        }

        /// <summary>
        /// Method to delete log file
        /// </summary>
        /// <param name="file">IStorage file</param>
        public async void DeleteLogFile(StorageFile file)
        {
            try
            {
                // async void: the caller cannot await the delete, and a failure is only logged.
                await file.DeleteAsync();
            }
            catch (Exception ex)
            {
                Logs.WriteLine((int)LogKind.Exception, ex.Message);
            }
        }

        /// <summary>
        /// Create Backup Log File When Existing File Size Is Greater Than The Limit
        /// </summary>
        public Windows.Foundation.IAsyncOperation<string> CreateBackupFile(double _currentEpochTime)
        {
            return Task.Run<string>(async () =>
            {
                string _filePath = string.Empty;
                // For a backup name "Backup.txt" and epoch 1700000000 this gives
                // "Backup_1700000000.txt". A fractional epoch adds its decimal digits to the name.
                string _logBackFileName = LogFileConstant.LOG_BACKUP_FILE_NAME.Replace(".txt", "") + "_" + _currentEpochTime + ".txt";

                try
                {
                    if (null == _createDALogFolder)
                    {
                        await CreateDALogFolder();
                    }

                    // Throws FileNotFoundException when the folder is missing; the catch below
                    // handles it and returns an empty path.
                    StorageFolder _logFolder = await _createDALogFolder.GetFolderAsync(LogFileConstant.LOG_FOLDER_NAME);

                    if (null != _logFolder)
                    {
                        // Only checks that the file exists. The size test and the copy use the
                        // cached _storageFile.
                        StorageFile _logFile = await _logFolder.GetFileAsync(LogFileConstant.LOG_FILE_NAME);

                        if (null != _logFile)
                        {
                            var size = await _storageFile.GetBasicPropertiesAsync();
                            // Backup happens only past the size limit; otherwise the returned path
                            // stays empty.
                            if (size.Size > LogFileConstant.LOG_FILE_SIZE)
                            {
                                // The write lock keeps entries from landing between the copy and
                                // the delete.
                                lock (_lockInstance)
                                {
                                    var task = _storageFile.CopyAsync(_logFolder, _logBackFileName);
                                    // One event serves both the copy and the delete, so it is
                                    // reset between the two waits.
                                    ManualResetEventSlim manualResetEvent = new ManualResetEventSlim(false);

                                    task.Completed = new Windows.Foundation.AsyncOperationCompletedHandler<StorageFile>((async, asyncStatus) =>
                                    {
                                        manualResetEvent.Set();
                                    });

                                    manualResetEvent.Wait();
                                    manualResetEvent.Reset();

                                    // A failed copy throws here, before the log is deleted.
                                    _storageBackUpFile = task.GetResults();
                                    _filePath = _storageBackUpFile.Path;

                                    var deleteTask = _storageFile.DeleteAsync();
                                    deleteTask.Completed = new Windows.Foundation.AsyncActionCompletedHandler((async, asyncStatus) =>
                                    {
                                        try
                                        {
                                            deleteTask.GetResults();
                                            // A new, empty log file is opened only after the old
                                            // one is deleted, so writes go to the restarted file.
                                            CreateLogFile();
                                        }
                                        finally
                                        {
                                            manualResetEvent.Set();
                                        }
                                    });

                                    manualResetEvent.Wait();
                                    manualResetEvent.Reset();
                                }

                                // Logged after the new file exists, so this entry is the first
                                // line of the restarted log.
                                Logs.WriteLine((int)LogKind.Normal, "New Backup File created " + _logBackFileName + "\n Is Backup File Path: " + _filePath);
                            }
                        }
                    }

                    _logFolder = null;
                }
                catch (System.IO.FileNotFoundException fnfEx)
                {
                    Logs.WriteLine((int)LogKind.Exception, "FileNotFoundException in Logs.CreateBackupFile() ex : " + fnfEx);
                }
                catch (Exception ex)
                {
                    Logs.WriteLine((int)LogKind.Exception, "Exception in Logs.CreateBackupFile() ex : " + ex);
                }

                return _filePath;

            }).AsAsyncOperation();
        }

        #endregion
    }
}
