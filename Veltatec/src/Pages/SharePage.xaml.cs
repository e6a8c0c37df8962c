/*
 * Backs the share target page. On navigation, a ShareOperation is stored in ShareContext and the
 * share control is initialized to take over, publishing later when the user posts. Images are
 * picked with the continuation model: AddFiles starts the picker, and the chosen files come back
 * through HandleActivation and HandleFilePicker, which add them via ImagesHelper and warn when the
 * subscription limit is passed. Tapping an image's border removes it.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.ApplicationModel.Activation;
using Windows.ApplicationModel.DataTransfer.ShareTarget;
using Windows.Storage;
using Windows.Storage.Pickers;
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
using Veltatec.Controls;

namespace Veltatec.Pages
{
    public sealed partial class SharePage : VeltatecPage
    {
        #region Construction
        public SharePage()
        {
            this.InitializeComponent();

            InitializeModel(new MainContext(), false);
        }
        #endregion

        #region Overrides
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // On other navigations the parameter is not a ShareOperation, and then only the base
            // handling runs.
            var shareOperation = e.Parameter as ShareOperation;
            if (shareOperation != null)
            {
                // Checked in order, so at most one error is reported, and the accounts check is
                // reached only when the app is initialized.
                if (!SettingsManager.IsAppInitialized)
                {
                    shareOperation.ReportError(ResourceHelper.Messages.GetString("NotInitialized"));
                }
                else if (!ShareContext.Current.HaveAccounts)
                {
                    shareOperation.ReportError(ResourceHelper.Messages.GetString("NoAccounts"));
                }

                // Just store the share operation
                ShareContext.ShareOperation = shareOperation;

                // and initialize the Share control which will handle the rest
                _shareControl.Initialize();
            }

            base.OnNavigatedTo(e);
        }
        #endregion

        #region Events
        void OnImageRemoved(object sender, TappedRoutedEventArgs e)
        {
            // Each image is shown in a Border whose DataContext is its ImageModel; taps from other
            // senders are ignored.
            var border = sender as Border;
            if (border != null)
            {
                var imageModel = border.DataContext as ImageModel;
                ImagesHelper.RemoveImage(imageModel);
            }
        }
        #endregion

        internal void HandleActivation(IActivatedEventArgs args)
        {
            // Only file picker continuations are handled; other activation kinds pass through
            // without effect.
            if (args.Kind == ActivationKind.PickFileContinuation)
            {
                HandleFilePicker(args as FileOpenPickerContinuationEventArgs);
            }
        }

        internal async void HandleFilePicker(FileOpenPickerContinuationEventArgs args)
        {
            var numberExceeded = ImagesHelper.UpdateImages(args.Files);
            // A positive count from UpdateImages triggers the message, formatted with the
            // subscription's NumberOfImages as the first argument and that count as the second.
            if (numberExceeded > 0)
            {
                await MessageHelper.Show(string.Format(ResourceHelper.Messages.GetString("Images_More"),
                    SettingsManager.User.Subscription.NumberOfImages, numberExceeded));
            }
        }
        void AddFiles()
        {
            if (ImagesHelper.CanAttachImages)
            {
                var picker = new FileOpenPicker();
                // The filter is cleared before the four extensions are added, so the picker offers
                // only .jpg, .jpeg, .png and .bmp.
                picker.FileTypeFilter.Clear();
                picker.FileTypeFilter.Add(".jpg");
                picker.FileTypeFilter.Add(".jpeg");
                picker.FileTypeFilter.Add(".png");
                picker.FileTypeFilter.Add(".bmp");
                // These AndContinue calls return nothing here; the selection arrives later as a
                // PickFileContinuation activation. A NumberOfAccounts of zero limits the pick to a
                // single file.
                if (SettingsManager.User.Subscription.NumberOfAccounts == 0)
                {
                    picker.PickSingleFileAndContinue();
                }
                else
                {
                    picker.PickMultipleFilesAndContinue();
                }
            }
        }
        void OnAddImages(object sender, RoutedEventArgs e)
        {
            AddFiles();
        }

        void OnAddSchedule(object sender, RoutedEventArgs e)
        {
            Navigate(typeof(SchedulePage), null, true);
        }

        void OnPost(object sender, RoutedEventArgs e)
        {
            _shareControl.Publish();
        }
    }
}
