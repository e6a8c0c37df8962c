using Veltatec.Business;
using Veltatec.Business.ViewModel;
using Veltatec.Pages;
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Veltatec
{
    /// <summary>
    /// The app's start: makes the root frame, sets the settings and the push channel going, and
    /// hands each activation to the page that handles it.
    /// </summary>
    public sealed partial class App : Application
    {
        public App()
        {
            this.InitializeComponent();
        }

        protected override void OnLaunched(LaunchActivatedEventArgs e)
        {
            var rootFrame = CreateRootFrame();
            // A tapped push toast launches with "type:storyId" and opens that story, also while the
            // app is already running.
            var toast = string.IsNullOrEmpty(e.Arguments) ? null : e.Arguments.Split(':');
            if (toast != null && toast.Length == 2 && SettingsManager.IsAppInitialized)
                rootFrame.Navigate(typeof(StoryPage), toast[1]);
            else if (rootFrame.Content == null)
                rootFrame.Navigate(SettingsManager.IsAppInitialized ? typeof(MainPage) : typeof(StartPage), e.Arguments);
            Window.Current.Activate();
        }

        /// <summary>
        /// File picker continuations and protocol launches go to the page on screen: SharePage
        /// when it is there, else MainPage.
        /// </summary>
        protected override void OnActivated(IActivatedEventArgs args)
        {
            var rootFrame = CreateRootFrame();
            var sharePage = rootFrame.Content as SharePage;
            if (sharePage != null)
            {
                sharePage.HandleActivation(args);
            }
            else if (SettingsManager.IsAppInitialized)
            {
                if (!(rootFrame.Content is MainPage))
                    rootFrame.Navigate(typeof(MainPage));
                ((MainPage)rootFrame.Content).HandleActivation(args);
            }
            else if (rootFrame.Content == null)
            {
                rootFrame.Navigate(typeof(StartPage));
            }
            Window.Current.Activate();
        }

        protected override void OnShareTargetActivated(ShareTargetActivatedEventArgs args)
        {
            CreateRootFrame().Navigate(typeof(SharePage), args.ShareOperation);
            Window.Current.Activate();
        }

        private Frame CreateRootFrame()
        {
            var rootFrame = Window.Current.Content as Frame;
            if (rootFrame == null)
            {
                SettingsManager.CheckLanguage();
                SettingsManager.IncreaseLaunchCount();
                rootFrame = new Frame();
                Execution.RootFrame = rootFrame;
                Window.Current.Content = rootFrame;
                // The first use of HeaderContext opens the push channel.
                var header = HeaderContext.Current;
            }
            return rootFrame;
        }
    }
}
