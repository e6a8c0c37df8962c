/*
 * Tests the validation, formatting, storage and conversion rules that the pages depend on by
 * calling the business, helper and model code directly. Several tests share static state:
 * SettingsManager, ConfigList.Current, StoryCache.Default, ImagesHelper and the VELTATEC_API_BASE
 * environment variable. Tests that change the image list, the plan limit, the device id or the API
 * base restore them afterwards, in a finally block where there is one, so later tests see the
 * original values. The publishing and settings tests call Host.SignUp first, so they run with a
 * signed-in user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veltatec.Business;
using Veltatec.Business.Converters;
using Veltatec.Business.ViewModel;
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;
using Veltatec.Common.Utilities.Themes;
using Windows.UI.Xaml;
using Xunit;

namespace Veltatec.Tests
{
    /// <summary>
    /// The rules that the pages rest on, through the business, helper and model code itself.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// Reduces a validation result to its code, so each assertion names only the first failure
        /// that Validate reports.
        /// </summary>
        private static MessageCodes Check(StartContext context) => context.Validate().Code;

        [Fact]
        public void StartValidationReportsTheFirstFailureOfEachMode()
        {
            // In sign-in mode (false) the order is missing email, malformed email (no @), then
            // missing password, and a name is never asked for.
            Assert.Equal(MessageCodes.Users_MissingEmail, Check(new StartContext(false) { Password = "x" }));
            Assert.Equal(MessageCodes.Users_InvalidEmail, Check(new StartContext(false) { Email = "ann.example.com", Password = "x" }));
            Assert.Equal(MessageCodes.Users_MissingPassword, Check(new StartContext(false) { Email = "ann@example.com" }));
            Assert.False(new StartContext(false) { Email = "ann@example.com", Password = "x" }.Validate().HasErrors);
            // A context built with the parameterless constructor and no fields set validates
            // without errors, unlike the sign-in and sign-up modes.
            Assert.False(new StartContext().Validate().HasErrors);

            // In sign-up mode the name is checked before password strength: "sunny" is refused as
            // weak while "sunshine" passes.
            var signup = new StartContext(true) { Email = "ann@example.com", Password = "sunshine" };
            Assert.Equal(MessageCodes.Users_MissingName, Check(signup));
            signup.Name = "Ann";
            signup.Password = "sunny";
            Assert.Equal(MessageCodes.Users_WeakPassword, Check(signup));
            signup.Password = "sunshine";
            Assert.Equal(MessageCodes.Users_MissingPasswordConfirm, Check(signup));
            signup.PasswordConfirm = "Sunshine";
            // The confirmation is compared case-sensitively, so "Sunshine" does not match
            // "sunshine".
            Assert.Equal(MessageCodes.Users_PasswordsNotMatch, Check(signup));
            signup.PasswordConfirm = "sunshine";
            Assert.False(signup.Validate().HasErrors);
            // An empty sign-up context reports the missing email first, so email comes before name
            // in the sign-up order.
            Assert.Equal(MessageCodes.Users_MissingEmail, Check(new StartContext(true)));
        }

        /// <summary>
        /// Profile validation checks name first, then email presence, then format, and
        /// "ann@example" with no dot in the domain is refused.
        /// </summary>
        [Fact]
        public void ProfileValidationChecksNameThenEmail()
        {
            var profile = new ProfileContext();
            profile.User.Name = "";
            profile.User.Email = "";
            Assert.Equal(MessageCodes.Users_MissingName, profile.Validate().Code);
            profile.User.Name = "Ann";
            Assert.Equal(MessageCodes.Users_MissingEmail, profile.Validate().Code);
            profile.User.Email = "ann@example";
            Assert.Equal(MessageCodes.Users_InvalidEmail, profile.Validate().Code);
            profile.User.Email = "ann@example.com";
            Assert.False(profile.Validate().HasErrors);
        }

        [Fact]
        public void PublishingRefusesWhatIsMissingBeforeAnyRequest()
        {
            // Saved so the finally block can put the API base back for later tests.
            var api = Environment.GetEnvironmentVariable("VELTATEC_API_BASE");
            Host.SignUp();
            var account = Host.Connect("facebook");
            // Any request would now fail and give NetworkNotAvailable.
            Environment.SetEnvironmentVariable("VELTATEC_API_BASE", "http://127.0.0.1:9");
            try
            {
                var share = ShareContext.Current;
                Assert.Equal(MessageCodes.Publish_EnterText, share.Publish().Code);
                share.Text = "Hello";
                // The connected facebook account is not selected for sharing, so text alone moves
                // the failure on to account selection.
                Assert.Equal(MessageCodes.Publish_SelectAccounts, share.Publish().Code);

                var upload = UploadContext.Current;
                Assert.Equal(MessageCodes.Publish_AddImages, upload.Upload().Code);
                ImagesHelper.UpdateImages(new[] { Host.Image() });
                Assert.Equal(MessageCodes.Publish_SelectAccounts, upload.Upload().Code);

                var checkin = CheckinContext.Current;
                Assert.Equal(MessageCodes.Publish_SelectPlace, checkin.Publish().Code);
                checkin.UpdateLocation(new Place { Name = "Cathedral" });
                Assert.Equal(MessageCodes.Publish_SelectAccounts, checkin.Publish().Code);
                // No story reached the service record for this user, which confirms that nothing
                // was sent.
                Assert.Empty(Host.Store.Users[SettingsManager.User.Info.Id].Stories);
            }
            finally
            {
                Environment.SetEnvironmentVariable("VELTATEC_API_BASE", api);
                // Clears the image added above so the shared image list starts empty in other
                // tests.
                ImagesHelper.Reset();
            }
        }

        [Fact]
        public void EstimatedLengthCountsLongLinksAsShortOnes()
        {
            var link = "https://www.example.com/abcdefghij";
            // "Read: " counts as its 6 characters, and the full https link counts as SHORT_LENGTH
            // however long it is.
            Assert.Equal(6 + TextHelper.SHORT_LENGTH, TextHelper.EstimateLength("Read: " + link));
            // A link without a scheme is not shortened: all 14 characters are counted as written.
            Assert.Equal(14, TextHelper.EstimateLength("Read: a.com/x!"));
            Assert.Equal(0, TextHelper.EstimateLength(null));
        }

        [Fact]
        public void DatesAndHashesRoundTrip()
        {
            var date = new DateTime(2021, 3, 5, 14, 7, 9, DateTimeKind.Utc);
            // The date is packed as yyyyMMddHHmmss digits into a long, and converting back gives
            // the same UTC DateTime.
            Assert.Equal(20210305140709, DatesHelper.Convert(date));
            Assert.Equal(date, DatesHelper.Convert(DatesHelper.Convert(date)));
            // Zero cannot be read as a date, so the long-to-date direction throws FormatException
            // rather than returning a default.
            Assert.Throws<FormatException>(() => DatesHelper.Convert(0L));

            // Hash writes each character's bytes as hexadecimal, and Restore reverses it,
            // including the non-ASCII letters in "pässwörd".
            Assert.Equal("6261", HashingHelper.Hash("ab"));
            Assert.Equal("pässwörd", HashingHelper.Restore(HashingHelper.Hash("pässwörd")));
        }

        [Fact]
        public void SerializationRoundTripsAndGivesDefaultForBadXml()
        {
            var xml = Serialization.Serialize(new Business.KeyValue { Key = "k", Value = "v" });
            Assert.Equal("v", Serialization.DeSerialize<Business.KeyValue>(xml).Value);
            // Malformed XML gives null, the default for a class, instead of throwing.
            Assert.Null(Serialization.DeSerialize<Business.KeyValue>("<broken"));
        }

        [Fact]
        public void SettingsAreKeptAndReloaded()
        {
            // Sign-up stores the basic and user data; Load rereads the store, so matching values
            // show they were written under BASIC_DATA_KEY and USER_DATA_KEY.
            Assert.False(Host.SignUp().HasErrors);
            Assert.True(SettingsManager.IsAppInitialized);
            ConfigList.Current.Load();
            Assert.Equal(SettingsManager.Basic.DeviceId, ConfigList.Current.Get<BasicData>(SettingsManager.BASIC_DATA_KEY).DeviceId);
            Assert.Equal(SettingsManager.User.Info.Email, ConfigList.Current.Get<UserData>(SettingsManager.USER_DATA_KEY).Info.Email);

            var deviceId = SettingsManager.Basic.DeviceId;
            // IsAppInitialized turns false when DeviceId is empty; the id is restored because
            // SettingsManager is shared by later tests.
            SettingsManager.Basic.DeviceId = "";
            Assert.False(SettingsManager.IsAppInitialized);
            SettingsManager.Basic.DeviceId = deviceId;
        }

        [Fact]
        public void LogHelperRecordsErrorsInTheLocalLog()
        {
            // Error appends the exception to the "errorlogs" list in the local config, which Load
            // then rereads.
            LogHelper.Error(new InvalidOperationException("disk is full"));
            ConfigList.Current.Load();
            Assert.Contains(ConfigList.Current.Get<List<Exception>>("errorlogs"), e => e.Message == "disk is full");
        }

        [Fact]
        public void AccountListsSyncByIdAndKeepTheirModels()
        {
            var models = new List<AccountModel>();
            models.AddOrUpdate(new List<Account> { new Account { Id = "1", Name = "A" }, new Account { Id = "2", Name = "B" } });
            var first = models[0];
            // Sync matches by Id: id 1 keeps its model object with updated Data, id 2 is removed
            // and id 3 is added.
            models.Sync(new List<Account> { new Account { Id = "1", Name = "A2" }, new Account { Id = "3", Name = "C" } });
            Assert.Equal(new[] { "1", "3" }, models.Select(m => m.Data.Id));
            Assert.Same(first, models[0]);
            Assert.Equal("A2", models[0].Data.Name);
            // A null list leaves the models unchanged, while an empty list removes them all.
            models.Sync(null);
            Assert.Equal(2, models.Count);
            models.Sync(new List<Account>());
            Assert.Empty(models);
        }

        [Fact]
        public void StoryCacheTakesNotebookStoriesOnlyWhenFlagged()
        {
            // StoryCache.Default is shared, so earlier tests may have added stories; the counts
            // below only work when it starts empty.
            var cache = StoryCache.Default;
            cache.Add(new Story { Id = "1", IsInNotebook = false });
            var batch = new List<Story> { new Story { Id = "2", IsInNotebook = true }, new Story { Id = "3" } };
            // With the flag false, IsInNotebook on the stories is ignored and none go to the
            // notebook.
            cache.Add(batch, false);
            Assert.Empty(cache.Notebook);
            cache.Add(batch, true);
            Assert.Equal(new[] { "2" }, cache.Notebook.Select(s => s.Data.Id));
            // Three, not five: the batch added twice is not duplicated, and every story goes to
            // History whatever its notebook flag.
            Assert.Equal(3, cache.History.Count);
        }

        [Fact]
        public void ImagesStopAtThePlanLimit()
        {
            var plan = SettingsManager.User.Subscription;
            var limit = plan.NumberOfImages;
            try
            {
                ImagesHelper.Reset();
                plan.NumberOfImages = 2;
                // With a limit of 2, three images keep the first two and the call returns 1.
                Assert.Equal(1, ImagesHelper.UpdateImages(new[] { Host.Image("a.png"), Host.Image("b.png"), Host.Image("c.png") }));
                Assert.Equal(2, ImagesHelper.ImageFiles.Count);
                Assert.False(ImagesHelper.CanAttachImages);
                // A null limit means no limit, so attaching is allowed again.
                plan.NumberOfImages = null;
                Assert.True(ImagesHelper.CanAttachImages);
            }
            finally
            {
                plan.NumberOfImages = limit;
                ImagesHelper.Reset();
            }
        }

        [Fact]
        public void ThemesAreCachedByNameAndUnknownNamesFallBackToTheDefault()
        {
            // GetTheme caches each theme by name, so a second lookup returns the same instance.
            var blue = ThemeOptions.GetTheme(ThemeOptions.LIGHT_BLUE);
            Assert.Same(blue, ThemeOptions.GetTheme(ThemeOptions.LIGHT_BLUE));
            Assert.Equal(170, blue.Highlight.Color.B);
            // An unknown name falls back to the VELTATEC_LIGHT theme rather than failing.
            Assert.Equal(ThemeOptions.VELTATEC_LIGHT, ThemeOptions.GetTheme("nope").Name);
            Assert.Equal(ApplicationTheme.Dark, ThemeOptions.GetTheme(ThemeOptions.DARK_ORANGE).ApplicationTheme);

            // Named colours are one key whatever their case and bytes; bytes set after
            // construction, as on deserialisation, give the brush.
            Assert.Single(new HashSet<ColorInfo> { blue["Text"], new ColorInfo(blue.Highlight.Color, "TEXT") });
            // ColorInfo converts implicitly to a SolidColorBrush built from its A, R, G and B
            // bytes.
            Windows.UI.Xaml.Media.SolidColorBrush brush = new ColorInfo { A = 255, R = 1, G = 2, B = 3 };
            Assert.Equal(3, brush.Color.B);
        }

        [Fact]
        public void VisibilityConvertersMapBothWays()
        {
            var plain = new VisibilityConverter();
            var reversed = new ReversedVisibilityConverter();
            // The plain converter maps true to Visible; the reversed one maps false to Visible,
            // and ConvertBack inverts each mapping.
            Assert.Equal(Visibility.Visible, plain.Convert(true, null, null, ""));
            Assert.Equal(Visibility.Visible, reversed.Convert(false, null, null, ""));
            Assert.Equal(false, plain.ConvertBack(Visibility.Collapsed, null, null, ""));
            Assert.Equal(true, reversed.ConvertBack(Visibility.Collapsed, null, null, ""));
        }
    }
}
