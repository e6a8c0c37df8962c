// Stand-in for the share target (Windows.ApplicationModel.DataTransfer): a DataPackage made from
// given data, its view, and a ShareOperation over that view that records what it is told. Not the
// Windows Runtime.
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.Storage;

namespace Windows.ApplicationModel.DataTransfer
{
    public static class StandardDataFormats
    {
        public static string Text => "Text";
        public static string Uri => "UniformResourceLocatorW";
        public static string WebLink => "UniformResourceLocatorW";
        public static string ApplicationLink => "ApplicationLink";
        public static string StorageItems => "Shell IDList Array";
    }

    public class DataPackagePropertySet
    {
        public string Title { get; set; } = "";
    }

    public class DataPackage
    {
        internal readonly Dictionary<string, object> Formats = new Dictionary<string, object>();

        public DataPackagePropertySet Properties { get; } = new DataPackagePropertySet();

        public void SetText(string value) => Formats[StandardDataFormats.Text] = value;

        public void SetWebLink(Uri value) => Formats[StandardDataFormats.WebLink] = value;

        public void SetApplicationLink(Uri value) => Formats[StandardDataFormats.ApplicationLink] = value;

        public void SetStorageItems(IEnumerable<IStorageItem> value) => Formats[StandardDataFormats.StorageItems] = new List<IStorageItem>(value);

        public DataPackageView GetView() => new DataPackageView(this);
    }

    public class DataPackageView
    {
        private readonly DataPackage _package;

        internal DataPackageView(DataPackage package) { _package = package; }

        public DataPackagePropertySet Properties => _package.Properties;

        public bool Contains(string formatId) => _package.Formats.ContainsKey(formatId);

        private IAsyncOperation<T> Get<T>(string formatId) => Async.Run(() => (T)_package.Formats[formatId]);

        public IAsyncOperation<string> GetTextAsync() => Get<string>(StandardDataFormats.Text);

        public IAsyncOperation<Uri> GetWebLinkAsync() => Get<Uri>(StandardDataFormats.WebLink);

        public IAsyncOperation<Uri> GetApplicationLinkAsync() => Get<Uri>(StandardDataFormats.ApplicationLink);

        public IAsyncOperation<Uri> GetUriAsync() => Get<Uri>(StandardDataFormats.Uri);

        public IAsyncOperation<IReadOnlyList<IStorageItem>> GetStorageItemsAsync() => Get<IReadOnlyList<IStorageItem>>(StandardDataFormats.StorageItems);
    }
}

namespace Windows.ApplicationModel.DataTransfer.ShareTarget
{
    public class ShareOperation
    {
        /// <summary>
        /// On the phone the share broker hands this in; here it is made over the shared data.
        /// </summary>
        public ShareOperation(DataPackageView data) { Data = data; }

        public DataPackageView Data { get; }

        public bool IsStarted { get; private set; }

        public bool IsCompleted { get; private set; }

        public string Error { get; private set; }

        public void ReportStarted() => IsStarted = true;

        /// <summary>
        /// Only records the flag. On Windows, ReportCompleted also ends the share operation and
        /// closes the share target.
        /// </summary>
        public void ReportCompleted() => IsCompleted = true;

        /// <summary>
        /// Only stores the text. On Windows, ReportError also ends the share operation and shows
        /// the text to the user.
        /// </summary>
        public void ReportError(string value) => Error = value;
    }
}
