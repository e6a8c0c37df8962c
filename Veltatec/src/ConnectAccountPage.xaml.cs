/*
 * Hosts a WebView and hands itself, as IWebAccess, to AccountManager.Connect so an account can be
 * connected in the browser. OnNavigatedTo checks the network, takes an AccountTypeModel from the
 * navigation parameter and passes its Data.Key to Connect. Navigate loads a page with cookies
 * cleared, the browser's navigation events are re-raised with the target Uri, and OnCompleted
 * shows any error before going back. Navigate needs _accountType, so it only works after
 * OnNavigatedTo has set it.
 */
using System;
using Veltatec.Common;
using Veltatec.Business;
using Windows.UI.Xaml;
using Windows.Web.Http;
using Veltatec.Business.ViewModel;
using Windows.UI.Xaml.Navigation;
using Windows.Web.Http.Filters;
using System.Net.NetworkInformation;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;

namespace Veltatec
{
    public sealed partial class ConnectAccountPage : VeltatecPage, IWebAccess
    {
        /// <summary>
        /// Set only in OnNavigatedTo; Navigate dereferences it, so calling Navigate before that, or
        /// with a wrong parameter type, throws.
        /// </summary>
        private AccountTypeModel _accountType;

        public event EventHandler<Uri> NavigationStarting;

        public event EventHandler<Uri> NavigationCompleted;

        public ConnectAccountPage()
        {
            InitializeComponent();
            this.InitializeModel(new DefaultContext());
            _browser.NavigationCompleted += OnBrowserNavigationCompleted;
            _browser.NavigationStarting += OnBrowserNavigationStarting;
        }

        void OnBrowserNavigationStarting(Windows.UI.Xaml.Controls.WebView sender, Windows.UI.Xaml.Controls.WebViewNavigationStartingEventArgs args)
        {
            if (NavigationStarting != null)
                NavigationStarting(this, args.Uri);
        }

        void OnBrowserNavigationCompleted(Windows.UI.Xaml.Controls.WebView sender, Windows.UI.Xaml.Controls.WebViewNavigationCompletedEventArgs args)
        {
            if (NavigationCompleted != null)
                NavigationCompleted(this, args.Uri);
        }

        public void Navigate(Uri uri, string userToken = null)
        {
            // Cookies for both the target and the authorization URL are deleted, so neither host
            // sees an earlier session.
            ClearCookies(uri);
            ClearCookies(new Uri(_accountType.AuthorizationUrl));

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri);
            // A null token sends a plain GET without the header.
            if (userToken != null)
                request.Headers.Add(Constants.USER_TOKEN, userToken);

            _browser.NavigateWithHttpRequestMessage(request);
        }

        /// <summary>
        /// Being async void, callers cannot await it; only a status with errors shows a message,
        /// and every call ends by going back.
        /// </summary>
        public async void OnCompleted(OperationStatus status = null)
        {
            if (status != null && status.HasErrors)
                await status.ShowMessageAsync(true);

            this.NavigationHelper.GoBack();
        }

        private void ClearCookies(Uri uri)
        {
            var filter = new HttpBaseProtocolFilter();
            HttpCookieManager manager = filter.CookieManager;
            HttpCookieCollection cookies =  manager.GetCookies(uri);

            foreach (HttpCookie cookie in cookies)
            {
                manager.DeleteCookie(cookie);
            }
        }

        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            // call base implementation
            base.OnNavigatedTo(e);

            // check network connection
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                // Without a network the page shows the message and goes back before reading the
                // parameter.
                await new OperationStatus(true, MessageCodes.NetworkNotAvailable, true).ShowMessageAsync(true);
                this.NavigationHelper.GoBack();

                return;
            }

            // Any other parameter type leaves _accountType null and skips Connect.
            _accountType = e.Parameter as AccountTypeModel;

            if (_accountType != null)
            {
                AccountManager.Connect(_accountType.Data.Key, this);
            }
        }
    }
}
