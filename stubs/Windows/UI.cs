// Stand-in for the Windows.UI types that Veltatec.Business calls: the message dialog and toasts
// write to standard output (the stand-in's screen), the dispatcher runs actions on the calling
// thread, and the XAML types are plain values. Not the Windows Runtime.
using System;
using Windows.Foundation;
using Windows.UI.Core;

namespace Windows.UI
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
    }

    public static class Colors
    {
        public static Color DarkGreen => Color.FromArgb(255, 0, 100, 0);
        public static Color DarkRed => Color.FromArgb(255, 139, 0, 0);
    }
}

namespace Windows.UI.Popups
{
    public interface IUICommand
    {
        string Label { get; }
    }

    public class MessageDialog
    {
        public MessageDialog(string content, string title = "")
        {
            Content = content;
            Title = title;
        }

        public string Content { get; set; }

        public string Title { get; set; }

        public IAsyncOperation<IUICommand> ShowAsync()
        {
            // Completes at once with a null command. On Windows the operation waits for the user
            // and gives back the command they chose.
            Console.WriteLine(string.IsNullOrEmpty(Title) ? Content : $"{Title}: {Content}");
            return Async.From<IUICommand>(null);
        }
    }
}

namespace Windows.UI.Core
{
    public enum CoreDispatcherPriority { Idle = -2, Low = -1, Normal = 0, High = 1 }

    public delegate void DispatchedHandler();

    public class CoreDispatcher
    {
        public IAsyncAction RunAsync(CoreDispatcherPriority priority, DispatchedHandler agileCallback)
        {
            // The priority is ignored, and the callback has already run when the action is
            // returned complete. On Windows the callback is queued to the UI thread.
            agileCallback();
            return Async.Done();
        }
    }

    public class CoreWindow
    {
        public CoreDispatcher Dispatcher { get; } = new CoreDispatcher();
    }
}

namespace Windows.ApplicationModel.Core
{
    public class CoreApplicationView
    {
        public CoreWindow CoreWindow { get; } = new CoreWindow();
    }

    public static class CoreApplication
    {
        public static CoreApplicationView MainView { get; } = new CoreApplicationView();
    }
}

namespace Windows.UI.Xaml
{
    public enum Visibility { Visible = 0, Collapsed = 1 }

    public enum FlowDirection { LeftToRight = 0, RightToLeft = 1 }

    public enum ElementTheme { Default = 0, Light = 1, Dark = 2 }

    public enum ApplicationTheme { Light = 0, Dark = 1 }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}

namespace Windows.UI.Xaml.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, string language);
        object ConvertBack(object value, Type targetType, object parameter, string language);
    }
}

namespace Windows.UI.Xaml.Media
{
    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }

        public Color Color { get; set; }
    }
}

namespace Windows.UI.Xaml.Media.Imaging
{
    public class BitmapImage
    {
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }

        public Uri UriSource { get; set; }

        public Windows.Storage.Streams.IRandomAccessStream Source { get; private set; }

        /// <summary>
        /// Only keeps the stream and decodes nothing. On Windows the image is read from the stream.
        /// </summary>
        public void SetSource(Windows.Storage.Streams.IRandomAccessStream streamSource) { Source = streamSource; }
    }
}

namespace Windows.UI.Xaml.Controls
{
    public class Frame
    {
        public CoreDispatcher Dispatcher { get; } = new CoreDispatcher();
    }
}
