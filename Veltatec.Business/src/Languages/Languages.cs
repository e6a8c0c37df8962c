/*
 * Defines the selectable interface languages as a static list built once on first use. Each entry
 * has an id, display text, culture code and text direction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Windows.UI.Xaml;

namespace Veltatec.Business.Languages
{
    public class Language
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public string Culture { get; set; }

        /// <summary>
        /// Null when no direction is set, as for the system default entry.
        /// </summary>
        public FlowDirection? Direction { get; set; }
    }

    public static class LanguageOptions
    {
        static LanguageOptions()
        {
            Languages = new List<Language>();

            // Id 0 marks the system default: its display text comes from resources and its culture
            // is empty. Default looks it up by this id.
            Languages.Add(new Language() { Id = 0, Text = Veltatec.Business.ResourceHelper.Lookup.GetString("SystemDefaultLanguage"), Culture = "" });
            Languages.Add(new Language() { Id = 1, Text = "English", Culture = "en", Direction = FlowDirection.LeftToRight });
            Languages.Add(new Language() { Id = 3, Text = "Français", Culture = "fr", Direction = FlowDirection.LeftToRight });
            Languages.Add(new Language() { Id = 4, Text = "Italiano", Culture = "it", Direction = FlowDirection.LeftToRight });
            Languages.Add(new Language() { Id = 5, Text = "Português", Culture = "pt", Direction = FlowDirection.LeftToRight });
            Languages.Add(new Language() { Id = 6, Text = "Suomi", Culture = "fi", Direction = FlowDirection.LeftToRight });
            Languages.Add(new Language() { Id = 7, Text = "Español", Culture = "es", Direction = FlowDirection.LeftToRight });
            Languages.Add(new Language() { Id = 8, Text = "русский", Culture = "ru", Direction = FlowDirection.LeftToRight });
            // Arabic is the only entry with right-to-left flow.
            Languages.Add(new Language() { Id = 9, Text = "العربية", Culture = "ar", Direction = FlowDirection.RightToLeft });
            Languages.Add(new Language() { Id = 10, Text = "चीनी।", Culture = "zh-Hans", Direction = FlowDirection.LeftToRight });
            Languages.Add(new Language() { Id = 11, Text = "हिंदी", Culture = "hi", Direction = FlowDirection.LeftToRight });
            Languages.Add(new Language() { Id = 12, Text = "বাঙালি", Culture = "bn", Direction = FlowDirection.LeftToRight });
            Languages.Add(new Language() { Id = 13, Text = "tiếng Việt", Culture = "vi", Direction = FlowDirection.LeftToRight });
        }

        /// <summary>
        /// The ids skip 2, so list positions do not match ids.
        /// </summary>
        public static List<Language> Languages { get; set; }

        public static Language Default
        {
            // Throws if the list no longer holds an entry with id 0, which can happen because the
            // list is publicly settable.
            get { return Languages.First(l => l.Id == 0); }
        }
    }
}
