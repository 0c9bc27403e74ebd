/*
 * Resolves a fixed public Pictures path to a StorageFolder on demand and exposes it through
 * DAKnownFolders.PicturesLibrary. Each read of the property starts a fresh lookup on the thread
 * pool, blocks until it ends, then returns the static field; if the lookup throws, the error is
 * logged and the field keeps its previous value, which is null before any success.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Storage;

namespace Logger.DAKnownFolderUtil
{
    public sealed class DAKnownFolders
    {
        public static StorageFolder PicturesLibrary => KnownFolderProvider.PicturesLibrary;
    }

    internal static class KnownFolderProvider
    {
        private const string InternalStoragePicturesLibraryPath = "C:\\Data\\Users\\Public\\Pictures";
        private static StorageFolder _picturesLibrary;

        public static StorageFolder PicturesLibrary
        {
            get
            {
                SetDAKnownFolderPaths().AsTask().Wait();
                return _picturesLibrary;
            }
        }

        private static Windows.Foundation.IAsyncAction SetDAKnownFolderPaths()
        {
            return Task.Run(async () =>
            {
                try
                {
                    _picturesLibrary = await StorageFolder.GetFolderFromPathAsync(InternalStoragePicturesLibraryPath);
                }
                catch (Exception ex)
                {
                    Logs.WriteLine(LogKind.Exception.GetHashCode(), "Exception in DAKnownFolders.SetDAKnownFolderPaths ex : " + ex);
                }
            }).AsAsyncAction();
        }
    }
}
