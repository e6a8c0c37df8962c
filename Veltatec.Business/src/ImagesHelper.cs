/*
 * Holds the shared list of images chosen for attachment and caps additions by the user's
 * subscription image allowance. ImagesChanged is raised after each batch add, removal or reset,
 * with the collection as the sender.
 */
using System;
using System.Collections.Generic;
using Windows.Storage;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.UI.Xaml.Media.Imaging;

namespace Veltatec.Business
{
    public static class ImagesHelper
    {
        public static event EventHandler ImagesChanged;

        static ImagesHelper()
        {
            _imageFiles = new ObservableCollection<ImageModel>();
        }

        static ObservableCollection<ImageModel> _imageFiles;

        public static ObservableCollection<ImageModel> ImageFiles
        {
            get
            {
                return _imageFiles;
            }
        }

        public static bool IsImagesAdded
        {
            get
            {
                return ImageFiles != null && ImageFiles.Any();
            }
        }

        public static bool CanAttachImages
        {
            get
            {
                // A null allowance means no limit. Otherwise, with an allowance of 3 and 3 images
                // already held, no more are accepted.
                var accountImagesCount = SettingsManager.User.Subscription.NumberOfImages;

                if (accountImagesCount == null)
                    return true;

                return ImageFiles.Count < accountImagesCount && accountImagesCount.HasValue;
            }
        }

        public static int UpdateImages(IEnumerable<StorageFile> filesList)
        {
            var notAddedItemsCount = 0;

            if (filesList != null)
            {
                // The limit is checked again for every file. With room for 2 and 5 files given, 2
                // are added and 3 is returned.
                foreach (var file in filesList)
                {
                    if (CanAttachImages)
                        ImageFiles.Add(new ImageModel(file));
                    else
                        notAddedItemsCount++;
                }

                // Raised even when every file was rejected, but not when filesList is null.
                FireImagesChanged();
            }

            return notAddedItemsCount;
        }

        public static void RemoveImage(ImageModel image)
        {
            if (image != null)
            {
                ImageFiles.Remove(image);
                FireImagesChanged();
            }
        }

        public static void Reset()
        {
            ImageFiles.Clear();
            FireImagesChanged();
        }

        private static void FireImagesChanged()
        {
            if (ImagesChanged != null)
                ImagesChanged(ImageFiles, EventArgs.Empty);
        }
    }
}
