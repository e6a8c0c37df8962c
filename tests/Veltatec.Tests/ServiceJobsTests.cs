/*
 * Runs each page action end to end through Veltatec.Business against the replacement service,
 * which the tests inspect through Host.Store's users, devices and error reports. Almost every test
 * starts with Host.SignUp, which creates a user and leaves SettingsManager signed in; ServiceUser
 * then finds that user's service record by the id SettingsManager holds. Shared state
 * (ShareContext.Current, UploadContext.Current, ImagesHelper, environment variables, Console
 * output) is cleared or restored at the end of a test. Sign-out reaches the service in the
 * background, so its test polls for the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Veltatec.Business;
using Veltatec.Business.Tasks;
using Veltatec.Business.ViewModel;
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;
using Veltatec.Service;
using Windows.ApplicationModel.Background;
using Windows.ApplicationModel.DataTransfer;
using Windows.ApplicationModel.DataTransfer.ShareTarget;
using Windows.Networking.PushNotifications;
using Xunit;

namespace Veltatec.Tests
{
    /// <summary>
    /// One test for each thing the pages do, through Veltatec.Business as they call it, against
    /// the replacement service.
    /// </summary>
    public class ServiceJobsTests
    {
        /// <summary>
        /// Only meaningful after a sign-up or sign-in has set SettingsManager.User.Info.Id.
        /// </summary>
        private static UserRecord ServiceUser => Host.Store.Users[SettingsManager.User.Info.Id];

        [Fact]
        public void SignUpCreatesTheUserAndRefusesTheSameEmailAgain()
        {
            // A fresh address lets the first sign-up succeed; the second with the same address is
            // refused with Users_ExistingEmail.
            var email = Host.NewEmail();
            var status = Host.SignUp(email);
            Assert.False(status.HasErrors, status.Message);
            Assert.True(SettingsManager.IsAppInitialized);
            Assert.Equal(email, SettingsManager.User.Info.Email);
            // Sign-up also loads the account types, and twitter must be among them.
            Assert.Contains(SettingsManager.Basic.AccountTypes, t => t.Data.Key == "twitter");
            Assert.Equal(MessageCodes.Users_ExistingEmail, Host.SignUp(email).Code);
        }

        [Fact]
        public void SignInNeedsTheRightPassword()
        {
            var email = Host.NewEmail();
            Host.SignUp(email);
            SettingsManager.SignOut();
            var start = new StartContext(false) { Email = email, Password = "secret2" };
            // Local validation only checks that the fields are present and well formed, so a wrong
            // password passes it and is refused by the service instead.
            Assert.False(start.Validate().HasErrors);
            Assert.Equal(MessageCodes.Users_InvalidEmailOrPassword, UserManager.SignIn(start.Email, start.Password).Code);
            // A failed sign-in leaves the app uninitialized.
            Assert.False(SettingsManager.IsAppInitialized);
            Assert.False(UserManager.SignIn(email, "secret1").HasErrors);
            Assert.True(SettingsManager.IsAppInitialized);
            Assert.Equal(email, SettingsManager.User.Info.Email);
        }

        [Fact]
        public void ProfileIsReadAndUpdated()
        {
            Host.SignUp();
            var profile = new ProfileContext();
            profile.User.Name = "Bea";
            profile.User.Country = "FI";
            // Dial codes are looked up by country code, including ones longer than two digits such
            // as "1684".
            Assert.Equal(new[] { "1684", "420", "34", "590", "64", "992", "993", "262" },
                new[] { "AS", "CZ", "ES", "MF", "PN", "TJ", "TM", "YT" }.Select(code => profile.Countries.Single(c => c.Code == code).DialCode));
            profile.User.Gender = "Female";
            Assert.False(profile.Validate().HasErrors);
            var status = UserManager.Update(profile.User.Name, profile.User.Email, profile.User.Country, profile.User.Phone, profile.User.IsMale);
            Assert.Equal(MessageCodes.Users_Updated, status.Code);
            // The local name is overwritten so that Get must refresh it from the service.
            SettingsManager.User.Info.Name = "stale";
            Assert.False(UserManager.Get(SettingsManager.User.Info.Id).HasErrors);
            Assert.Equal("Bea", SettingsManager.User.Info.Name);
            // The "Female" gender set earlier is stored as IsMale false.
            Assert.Equal(false, SettingsManager.User.Info.IsMale);
        }

        [Fact]
        public void SignOutResetsThePhoneAndReachesTheService()
        {
            Host.SignUp();
            var user = ServiceUser;
            SettingsManager.SignOut();
            Assert.False(SettingsManager.IsAppInitialized);
            // SignOut clears the user id and device id locally at once.
            Assert.Null(SettingsManager.User.Info.Id);
            Assert.Empty(SettingsManager.Basic.DeviceId);
            // Polls up to 50 times at 100 ms, about five seconds, for the service to remove the
            // device.
            for (var i = 0; i < 50 && user.Devices.Any(); i++)
                Thread.Sleep(100);
            Assert.Empty(user.Devices);
        }

        [Fact]
        public void AForgottenDeviceIsRegisteredAndTheCallRetried()
        {
            Host.SignUp();
            // The service does not know this id; GetAllAccounts still succeeds because a new
            // device is registered, its id stored, and the call retried.
            SettingsManager.Basic.DeviceId = "forgotten";
            Assert.False(AccountManager.GetAllAccounts().HasErrors);
            Assert.NotEqual("forgotten", SettingsManager.Basic.DeviceId);
            Assert.Contains(SettingsManager.Basic.DeviceId, Host.Store.Devices);
        }

        [Fact]
        public void ConnectingLinksAnAccountOrReportsTheRefusal()
        {
            Host.SignUp();
            var account = Host.Connect("twitter");
            Assert.Equal("twitter", account.Data.Type);
            // A twitter account gets a maximum text length of 280 and four tags in this order.
            Assert.Equal(280, account.Data.MaxTextLength);
            Assert.Equal(new object[] { "Twitter", "Text", "Images", "Image upload" }, account.Tags.Select(t => t.Data));

            var browser = new Browser();
            // The subscription does not allow "myspace", so the browser completes with
            // Subscription_NotAllowedType instead of linking.
            AccountManager.Connect("myspace", browser);
            Assert.True(browser.IsCompleted);
            Assert.Equal(MessageCodes.Subscription_NotAllowedType, browser.Status.Code);
        }

        [Fact]
        public void AccountsAreListedUpdatedHiddenAndDeleted()
        {
            Host.SignUp();
            var twitter = Host.Connect("twitter");
            var linkedin = Host.Connect("linkedin");
            var facebook = Host.Connect("facebook");
            Assert.False(AccountManager.GetAllAccounts().HasErrors);
            Assert.Equal(3, SettingsManager.User.Accounts.Count);

            // The account page: save on the service, then read it back and refresh the context.
            var page = new AccountContext(facebook.Data);
            // Save also renames the local model at once, before any reread.
            Assert.Equal(MessageCodes.Accounts_Updated, AccountManager.Save(facebook.Data.Id, "Family", Constants.PrivacyLevels.FACEBOOK_FRIENDS).Code);
            Assert.Equal("Family", facebook.Name);
            // The service record is edited directly so the next two steps must read it back:
            // GetAccounts fetches it, and Refresh updates the page.
            ServiceUser.Accounts.Single(a => a.Account.Id == facebook.Data.Id).Account.Name = "Family and friends";
            Assert.False(AccountManager.GetAccounts(facebook.Data.Id).HasErrors);
            page.Refresh();
            Assert.Equal("Family and friends", page.Account.Name);
            Assert.Equal(Constants.PrivacyLevels.FACEBOOK_FRIENDS, page.Account.SelectedPrivacyLevel);

            // Delete with false only hides the account: it leaves the local list but stays on the
            // service with IsHidden set.
            Assert.Equal(MessageCodes.Accounts_Hidden, AccountManager.Delete(linkedin.Data.Id, false).Code);
            Assert.Equal(MessageCodes.Accounts_Deleted, AccountManager.Delete(twitter.Data.Id).Code);
            Assert.Equal(new[] { facebook.Data.Id }, SettingsManager.User.Accounts.Select(a => a.Data.Id));
            // Rereading all accounts still leaves one, so the hidden account is not listed again.
            Assert.False(AccountManager.GetAllAccounts().HasErrors);
            Assert.Single(SettingsManager.User.Accounts);
            Assert.True(ServiceUser.Accounts.Single(a => a.Account.Id == linkedin.Data.Id).IsHidden);
            // A subtype that the type doesn't list gives the type's tag alone.
            Assert.Single(new AccountModel(new Account { Type = facebook.Data.Type, SubType = "" }).Tags);
        }

        [Fact]
        public void AStoryIsSharedAndFoundInHistoryAndNotebook()
        {
            Host.SignUp();
            Host.Connect("twitter").IsSelectedForShare = true;
            var share = ShareContext.Current;
            share.Text = "Hello from the phone https://www.example.com/a-rather-long-link";
            // The notebook is chosen only when the plan makes it available.
            share.IsNotebookSelected = share.IsNotebookAvailable;
            ImagesHelper.UpdateImages(new[] { Host.Image() });
            // Scheduling two hours ahead makes the story queued rather than sent.
            share.UpdateSchedule(DateTime.Now.AddHours(2));
            var status = share.Publish();
            Assert.Equal(MessageCodes.Story_PublishSuccess, status.Code);

            var history = new HistoryContext();
            Assert.False(history.RefreshAccounts().HasErrors);
            var story = history.Stories.Single(s => s.Data.Text == share.Text);
            Assert.Equal(new List<string> { "photo.jpg" }, story.Data.Files);
            Assert.True(story.IsScheduled);
            Assert.Equal(MessageCodes.Story_Queued, story.Results.Single().Data.Status);
            // The story was made on this device, so it is not marked as from a different one.
            Assert.False(story.IsDifferentDevice);

            var notebook = new NotebookContext();
            Assert.False(notebook.RefreshAccounts().HasErrors);
            Assert.Contains(notebook.Stories, s => s.Data.Id == story.Data.Id);

            // RefreshStatus replaces the local copy from the service, undoing the stale text.
            story.Data.Text = "stale";
            Assert.False(story.RefreshStatus().HasErrors);
            Assert.Equal(share.Text, story.Data.Text);
            // Clears the shared ShareContext so later tests start without this text and schedule.
            share.Clear();
        }

        [Fact]
        public void ImagesAreUploaded()
        {
            Host.SignUp();
            Host.Connect("twitter").IsSelectedForUpload = true;
            ImagesHelper.UpdateImages(new[] { Host.Image("one.png"), Host.Image("two.png") });
            Assert.Equal(MessageCodes.Story_PublishSuccess, UploadContext.Current.Upload().Code);
            // The uploaded story is the last one added to the shared history cache.
            var story = SettingsManager.StoryCache.History.Last().Data;
            Assert.Equal(new List<string> { "one.png", "two.png" }, story.Files);
            Assert.Equal(MessageCodes.Story_Success, story.Accounts.Single().Status);
            UploadContext.Current.Clear();
        }

        [Fact]
        public void CheckingInPicksANearbyPlace()
        {
            Host.SignUp();
            Host.Connect("foursquare").IsSelectedForCheckin = true;
            // Supplies the coordinates used as the device position; RefreshPlaces needs one to
            // list nearby places.
            Environment.SetEnvironmentVariable("VELTATEC_POSITION", "60.1699,24.9384");
            try
            {
                var checkin = CheckinContext.Current;
                checkin.RefreshPlaces("");
                var changed = new List<string>();
                // Subscribed after RefreshPlaces, so only changes raised by UpdateLocation are
                // recorded.
                checkin.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
                checkin.UpdateLocation(checkin.Places.First().Data);
                Assert.Contains("CurrentPlace", changed);
                checkin.Text = "Waiting for the train";
                Assert.Equal(MessageCodes.Story_PublishSuccess, checkin.Publish().Code);
                // The service stores the chosen place's name as the story's location.
                Assert.Equal(checkin.CurrentPlace.Name, ServiceUser.Stories.Single().Location);
            }
            finally
            {
                Environment.SetEnvironmentVariable("VELTATEC_POSITION", null);
            }
        }

        [Fact]
        public void ContentSharedFromAnotherAppIsPublished()
        {
            Host.SignUp();
            var package = new DataPackage();
            package.Properties.Title = "Look";
            package.SetText("at this");
            package.SetWebLink(new Uri("https://example.com/page"));
            package.SetStorageItems(new[] { Host.Image() });
            // Builds a share like one from another app: title, text and link joined by spaces, and
            // the stored image added to the images.
            var operation = new ShareOperation(package.GetView());
            ShareContext.ShareOperation = operation;
            var share = ShareContext.Current;
            share.UpdateShareOperation();
            // UpdateShareOperation reports the operation as started while it reads the package.
            Assert.True(operation.IsStarted);
            Assert.Equal("Look at this https://example.com/page", share.Text);
            Assert.Single(ImagesHelper.ImageFiles);

            share.IsNotebookSelected = true;
            var status = share.Publish();
            Assert.False(status.HasErrors, status.Message);
            Assert.True(ServiceUser.Stories.Single().IsInNotebook);
            share.Clear();
        }

        [Fact]
        public void PushNotificationsUpdateTheCacheAndShowAToast()
        {
            Host.SignUp();
            // Register records the flag in general settings and adds a background task under
            // NotificationTask.NAME.
            NotificationTask.Register();
            Assert.True(SettingsManager.General.IsNotificationTaskRegistered);
            Assert.Contains(BackgroundTaskRegistration.AllTasks.Values, t => t.Name == NotificationTask.NAME);

            var story = new Story { Id = Guid.NewGuid().ToString("N"), Text = "Sent", SubmittedOn = DatesHelper.Now, Accounts = new List<SendResult> { new SendResult { Account = "a", Status = MessageCodes.Story_Success }, new SendResult { Account = "b", Status = MessageCodes.Story_Failed } } };
            var push = new RawNotification(JsonConvert.SerializeObject(new Notification { Type = Constants.PushNotificationTypes.SEND_STATUS, Story = story }));
            var screen = new StringWriter();
            var output = Console.Out;
            // Toasts are written to the console here, so output is captured and restored in the
            // finally block.
            Console.SetOut(screen);
            var note = new Story { Id = Guid.NewGuid().ToString("N"), Text = "Kept", SubmittedOn = DatesHelper.Now, IsInNotebook = true, Accounts = new List<SendResult>() };
            try
            {
                // A SEND_STATUS push adds the story to the history cache and shows a toast
                // counting Story_Success results: one of two here.
                NotificationTask.Handle(new TaskInstance { TriggerDetails = push });
                // While the app is open the header's channel takes the push in the foreground.
                Assert.NotNull(HeaderContext.Current);
                // Deliver returns true when the header context's channel takes the push; a
                // NOTEBOOK push adds the story to the notebook cache.
                Assert.True(PushNotificationChannelManager.Deliver(JsonConvert.SerializeObject(new Notification { Type = Constants.PushNotificationTypes.NOTEBOOK, Story = note })));
            }
            finally
            {
                Console.SetOut(output);
            }
            Assert.Contains(SettingsManager.StoryCache.History, s => s.Data.Id == story.Id);
            Assert.Contains("Story sent | Sent to 1 of 2 accounts.", screen.ToString());
            Assert.Contains(SettingsManager.StoryCache.Notebook, s => s.Data.Id == note.Id);
            Assert.Contains("Notebook | Kept", screen.ToString());

            // Unregister reverses both the flag and the task registration.
            NotificationTask.Unregister();
            Assert.False(SettingsManager.General.IsNotificationTaskRegistered);
            Assert.DoesNotContain(BackgroundTaskRegistration.AllTasks.Values, t => t.Name == NotificationTask.NAME);
        }

        [Fact]
        public void ErrorsAreReportedOnline()
        {
            Host.SignUp();
            // The online report carries the exception message and the signed-in user's id.
            LogHelper.LogOnline(new InvalidOperationException("camera failed"));
            Assert.Contains(Host.Store.ErrorReports, r => r.Contains("camera failed") && r.Contains(SettingsManager.User.Info.Id));
        }
    }
}
