/*
 * Hosts the share, image upload, check-in and menu sections in a header list and a pivot that
 * mirror each other, and changes the command bar buttons to match the chosen section. App
 * activations reach HandleActivation. Share targets go to the share control, file picker results
 * go to ImagesHelper, and protocol launches pick a pivot index. Navigating to the page can pick a
 * section from a Uri parameter, then removes check-in when it is disabled, initializes sharing,
 * registers the notification task, stores the current version and may offer a rating prompt. The
 * pivot index and the child controls' state are saved and restored through the navigation state
 * overrides.
 */
using Microsoft.Practices.ObjectBuilder2;
using Veltatec.Business;
using Veltatec.Business.Helpers;
using Veltatec.Business.Tasks;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using Veltatec.Controls;
using Veltatec.Pages;
using System;
using System.Linq;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.Storage.Pickers;
using Windows.System;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;

namespace Veltatec.Pages
{
    /// <summary>
    /// Página principal de Compartir.
    /// </summary>
    public sealed partial class MainPage : VeltatecPage
    {
        #region Fields

        /// <summary>
        /// Key for the pivot index in page state. OnSaveNavigationState writes it, and
        /// OnLoadNavigationState reads it, falling back to 0 when it is missing.
        /// </summary>
        const String _SELECTED_PAGE = "SelectedPage";

        /// <summary>
        /// Static, so every MainPage instance in the process shares it. CheckRating clears it on
        /// its first pass, so the prompt is considered at most once per process, however often the
        /// page is navigated to.
        /// </summary>
        static Boolean _canShowRating = true;
        /// <summary>
        /// Gates CheckBackgroundTasks. Being static, its value is shared by every MainPage
        /// instance.
        /// </summary>
        static Boolean _checkForTasks = true;
        /// <summary>
        /// Created in the constructor. OnTapChanged writes SelectedPage into it, and OnRefresh,
        /// UpdateAppBar and OnAddSchedule read that key to decide what to act on.
        /// </summary>
        MainContext _context;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public MainPage()
        {
            this.InitializeComponent();

            // The assignment runs first, so the field already holds the context that
            // InitializeModel receives.
            this.InitializeModel(this._context = new MainContext(), true);

            // The page opens on the first section, so OnTapChanged sets the page key and app bar.
            this._contentList.SelectedIndex = 0;
        }

        #endregion

        #region Event Handlers
        
        /// <summary>
        /// Only a pick that is an AccountTypeModel navigates, and that model is passed as the
        /// ConnectAccountPage parameter. Any other pick is ignored.
        /// </summary>
        private void OnAccountTypeSelected(ListPickerFlyout sender, ItemsPickedEventArgs args)
        {
            var selectedItem = sender.SelectedItem as AccountTypeModel;

            if (selectedItem != null)
            {
                this.Frame.Navigate(typeof(ConnectAccountPage), selectedItem);
            }
        }
        
        private void OnMeTile(object sender, RoutedEventArgs e)
        {
            // The launch is not awaited, so the handler returns at once.
            Launcher.LaunchUriAsync(new Uri("http://links.example/veltatec-me-tile"));
        }

        /// <summary>
        /// Does nothing unless ImagesHelper.CanAttachImages is true. The chosen files come back
        /// later as a PickFileContinuation activation, which HandleActivation forwards to
        /// HandleFilePicker.
        /// </summary>
        private void AddFiles()
        {
            if (ImagesHelper.CanAttachImages == true)
            {
                var picker = new FileOpenPicker();

                picker.FileTypeFilter.Clear();
                picker.FileTypeFilter.Add(".jpg");
                picker.FileTypeFilter.Add(".jpeg");
                picker.FileTypeFilter.Add(".png");
                picker.FileTypeFilter.Add(".bmp");

                // A subscription with zero accounts gets a single-file picker; any other count
                // allows several files.
                if (SettingsManager.User.Subscription.NumberOfAccounts == 0)
                {
                    // Usamos continuation, porque podria improtar imagenes desde un Onedrive
                    picker.PickSingleFileAndContinue();
                }
                else
                {
                    // Usamos continuation, porque podria improtar imagenes desde un Onedrive
                    picker.PickMultipleFilesAndContinue();
                }
            }
        }

        /// <summary>
        /// Called on each OnNavigatedTo, so registration is attempted every time the flag is true.
        /// </summary>
        void CheckBackgroundTasks()
        {
            if (MainPage._checkForTasks == true)
            {
                // Veo si hay una tarea reistrada pendiente.
                NotificationTask.Register(true);
            }
        }
        
        /// <summary>
        /// Casts the arguments to the type that matches Kind. Any other kind is ignored.
        /// </summary>
        internal void HandleActivation(IActivatedEventArgs args)
        {
            switch (args.Kind)
            {
                case ActivationKind.ShareTarget:
                    this.HandleShareTarget((ShareTargetActivatedEventArgs)args);
                    break;
                case ActivationKind.PickFileContinuation:
                    this.HandleFilePicker((FileOpenPickerContinuationEventArgs)args);
                    break;
                case ActivationKind.Protocol:
                    this.HandleProtocolLaunch((ProtocolActivatedEventArgs)args);
                    break;
                default:
                    break;
            }
        }

        internal async void HandleFilePicker(FileOpenPickerContinuationEventArgs args)
        {
            // The returned count is how many picked files went over the limit. For example, with
            // NumberOfImages 5 and a return of 2, the Images_More text is formatted with 5 as {0}
            // and 2 as {1}. A return of 0 shows nothing.
            var numberExceeded = ImagesHelper.UpdateImages(args.Files);

            if (numberExceeded > 0)
            {
                await MessageHelper.Show(String.Format(ResourceHelper.Messages.GetString("Images_More"), SettingsManager.User.Subscription.NumberOfImages, numberExceeded));
            }
        }

        internal void HandleShareTarget(ShareTargetActivatedEventArgs args)
        {
            this._shareControl.HandleShareTarget(args);
        }

        /// <summary>
        /// Tests substrings of the whole URI in the order checkin, upload, share, and the first
        /// match wins. A URI containing both "upload" and "share" opens index 1. A URI with none of
        /// them leaves the pivot where it is.
        /// </summary>
        internal void HandleProtocolLaunch(ProtocolActivatedEventArgs args)
        {
            var uri = args.Uri.AbsoluteUri;

            if (uri.Contains("checkin"))
            {
                this._contentView.SelectedIndex = 2;
            }
            else if (uri.Contains("upload"))
            {
                this._contentView.SelectedIndex = 1;
            }
            else if (uri.Contains("share"))
            {
                this._contentView.SelectedIndex = 0;
            }
        }
        
        private void OnImageRemoved(object sender, TappedRoutedEventArgs e)
        {
            // If the DataContext is not an ImageModel, imageData is null and RemoveImage receives
            // null.
            var border = sender as Border;

            if (border != null)
            {
                var imageData = border.DataContext as ImageModel;

                ImagesHelper.RemoveImage(imageData);
            }
        }

        #endregion
        
        #region VeltatecPage Overrides
        
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Uses the same substring order as HandleProtocolLaunch. Parameters that are not a Uri
            // skip section selection, but the checks below still run.
            if (e.Parameter != null)
            {
                var uri = e.Parameter as Uri;

                if (uri != null)
                {
                    var stringUri = uri.AbsoluteUri;

                    if (stringUri.Contains("checkin"))
                    {
                        this._contentView.SelectedIndex = 2;
                    }
                    else if (stringUri.Contains("upload"))
                    {
                        this._contentView.SelectedIndex = 1;
                    }
                    else if (stringUri.Contains("share"))
                    {
                        this._contentView.SelectedIndex = 0;
                    }
                }
            }

            // CheckPermissions runs before the share control initializes, so a disabled check-in
            // section is already removed. CheckVersion and CheckRating are async void and are not
            // awaited.
            this.CheckPermissions();
            this._shareControl.Initialize();
            this.CheckBackgroundTasks();
            this.CheckVersion();            
            this.CheckRating();
        }

        /// <summary>
        /// When PageState is null, neither the index nor the child states are restored. The base
        /// override runs after the children have loaded.
        /// </summary>
        protected override void OnLoadNavigationState(Object sender, LoadStateEventArgs e)
        {
            if (e.PageState != null)
            {
                // The stored value comes back as an object, so it is converted to an int here.
                var selectedPage = e.PageState.ContainsKey(_SELECTED_PAGE) ? Convert.ToInt32(e.PageState[_SELECTED_PAGE]) : 0;

                this._contentView.SelectedIndex = selectedPage;

                this._shareControl.LoadState(e);
                this._checkinControl.LoadState(e);
            }

            base.OnLoadNavigationState(sender, e);
        }

        protected override void OnSaveNavigationState(Object sender, SaveStateEventArgs e)
        {
            // The pivot index and both child states are written before the base override runs.
            e.PageState[_SELECTED_PAGE] = this._contentView.SelectedIndex;
            
            this._shareControl.SaveState(e);
            this._checkinControl.SaveState(e);

            base.OnSaveNavigationState(sender, e);
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Fires for the header list, including when OnPivotChanged sets its index after a swipe,
        /// so the page key and the app bar follow both controls.
        /// </summary>
        private void OnTapChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedItem = this._contentList.SelectedItem as ListBoxItem;

            if (selectedItem != null)
            {
                // Each list item maps to a MainContext page key, as OnRefresh and UpdateAppBar read
                // it. Any unmatched item, including the share item, falls through to SHARE.
                this._context.SelectedPage = selectedItem == this._menuListItem ? MainContext.MENU : selectedItem == this._checkinListItem ? MainContext.CHECKIN : selectedItem == this._imageUploadListItem ? MainContext.UPLOAD_IMAGES : MainContext.SHARE;

                // The list and the pivot hold their sections in the same order.
                this._contentView.SelectedIndex = this._contentList.SelectedIndex;

                this.UpdateAppBar();
            }
            else
            {
                // With no selection the key falls back to SHARE, but the app bar keeps whatever
                // buttons it last showed.
                this._context.SelectedPage = MainContext.SHARE;
            }
        }

        private void OnPivotChanged(object sender, SelectionChangedEventArgs e)
        {
            // Swiping the pivot selects the same section in the header list.
            this._contentList.SelectedIndex = this._contentView.SelectedIndex;
        }

        /// <summary>
        /// Validate returns null when the check-in input is acceptable. Places are then refreshed
        /// with an empty query inside RunTask under LOAD_PLACES, and navigation to LocationPage
        /// waits until that task finishes. Otherwise the status message is shown and the page
        /// stays.
        /// </summary>
        async void OnCheckin(object sender, RoutedEventArgs e)
        {
            var status = this._checkinControl.Validate();

            if (status == null)
            {
                await this.RunTask(() => { CheckinContext.Current.RefreshPlaces(""); }, LOAD_PLACES);

                this.Navigate(typeof(Veltatec.Pages.LocationPage), null, true);
            }
            else
            {
                await status.ShowMessageAsync();
            }
        }

        /// <summary>
        /// Anywhere else, the schedule page gets a null parameter.
        /// </summary>
        void OnAddSchedule(object sender, RoutedEventArgs e)
        {
            // From the upload pivot the schedule page edits the upload draft.
            this.Navigate(typeof(Veltatec.Pages.SchedulePage), this._context.IsImageUpload ? MainContext.UPLOAD_IMAGES : null, true);
        }

        void OnAddImages(object sender, RoutedEventArgs e)
        {
            this.AddFiles();
        }

        void OnShare(object sender, RoutedEventArgs e)
        {
            this._shareControl.Publish();
        }

        void OnUpload(object sender, RoutedEventArgs e)
        {
            this._imageUploadControl.Publish();
        }

        /// <summary>
        /// Dispatches on the page key set by OnTapChanged. MENU has no case, so nothing refreshes
        /// there.
        /// </summary>
        void OnRefresh(object sender, RoutedEventArgs e)
        {
            switch (this._context.SelectedPage)
            {
                case MainContext.SHARE:
                    this._shareControl.Refresh();
                    break;
                case MainContext.UPLOAD_IMAGES:
                    this._imageUploadControl.Refresh();
                    break;
                case MainContext.CHECKIN:
                    this._checkinControl.Refresh();
                    break;
            }
        }
        
        /// <summary>
        /// Every primary command is cast to AppBarButton, so a command of another type would throw
        /// InvalidCastException. After hiding all of them, each page key shows its own subset.
        /// </summary>
        void UpdateAppBar()
        {
            // Primero ocultamos todas las accines del command bar
            this._commandBar.PrimaryCommands.ForEach(command => ((AppBarButton)command).Visibility = Windows.UI.Xaml.Visibility.Collapsed);

            switch (this._context.SelectedPage)
            {
                // The bar itself is set Visible here and in the next two cases, because the MENU
                // case collapses the whole bar. Leaving the menu then shows it again.
                case MainContext.SHARE:
                    this._commandBar.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    this._scheduleAppBarButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    this._imagesAppBarButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    this._postAppBarButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    break;
                case MainContext.UPLOAD_IMAGES:
                    this._commandBar.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    this._scheduleAppBarButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    this._imagesAppBarButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    this._uploadAppBarButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    break;
                case MainContext.CHECKIN:
                    this._commandBar.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    this._checkinAppBarButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    this._imagesAppBarButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
                    break;
                case MainContext.MENU:
                    this._commandBar.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Removes the check-in pivot item and list item only when check-in is disabled. The null
        /// and Contains checks make later calls on repeat navigations do nothing once the items are
        /// gone.
        /// </summary>
        void CheckPermissions()
        {
            if (this._context.IsCheckinEnabled == false)
            {
                if (this._contentView != null && this._contentView.Items != null && this._checkinItem != null && this._contentView.Items.Contains(this._checkinItem))
                {
                    this._contentView.Items.Remove(this._checkinItem);
                }

                if (this._contentList != null && this._contentList.Items != null && this._checkinListItem != null && this._contentList.Items.Contains(this._checkinListItem))
                {
                    this._contentList.Items.Remove(this._checkinListItem);
                }
            }
        }

        /// <summary>
        /// Writes and saves general settings only when the stored version differs, so an unchanged
        /// version causes no save.
        /// </summary>
        async void CheckVersion()
        {
            if (SettingsManager.General.Version != SettingsManager.VERSION)
            {
                SettingsManager.General.Version = SettingsManager.VERSION;

                SettingsManager.SaveGeneralSettings(allowNullValues: false);
            }
        }

        /// <summary>
        /// The static flag is cleared before the launch-count test, so a launch whose count does
        /// not qualify still uses up this process's one chance.
        /// </summary>
        async void CheckRating()
        {
            if (SettingsManager.General.IsRated == false && MainPage._canShowRating == true)
            {
                MainPage._canShowRating = false;

                // Counts that qualify are 5 and every multiple of 15, for example 15, 30 and 45. A
                // count of 10 shows nothing, and since 0 % 15 is 0, a count of 0 also qualifies.
                if (SettingsManager.General.LaunchCount == 5 || SettingsManager.General.LaunchCount % 15 == 0)
                {
                    var content = ResourceHelper.Messages.GetString("Rating_Content");
                    var title = ResourceHelper.Messages.GetString("Rating_Title");
                    var rate = ResourceHelper.Messages.GetString("Rating_Rate");
                    var no = ResourceHelper.Messages.GetString("Rating_NotNow");
                    var message = new MessageDialog(content, title);

                    // Only the rate command has a handler. "Not now" just closes the dialog and
                    // leaves IsRated false, so a later process can prompt again.
                    message.Commands.Add(new UICommand(rate, this.ShowRating));
                    message.Commands.Add(new UICommand(no));

                    await message.ShowAsync();
                }
            }
        }

        /// <summary>
        /// IsRated is set and saved before the store review URI is launched with STORE_APP_ID. The
        /// prompt therefore stays off even if the launch fails, and the launch itself is not
        /// awaited.
        /// </summary>
        void ShowRating(IUICommand command)
        {
            var query = "ms-windows-store:reviewapp?appid={0}";

            SettingsManager.General.IsRated = true;
            SettingsManager.SaveGeneralSettings(allowNullValues: false);

            Launcher.LaunchUriAsync(new Uri(String.Format(query, SettingsManager.STORE_APP_ID)));
        }

        #endregion
    }
}
