/*
 * Drives the main page: SelectedPage holds one of the page name constants, and the Is* flags and
 * the schedule and image availability all come from it and from the user's settings. Changing the
 * page calls Refresh, which announces every derived flag, while image changes from ImagesHelper
 * announce IsImagesAdded again.
 */
namespace Veltatec.Business.ViewModel
{
    #region REFERENCES

    using System.Linq;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    #endregion

    public class MainContext : DefaultContext
    {
        #region VARIABLES

        public const string SHARE = "share";
        public const string CHECKIN = "checkin";
        public const string MENU = "menu";
        public const string UPLOAD_IMAGES = "uploadImages";

        private string _selectedPage = MainContext.SHARE;

        #endregion

        #region CONSTRUCTOR

        public MainContext()
        {
            // Every instance subscribes to ImagesHelper so the image indicator updates when images
            // are added or removed.
            ImagesHelper.ImagesChanged += (sender, args) => FirePropertyChanged("IsImagesAdded");
        }

        #endregion

        #region PROPERTIES

        public string SelectedPage
        {
            get
            {
                return _selectedPage;
            }
            set
            {
                // Assigning the same page again raises no notifications.
                if (_selectedPage != value)
                {
                    _selectedPage = value;

                    Refresh();
                }
            }
        }

        public bool IsShare { get { return SelectedPage == MainContext.SHARE; } }

        public bool IsCheckin { get { return SelectedPage == MainContext.CHECKIN; } }

        public bool IsImageUpload { get { return SelectedPage == MainContext.UPLOAD_IMAGES; } }

        public bool IsAppBarVisible { get { return SelectedPage != MainContext.MENU; } }

        public bool IsScheduleEnabled
        {
            get
            {
                // Scheduling needs the share or image upload page and a subscription that either
                // sets no schedule limit or allows more than zero; for example, a
                // NumberOfSchedules of null or 3 enables it, and 0 disables it.
                return (IsShare || IsImageUpload) && (SettingsManager.User.Subscription.NumberOfSchedules.HasValue ? SettingsManager.User.Subscription.NumberOfSchedules.Value > 0 : true);
            }
        }

        public bool IsCheckinEnabled { get { return SettingsManager.User.Subscription.IsCheckinEnabled; } }

        public IEnumerable<AccountTypeModel> AccountTypes { get { return SettingsManager.Basic.AccountTypes.OrderBy(a => a.Name); } }

        public bool CanAttachImages
        {
            get { return ImagesHelper.CanAttachImages; }
        }

        public ObservableCollection<ImageModel> SelectedImages { get { return ImagesHelper.ImageFiles; } }

        public bool IsImagesAdded
        {
            get
            {
                switch (SelectedPage)
                {
                    case MainContext.SHARE:
                        // Images count as added on a page only when at least one of the user's
                        // accounts supports that kind of post; the menu and unknown pages report
                        // false.
                        return ImagesHelper.IsImagesAdded && SettingsManager.User.Accounts.Any(a => a.Data.CanShare);

                    case MainContext.UPLOAD_IMAGES:
                        return ImagesHelper.IsImagesAdded && SettingsManager.User.Accounts.Any(a => a.Data.CanUploadImages);

                    case MainContext.CHECKIN:
                        return ImagesHelper.IsImagesAdded && SettingsManager.User.Accounts.Any(a => a.Data.CanCheckin);
                    default:
                        return false;
                }
            }
        }

        #endregion

        public override void Refresh()
        {
            base.Refresh();

            // Lists every flag derived from SelectedPage, so bindings read them again after a page
            // change.
            FirePropertyChanged("IsImagesAdded", "SelectedPage", "IsShare", "IsCheckin", "IsImageUpload", "IsAppBarVisible", "IsScheduleEnabled");
        }
    }
}
