/*
 * Creates a NotebookContext in the constructor, and the refresh button reloads that context's
 * accounts inside RunTask under the LOADING label.
 */
using Veltatec.Business;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;

namespace Veltatec.Pages
{
    public sealed partial class NotebookPage : VeltatecPage
    {
        private NotebookContext _context;

        public NotebookPage ()
        {
            InitializeComponent();
            InitializeModel( _context = new NotebookContext(), true );
        }

        private async void OnRefresh ( object sender, RoutedEventArgs e )
        {
            OperationStatus status = null;
            await RunTask( ( ) =>
            {
                status = _context.RefreshAccounts();
            }
            , LOADING );
            // Unlike the account page's refresh, this always shows the status message, whether or
            // not the refresh had errors.
            await status.ShowMessageAsync( false );
        }
    }
}
