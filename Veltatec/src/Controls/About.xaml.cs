/*
 * Backs the about panel by showing the version string from SettingsManager and turning taps into
 * URI launches through Windows.System.Launcher. The launches open the Store review page, a
 * pre-filled support mail draft, two social pages, a suggestions page or the vendor site.
 */
using Veltatec.Business;
using System;
using Windows.System;
using Windows.UI;
using Windows.UI.Popups;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace Veltatec.Controls
{
    public partial class About : UserControl
    {
        public About()
        {
            this.InitializeComponent();
            _versionText.Text = SettingsManager.VERSION;
        }

        private async void OnRating(object sender, TappedRoutedEventArgs e)
        {
            // The ms-windows-store reviewapp scheme opens the Store's rating page for the app id
            // placed after appid=.
            await Windows.System.Launcher.LaunchUriAsync(new Uri(String.Format("ms-windows-store:reviewapp?appid={0}", "YOUR_STORE_APP_ID")));
        }

        private void OnEmail(object sender, TappedRoutedEventArgs e)
        {
            #pragma warning disable 0618

            var deviceInfo = SettingsManager.GetDeviceInfo();
            // %0A is a URL-encoded line feed, so the body starts with two blank lines and then one
            // line per detail. The Diagnostics line joins the user info Id and the device id with
            // "x"; with Id 12 and DeviceId 34 it reads "- Diagnostics:12x34".
            var url = String.Format("mailto:{0}?subject={1}&body={2}", "support@mailhost.example", "Veltatec Support Request", String.Format("%0A%0A- Version: {0}.%0A- OS: {1}.%0A- Device: {2} {3}.%0A- Diagnostics:{4}x{5}", SettingsManager.VERSION, deviceInfo.OS, deviceInfo.Manufacturer, deviceInfo.DeviceName, SettingsManager.User.Info.Id, SettingsManager.Basic.DeviceId));
            Launcher.LaunchUriAsync(new Uri(url));

            #pragma warning restore 0618            
        }

        private void OnFacebook(object sender, TappedRoutedEventArgs e)
        {
            #pragma warning disable 0618
            Launcher.LaunchUriAsync(new Uri("http://links.example/veltatec-facebook"));
            #pragma warning restore 0618
        }

        private void OnTwitter(object sender, TappedRoutedEventArgs e)
        {
            #pragma warning disable 0618
            Launcher.LaunchUriAsync(new Uri("http://links.example/veltatec-twitter"));
            #pragma warning restore 0618
        }

        private void OnSuggestions(object sender, TappedRoutedEventArgs e)
        {
            #pragma warning disable 0618
            Launcher.LaunchUriAsync(new Uri("http://links.example/veltatec-requests"));
            #pragma warning restore 0618
        }

        private void OnSite(object sender, TappedRoutedEventArgs e)
        {
            Launcher.LaunchUriAsync(new Uri("http://www.vendor.example"));
        }
    }
}
