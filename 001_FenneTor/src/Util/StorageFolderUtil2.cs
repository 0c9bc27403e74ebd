/*
 * Wraps Windows storage folder calls so each runs on a thread-pool task and is exposed as a WinRT
 * IAsyncOperation or IAsyncAction. The two lookup methods catch every exception, log it at High
 * priority and yield null, so callers must check for null rather than catch. A null parent or path
 * also yields null, without logging. CopyFileAsync and CreateFolder do not catch, so their
 * failures surface when the returned operation is awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.System;
using DB.Windows;
using ETWComponentNP;
using Windows.Devices.Enumeration.Pnp;
using Windows.System.Power;
using System.Net.NetworkInformation;
using Windows.Networking.Sockets;
using Logger;
using Windows.Networking;
using Windows.Storage;
using System.Threading.Tasks;
using Windows.Foundation;

namespace FenneTor.Util
{
    internal sealed class StorageFolderUtil2 : IStorageFolderUtilClass
    {
        public static IAsyncOperation<StorageFolder> GetStorageFolderAsync(StorageFolder _parentStorageFolder, string _folderName)
        {
            return (
                Task.Run<StorageFolder>(async () => {
                    StorageFolder folder = null;
                    try
                    {
                        if (_parentStorageFolder != null)
                        {
                            folder = await _parentStorageFolder.GetFolderAsync(_folderName);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Access-denied errors are recognized by a case-insensitive match on the
                        // message text and logged with their own prefix. The parent is non-null
                        // here because only the guarded GetFolderAsync call can throw.
                        if (ex.Message.ToUpper().Contains("ACCESS DENIED"))
                        {
                            // GetHashCode on an enum value returns its underlying number, which is
                            // passed as the log priority.
                            Logs.WriteLine((PriorityEnum.High).GetHashCode(), "ACCESS DENIED StorageFolderUtil.GetStorageFolderAsync(_parentStorageFolder : " + _parentStorageFolder.Name + ", _folderName : " + _folderName + " )");
                        }
                        else
                        {
                            Logs.WriteLine((PriorityEnum.High).GetHashCode(), "Exception in StorageFolderUtil.GetStorageFolderAsync(_parentStorageFolder : " + _parentStorageFolder.Name + ", _folderName : " + _folderName + " ) ex : " + ex.Message);
                        }
                    }
                    return folder;
                    }).AsAsyncOperation());

        }

        public static IAsyncAction CopyFileAsync(StorageFolder _storageFolder, IReadOnlyList<StorageFile> _lstEtlFile)
        {
            return (
                    Task.Run(async () => {
                        // Files are copied one at a time in list order, overwriting same-named
                        // files. If one copy throws, later files are not copied and earlier copies
                        // remain. An empty list completes at once.
                        foreach (StorageFile file in _lstEtlFile)
                        {
                            await file.CopyAsync(_storageFolder, file.Name, NameCollisionOption.ReplaceExisting);
                        }
                    })
                .AsAsyncAction());
        }

        public static IAsyncOperation<StorageFolder> CreateFolder(StorageFolder _storageFolder, string _desiredName)
        {
            return (
                Task<StorageFolder>.Run(async () => {
                    // OpenIfExists returns the existing folder instead of failing when the name is
                    // already taken.
                    var folder = await _storageFolder.CreateFolderAsync(_desiredName, CreationCollisionOption.OpenIfExists);
                    return folder;
                    }).AsAsyncOperation());
        }

        public static IAsyncOperation<StorageFolder> GetStorageFolderFromPath(string _folderPath)
        {
            return (
                Task.Run<StorageFolder>(async () => {
                    StorageFolder folder = null;
                    try
                    {
                        if (_folderPath != null)
                        {
                            // A path that does not resolve or cannot be accessed lands in the
                            // catch below and yields null.
                            folder = await StorageFolder.GetFolderFromPathAsync(_folderPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.ToUpper().Contains("ACCESS DENIED"))
                        {
                            Logs.WriteLine((PriorityEnum.High).GetHashCode(), "ACCESS DENIED StorageFolderUtil.GetStorageFolderFromPath(_folderPath : " + _folderPath+ " )");
                        }
                        else
                        {
                            Logs.WriteLine((PriorityEnum.High).GetHashCode(), "Exception in StorageFolderUtil.GetStorageFolderAsync(_parentStorageFolder : " + _folderPath + " ) ex : " + ex.Message);
                        }

                    }

                    return folder;
                }).AsAsyncOperation());
        }
    }
}
