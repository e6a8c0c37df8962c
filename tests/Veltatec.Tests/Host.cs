using System;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Builder;
using Veltatec.Business;
using Veltatec.Business.ViewModel;
using Veltatec.Service;
using Windows.ApplicationModel.Background;
using Windows.Storage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Veltatec.Tests
{
    /// <summary>
    /// The run's phone: a data folder of its own and the replacement service on a loopback port
    /// of its own, both set before any test touches the settings.
    /// </summary>
    public static class Host
    {
        public static Store Store { get; } = new Store();

        public static string Folder { get; } = Path.Combine(Path.GetTempPath(), "veltatec-tests-" + Guid.NewGuid().ToString("N"));

        [ModuleInitializer]
        internal static void Start()
        {
            Environment.SetEnvironmentVariable("VELTATEC_DATA_DIR", Folder);
            var app = VeltatecService.Build("http://127.0.0.1:0", Store);
            app.StartAsync().Wait();
            Environment.SetEnvironmentVariable("VELTATEC_API_BASE", System.Linq.Enumerable.First(app.Urls));
        }

        public static string NewEmail() => $"ann.{Guid.NewGuid():N}@example.com";

        /// <summary>
        /// Signs out whoever is signed in, then signs up a new user as the sign-up page does.
        /// </summary>
        public static OperationStatus SignUp(string email = null, string password = "secret1")
        {
            if (SettingsManager.General.IsAppInitialized)
                SettingsManager.SignOut();
            var start = new StartContext(true) { Name = "Ann", Email = email ?? NewEmail(), Password = password, PasswordConfirm = password };
            Assert.False(start.Validate().HasErrors);
            return UserManager.Signup(start.Name, start.Email, start.Password);
        }

        /// <summary>
        /// Links an account of the type through AccountManager.Connect and returns its model.
        /// </summary>
        public static AccountModel Connect(string type)
        {
            var browser = new Browser();
            AccountManager.Connect(type, browser);
            Assert.Null(browser.Status);
            return SettingsManager.User.Accounts[SettingsManager.User.Accounts.Count - 1];
        }

        public static StorageFile Image(string name = "photo.jpg")
        {
            var path = Path.Combine(Folder, name);
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 });
            return StorageFile.GetFileFromPathAsync(path).AsTask().Result;
        }
    }

    /// <summary>
    /// The connect page's browser: it opens the page on the replacement with the UserToken header
    /// and raises the redirect it lands on, under the host the app asked for.
    /// </summary>
    public class Browser : IWebAccess
    {
        public event EventHandler<Uri> NavigationStarting;
        public event EventHandler<Uri> NavigationCompleted;

        public bool IsCompleted { get; private set; }

        public OperationStatus Status { get; private set; }

        public void Navigate(Uri uri, string userToken = null)
        {
            NavigationStarting?.Invoke(this, uri);
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                var request = new HttpRequestMessage(HttpMethod.Get, Environment.GetEnvironmentVariable("VELTATEC_API_BASE") + uri.PathAndQuery);
                if (userToken != null)
                    request.Headers.Add("UserToken", userToken);
                var response = client.Send(request);
                NavigationCompleted?.Invoke(this, new Uri(uri, response.Headers.Location));
            }
        }

        public void OnCompleted(OperationStatus status = null)
        {
            IsCompleted = true;
            Status = status;
        }
    }

    public class TaskInstance : IBackgroundTaskInstance
    {
        public object TriggerDetails { get; set; }
    }
}
