/*
 * Wraps an image file and exposes a bindable thumbnail loaded in the background.
 */
using System;
using Veltatec.Business.ViewModel;
using Windows.UI.Xaml.Media.Imaging;
using Windows.Storage;
using Windows.Storage.FileProperties;


namespace Veltatec.Business
{
    public class ImageModel : BaseModel<StorageFile>
    {
        public ImageModel(StorageFile image) : base(image)
        {
            // Thumbnail loading starts in the constructor. When it finishes, a Thumbnail change
            // notification is raised so bindings read the property again.
            image.GetThumbnailAsync(ThumbnailMode.PicturesView).AsTask().ContinueWith(t =>
            {
                _thumbnail = t.Result;
                FirePropertyChanged("Thumbnail");
            });
        }

        StorageItemThumbnail _thumbnail;

        BitmapImage _image;

        public BitmapImage Thumbnail
        {
            get
            {
                // Until the thumbnail arrives, each read returns a fresh default image. Once the
                // thumbnail exists, one BitmapImage is built from it and cached in _image.
                if (_image == null && _thumbnail == null)
                    return new BitmapImage(new Uri("ms-appx:///Images//defaultimage.png"));

                if (_image == null)
                {
                    _image = new BitmapImage(new Uri("ms-appx:///Images//defaultimage.png"));
                    _image.SetSource(_thumbnail);
                }

                return _image;
            }
        }
    }
}
