/*
 * Backs a history page bound to a HistoryContext and lets the user refresh it. The constructor
 * keeps the context it creates in _context and passes it to InitializeModel, so OnRefresh
 * refreshes the same instance the page uses.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

using Veltatec.Business;
using Veltatec.Business.Helpers;
using Veltatec.Business.ViewModel;
using Veltatec.Common;

using Telerik.UI.Xaml.Controls.Data;

namespace Veltatec.Pages
{
    public sealed partial class HistoryPage : VeltatecPage
    {
        private HistoryContext _context;
        #region Construction/Initialization
        public HistoryPage()
        {
            this.InitializeComponent();

            // Initialization

            InitializeModel(_context = new HistoryContext(), true);
        }
        #endregion

        async void OnRefresh(object sender, RoutedEventArgs e)
        {
            // Set inside the RunTask lambda and read only after the await on RunTask has
            // completed.
            OperationStatus status = null;
            await RunTask(() =>
            {
                status = _context.RefreshAccounts();
            }, LOADING);

            await status.ShowMessageAsync(false);
        }
    }
}
