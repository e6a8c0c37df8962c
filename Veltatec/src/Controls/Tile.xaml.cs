using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Veltatec.Controls
{
    /// <summary>
    /// A titled value, such as one limit of the user's plan: Header is the title and Tag the value.
    /// </summary>
    public sealed partial class Tile : UserControl
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(Tile), new PropertyMetadata(""));

        public Tile()
        {
            this.InitializeComponent();
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }
}
