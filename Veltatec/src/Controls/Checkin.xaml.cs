/*
 * Hosts the check-in form and binds it to the shared CheckinContext, passing page lifecycle calls
 * (validate, refresh, save and load state) on to that context. SaveState puts the live context
 * object into the page state under a fixed key. LoadState puts it back as both the field and the
 * DataContext, then refreshes. Taps either remove an image through ImagesHelper or navigate to the
 * accounts page.
 */
using Veltatec.Business;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using Veltatec.Pages;
using Windows.ApplicationModel;
using Windows.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;

namespace Veltatec.Controls
{
    public sealed partial class Checkin : UserControl
    {
        #region Private Fields

        private const string _STATE_KEY = "CheckinState";
        private CheckinContext _context;

        #endregion Private Fields

        #region Constructors

        public Checkin()
        {
            this.InitializeComponent();

            // In the designer the context stays null, so the design surface never reaches the
            // shared CheckinContext. Refresh checks for that null.
            if (!DesignMode.DesignModeEnabled)
            {
                // Setting the field and DataContext together keeps the bindings and this control's
                // methods on the same object.
                this.DataContext = _context = CheckinContext.Current;
            }
        }

        #endregion Constructors

        #region Private Methods

        private void OnImageRemoved(object sender, TappedRoutedEventArgs e)
        {
            var border = sender as Border;

            if (border != null)
            {
                // The tapped Border inherits its list item as DataContext. If that item is not an
                // ImageModel, null is passed on as is.
                var model = border.DataContext as ImageModel;

                ImagesHelper.RemoveImage(model);
            }
        }

        private void OnNoAccountsTapped(object sender, TappedRoutedEventArgs e)
        {
            VeltatecPage.Current.Navigate(typeof(AccountsPage));
        }

        #endregion Private Methods

        #region State Members

        public void Initialize()
        {
        }

        public OperationStatus Validate()
        {
            return _context.Validate();
        }

        public void Refresh()
        {
            if (_context != null)
            {
                _context.Refresh();
            }
        }

        public void SaveState(SaveStateEventArgs e)
        {
            // The context object itself is stored, not a copy of its values.
            e.PageState[_STATE_KEY] = _context;
        }

        public void LoadState(LoadStateEventArgs e)
        {
            if (e.PageState.ContainsKey(_STATE_KEY))
            {
                var context = e.PageState[_STATE_KEY] as CheckinContext;
                if (context != null)
                {
                    DataContext = _context = context;
                }

                // Refresh runs whenever the key exists, even if the stored value was not a
                // CheckinContext and the current context was kept.
                Refresh();
            }
        }

        #endregion State Members

        private void RefreshStoryInfo(object sender, RoutedEventArgs e)
        {
            _context.RefreshLength();
        }
    }
}
