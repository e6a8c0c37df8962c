// Stand-in for Windows.Storage: the app's local folder is a real folder, chosen by the
// VELTATEC_DATA_DIR environment variable (default: Veltatec under the user's local application
// data), and its files and local settings are read and written for real. Not the Windows Runtime.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UTF8Encoding = System.Text.UTF8Encoding;
using System.Text.Json;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;

namespace Windows.Storage
{
    public enum CreationCollisionOption { GenerateUniqueName, ReplaceExisting, FailIfExists, OpenIfExists }

    public enum ApplicationDataCreateDisposition { Always, Existing }

    public enum StorageItemTypes { None, File, Folder }

    public interface IStorageItem
    {
        string Name { get; }
        string Path { get; }
        bool IsOfType(StorageItemTypes type);
    }

    public class ApplicationData
    {
        private static ApplicationData _current;

        private ApplicationData(string path)
        {
            Directory.CreateDirectory(path);
            LocalFolder = new StorageFolder(path);
            LocalSettings = new ApplicationDataContainer(System.IO.Path.Combine(path, "localsettings.json"), null);
        }

        /// <summary>
        /// Made on first use, from the folder that VELTATEC_DATA_DIR names at that moment.
        /// </summary>
        public static ApplicationData Current => _current ?? (_current = new ApplicationData(
            Environment.GetEnvironmentVariable("VELTATEC_DATA_DIR") is string dir && dir != ""
                ? dir
                : System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Veltatec")));

        public StorageFolder LocalFolder { get; }

        public ApplicationDataContainer LocalSettings { get; }
    }

    /// <summary>
    /// Settings containers; every change of a value is written to one JSON file in the local folder.
    /// </summary>
    public class ApplicationDataContainer
    {
        private readonly string _file;
        private readonly ApplicationDataContainer _root;
        private readonly Dictionary<string, ApplicationDataContainer> _containers = new Dictionary<string, ApplicationDataContainer>();

        internal ApplicationDataContainer(string file, ApplicationDataContainer root)
        {
            _file = file;
            _root = root;
            Values = new PropertySet(() => (_root ?? this).Write());
            if (root == null && File.Exists(file))
            {
                var stored = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(file));
                foreach (var container in stored)
                {
                    var child = CreateContainer(container.Key, ApplicationDataCreateDisposition.Always);
                    // A value stored as anything but a JSON string is loaded back as its raw JSON
                    // text, so a stored 5 is read as the string "5". Windows keeps the type the
                    // value was stored with.
                    foreach (var value in container.Value)
                        child.Values.Load(value.Key, value.Value.ValueKind == JsonValueKind.String ? value.Value.GetString() : (object)value.Value.GetRawText());
                }
            }
        }

        public PropertySet Values { get; }

        public IReadOnlyDictionary<string, ApplicationDataContainer> Containers => _containers;

        public ApplicationDataContainer CreateContainer(string name, ApplicationDataCreateDisposition disposition)
        {
            if (!_containers.TryGetValue(name, out var container))
                _containers[name] = container = new ApplicationDataContainer(_file, this);
            return container;
        }

        private void Write()
        {
            var all = _containers.ToDictionary(c => c.Key, c => c.Value.Values.ToDictionary(v => v.Key, v => v.Value));
            File.WriteAllText(_file, JsonSerializer.Serialize(all));
        }
    }

    public class PropertySet : Dictionary<string, object>
    {
        private readonly Action _changed;

        internal PropertySet(Action changed) { _changed = changed; }

        internal void Load(string key, object value) => base[key] = value;

        public new object this[string key]
        {
            get => TryGetValue(key, out var value) ? value : null;
            set { base[key] = value; _changed(); }
        }

        public new bool Remove(string key)
        {
            var removed = base.Remove(key);
            _changed();
            return removed;
        }
    }

    public class StorageFolder : IStorageItem
    {
        public StorageFolder(string path) { Path = path; }

        public string Name => System.IO.Path.GetFileName(Path);

        public string Path { get; }

        public bool IsOfType(StorageItemTypes type) => type == StorageItemTypes.Folder;

        public IAsyncOperation<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
        {
            return Async.Run(() =>
            {
                var path = System.IO.Path.Combine(Path, desiredName);
                if (File.Exists(path) && option == CreationCollisionOption.FailIfExists)
                    throw new IOException("The file exists: " + desiredName);
                // For OpenIfExists and GenerateUniqueName, an existing file is kept and opened. On
                // Windows, GenerateUniqueName instead creates a new file whose name has a number
                // added.
                if (!File.Exists(path) || option == CreationCollisionOption.ReplaceExisting)
                    File.WriteAllBytes(path, new byte[0]);
                return new StorageFile(path);
            });
        }

        public IAsyncOperation<StorageFile> GetFileAsync(string name)
        {
            return Async.Run(() =>
            {
                var path = System.IO.Path.Combine(Path, name);
                if (!File.Exists(path))
                    throw new FileNotFoundException("The file was not found.", path);
                return new StorageFile(path);
            });
        }
    }

    public class StorageFile : IStorageItem
    {
        internal StorageFile(string path) { Path = System.IO.Path.GetFullPath(path); }

        public string Name => System.IO.Path.GetFileName(Path);

        public string Path { get; }

        public string FileType => System.IO.Path.GetExtension(Path);

        public string ContentType
        {
            get
            {
                switch (FileType.ToLowerInvariant())
                {
                    case ".jpg": case ".jpeg": return "image/jpeg";
                    case ".png": return "image/png";
                    case ".gif": return "image/gif";
                    case ".bmp": return "image/bmp";
                    case ".txt": return "text/plain";
                    default: return "application/octet-stream";
                }
            }
        }

        public bool IsOfType(StorageItemTypes type) => type == StorageItemTypes.File;

        public static IAsyncOperation<StorageFile> GetFileFromPathAsync(string path)
        {
            return Async.Run(() => File.Exists(path) ? new StorageFile(path) : throw new FileNotFoundException("The file was not found.", path));
        }

        public Task<Stream> OpenStreamForReadAsync() => Task.FromResult<Stream>(File.OpenRead(Path));

        /// <summary>
        /// The file's own content serves as its thumbnail.
        /// </summary>
        public IAsyncOperation<StorageItemThumbnail> GetThumbnailAsync(ThumbnailMode mode)
        {
            // The mode argument is ignored and the bytes are not scaled. On Windows the thumbnail
            // is a small image made for the requested mode.
            return Async.Run(() => new StorageItemThumbnail(File.ReadAllBytes(Path)));
        }
    }

    public static class FileIO
    {
        public static IAsyncOperation<string> ReadTextAsync(StorageFile file, UnicodeEncoding encoding)
        {
            // The encoding argument is ignored and the text is always read as UTF-8. Windows reads
            // it in the given encoding.
            return Async.Run(() => File.ReadAllText(file.Path, new UTF8Encoding(false)));
        }

        /// <summary>
        /// Written before it returns, so a caller that does not await still finds the content.
        /// </summary>
        public static IAsyncAction WriteTextAsync(StorageFile file, string contents, UnicodeEncoding encoding)
        {
            // The encoding argument is ignored here too: the text is always written as UTF-8
            // without a byte order mark.
            File.WriteAllText(file.Path, contents, new UTF8Encoding(false));
            return Async.Done();
        }
    }
}

namespace Windows.Storage.Streams
{
    public enum UnicodeEncoding { Utf8, Utf16LE, Utf16BE }

    public interface IRandomAccessStream
    {
        Stream AsStream();
    }
}

namespace Windows.Storage.FileProperties
{
    public enum ThumbnailMode { PicturesView, VideosView, MusicView, DocumentsView, ListView, SingleItem }

    public class StorageItemThumbnail : IRandomAccessStream
    {
        private readonly byte[] _content;

        internal StorageItemThumbnail(byte[] content) { _content = content; }

        public Stream AsStream() => new MemoryStream(_content, false);
    }
}
