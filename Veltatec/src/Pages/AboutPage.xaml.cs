using System;
using Windows.Networking.Connectivity;
using Windows.UI.Popups;
using Windows.UI.StartScreen;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;
using Veltatec.Common;
using Veltatec.Business;
using Windows.System;

namespace Veltatec.Pages
{
    /// <summary>
    /// Página "about" que muestra información de la aplicación.
    /// </summary>
    public sealed partial class AboutPage : VeltatecPage
    {
        public AboutPage()
        {
            this.InitializeComponent();

            // This page binds to a plain DefaultContext; it holds no check-in state.
            InitializeModel(new DefaultContext(), true);
        }

        /// <summary>
        /// Muestra la política de privacidad
        /// </summary>
        private void OnPrivacyPolicyTapped(object sender, TappedRoutedEventArgs e)
        {
            // The launch is not awaited, so the handler returns at once and any launch failure
            // goes unnoticed here.
            Launcher.LaunchUriAsync(new Uri("https://app-site.example/privacy"));
        }

        /// <summary>
        /// Muestra el changelog
        /// </summary>
        private void OnChangeLogTapped(object sender, TappedRoutedEventArgs e)
        {
            Launcher.LaunchUriAsync(new Uri("https://app-site.example/changelog"));
        }

        /// <summary>
        /// Muestra la extensión de ME
        /// </summary>
        private void OnMeExtensionTapped(object sender, TappedRoutedEventArgs e)
        {
            // This link and the social feed link use plain http, unlike the other pages opened
            // here, which use https.
            Launcher.LaunchUriAsync(new Uri("http://short-links.example/veltatec-me-tile"));
        }

        /// <summary>
        /// Muestra la web de veltatec para abrir una cuenta
        /// </summary>
        private void OnGoOnlineTapped(object sender, TappedRoutedEventArgs e)
        {
            Launcher.LaunchUriAsync(new Uri("https://app-site.example/user"));
        }

        /// <summary>
        /// Muestra el twitter
        /// </summary>
        private void OnKeepUpdatedTapped(object sender, TappedRoutedEventArgs e)
        {
            Launcher.LaunchUriAsync(new Uri("http://short-links.example/veltatec-twitter"));
        }
    }
}
