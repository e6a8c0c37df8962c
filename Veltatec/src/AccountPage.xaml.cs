/*
 * Edits one account passed in as the navigation parameter by wrapping it in an AccountContext.
 * Each action handler reads the account's Id, runs one AccountManager call inside RunTask under a
 * label constant, and reports the returned OperationStatus. Save, delete and hide go back only
 * when the status has no errors. Refresh stays on the page and reloads the context.
 */
using Veltatec.Business;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using Veltatec.Common.Model;
using System;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Veltatec
{
    public sealed partial class AccountPage : VeltatecPage
    {
        /// <summary>
        /// Set only in OnNavigatedTo, and only when the navigation parameter is an Account;
        /// otherwise it stays null.
        /// </summary>
        private AccountContext _accountContext;

        public AccountPage ()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo ( NavigationEventArgs e )
        {
            var account = e.Parameter as Account;
            if ( account != null )
            {
                // The assignment and the InitializeModel call happen in one expression, so the
                // page model and every handler share this one context instance.
                InitializeModel( _accountContext = new AccountContext( account ), true );
            }
            base.OnNavigatedTo( e );
        }

        private async void OnSave ( object sender, RoutedEventArgs e )
        {
            var accountId = _accountContext.Account.Data.Id;
            // The lambda given to RunTask returns nothing, so the result comes out through this
            // captured local and is read once the awaited RunTask returns.
            OperationStatus status = null;
            await RunTask( ( ) =>
            {
                status = AccountManager.Save( accountId, _accountContext.Account.Name,
                    _accountContext.Account.SelectedPrivacyLevel );
            }
            , SAVE );
            await status.ShowMessageAsync();
            if ( !status.HasErrors ) NavigationHelper.GoBack();
        }

        private async void OnRefresh ( object sender, RoutedEventArgs e )
        {
            var accountId = _accountContext.Account.Data.Id;
            OperationStatus status = null;
            await RunTask( ( ) =>
            {
                status = AccountManager.GetAccounts( accountId );
            }
            , LOADING );
            // Refresh reports only failures; on success it refreshes the context instead of
            // showing a message.
            if ( status.HasErrors )
            {
                await status.ShowMessageAsync( false );
            }
            else
            {
                _accountContext.Refresh();
            }
        }

        private void OnCancel ( object sender, RoutedEventArgs e )
        {
            NavigationHelper.GoBack();
        }

        private async void OnDelete ( object sender, RoutedEventArgs e )
        {
            var accountId = _accountContext.Account.Data.Id;
            OperationStatus status = null;
            await RunTask( ( ) =>
            {
                status = AccountManager.Delete( accountId, true );
            }
            , DELETE );
            await status.ShowMessageAsync();
            if ( !status.HasErrors ) NavigationHelper.GoBack();
        }

        private async void OnHide ( object sender, RoutedEventArgs e )
        {
            var accountId = _accountContext.Account.Data.Id;
            OperationStatus status = null;
            await RunTask( ( ) =>
            {
                // Hide uses the same AccountManager.Delete call as OnDelete, differing only in
                // passing false as the second argument.
                status = AccountManager.Delete( accountId, false );
            }
            , HIDE );
            await status.ShowMessageAsync();
            if ( !status.HasErrors ) NavigationHelper.GoBack();
        }
    }
}
