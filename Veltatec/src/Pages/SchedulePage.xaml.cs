using System;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Navigation;

namespace Veltatec.Pages
{
    public sealed partial class SchedulePage : VeltatecPage
    {
        #region Member Fields

        Action<DateTime?> _updateSchedule;

        #endregion Member Fields

        #region Constructors

        public SchedulePage()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Edits go to the shared UploadContext.Current instance when the page is opened for an
            // upload (parameter MainContext.UPLOAD_IMAGES), and to ShareContext.Current otherwise,
            // rather than to a page-local copy.
            if (MainContext.UPLOAD_IMAGES.Equals(e.Parameter))
            {
                this.InitializeModel(UploadContext.Current, true);
                this._updateSchedule = UploadContext.Current.UpdateSchedule;
            }
            else
            {
                this.InitializeModel(ShareContext.Current, true);
                this._updateSchedule = ShareContext.Current.UpdateSchedule;
            }
            base.OnNavigatedTo(e);
        }

        #region Event Handlers
        private void OnSelect(object sender, RoutedEventArgs e)
        {
            // The pickers are bound two-way to the context's Date and Time.
            var date = this._datePicker.Date;
            var time = this._timePicker.Time;
            // Only the day of Date and the hours and minutes of Time are kept, with seconds set to
            // zero. For example, 5 March with 14:30:45 becomes 14:30:00 on 5 March.
            this._updateSchedule(new DateTime(date.Year, date.Month, date.Day, time.Hours, time.Minutes, 0));
            NavigationHelper.GoBack();
        }

        private void OnRemove(object sender, RoutedEventArgs e)
        {
            // Passing null clears the schedule rather than setting one.
            this._updateSchedule(null);
            NavigationHelper.GoBack();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            NavigationHelper.GoBack();
        }

        #endregion
    }
}
