/*
 * Abstract base for themes, adding to ThemeBase a brush property for each colour slot, the element
 * and application theme settings, and logo image URIs picked by ApplicationTheme. The
 * parameterless constructor sets Default and Light, which the light and dark subclasses then
 * overwrite. The second constructor passes a name and colour list on to ThemeBase.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Xaml;

namespace Veltatec.Common.Utilities.Themes
{
    public abstract class Theme : Business.ThemeBase
    {
        public Theme()
        {
            ElementTheme = ElementTheme.Default;
            ApplicationTheme = ApplicationTheme.Light;
        }

        public Theme(string name, List<Business.ColorInfo> colors, ElementTheme elementTheme = ElementTheme.Default, ApplicationTheme applicationTheme = ApplicationTheme.Light) : base(name, colors)
        {
            ElementTheme = elementTheme;
            ApplicationTheme = applicationTheme;
        }

        /// <summary>
        /// Each brush reads a colour by its ThemeOptions key.
        /// </summary>
        public Windows.UI.Xaml.Media.SolidColorBrush Back { get { return this[ThemeOptions.BACK]; } }
        public Windows.UI.Xaml.Media.SolidColorBrush AltBack { get { return this[ThemeOptions.ALT_BACK]; } }
        public Windows.UI.Xaml.Media.SolidColorBrush Text { get { return this[ThemeOptions.TEXT]; } }
        public Windows.UI.Xaml.Media.SolidColorBrush AltText { get { return this[ThemeOptions.ALT_TEXT]; } }
        public Windows.UI.Xaml.Media.SolidColorBrush Highlight { get { return this[ThemeOptions.HIGHLIGHT]; } }
        public Windows.UI.Xaml.Media.SolidColorBrush HighlightText { get { return this[ThemeOptions.HIGHLIGHT_TEXT]; } }
        public Windows.UI.Xaml.Media.SolidColorBrush SpecialBack { get { return this[ThemeOptions.SPECIAL_BACK]; } }

        /// <summary>
        /// The two are set separately, so a theme can pair Default element theming with a Light
        /// application theme, as the parameterless constructor does.
        /// </summary>
        public ElementTheme ElementTheme { get; set; }
        public ApplicationTheme ApplicationTheme { get; set; }

        public Uri Logo
        {
            get { return new Uri($"ms-appx:///Images/Logo_{(ApplicationTheme == ApplicationTheme.Dark ? "Dark" : "Light")}.png"); }
        }

        public Uri ILogo
        {
            // Picks its file the same way as Logo, by Dark or else Light.
            get { return new Uri($"ms-appx:///Images/i6ea_{(ApplicationTheme == ApplicationTheme.Dark ? "Dark" : "Light")}.png"); }
        }
    }
}
