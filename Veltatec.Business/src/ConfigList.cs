/*
 * Keeps the app's settings as one shared list of key/value entries, read from a JSON file in the
 * local app folder when the static constructor creates Current, and written back whole by Save.
 * Keys are lowercased on each lookup and insert. Values set through the indexer are stored as JSON
 * text, which Get<T> turns back into a typed value. Indexer writes stay in memory until Save is
 * called, while Remove and Clear save at once. File calls block on their async results.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Storage;

namespace Veltatec.Business
{
    public class ConfigList : System.Collections.Generic.IEnumerable<ConfigItem>
    {
        static ConfigList()
        {
            Current = new ConfigList();
        }

        private const string _FILE_NAME = "settings.veltatec2";

        /// <summary>
        /// Entries stay in insertion order; every lookup scans the list and takes the first key
        /// that matches.
        /// </summary>
        private List<ConfigItem> _entries;

        private ConfigList()
        {
            Load();

            if (_entries == null)
                _entries = new List<ConfigItem>();
        }

        public int Count
        {
            get
            {
                return _entries.Count;
            }
        }

        public object this[string key]
        {
            get
            {
                // Reading a missing key adds an entry with a null value, so reads alone raise
                // Count, and the next Save writes that entry; a null key throws on ToLower.
                var entry = _entries.FirstOrDefault(e => e.Key == key.ToLower());

                if (entry == null)
                    _entries.Add(entry = new ConfigItem(key.ToLower(), null));

                return entry.Value;
            }
            set
            {
                var entry = _entries.FirstOrDefault(e => e.Key == key.ToLower());
                if (entry == null)
                {
                    // The value is stored as JSON text: a string abc becomes "abc" with quotes,
                    // and null becomes the text null.
                    _entries.Add(new ConfigItem(key.ToLower(), JsonConvert.SerializeObject(value)));
                }
                else
                {
                    entry.Value = JsonConvert.SerializeObject(value);
                }
            }
        }

        public IEnumerator<ConfigItem> GetEnumerator() { return _entries.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return _entries.GetEnumerator(); }

        public static ConfigList Current { get; set; }

        public void Save()
        {
            // Serialises the whole list, so values that are already JSON text end up as JSON
            // strings inside the file's JSON.
            var content = JsonConvert.SerializeObject(_entries);

            // Blocks on the create call and on the write, so the content is on disk when Save
            // returns.
            var file = Windows.Storage.ApplicationData.Current.LocalFolder.CreateFileAsync(_FILE_NAME, CreationCollisionOption.ReplaceExisting).AsTask().Result;
            Windows.Storage.FileIO.WriteTextAsync(file, content, Windows.Storage.Streams.UnicodeEncoding.Utf8).AsTask().Wait();
        }

        public void Load()
        {
            try
            {
                // A missing or unreadable file throws here (wrapped by Result); the catch logs it
                // and sets the list to null, which the constructor replaces with an empty list.
                var file = Windows.Storage.ApplicationData.Current.LocalFolder.GetFileAsync(_FILE_NAME).AsTask().Result;
                var content = Windows.Storage.FileIO.ReadTextAsync(file, Windows.Storage.Streams.UnicodeEncoding.Utf8).AsTask().Result;
                _entries = JsonConvert.DeserializeObject<List<ConfigItem>>(content);
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                _entries = null;
            }
        }

        public void Clear()
        {
            // Saves at once, so the file then holds an empty JSON array.
            _entries.Clear();
            Save();
        }

        public T Get<T>(string key)
        {
            // Goes through the indexer, so a missing key is added with a null value and default(T)
            // is returned.
            var result = this[key];
            if (result != null)
                return JsonConvert.DeserializeObject<T>(result as string);
            else
                return default(T);
        }

        public void Remove(string key)
        {
            // Saves even when no entry matched.
            var entry = _entries.FirstOrDefault(e => e.Key == key.ToLower());
            if (entry != null)
                _entries.Remove(entry);
            Save();
        }

        public bool ContainsKey(string key)
        {
            // Unlike reading through the indexer, this adds no entry for a missing key.
            return _entries.Any(e => e.Key == key.ToLower());
        }
    }
}
