/*
 * Lets the user edit, save and reload profile details held in a ProfileContext, and shows
 * subscription information or opens an upgrade link. Saving validates the context first and calls
 * UserManager.Update only when validation passes. Refreshing calls UserManager.Get and, on
 * success, replaces the context. Both server calls run through RunTask with a status label, and
 * their OperationStatus is shown afterwards.
 */
using Veltatec.Business;
using Veltatec.Business.Helpers;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using System;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;

namespace Veltatec.Pages
{
    public sealed partial class ProfilePage : VeltatecPage
    {
        #region Member Fields

        private ProfileContext _context;

        #endregion Member Fields

        #region Constructors

        public ProfilePage()
        {
            this.InitializeComponent();
            // The assignment stores the new context in _context and passes that same instance to
            // InitializeModel, so the handlers and the page model share it.
            this.InitializeModel(this._context = new ProfileContext(), true);
        }

        #endregion Constructors

        #region Event Handlers
        private async void OnSave(object sender, RoutedEventArgs e)
        {
            // On validation errors the message is shown and UserManager is never called.
            var status = this._context.Validate();
            if (!status.HasErrors)
            {
                OperationStatus saveStatus = null;
                // saveStatus is assigned inside the delegate and read only after RunTask has been
                // awaited, so it holds the result of UserManager.Update.
                await this.RunTask(() => saveStatus = UserManager.Update(this._context.User.Name, 
                                                                     this._context.User.Email, 
                                                                     this._context.User.Country,
                                                                     this._context.User.Phone,
                                                                     this._context.User.IsMale), SAVE);
                await saveStatus.ShowMessageAsync(true);
            }
            else
                await MessageHelper.Show(status.Message);
        }

        private async void OnRefresh(object sender, RoutedEventArgs e)
        {
            OperationStatus status = null;
            // status is filled inside the delegate and is read only after RunTask has been
            // awaited.
            await this.RunTask(() => status = UserManager.Get(SettingsManager.User.Info.Id), LOADING);
                
            if (!status.HasErrors)
                this.DataContext = this._context = new ProfileContext();
            // The status message is shown whether or not the refresh failed.
            await status.ShowMessageAsync(false);
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            NavigationHelper.GoBack();
        }

        private async void OnSubscriptionItemTapped(object sender, TappedRoutedEventArgs e)
        {
            // Only Tile senders show a message, with the tile's Tag text and its Header passed to
            // MessageHelper.
            var tile = sender as Controls.Tile;
            if (tile != null)
                await MessageHelper.Show(tile.Tag.ToString(), tile.Header);
        }

        private void OnUpgrade(object sender, TappedRoutedEventArgs e)
        {
            // The URI is handed to the system launcher, which opens it in its default handler.
            Launcher.LaunchUriAsync(new Uri("https://app.example/subscription"));
        }

        #endregion
    }
}
