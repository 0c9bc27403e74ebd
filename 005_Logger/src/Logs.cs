/*
 * Prepares the logger's folders and Log.txt and rotates Log.txt past a size limit, mixing blocking
 * waits on Windows storage calls with background tasks that are not awaited. The first WriteLine
 * call stores the assembly directory, points the DA log folder at a Logs folder one level up, and
 * runs CreateLogFile, CreateETWSubFolder and CreateDALogFolder, guarded by a static flag.
 * CreateLogFile chooses where Log.txt lives and passes it to CheckLogFileSize. CreateDALogFolder
 * copies log files between the DA Logs folder and the temporary Logs folder from ReturnLogFolder.
 * Most methods catch their own errors and hand a StatusMessageProperty string to WriteLine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.ApplicationModel.Core;
using System.Runtime.InteropServices.WindowsRuntime;

#pragma warning disable CA1416

namespace Logger
{
    public sealed class Logs
    {
        # region Variables
        /// <summary>
        /// True until the first WriteLine finishes its setup; once cleared, later WriteLine calls
        /// skip the folder work.
        /// </summary>
        private static bool _isFolderCreationRequired = true;
        /// <summary>
        /// Assembly directory recorded by WriteLine; empty until the first call, which makes that
        /// call's Contains test fail.
        /// </summary>
        private static string _folderPath = "";
        private static Logs _instance;
        #endregion

        /// <summary>
        /// Lazily creates the one shared instance on first use; later calls return it.
        /// </summary>
        public static Logs Instance() => _instance ?? (_instance = new Logs());

        public static void WriteLine(int _priority, string _message)
        {
            var assemblyLocation = typeof(Logs).GetTypeInfo().Assembly.Location;
            var path = Path.GetDirectoryName(assemblyLocation);
            // On the first call _folderPath is empty, so this block stores the assembly directory
            // and sets the DA folder from it: an assembly in C:\App\bin gives C:\App\bin\..\Logs.
            // The stored directory is shorter than that combined string and so cannot contain it,
            // which means later calls repeat the block with the same values.
            if (!_folderPath.Contains(LogFileConstant.DA_LOG_FOLDER_NAME))
            {
                _folderPath = path;
                LogFileConstant.DA_LOG_FOLDER_NAME = Path.Combine(path, "..\\" + LogFileConstant.LOG_FOLDER_NAME);
            }

            // Every call after the first returns here, having only refreshed the path fields.
            if (!_isFolderCreationRequired) return;

            // CreateLogFile blocks and reads the DA folder name and _folderPath, so it has to run
            // after the block above; the next two calls start background work and return at once.
            Instance().CreateLogFile();
            Instance().CreateETWSubFolder();
            // Cleared before CreateDALogFolder starts, so errors it passes back to WriteLine do
            // not start the setup again.
            _isFolderCreationRequired = false;
            // The operation is discarded, so WriteLine returns without waiting for the DA folder
            // sync.
            _ = Instance().CreateDALogFolder();
        }

        #region Methods
        public void CopyLogFile()
        {
            // The suffix is whatever EpochTime.GetIntDate returns for the current UTC time, giving
            // a name like Log.txt.<value>.
            var currentEpochTime = EpochTime.GetIntDate(DateTime.UtcNow);
            var oldPath = LogFileConstant.DA_LOG_FOLDER_NAME + "\\" + LogFileConstant.LOG_FILE_NAME;
            var newPath = LogFileConstant.DA_LOG_FOLDER_NAME + "\\" + LogFileConstant.LOG_FILE_NAME + "." + currentEpochTime;
            // No catch here: a missing Log.txt or an existing target name makes File.Move throw to
            // the caller.
            File.Move(oldPath, newPath);
        }

        public Windows.Foundation.IAsyncOperation<string> CreateBackupFile(double _currentEpochTime)
        {
            return AsyncInfo.Run(async token =>
            {
                var copyLogFile = null as StorageFile;
                var versionAndTime = LogFileConstant.DA_BUILD_VERSION + "," + EpochTime.GetDateTimeFromEpoch(_currentEpochTime);

                try
                {
                    // ReplaceExisting means each call starts a new backup holding only this line.
                    copyLogFile = await ApplicationData.Current.TemporaryFolder
                        .CreateFileAsync(LogFileConstant.LOG_BACKUP_FILE_NAME, CreationCollisionOption.ReplaceExisting);

                    await FileIO.AppendTextAsync(copyLogFile, versionAndTime + LogFileConstant.NEW_LINE);
                }
                catch (Exception ex)
                {
                    var properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.FileRead,
                        ErrorMessage = $"Exception in Logs.CreateBackupFile ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    // Reports a failed backup as a FileRead status; the method then still reaches
                    // the return below.
                    WriteLine((int)LogKind.Exception, properties.ToString());
                }

                // If CreateFileAsync threw, copyLogFile is still null and this line throws,
                // faulting the returned operation; if only the append failed, the path is still
                // returned.
                return copyLogFile.Path;
            });
        }

        public Windows.Foundation.IAsyncOperation<bool> CreateDALogFolder()
        {
            return AsyncInfo.Run(async token =>
            {
                var properties = new StatusMessageProperty();
                var baseFolder = null as StorageFolder;
                var doesLogFolderExists = false;
                var logFolder = null as StorageFolder;

                try
                {
                    // Throws when the DA folder does not exist or cannot be opened; the catch logs
                    // it and the method still returns true.
                    baseFolder = await StorageFolder.GetFolderFromPathAsync(LogFileConstant.DA_LOG_FOLDER_NAME);

                    var folderList = await baseFolder.GetFoldersAsync();
                    // Opened or created before the loop so both the copy branches and the final
                    // CopyAsync have a target.
                    logFolder = await ApplicationData.Current.TemporaryFolder.
                        CreateFolderAsync(LogFileConstant.LOG_FOLDER_NAME, CreationCollisionOption.OpenIfExists);

                    foreach (var folder in folderList)
                    {
                        // Only a subfolder named Logs inside the DA folder counts as an existing
                        // DA log folder.
                        if (folder.Name != LogFileConstant.LOG_FOLDER_NAME) continue;
                        // Folder alreay exists
                        doesLogFolderExists = true;

                        var fileList = await logFolder.GetFilesAsync();

                        // An empty temporary Logs folder just receives Log.txt from the DA folder;
                        // otherwise SortCopyFolderContents decides which copies to start.
                        if (fileList.Count == 0) 
                            CopyFolderContents(folder, logFolder);
                        else
                            await SortCopyFolderContents(folder, logFolder, fileList);
                    }

                    // create log folder in DA root folder
                    if (logFolder != null && !doesLogFolderExists)
                        await logFolder.CopyAsync(baseFolder, logFolder.Name);
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.NoFile,
                        ErrorMessage = $"Exception in Logs.CreateDALogFolder ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    WriteLine((int)LogKind.Exception, properties.ToString());
                }

                // Returned on every path, including after the catch, so true does not tell the
                // caller the copies succeeded.
                return true;
            });
        }

        public void CreateETWSubFolder()
        {
            // Started on the thread pool and not awaited, so WriteLine continues before these
            // folders exist.
            _ = Task.Run(async () =>
            {
                var properties = new StatusMessageProperty();

                try
                {
                    // create sub folder for logs
                    _ = await ReturnLogFolder().AsTask().ConfigureAwait(false);
                    // Created or opened in the temporary folder root, beside the Logs folder
                    // awaited just above.
                    var etwFolder = await ApplicationData.Current.TemporaryFolder.
                        CreateFolderAsync(LogFileConstant.ETW_FOLDER_NAME, CreationCollisionOption.OpenIfExists);
                    var folderList = await etwFolder.GetFoldersAsync();

                    // This loop only reopens a nested EventTraceLogs folder that already exists;
                    // ReturnEtwLogFolder is the method that creates one.
                    foreach (var folder in folderList)
                    {
                        if (folder.Name != LogFileConstant.ETW_FOLDER_NAME) continue;

                        _ = await etwFolder.CreateFolderAsync(LogFileConstant.ETW_FOLDER_NAME,
                            CreationCollisionOption.OpenIfExists);
                    }
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.NoPermission,
                        ErrorMessage = $"Exception in Logs.CreateETWSubFolder ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    WriteLine((int)LogKind.Exception, properties.ToString());
                }
            });
        }

        public void CreateLogFile()
        {
            StorageFile sampleFile;

            var path = LogFileConstant.DA_LOG_FOLDER_NAME;
            // Zero means the DA folder name equals the assembly directory, ignoring case; after
            // WriteLine they differ, e.g. C:\App\bin against C:\App\bin\..\Logs.
            var arePathsSame = string.Compare(path, _folderPath, StringComparison.OrdinalIgnoreCase);
            var isNewCreation = false;

            if (IsPathExists(path))
            {
                // Rebuilds the same ..\Logs path that WriteLine combined from the assembly
                // directory.
                if (arePathsSame != 0)
                    path = _folderPath + "\\..\\" + LogFileConstant.LOG_FOLDER_NAME;

                // Blocks until the folder resolves; if it cannot be opened, the exception is not
                // caught here and reaches the caller.
                _ = Windows.Storage.StorageFolder.GetFolderFromPathAsync(path).GetAwaiter().GetResult();
            }
            else
            {
                // A Logs folder beside the assembly folder is used when it exists; else the log
                // goes through the temporary folder below.
                if (arePathsSame != 0 && IsPathExists(_folderPath + "\\..\\" + LogFileConstant.LOG_FOLDER_NAME))
                {
                    path = _folderPath + "\\..\\" + LogFileConstant.LOG_FOLDER_NAME;
                    _ = Windows.Storage.StorageFolder.GetFolderFromPathAsync(path).GetAwaiter().GetResult();
                }
                else
                {
                    // Fallback when no DA folder exists: work from the app's temporary folder.
                    var temporaryLogFolder = ApplicationData.Current.TemporaryFolder;
                    // Opening the temporary Logs folder starts now so it can run while Log.txt is
                    // looked up.
                    var task = Task.Run(() => ReturnLogFolder().AsTask());

                    // If log file location is different , create a copy of log file
                    try
                    {
                        // Wait throws, wrapped in an AggregateException, when the temporary folder
                        // root has no Log.txt, which moves control to the catch and a fresh file.
                        temporaryLogFolder.GetFileAsync(LogFileConstant.LOG_FILE_NAME).AsTask().Wait();

                        // Destination folder
                        var newFolder = task.GetAwaiter().GetResult();
                        var file = StorageFile.GetFileFromPathAsync(temporaryLogFolder.Path + "/" + LogFileConstant.LOG_FILE_NAME).
                            GetAwaiter().GetResult();

                        // Override log file with new file
                        _ = file.CopyAsync(newFolder, LogFileConstant.LOG_FILE_NAME, NameCollisionOption.ReplaceExisting);
                        // The copy above is not awaited; resetting path sends the else branch
                        // below to the DA folder.
                        path = LogFileConstant.DA_LOG_FOLDER_NAME;
                    }
                    catch
                    {
                        // Reached when any step above throws; a new Log.txt is then created in the
                        // temporary folder root.
                        isNewCreation = true;
                        path = _folderPath;
                    }
                }
            }

            if (isNewCreation)
            {
                // Requests the temporary Logs folder through the thread pool before the root
                // Log.txt is created.
                _ = Task.Run(() => ReturnLogFolder()).GetAwaiter().GetResult();
                sampleFile = ApplicationData.Current.TemporaryFolder.
                    CreateFileAsync(LogFileConstant.LOG_FILE_NAME, CreationCollisionOption.ReplaceExisting).GetAwaiter().GetResult();
            }
            else
                sampleFile = StorageFolder.GetFolderFromPathAsync(path).GetAwaiter().GetResult().
                    CreateFileAsync(LogFileConstant.LOG_FILE_NAME, CreationCollisionOption.OpenIfExists).GetAwaiter().GetResult();

            // Log file check is required
            CheckLogFileSize(sampleFile);
        }

        public void CreateLogSubFolder()
        {
            _ = Task.Run(async () =>
            {
                var properties = new StatusMessageProperty();

                try
                {
                    // Creates or opens the temporary Logs folder itself before scanning its
                    // subfolders.
                    var logFolder = await ApplicationData.Current.TemporaryFolder.
                        CreateFolderAsync(LogFileConstant.LOG_FOLDER_NAME, CreationCollisionOption.OpenIfExists);
                    var folderList = await logFolder.GetFoldersAsync();

                    // Only a subfolder already named ExtractedCABFile is reopened; OpenIfExists
                    // leaves it as is, so nothing new is made inside Logs.
                    foreach (var folder in folderList)
                    {
                        if (folder.Name != LogFileConstant.EXTRACTED_CAB_FOLDER_NAME) continue;

                        _ = await logFolder.CreateFolderAsync(LogFileConstant.EXTRACTED_CAB_FOLDER_NAME,
                            CreationCollisionOption.OpenIfExists);
                    }
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.NoPermission,
                        ErrorMessage = $"Exception in Logs.CreateLogSubFolder ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    WriteLine((int)LogKind.Exception, properties.ToString());
                }
            });
        }

        public void CreateUnzipCABFileFolder()
        {
            _ = Task.Run(async () =>
            {
                var properties = new StatusMessageProperty();

                try
                {
                    // create sub folder for logs
                    _ = await ReturnLogFolder().AsTask().ConfigureAwait(false);
                    // Same pattern as CreateETWSubFolder for ExtractedCABFile: created or opened
                    // in the temporary folder root, with a nested folder of that name only
                    // reopened when it already exists.
                    var etwFolder = await ApplicationData.Current.TemporaryFolder.
                        CreateFolderAsync(LogFileConstant.EXTRACTED_CAB_FOLDER_NAME, CreationCollisionOption.OpenIfExists);
                    var folderList = await etwFolder.GetFoldersAsync();

                    foreach (var folder in folderList)
                    {
                        if (folder.Name != LogFileConstant.EXTRACTED_CAB_FOLDER_NAME) continue;

                        _ = await etwFolder.CreateFolderAsync(LogFileConstant.EXTRACTED_CAB_FOLDER_NAME,
                            CreationCollisionOption.OpenIfExists);
                    }
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.NoPermission,
                        ErrorMessage = $"Exception in Logs.CreateUnzipCABFileFolder ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    WriteLine((int)LogKind.Exception, properties.ToString());
                }
            });
        }

        public void DeleteLogFile(StorageFile file)
        {
            // Deletion runs in the background and the caller gets no result; a failure is only
            // passed to WriteLine.
            _ = Task.Run(async () =>
            {
                var properties = new StatusMessageProperty();

                try
                {
                    await file.DeleteAsync();
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.FileRead,
                        ErrorMessage = $"Exception in Logs.DeleteLogFile ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    WriteLine((int)LogKind.Exception, properties.ToString());
                }
            });
        }

        public Windows.Foundation.IAsyncOperation<string> GetCopiedLogFile()
        {
            return AsyncInfo.Run(async token =>
            {
                var properties = new StatusMessageProperty();
                var copyLogFile = null as StorageFile;

                try
                {
                    // Replaced on each call, so the copy starts empty and stays empty when nothing
                    // is written below.
                    copyLogFile = await ApplicationData.Current.TemporaryFolder.
                        CreateFileAsync(LogFileConstant.CREATE_LOG_FILE, CreationCollisionOption.ReplaceExisting);

                    // Reads Log.txt from the temporary Logs folder; TryGetItemAsync yields null
                    // instead of throwing when the file is missing, and the as cast gives null for
                    // a non-file item.
                    var contents = await FileIO.ReadTextAsync(await ReturnLogFolder()
                                        .AsTask()
                                        .ConfigureAwait(false)
                                        .GetAwaiter()
                                        .GetResult().TryGetItemAsync(LogFileConstant.LOG_FILE_NAME) as StorageFile);

                    if (contents != null) 
                        await FileIO.WriteTextAsync(copyLogFile, contents);
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.FileRead,
                        ErrorMessage = $"Exception in Logs.GetCopiedLogFile ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    WriteLine((int)LogKind.Exception, properties.ToString());
                }

                // Throws when CreateFileAsync itself failed, because copyLogFile is still
                // null.
                return copyLogFile.Path.ToString();
            });
        }

        public Windows.Foundation.IAsyncOperation<StorageFolder> ReturnEtwLogFolder()
        {
            return AsyncInfo.Run(async token =>
            {
                // Two levels, both named EventTraceLogs and created when absent; the inner folder
                // is returned.
                var storageFolder = await ApplicationData.Current.TemporaryFolder.
                    CreateFolderAsync(LogFileConstant.ETW_FOLDER_NAME, CreationCollisionOption.OpenIfExists);
                var storageSubFolder = await storageFolder.
                    CreateFolderAsync(LogFileConstant.ETW_FOLDER_NAME, CreationCollisionOption.OpenIfExists);

                return storageSubFolder;
            });
        }

        public Windows.Foundation.IAsyncOperation<StorageFolder> ReturnLogFolder()
        {
            return AsyncInfo.Run(async token =>
            {
                // OpenIfExists makes this the call other methods use to get the temporary Logs
                // folder, creating it when missing.
                var storageFolder = await ApplicationData.Current.TemporaryFolder.
                    CreateFolderAsync(LogFileConstant.LOG_FOLDER_NAME, CreationCollisionOption.OpenIfExists);

                return storageFolder;
            });
        }
        #endregion

        #region Internal Methods
        private static bool IsPathExists(string path)
        {
            // Directory.Exists returns false, rather than throwing, for a missing path, a file
            // path or one the process cannot access.
            return Directory.Exists(path);
        }

        private void CopyFolderContents(StorageFolder folder, StorageFolder storageFolder)
        {
            _ = Task.Run(async () =>
            {
                var properties = new StatusMessageProperty();

                try
                {
                    // Looks for the log file inside the source folder; a missing file ends up in
                    // the catch.
                    var logFile = folder.GetFileAsync(LogFileConstant.LOG_FILE_NAME).GetAwaiter().GetResult();
                    // The copy is started without being awaited, so the catch sees only errors
                    // from finding Log.txt.
                    _ = logFile.CopyAsync(storageFolder).AsTask().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.NoFile,
                        ErrorMessage = $"Exception in Logs.CopyFolderContents ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    WriteLine((int)LogKind.Exception, properties.ToString());
                }
            });
        }

        private void CopyFileContents(StorageFile file, StorageFolder tempStorageFolder)
        {
            // Copies tempStorageFolder's Log.txt into the folder that holds file, in the
            // background and without waiting for the copy.
            _ = Task.Run(async () =>
            {
                var properties = new StatusMessageProperty();

                try
                {
                    // Opens Log.txt in tempStorageFolder by path; GetFileAsync below looks up the
                    // same file again.
                    var tempLogFile = await StorageFile.GetFileFromPathAsync(
                            tempStorageFolder.Path + "\\" + LogFileConstant.LOG_FILE_NAME);

                    var contents = await tempStorageFolder.GetFileAsync(LogFileConstant.LOG_FILE_NAME);
                    // Continues only when GetFileAsync finds the temporary log file.
                    if (contents == null) return;

                    //copy log file to DA log folder
                    _ = tempLogFile.CopyAsync(file.GetParentAsync().GetAwaiter().GetResult());
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.NoFile,
                        ErrorMessage = $"Exception in Logs.CheckLogFileSize ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };
                    
                    WriteLine((int)LogKind.Exception, properties.ToString());
                }
            });
        }

        private bool CheckLogFileSize(StorageFile file)
        {
            var isParamChanged = false;

            // The check runs in the background; CreateLogFile discards the return value and does
            // not wait for the check.
            _ = Task.Run(async () =>
            {
                var properties = new StatusMessageProperty();

                try
                {
                    var fileProperties = await file.GetBasicPropertiesAsync();
                    // Size in bytes; with the 3000000 limit, a 2999999-byte file is left alone and
                    // a 3000001-byte file is rotated.
                    var currentFileSize = fileProperties.Size;
                    // Parent of Log.txt, used below as the folder for both OldLogs.txt and the
                    // fresh Log.txt.
                    var logFolder = file.GetParentAsync().GetAwaiter().GetResult();

                    // check current file size
                    if (currentFileSize <= LogFileConstant.LOG_FILE_SIZE) return;

                    // copy contents to old file, before the log file is deleted
                    await CreateOldFileFromLogFile(logFolder);

                    // move file -> remove recently added log files 
                    var array = await logFolder.GetFilesAsync();

                    // Looks for Log.txt by name and acts on the first match only, because of the
                    // break.
                    foreach (var item in array)
                    {
                        if (item.Name != LogFileConstant.LOG_FILE_NAME) continue;

                        // Delete the log file that has size limit exceeded
                        await item.DeleteAsync().AsTask().ConfigureAwait(false);

                        // Create fresh log file
                        var content = ApplicationData.Current.TemporaryFolder.
                            CreateFileAsync(LogFileConstant.LOG_FILE_NAME,
                               CreationCollisionOption.ReplaceExisting).GetAwaiter().GetResult();
                        // Copies the empty temporary file into the log folder, once the delete
                        // above has finished.
                        _ = await content.CopyAsync(logFolder).AsTask().ConfigureAwait(false);

                        isParamChanged = true;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.NoFile,
                        ErrorMessage = $"Exception in Logs.CheckLogFileSize ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    WriteLine((int)LogKind.Exception, properties.ToString());
                }
            });
            return isParamChanged;
        }

        private Task CreateOldFileFromLogFile(StorageFolder logFolder)
        {
            return Task.Run(async () =>
            {
                var properties = new StatusMessageProperty();

                try
                {
                    // ReplaceExisting keeps only the latest overflowed log in OldLogs.txt; an
                    // earlier copy is overwritten.
                    var logCopyFile = await logFolder.CreateFileAsync(LogFileConstant.LOG_OLD_FILE_NAME,
                        CreationCollisionOption.ReplaceExisting);

                    // OpenIfExists returns the current Log.txt, or creates an empty one if it is
                    // gone, so the read below has a file.
                    var currentLogFile = await logFolder.CreateFileAsync(LogFileConstant.LOG_FILE_NAME,
                        CreationCollisionOption.OpenIfExists);

                    // The whole log is read into memory and written to OldLogs.txt in one step.
                    var contents = await FileIO.ReadTextAsync(currentLogFile);

                    if (contents != null)
                        await FileIO.WriteTextAsync(logCopyFile, contents);
                }
                catch (Exception ex)
                {
                    properties = new StatusMessageProperty
                    {
                        Status = Status.Fail,
                        StatusDescription = StatusDescription.NoFile,
                        ErrorMessage = $"Exception in Logs.CreateOldFileFromLogFile ex : {ex.Message} stackTrace : {ex.StackTrace}"
                    };

                    WriteLine((int)LogKind.Exception, properties.ToString());
                }
            });
        }

        private async Task SortCopyFolderContents(StorageFolder folder, StorageFolder storageFolder, 
            IReadOnlyCollection<StorageFile> fileList)
        {
            var properties = new StatusMessageProperty();

            try
            {
                // Branches on the temporary Logs folder's files: with OldLogs.txt and
                // LogBackup.txt both copies start; with OldLogs.txt alone only CopyFileContents
                // runs; without OldLogs.txt only CopyFolderContents runs. E.g. {Log.txt,
                // OldLogs.txt} starts CopyFileContents and returns.
                foreach (var file in fileList)
                {
                    if (file.Name != LogFileConstant.LOG_OLD_FILE_NAME) continue;

                    foreach (var item in fileList)
                    {
                        if (item.Name != LogFileConstant.LOG_BACKUP_FILE_NAME) continue;

                        // Both helpers start background tasks and return at once, so this method
                        // finishes without waiting for any copy.
                        CopyFileContents(file, storageFolder);
                        CopyFolderContents(folder, storageFolder);
                        return;
                    }
                    
                    CopyFileContents(file, storageFolder);
                    return;
                }
                CopyFolderContents(folder, storageFolder);
            }
            catch (Exception ex)
            {
                properties = new StatusMessageProperty
                {
                    Status = Status.Fail,
                    StatusDescription = StatusDescription.NoFile,
                    ErrorMessage = $"Exception in Logs.CheckLogFileSize ex : {ex.Message} stackTrace : {ex.StackTrace}"
                };

                WriteLine((int)LogKind.Exception, properties.ToString());
            }
        }
        #endregion
    }
}
