using Veltatec.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.UI.Xaml.Controls.Primitives;
using Windows.Foundation;
using Windows.Phone.UI.Input;
using Windows.Storage;
using Windows.System.Threading;
using Windows.UI.Popups;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace Veltatec.Common
{
    /// <summary>
    /// Typical implementation of Page that provides several important conveniences:
    /// <list type="bullet">
    /// <item>
    /// <description>Application view model for establishing common visual properties</description>
    /// </item>
    /// <item>
    /// <description>Mapping of common keyboard and mouse gestures to standard commands</description>
    /// </item>
    /// <item>
    /// <description>State management for navigation and process lifetime management</description>
    /// </item>
    /// </list>
    /// </summary>
    public class VeltatecPage : Page
    {
        /// <summary>
        /// Set by every constructor, so this holds the most recently created page, which is not
        /// necessarily the one on screen.
        /// </summary>
        public static VeltatecPage Current { get; private set; }

        /// <summary>
        /// Resource keys for RunTask's message argument, looked up in ResourceHelper.Messages
        /// rather than shown directly.
        /// </summary>
        public const string PUBLISH = "Publish";
        public const string LOAD_PLACES = "Checkin";
        public const string LOADING = "Loading";
        public const string UPLOAD = "Upload";
        public const string SIGNUP = "Signup";
        public const string SIGNIN = "Signin";
        public const string SAVE = "Save";
        public const string DELETE = "Delete";
        public const string HIDE = "Hide";

        private DefaultContext _context;

        private readonly NavigationHelper _navigationHelper;
        private readonly ObservableDictionary _defaultViewModel = new ObservableDictionary();

        /// <summary>
        /// Initializes a new instance of the <see cref="VeltatecPage"/> class.
        /// </summary>
        protected VeltatecPage()
        {
            _navigationHelper = new NavigationHelper(this);
            _navigationHelper.LoadState += OnLoadNavigationState;
            _navigationHelper.SaveState += OnSaveNavigationState;
            Current = this;
        }

        /// <summary>
        /// Must run before RunTask, which reads and writes the busy state on _context.
        /// </summary>
        protected virtual void InitializeModel(DefaultContext model, bool applyTheme = true)
        {
            DataContext = _context = model;
        }

        /// <summary>
        /// A null parameter uses the overload without one, so the target page receives no
        /// navigation parameter.
        /// </summary>
        public virtual void Navigate(Type type, object parameter = null, bool keepBackStack = true)
        {
            if (parameter == null)
                Frame.Navigate(type);
            else
                Frame.Navigate(type, parameter);

            // After navigating, the page just left is the last BackStack entry. Removing it makes
            // Back skip that page and return to the one before it.
            if (!keepBackStack)
            {
                var lastPage = Frame.BackStack.LastOrDefault();
                if (lastPage != null)
                    Frame.BackStack.Remove(lastPage);
            }
        }

        /// <summary>
        /// The busy flag and message are set before the await so the indicator shows while the
        /// action runs. They are cleared on both the normal and the error path.
        /// </summary>
        public async Task RunTask(Action action, string message = LOADING)
        {
            try
            {
                _context.IsRunningTask = true;
                _context.ProgressMessage = ResourceHelper.Messages.GetString(message);
                // The action runs on a thread-pool thread, so it must marshal any UI access back
                // to the dispatcher itself.
                await Windows.System.Threading.ThreadPool.RunAsync((args) =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        // Errors are logged and swallowed here, so the awaiting caller always
                        // resumes and the busy state is still reset.
                        LogHelper.Error(e);
                    }
                });
                _context.IsRunningTask = false;
                _context.ProgressMessage = "";
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                _context.IsRunningTask = false;
                _context.ProgressMessage = "";
            }
        }

        /// <summary>
        /// Gets the <see cref="NavigationHelper"/> associated with this <see cref="Page"/>.
        /// </summary>
        public NavigationHelper NavigationHelper
        {
            get { return _navigationHelper; }
        }

        /// <summary>
        /// Gets the view model for this <see cref="Page"/>.
        /// This can be changed to a strongly typed view model.
        /// </summary>
        public ObservableDictionary DefaultViewModel
        {
            get { return _defaultViewModel; } 
        }

        /// <summary>
        /// Null by default; pages that have a busy indicator override this.
        /// </summary>
        public virtual RadBusyIndicator ProgressControl
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Populates the page with content passed during navigation. Any saved state is also
        /// provided when recreating a page from a prior session.
        /// </summary>
        /// <param name="sender">
        /// The source of the event; typically <see cref="NavigationHelper"/>
        /// </param>
        /// <param name="e">
        /// Event data that provides both the navigation parameter passed to
        /// <see cref="Frame.Navigate(Type, Object)"/> when this page was initially requested and
        /// a dictionary of state preserved by this page during an earlier
        /// session. The state will be <c>null</c> the first time a page is visited.
        /// </param>
        protected virtual void OnLoadNavigationState(object sender, LoadStateEventArgs e)
        {
        }

        /// <summary>
        /// Preserves state associated with this page in case the application is suspended or the
        /// page is discarded from the navigation cache.  Values must conform to the serialization
        /// requirements of <see cref="SuspensionManager.SessionState"/>.
        /// </summary>
        /// <param name="sender">The source of the event; typically <see cref="NavigationHelper"/></param>
        /// <param name="e">Event data that provides an empty dictionary to be populated with
        /// serializable state.</param>
        protected virtual void OnSaveNavigationState(object sender, SaveStateEventArgs e)
        {
        }

        /// <summary>
        /// A press that no override handled goes back to the previous page when there is one;
        /// overrides that handle it set e.Handled, and call this for normal navigation.
        /// </summary>
        protected virtual async void OnBackPressed(object sender, BackPressedEventArgs e)
        {
            if (!e.Handled && _navigationHelper.CanGoBack())
            {
                e.Handled = true;
                _navigationHelper.GoBack();
            }
        }

        protected async override void OnNavigatedTo(NavigationEventArgs e)
        {
            // The helper call is queued on the dispatcher and awaited, so the back handler is
            // added only after it finishes.
            await Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () => 
            {
                _navigationHelper.OnNavigatedTo(e);
            });

            // Subscribed on every arrival and removed in OnNavigatedFrom. This keeps only the
            // visible page's handler attached and avoids stacking duplicates on revisits.
            HardwareButtons.BackPressed += OnBackPressed;

            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            _navigationHelper.OnNavigatedFrom(e);

            // Without this, pages left behind in the back stack would still react to the hardware
            // back button.
            HardwareButtons.BackPressed -= OnBackPressed;

            base.OnNavigatedFrom(e);
        }
    }
}
