/*
 * Code-behind for the accounts page, which creates an AccountsContext and passes it to
 * InitializeModel. Picking an account type opens ConnectAccountPage. Refreshing reloads accounts
 * through AccountManager, rebuilds the context and shows a status message. Tapping an account
 * opens AccountPage.
 */
using System;

using Windows.UI.Xaml;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Navigation;
using Windows.Storage.Streams;

using Veltatec.Common;
using Veltatec.Common.Model;
using Veltatec.Business;
using Veltatec.Business.ViewModel;

namespace Veltatec.Pages
{
    public sealed partial class AccountsPage : VeltatecPage
    {
        #region Fields
        private AccountsContext _context;
        #endregion

        #region Constructor
        public AccountsPage()
        {
            this.InitializeComponent();

            InitializeModel(this._context = new AccountsContext(), true);
        }
        #endregion

        #region Private members
        #region Event handlers
        private void OnAccountTypeSelected(ListPickerFlyout sender, ItemsPickedEventArgs args)
        {
            // The as cast yields null when nothing is picked or the item is another type, so
            // navigation is skipped.
            var accountTypeData = sender.SelectedItem as AccountTypeModel;

            if (accountTypeData != null)
            {
                base.Frame.Navigate(typeof(ConnectAccountPage), accountTypeData);
            }         
        }

        private async void OnRefreshAccounts(object sender, RoutedEventArgs e)
        {
            OperationStatus status = null;

            // The lambda assigns status, and RunTask is awaited before status is read below.
            await RunTask(() => { status = AccountManager.GetAllAccounts(); }, LOADING);

            if (status == null)
            {
                // Operation was successful
                status = new OperationStatus(true, Veltatec.Common.Model.Enums.MessageCodes.RefreshCompleted, true);
            }

            // A new context replaces the one built in the constructor, so InitializeModel rebinds
            // after the reload.
            InitializeModel(this._context = new AccountsContext(), true);

            await status.ShowMessageAsync(false);
        }

        void OnAccountTapped(object sender, TappedRoutedEventArgs e)
        {
            var button = sender as Button;

            if (button != null)
            {
                // The button's DataContext is its bound item. Only AccountModel items navigate,
                // passing their Data rather than the model.
                var accountData = button.DataContext as AccountModel;

                if (accountData != null)
                {
                    Navigate(typeof(AccountPage), accountData.Data, true);
                }
            }
        }
        #endregion
        #endregion
    }
}
