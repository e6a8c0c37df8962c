/*
 * Stores app-wide preferences and counters. SelectedLanguage and Default are kept out of JSON.
 */
using Newtonsoft.Json;
using Veltatec.Business.Languages;
using System.Linq;

namespace Veltatec.Business
{
    public class GeneralSettings
    {
        public string SelectedCulture { get; set; }

        public bool IsAppInitialized { get; set; }

        public string PushNotificationUrl { get; set; }

        /// <summary>
        /// Nullable, so it has three states; Default starts it at null, which is distinct from
        /// false.
        /// </summary>
        public bool? IsNotificationTaskRegistered { get; set; }

        public bool Use24HDisplay { get; set; }

        public bool KeepFieldValues { get; set; }

        public string Version { get; set; }

        public bool IsRated { get; set; }

        public int LaunchCount { get; set; }

        [JsonIgnore]
        public Language SelectedLanguage
        {
            // Finds the language whose Culture equals SelectedCulture; a null or unmatched culture
            // falls back to LanguageOptions.Default.
            get { return LanguageOptions.Languages.FirstOrDefault(l => l.Culture == SelectedCulture) ?? LanguageOptions.Default; }
        }

        [JsonIgnore]
        public static GeneralSettings Default
        {
            get
            {
                // A new instance is built on each read; Version is not set here, so it stays null.
                return new GeneralSettings
                {
                    IsAppInitialized = false,
                    SelectedCulture = LanguageOptions.Default.Culture,
                    PushNotificationUrl = "",
                    IsNotificationTaskRegistered = null,
                    Use24HDisplay = false,
                    KeepFieldValues = false,
                    IsRated = false,
                    LaunchCount = 0
                };
            }
        }
    }
}
