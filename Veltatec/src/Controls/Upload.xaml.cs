/*
 * Hosts the upload form over the shared UploadContext. It passes schedule edits, image removal,
 * state save and load, and publishing on to that context. Publish runs the context's Upload inside
 * VeltatecPage.Current.RunTask under the UPLOAD tag, shows the resulting status, and clears the
 * form only when the status has no errors. State handling stores the live context under a fixed
 * key and restores it as both field and DataContext before refreshing.
 */
using Veltatec.Business;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using Veltatec.Common.Model.Enums;
using Veltatec.Pages;
using System;
using Windows.ApplicationModel;
using Windows.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;

namespace Veltatec.Controls
{
    public sealed partial class Upload : UserControl
    {
        #region Private Fields

        private const string _STATE_KEY = "UploadState";
        private UploadContext _context;

        #endregion Private Fields

        #region Constructors

        public Upload()
        {
            this.InitializeComponent();

            if (!DesignMode.DesignModeEnabled)
            {
                this.DataContext = _context = UploadContext.Current;
            }
        }

        #endregion Constructors

        #region Private Methods

        private void OnRemoveSchedule(object sender, TappedRoutedEventArgs e)
        {
            // Passing null removes the schedule from the context.
            _context.UpdateSchedule(null);
        }

        private void OnImageRemoved(object sender, TappedRoutedEventArgs e)
        {
            var border = sender as Border;

            if (border != null)
            {
                var model = border.DataContext as ImageModel;

                ImagesHelper.RemoveImage(model);
            }
        }

        private void OnEditSchedule(object sender, TappedRoutedEventArgs e)
        {
            // MainContext.UPLOAD_IMAGES is passed as the navigation parameter to SchedulePage.
            VeltatecPage.Current.Navigate(typeof(SchedulePage), MainContext.UPLOAD_IMAGES);
        }

        private void OnNoAccountsTapped(object sender, TappedRoutedEventArgs e)
        {
            VeltatecPage.Current.Navigate(typeof(AccountsPage));
        }

        #endregion Private Methods

        /// <summary>
        /// Because this method is async void, callers cannot await it, and control returns to them
        /// at the first await.
        /// </summary>
        public async void Publish()
        {
            // The status starts as an in-progress status. If the task never runs the lambda, this
            // preset status is the one shown.
            var status = new OperationStatus(true, MessageCodes.Story_InProgress, true);

            // The lambda writes the captured status variable, so the result of Upload replaces the
            // preset value once RunTask completes.
            await VeltatecPage.Current.RunTask(() => status = _context.Upload(), VeltatecPage.UPLOAD);

            await status.ShowMessageAsync(true);

            if (!status.HasErrors)
            {
                // Clearing only on success leaves a failed upload's images and text in place so
                // the user can retry.
                _context.Clear();
            }
        }

        #region State Members

        public void Refresh()
        {
            if (_context != null)
            {
                _context.Refresh();
            }
        }

        public void SaveState(SaveStateEventArgs e)
        {
            e.PageState[_STATE_KEY] = _context;
        }

        public void LoadState(LoadStateEventArgs e)
        {
            if (e.PageState.ContainsKey(_STATE_KEY))
            {
                var context = e.PageState[_STATE_KEY] as UploadContext;
                if (context != null)
                {
                    DataContext = _context = context;
                }

                // Refresh runs whenever the key is present, even if the restored value was not an
                // UploadContext.
                Refresh();
            }
        }

        #endregion State Members
    }
}
