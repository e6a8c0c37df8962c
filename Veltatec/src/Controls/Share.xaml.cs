/*
 * User control for composing and publishing a share, bound to a ShareContext that holds the text,
 * schedule, images and share operation. Outside the designer the constructor binds it to
 * ShareContext.Current; LoadState may later swap in a context saved by SaveState under one
 * page-state key, then refresh it. Publish runs the context's publish inside the page's task
 * runner and shows the resulting status. On success it clears the context, and when the app was
 * opened as a share target it reports completion or the error back to the share operation.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Veltatec.Business;
using static Veltatec.Business.ResourceHelper;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using Veltatec.Common.Model.Enums;
using Veltatec.Pages;
using DataTransferManager = Windows.ApplicationModel.DataTransfer.DataTransferManager;

namespace Veltatec.Controls
{
    public sealed partial class Share : UserControl
    {
        #region Constructors

        public Share()
        {
            this.InitializeComponent();
            // In the designer _context stays null, which Refresh checks for.
            if (!DesignMode.DesignModeEnabled)
                DataContext = _context = ShareContext.Current;
        }

        #endregion

        #region Event Handlers

        private void OnRemoveSchedule(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            _context.UpdateSchedule(null);
        }

        private void OnImageRemoved(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            var border = sender as Border;
            // Only a Border sender carries the tapped image in its DataContext; other senders are
            // ignored, and a DataContext that is not an ImageModel reaches RemoveImage as null.
            if (border != null)
            {
                var image = border.DataContext as ImageModel;
                ImagesHelper.RemoveImage(image);
            }
        }

        private void OnEditSchedule(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Common.VeltatecPage.Current.Navigate(typeof(SchedulePage));
        }

        private void OnNoAccountsTapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Common.VeltatecPage.Current.Navigate(typeof(AccountsPage));
        }
        
        #endregion

        #region Public  Methods
        
        public void Initialize()
        {
            _context.UpdateShareOperation();
            // A null context text shows as an empty box.
            _messageText.Text = _context.Text ?? "";
        }

        /// <summary>
        /// The activation arguments are not read; like Initialize, this only updates the share
        /// operation, but it leaves the message box alone.
        /// </summary>
        public void HandleShareTarget(ShareTargetActivatedEventArgs args)
        {
            _context.UpdateShareOperation();
        }

        public async void Publish()
        {
            // This in-progress status is only a starting value: the lambda replaces it with the
            // result of _context.Publish, so the code after the await sees the real outcome.
            var status = new OperationStatus(true, MessageCodes.Story_InProgress, true);
            await Common.VeltatecPage.Current.RunTask(() =>
            {
                status = _context.Publish();
            }, VeltatecPage.PUBLISH);
            await status.ShowMessageAsync(true);

            // The context is cleared only when there are no errors, so after a failed publish the
            // entered content stays for another try.
            if (!status.HasErrors)
                _context.Clear();

            // Reports back only when activated as a share target and the status is valid; errors
            // pass the status message to ReportError.
            if (ShareContext.ShareOperation != null && status.IsValid)
            {
                if (status.HasErrors)
                    ShareContext.ShareOperation.ReportError(status.Message);
                else
                    ShareContext.ShareOperation.ReportCompleted();
            }
        }

        public void Refresh()
        {
            if (_context != null)
                _context.Refresh();
        }
        #endregion
        #region State Management

        public void SaveState(SaveStateEventArgs e)
        {
            // The whole context object is stored; LoadState reads it back under the same key.
            e.PageState[_STATE_KEY] = _context;
        }

        public void LoadState(LoadStateEventArgs e)
        {
            if (e.PageState.ContainsKey(_STATE_KEY))
            {
                // A missing key leaves everything as is; a stored value that is not a ShareContext
                // keeps the current context, but Refresh still runs.
                var context = e.PageState[_STATE_KEY] as ShareContext;
                if (context != null)
                    DataContext = _context = context;
                Refresh();
            }
        }

        #endregion
     
        #region Event Handlers

        private void RefreshStoryInfo(object sender, RoutedEventArgs e)
        {
            _context.RefreshLength();
        }
        
        #endregion
        #region Private fields

        const string _STATE_KEY = "ShareState";
        private ShareContext _context;
        #endregion
    }
}
