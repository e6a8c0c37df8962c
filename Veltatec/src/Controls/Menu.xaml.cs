/*
 * Side menu control whose tap handlers move the app between pages through the shared current
 * VeltatecPage. Two entries work differently: privacy opens an external address through the system
 * launcher, and sign-out first asks for confirmation in a dialog. Only when the user confirms does
 * it clear the session and go to the start page.
 */
using System;
using System.Text;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Veltatec.Business;
using static Veltatec.Business.ResourceHelper;

namespace Veltatec.Controls
{
    public sealed partial class Menu : UserControl
    {
        
        public Menu()
        {
            this.InitializeComponent();
            // The subscription is read only here, so a later change to it is not reflected until a
            // new Menu is built.
            _notebookButton.Visibility = SettingsManager.User.Subscription.IsNotebookEnabled ?
                Visibility.Visible : Visibility.Collapsed;
        }

        private void OnProfileTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Common.VeltatecPage.Current.Navigate(typeof(Pages.ProfilePage));
        }

        private void OnAccountsTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Common.VeltatecPage.Current.Navigate(typeof(Pages.AccountsPage));
        }

        private void OnNotebookTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Common.VeltatecPage.Current.Navigate(typeof(Pages.NotebookPage));
        }

        private void OnHistoryTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Common.VeltatecPage.Current.Navigate(typeof(Pages.HistoryPage));
        }

        private void OnGeneralSettingsTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Common.VeltatecPage.Current.Navigate(typeof(Pages.SettingsPage));
        }

        private void OnPrivacyPolicyTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            // Opens the privacy page outside the app through the system's URI handler; the launch
            // is started without awaiting its result.
            Windows.System.Launcher.LaunchUriAsync(new Uri("https://app.example/privacy"));
        }

        private void OnAboutTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Common.VeltatecPage.Current.Navigate(typeof(Pages.AboutPage));
        }

        private void OnSignOutTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            var content = Messages.GetString("Signout_Content");
            var title = Messages.GetString("Signout_Title");
            var message = new MessageDialog(content, title);
            // Only the Yes command carries a callback; choosing No or dismissing the dialog just
            // closes it and nothing is signed out.
            message.Commands.Add(new UICommand(Messages.GetString("Message_Yes"), Signout));
            message.Commands.Add(new UICommand(Messages.GetString("Message_No")));
            // ShowAsync is not awaited, so the handler returns while the dialog is still open;
            // Signout runs later as the Yes callback.
            message.ShowAsync();
        }

        /// <summary>
        /// Callback for the Yes command; the command argument is not used.
        /// </summary>
        private void Signout(IUICommand command)
        {
            SettingsManager.SignOut();
            // Sign-out runs before navigating so the start page sees the cleared state; unlike the
            // other calls here, this one also passes a null parameter and a false flag.
            Common.VeltatecPage.Current.Navigate(typeof(Pages.StartPage), null, false);
        }
    }
}
