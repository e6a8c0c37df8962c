/*
 * Card control whose details button opens the story page, passing the button's Tag as the
 * navigation parameter.
 */
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using Veltatec.Pages;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;

namespace Veltatec.Controls
{
    public sealed partial class StoryCard : UserControl
    {
        
        public StoryCard()
        {
            InitializeComponent();
        }

        private void OnDetails(object sender, TappedRoutedEventArgs e)
        {
            var button = sender as Button;
            // Taps from a sender that is not a Button are ignored.
            if (button != null)
                VeltatecPage.Current.Navigate(typeof (StoryPage), button.Tag);
        }
    }
}
