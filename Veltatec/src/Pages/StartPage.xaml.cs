/*
 * Entry page that offers sign-in, sign-up and a password-reset link. A new StartContext becomes
 * the page model on each navigation to the page, before the base handler runs. The sign-in and
 * sign-up handlers only navigate.
 */
using Veltatec.Business;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using System;
using Windows.Foundation;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;

namespace Veltatec.Pages
{
    public partial class StartPage : VeltatecPage
    {
        private StartContext _startContext;

        public StartPage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {            
            // Built here rather than in the constructor, so each visit starts from a fresh
            // context.
            InitializeModel(_startContext = new StartContext());

            base.OnNavigatedTo(e);
        }

        private void OnForgetPassword(object sender, TappedRoutedEventArgs e)
        {
            // The launch is not awaited, so the handler returns at once.
            Windows.System.Launcher.LaunchUriAsync(new Uri("https://product.example/forgetpassword"));
        }

        private void OnSignin(object sender, TappedRoutedEventArgs e)
        {
            Navigate(typeof(SigninPage));
        }

        private void OnSignup(object sender, TappedRoutedEventArgs e)
        {
            Navigate(typeof(SignupPage));
        }
    }
}
