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

        ShareContext _context;

        #endregion Member Fields

        #region Constructors

        public SchedulePage()
        {
            this.InitializeComponent();
            // Edits go to the shared ShareContext.Current instance rather than to a page-local
            // copy.
            this.InitializeModel(this._context = ShareContext.Current, true);
        }

        #endregion Constructors

        #region Event Handlers
        private void OnSelect(object sender, RoutedEventArgs e)
        {
            var date = this._context.Date;
            var time = this._context.Time;
            // Only the day of Date and the hours and minutes of Time are kept, with seconds set to
            // zero. For example, 5 March with 14:30:45 becomes 14:30:00 on 5 March.
            this._context.UpdateSchedule(new DateTime(date.Year, date.Month, date.Day, time.Hours, time.Minutes, 0));
            NavigationHelper.GoBack();
        }

        private void OnRemove(object sender, RoutedEventArgs e)
        {
            // Passing null clears the schedule rather than setting one.
            this._context.UpdateSchedule(null);
            NavigationHelper.GoBack();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            NavigationHelper.GoBack();
        }

        #endregion
    }
}
