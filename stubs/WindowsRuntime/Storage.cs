// Stand-in for Windows.Storage: the device's drives, known folders and app folders mapped onto real
// folders under one root (the WINRT_ROOT environment variable, else winrt-root in the temporary
// folder); an item's Path is its real path, so that System.IO takes it too, and paths given with
// backslashes or a drive letter are mapped; files and folders over System.IO; the app's local
// settings persisted to a file under the root.
using System;
using IOFile = System.IO.File;
using IOPath = System.IO.Path;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;
using UnicodeEncoding = Windows.Storage.Streams.UnicodeEncoding;

namespace Windows.Storage
{
    /// <summary>Where the device's drives lie on this machine.</summary>
    public static class DeviceRoot
    {
        private static string prepared;

        /// <summary>The root; on first use it gets the folders every device has (the public pictures and music, the OEM's public folder).</summary>
        public static string Path
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("WINRT_ROOT") is string set && set.Length > 0 ? set : IOPath.Combine(IOPath.GetTempPath(), "winrt-root");
                if (prepared != root)
                {
                    foreach (string folder in new[] { "C/Data/Users/Public/Pictures", "C/Data/Users/Public/Music", "C/Data/SharedData/OEM/Public", "D" })
                        Directory.CreateDirectory(IOPath.Combine(root, folder));
                    prepared = root;
                }
                return root;
            }
        }

        /// <summary>The real path of a device path such as C:\Data\Users\Public\Pictures; other paths get their backslashes turned.</summary>
        public static string Map(string devicePath)
        {
            if (devicePath.Length >= 2 && devicePath[1] == ':')
                return IOPath.Combine(Path, devicePath.Substring(0, 1).ToUpperInvariant(),
                    devicePath.Substring(2).Replace('\\', '/').TrimStart('/'));
            return devicePath.Replace('\\', '/');
        }
    }

    public enum CreationCollisionOption { GenerateUniqueName, ReplaceExisting, FailIfExists, OpenIfExists }

    public enum NameCollisionOption { GenerateUniqueName, ReplaceExisting, FailIfExists }

    public interface IStorageItem
    {
        string Name { get; }
        string Path { get; }
    }

    public interface IStorageFile : IStorageItem
    {
    }

    public interface IStorageFolder : IStorageItem
    {
    }

    public abstract class StorageItem : IStorageItem
    {
        protected StorageItem(string path) { Path = IOPath.GetFullPath(DeviceRoot.Map(path)).TrimEnd('/'); }

        /// <summary>The real path of the item.</summary>
        public string Path { get; }
        public string Name => IOPath.GetFileName(Path);

        /// <summary>As the Windows Runtime reports a missing item, its HRESULT in the message.</summary>
        internal static FileNotFoundException NotFound(string path)
            => new FileNotFoundException("The system cannot find the file specified. (Exception from HRESULT: 0x80070002)", path);

        protected static IAsyncOperation<T> Run<T>(Func<T> work) => Task.Run(work).AsAsyncOperation();
        protected static IAsyncAction Run(Action work) => Task.Run(work).AsAsyncAction();
    }

    public sealed class StorageFolder : StorageItem, IStorageFolder
    {
        internal StorageFolder(string path) : base(path) { }

        /// <summary>The folder at a device path; it must exist.</summary>
        public static IAsyncOperation<StorageFolder> GetFolderFromPathAsync(string path) => Run(() => Existing(path));

        internal static StorageFolder Existing(string path)
            => Directory.Exists(DeviceRoot.Map(path)) ? new StorageFolder(path) : throw NotFound(path);

        /// <summary>A folder the device always has, made on first use.</summary>
        internal static StorageFolder Known(string path)
        {
            Directory.CreateDirectory(DeviceRoot.Map(path));
            return new StorageFolder(path);
        }

        /// <summary>The real path of an item in this folder; a name with backslashes is mapped too.</summary>
        internal string Child(string name) => DeviceRoot.Map(IOPath.Combine(Path, name));

        public IAsyncOperation<StorageFolder> CreateFolderAsync(string desiredName) => CreateFolderAsync(desiredName, CreationCollisionOption.FailIfExists);

        public IAsyncOperation<StorageFolder> CreateFolderAsync(string desiredName, CreationCollisionOption options) => Run(() =>
        {
            string path = Create(desiredName, options, Directory.Exists, p => Directory.Delete(p, true));
            Directory.CreateDirectory(path);
            return new StorageFolder(path);
        });

        public IAsyncOperation<StorageFile> CreateFileAsync(string desiredName) => CreateFileAsync(desiredName, CreationCollisionOption.FailIfExists);

        public IAsyncOperation<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options) => Run(() =>
        {
            string path = Create(desiredName, options, File.Exists, File.Delete);
            if (!File.Exists(path))
                File.WriteAllBytes(path, new byte[0]);
            return new StorageFile(path);
        });

        /// <summary>The path a new item gets under the collision option; throws when it must not exist and does.</summary>
        private string Create(string name, CreationCollisionOption options, Func<string, bool> exists, Action<string> delete)
        {
            string path = Child(name);
            if (!exists(path))
                return path;
            switch (options)
            {
                case CreationCollisionOption.OpenIfExists:
                    return path;
                case CreationCollisionOption.ReplaceExisting:
                    delete(path);
                    return path;
                case CreationCollisionOption.GenerateUniqueName:
                    return UniqueName(name, exists);
                default:
                    throw new IOException(path + " already exists");
            }
        }

        internal string UniqueName(string name, Func<string, bool> exists)
        {
            string stem = IOPath.GetFileNameWithoutExtension(name), extension = IOPath.GetExtension(name);
            for (int i = 2; ; i++)
            {
                string path = Child($"{stem} ({i}){extension}");
                if (!exists(path))
                    return path;
            }
        }

        public IAsyncOperation<StorageFolder> GetFolderAsync(string name) => Run(() => Existing(Child(name)));

        public IAsyncOperation<StorageFile> GetFileAsync(string name) => Run(() => StorageFile.Existing(Child(name)));

        public IAsyncOperation<IReadOnlyList<StorageFile>> GetFilesAsync()
            => Run<IReadOnlyList<StorageFile>>(() => Directory.GetFiles(Path).OrderBy(f => f).Select(f => new StorageFile(Child(IOPath.GetFileName(f)))).ToList());

        public IAsyncOperation<IReadOnlyList<StorageFolder>> GetFoldersAsync()
            => Run<IReadOnlyList<StorageFolder>>(() => Directory.GetDirectories(Path).OrderBy(f => f).Select(f => new StorageFolder(Child(IOPath.GetFileName(f)))).ToList());

        /// <summary>The file or folder of that name, or null.</summary>
        public IAsyncOperation<IStorageItem> TryGetItemAsync(string name) => Run<IStorageItem>(() =>
            File.Exists(Child(name)) ? new StorageFile(Child(name))
            : Directory.Exists(Child(name)) ? new StorageFolder(Child(name)) : null);

        public IAsyncAction DeleteAsync() => Run(() => Directory.Delete(Path, true));

        public StorageItemContentProperties Properties => new StorageItemContentProperties(this);
    }

    public sealed class StorageFile : StorageItem, IStorageFile
    {
        internal StorageFile(string path) : base(path) { }

        public static IAsyncOperation<StorageFile> GetFileFromPathAsync(string path) => Run(() => Existing(path));

        internal static StorageFile Existing(string path)
            => File.Exists(DeviceRoot.Map(path)) ? new StorageFile(path) : throw NotFound(path);

        public IAsyncOperation<StorageFile> CopyAsync(IStorageFolder destinationFolder) => CopyAsync(destinationFolder, Name);

        public IAsyncOperation<StorageFile> CopyAsync(IStorageFolder destinationFolder, string desiredNewName) => CopyAsync(destinationFolder, desiredNewName, NameCollisionOption.FailIfExists);

        public IAsyncOperation<StorageFile> CopyAsync(IStorageFolder destinationFolder, string desiredNewName, NameCollisionOption option) => Run(() =>
        {
            var folder = (StorageFolder)destinationFolder;
            string path = folder.Child(desiredNewName);
            if (option == NameCollisionOption.GenerateUniqueName && File.Exists(path))
                path = folder.UniqueName(desiredNewName, File.Exists);
            File.Copy(Path, path, option == NameCollisionOption.ReplaceExisting);
            return new StorageFile(path);
        });

        /// <summary>
        /// File.Delete does nothing when the file is already gone, so no error comes here. The
        /// platform's DeleteAsync fails for a missing file.
        /// </summary>
        public IAsyncAction DeleteAsync() => Run(() => File.Delete(Path));

        public string DisplayName => IOPath.GetFileNameWithoutExtension(Path);
        public string FileType => IOPath.GetExtension(Path);

        public IAsyncOperation<BasicProperties> GetBasicPropertiesAsync() => Run(() => new BasicProperties(new FileInfo(Path)));

        public IAsyncOperation<StorageFolder> GetParentAsync() => Run(() => new StorageFolder(IOPath.GetDirectoryName(Path)));
    }

    public static class FileIO
    {
        private static Encoding Of(UnicodeEncoding encoding)
            => encoding == UnicodeEncoding.Utf16LE ? Encoding.Unicode : encoding == UnicodeEncoding.Utf16BE ? Encoding.BigEndianUnicode : new UTF8Encoding(false);

        public static IAsyncAction AppendTextAsync(IStorageFile file, string contents) => AppendTextAsync(file, contents, UnicodeEncoding.Utf8);

        public static IAsyncAction AppendTextAsync(IStorageFile file, string contents, UnicodeEncoding encoding)
            => Task.Run(() => File.AppendAllText(file.Path, contents, Of(encoding))).AsAsyncAction();

        public static IAsyncAction WriteTextAsync(IStorageFile file, string contents)
            => Task.Run(() => File.WriteAllText(file.Path, contents, Of(UnicodeEncoding.Utf8))).AsAsyncAction();

        public static IAsyncOperation<string> ReadTextAsync(IStorageFile file) => Task.Run(() => File.ReadAllText(file.Path)).AsAsyncOperation();

        public static IAsyncOperation<IBuffer> ReadBufferAsync(IStorageFile file) => Task.Run<IBuffer>(() => new Streams.Buffer(File.ReadAllBytes(file.Path))).AsAsyncOperation();

        public static IAsyncAction WriteBytesAsync(IStorageFile file, byte[] buffer) => Task.Run(() => File.WriteAllBytes(file.Path, buffer)).AsAsyncAction();
    }

    public static class KnownFolders
    {
        /// <summary>
        /// No capability check is made here. On the platform, reading these libraries without the
        /// matching capability throws UnauthorizedAccessException.
        /// </summary>
        public static StorageFolder PicturesLibrary => StorageFolder.Known(@"C:\Data\Users\Public\Pictures");
        public static StorageFolder MusicLibrary => StorageFolder.Known(@"C:\Data\Users\Public\Music");
        /// <summary>Each folder in it is an SD card put into the device; none at first.</summary>
        public static StorageFolder RemovableDevices => StorageFolder.Known(@"D:\");
    }

    public sealed class ApplicationData
    {
        private static readonly ConcurrentDictionary<string, ApplicationData> current = new ConcurrentDictionary<string, ApplicationData>();

        private ApplicationData()
        {
            string folder = @"C:\Data\Users\DefApps\AppData\Local\Packages\" + Package.Current.Id.FamilyName;
            LocalFolder = StorageFolder.Known(folder + @"\LocalState");
            TemporaryFolder = StorageFolder.Known(folder + @"\TempState");
            LocalSettings = new ApplicationDataContainer(DeviceRoot.Map(folder + @"\Settings\settings.json"));
        }

        /// <summary>The current package's app data.</summary>
        public static ApplicationData Current => current.GetOrAdd(Package.Current.Id.FamilyName, _ => new ApplicationData());
        public ApplicationDataContainer LocalSettings { get; }
        public StorageFolder LocalFolder { get; }
        public StorageFolder TemporaryFolder { get; }
    }

    public sealed class ApplicationDataContainer
    {
        internal ApplicationDataContainer(string file) { Values = new PersistedPropertySet(file); }

        public IPropertySet Values { get; }
    }

    /// <summary>Settings kept in a JSON file, each value with its type; written on every change.</summary>
    internal sealed class PersistedPropertySet : IPropertySet
    {
        private readonly string file;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly object sync = new object();

        public PersistedPropertySet(string file)
        {
            this.file = file;
            if (File.Exists(file))
                foreach (var entry in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
                    values[entry.Name] = entry.Value.GetProperty("value").Deserialize(Type.GetType(entry.Value.GetProperty("type").GetString()));
        }

        private void Save()
        {
            Directory.CreateDirectory(IOPath.GetDirectoryName(file));
            File.WriteAllText(file, JsonSerializer.Serialize(values.ToDictionary(v => v.Key, v => new { type = v.Value.GetType().FullName, value = v.Value })));
        }

        /// <summary>A missing key reads as null, as in the Windows Runtime.</summary>
        public object this[string key]
        {
            get { lock (sync) return values.TryGetValue(key, out var value) ? value : null; }
            // Any value that JsonSerializer can write is kept here. The platform's settings take
            // only Windows Runtime base types and composite values, with keys up to 255 characters
            // and each setting up to 8 KB.
            set
            {
                lock (sync)
                {
                    if (value == null) values.Remove(key); else values[key] = value;
                    Save();
                }
            }
        }

        /// <summary>
        /// Add overwrites an existing key here, and a null value removes it. IDictionary.Add throws
        /// ArgumentException on an existing key.
        /// </summary>
        public void Add(string key, object value) => this[key] = value;
        public void Add(KeyValuePair<string, object> item) => this[item.Key] = item.Value;
        public bool Remove(string key) { lock (sync) { bool removed = values.Remove(key); Save(); return removed; } }
        /// <summary>
        /// These pair overloads look at the key only, so a pair whose value differs still counts as
        /// present and is removed. The ICollection contract compares the value too.
        /// </summary>
        public bool Remove(KeyValuePair<string, object> item) => Remove(item.Key);
        public void Clear() { lock (sync) { values.Clear(); Save(); } }
        public bool ContainsKey(string key) { lock (sync) return values.ContainsKey(key); }
        public bool Contains(KeyValuePair<string, object> item) => ContainsKey(item.Key);
        public bool TryGetValue(string key, out object value) { lock (sync) return values.TryGetValue(key, out value); }
        public ICollection<string> Keys { get { lock (sync) return values.Keys.ToList(); } }
        public ICollection<object> Values { get { lock (sync) return values.Values.ToList(); } }
        public int Count { get { lock (sync) return values.Count; } }
        public bool IsReadOnly => false;
        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) { lock (sync) ((ICollection<KeyValuePair<string, object>>)values).CopyTo(array, arrayIndex); }
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() { lock (sync) return values.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Windows.Storage.FileProperties
{
    /// <summary>A folder's System.Capacity and System.FreeSpace: those of the machine's drive it lies on.</summary>
    public sealed class StorageItemContentProperties
    {
        private readonly StorageFolder folder;

        internal StorageItemContentProperties(StorageFolder folder) { this.folder = folder; }

        public IAsyncOperation<IDictionary<string, object>> RetrievePropertiesAsync(IEnumerable<string> propertiesToRetrieve) => Task.Run<IDictionary<string, object>>(() =>
        {
            var drive = new DriveInfo(folder.Path);
            var all = new Dictionary<string, object> { ["System.Capacity"] = (ulong)drive.TotalSize, ["System.FreeSpace"] = (ulong)drive.AvailableFreeSpace };
            return propertiesToRetrieve.Where(all.ContainsKey).ToDictionary(p => p, p => all[p]);
        }).AsAsyncOperation();
    }

    public sealed class BasicProperties
    {
        internal BasicProperties(FileInfo file) { Size = (ulong)file.Length; DateModified = file.LastWriteTime; }

        public ulong Size { get; }
        public DateTimeOffset DateModified { get; }
    }
}

namespace Windows.Storage.Streams
{
    public enum UnicodeEncoding { Utf8, Utf16LE, Utf16BE }

    public interface IBuffer
    {
        uint Length { get; }
    }

    public sealed class Buffer : IBuffer
    {
        /// <summary>
        /// Unlike the platform's Buffer, this one has no public constructor and no Capacity, and
        /// its Length is read-only. It only wraps a byte array.
        /// </summary>
        internal Buffer(byte[] bytes) { Bytes = bytes; }

        internal byte[] Bytes { get; }
        public uint Length => (uint)Bytes.Length;
    }
}

namespace Windows.Storage.Search
{
    /// <summary>How a folder's files are listed; the agent names this namespace only.</summary>
    public enum CommonFileQuery { DefaultQuery }
}
