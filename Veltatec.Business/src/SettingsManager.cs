/*
 * Holds the app's persisted settings as four lazily loaded objects and writes them back on demand.
 * User data, basic data and the story cache are read from and saved to ConfigList.Current under
 * fixed keys. General settings are kept as a JSON string in their own local settings container.
 * Each getter loads its object on first use and falls back to that type's Default when nothing is
 * stored. Save pushes the cached objects back and then commits ConfigList, and sign-out resets the
 * cached objects before saving with nulls allowed.
 */
using Newtonsoft.Json;
using Veltatec.Business.Tasks;
using Veltatec.Business.ViewModel;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;
using Veltatec.Common.Model.Messages;
using System;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.Storage;
using Veltatec.Common;
using Windows.Globalization;

namespace Veltatec.Business
{
    public static class SettingsManager
    {
        public const string CONTAINER_KEY = "VeltatecSettings";
        public const string USER_DATA_KEY = "UserData";
        public const string BASIC_DATA_KEY = "BasicData";
        public const string GENERAL_SETTINGS_KEY = "GeneralSettings";
        public const string STORY_CACHE_KEY = "StoryCache";
        public const string INITIALIZED = "Initialized";
        public const string LAST_VERSION = "LastVersion";
        public const string VERSION = "2.0.3.0";

        public const string STORE_APP_ID = "00000000-0000-0000-0000-000000000000";
        public const string EXTENSION_APP_URL = "http://links.example/me-tile";

        public const int APP_ID = 12;
        public const string PRODUCT = "Veltatec for Windows";
        public const string OS = "Windows";

        /// <summary>
        /// This container holds only the general settings JSON and is opened or created once in the
        /// static constructor.
        /// </summary>
        static readonly ApplicationDataContainer _container;

        static SettingsManager()
        {
            var localSettings = ApplicationData.Current.LocalSettings;
            // An existing container is reused; otherwise CreateContainer with Always creates it,
            // so every member can rely on _container.
            _container = localSettings.Containers.ContainsKey(CONTAINER_KEY) ? localSettings.Containers[CONTAINER_KEY] : localSettings.CreateContainer(CONTAINER_KEY, ApplicationDataCreateDisposition.Always);
        }

        public static UserData User
        {
            get
            {
                // The object is loaded once and then returned from the cache, so changes made
                // through it persist only when Save runs.
                if (_user == null)
                {
                        _user = ConfigList.Current.Get<UserData>(USER_DATA_KEY) ?? UserData.Default;
                }
                return _user;
            }
            
        }
        private static UserData _user;

        public static BasicData Basic
        {
            get
            {
                if (_basic == null)
                {
                    _basic = ConfigList.Current.Get<BasicData>(BASIC_DATA_KEY) ?? BasicData.Default;
                }
                return _basic;
            }
        }
        private static BasicData _basic;

        public static GeneralSettings General
        {
            get
            {
                if (_general == null)
                {
                    // General settings are stored as JSON text, so the stored value is
                    // deserialized here rather than read through ConfigList.
                    _general = _container.Values.ContainsKey(GENERAL_SETTINGS_KEY) ? JsonConvert.DeserializeObject<GeneralSettings>(_container.Values[GENERAL_SETTINGS_KEY] as string) : GeneralSettings.Default;
                }
                return _general;
            }
        }
        private static GeneralSettings _general;

        public static StoryCache StoryCache
        {
            get
            {
                if (_storyCache == null)
                {
                    _storyCache = ConfigList.Current.Get<StoryCache>(STORY_CACHE_KEY) ?? StoryCache.Default;
                }
                return _storyCache;
            }
        }
        private static StoryCache _storyCache;

        public static bool IsAppInitialized
        {
            get
            {
                // Counts as initialized only when the general flag is set, a device id is stored
                // and a subscription object exists. Sign-out clears the flag, which makes this
                // false.
                return General != null && General.IsAppInitialized && Basic != null && !String.IsNullOrEmpty(Basic.DeviceId) && User != null && User.Subscription != null;
            }
        }

        public static string LastVersion
        {
            get
            {
                // A missing or non-string value reads as an empty string. Since an empty string
                // never equals VERSION, IsNewUpdate is true on a first launch.
                return ConfigList.Current[LAST_VERSION] as string ?? "";
            }
        }

        public static bool IsNewUpdate
        {
            get
            {
                // Any stored value other than VERSION counts as an update, whether it is older or
                // newer.
                return !LastVersion.Equals(VERSION);
            }
        }

        public static void CheckLanguage()
        {
            Windows.Globalization.ApplicationLanguages.PrimaryLanguageOverride = General.SelectedCulture;
        }

        /// <summary>
        /// By default, objects that were never loaded are still null and are skipped, so stored
        /// data is not replaced by nothing. Passing true writes every field, nulls included.
        /// ConfigList.Current.Save runs last to commit all the assignments.
        /// </summary>
        public static void Save(bool allowNullValues = false)
        {
            SaveGeneralSettings(allowNullValues);
            if (_user != null || allowNullValues)
            {
                ConfigList.Current[USER_DATA_KEY] = _user;
            }

            if (_basic != null || allowNullValues)
            {
                ConfigList.Current[BASIC_DATA_KEY] = _basic;
            }

            if (_storyCache != null || allowNullValues)
            {
                ConfigList.Current[STORY_CACHE_KEY] = _storyCache;
            }

            ConfigList.Current.Save();
        }

        public static void SaveGeneralSettings(bool allowNullValues = false)
        {
            if (_general != null || allowNullValues)
            {
                // Writes only to the local container and never touches ConfigList, so code that
                // changes only General can call this alone.
                _container.Values[GENERAL_SETTINGS_KEY] = JsonConvert.SerializeObject(_general);
            }
        }

        /// <summary>
        /// The server sign-out is queued first, while User still holds the current id. Local state
        /// is then reset to defaults, and Save(true) persists those defaults.
        /// </summary>
        public static void SignOut()
        {
            UserManager.Signout();
            _general.IsAppInitialized = false;
            _general.PushNotificationUrl = "";
            _user = UserData.Default;
            _basic = BasicData.Default;
            _storyCache = StoryCache.Default;
            DefaultShareContext.Reset();
            ImagesHelper.Reset();
            NotificationTask.Unregister();
            Save(true);
        }

        public static DeviceLog GetDeviceLog()
        {
            // Builds a fresh DeviceLog on each call, combining the stored device token, device
            // name, push URL and selected culture.
            var deviceInfo = new EasClientDeviceInformation();
            return new DeviceLog
            {
                Id = Basic.DeviceId,
                FriendlyName = deviceInfo.FriendlyName,
                AppVersion = VERSION,
                OSVersion = "8.10.*.*",
                PushNotificationUrl = General.PushNotificationUrl,
                Language = General.SelectedLanguage.Culture
            };
        }

        public static DeviceInfo GetDeviceInfo()
        {
            // Unlike GetDeviceLog, this carries hardware details and no device id.
            // PushNotificationUrl is empty until a channel has been obtained.
            var deviceInfo = new EasClientDeviceInformation();
            return new DeviceInfo
            {
                FriendlyName = deviceInfo.FriendlyName,
                DeviceName = deviceInfo.SystemProductName,
                Manufacturer = deviceInfo.SystemManufacturer,
                OS = deviceInfo.OperatingSystem,
                PushNotificationUrl = General.PushNotificationUrl
            };
        }

        public static void IncreaseLaunchCount()
        {
            // Errors are logged and swallowed, so a failed increment or write does not stop the
            // caller.
            try
            {
                SettingsManager.General.LaunchCount++;
                SettingsManager.SaveGeneralSettings();
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
    }
}
