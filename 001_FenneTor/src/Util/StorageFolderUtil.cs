/*
 * Exposes folder creation, folder lookup by parent and name or by full path, and copying a list of
 * files into a folder as Windows Runtime async operations. Each public method calls a task-based
 * helper and converts its task into an IAsyncAction or IAsyncOperation<StorageFolder>.
 */
namespace FenneTor.Util
{
    using Logger;
    using System;
    using System.Collections.Generic;
    using Windows.Foundation;
    using Windows.Foundation.Collections;
    using Windows.Storage;

    public sealed partial class StorageFolderUtil
    {
        /// <summary>
        /// Shared logger for the class, named after it.
        /// </summary>
        static CLogger Logger = CLogger.GetLogger("StorageFolderUtil");

        /// <summary>
        /// Copy List of Files to the given Storage Folder.
        /// </summary>
        /// <param name="_storageFolder">Target Storage Folder.</param>
        /// <param name="_lstEtlFile">List of Source files.</param>
        public static IAsyncAction CopyFileAsync(StorageFolder _storageFolder, IReadOnlyList<StorageFile> _lstEtlFile)
        {
            // The conversion gives an IAsyncAction that completes or faults along with the
            // helper's task.
            return CopyFilesAsync(_storageFolder, _lstEtlFile).AsAsyncAction();
        }

        public static IAsyncOperation<StorageFolder> CreateFolder(StorageFolder _storageFolder, string _desiredName)
        {
            return CreateFolderOpsAsync(_storageFolder, _desiredName).AsAsyncOperation(); ;
        }

        public static IAsyncOperation<StorageFolder> GetStorageFolderAsync(StorageFolder _parentStorageFolder, string _folderName)
        {
            return GetStorageFolderAsyncOps(_parentStorageFolder, _folderName).AsAsyncOperation(); ;
        }

        /// <summary>
        /// Takes a path string instead of a parent folder, unlike the name-based lookup above.
        /// </summary>
        public static IAsyncOperation<StorageFolder> GetStorageFolderFromPath(string _folderPath)
        {
            return GetStorageFolderFromPathOps(_folderPath).AsAsyncOperation(); ;
        }
    }
}
