/*
 * Holds the colour-slot keys themes are indexed by, the names of the built-in themes, a factory
 * property for each preset, and a cache of themes by name. Each preset property builds a new theme
 * on every read; GetTheme is the cached path, and CreateTheme maps a name to a preset. Themes
 * lists the names offered for choice, sorted; it leaves out VeltatecDark, DarkOrange and
 * DarkGreen, though CreateTheme still builds them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Veltatec.Common.Utilities.Themes
{
    public static class ThemeOptions
    {
        /// <summary>
        /// The first seven keys name colour slots in a theme; the rest name preset themes and
        /// become their Name.
        /// </summary>
        public const string TEXT = "Text";
        public const string ALT_TEXT = "AltText";
        public const string BACK = "Back";
        public const string ALT_BACK = "AltBack";
        public const string HIGHLIGHT = "Highlight";
        public const string HIGHLIGHT_TEXT = "HighlightText";
        public const string SPECIAL_BACK = "SpecialBack";
        public const string VELTATEC_LIGHT = "VeltatecLight";
        public const string VELTATEC_DARK = "VeltatecDark";
        public const string LIGHT_CRIMSON = "LightCrimson";
        public const string LIGHT_BLUE = "LightBlue";
        public const string LIGHT_GREEN = "LightGreen";
        public const string LIGHT_BROWN = "LightBrown";
        public const string LIGHT_ORANGE = "LightOrange";
        public const string LIGHT_INDIGO = "LightIndigo";
        public const string LIGHT_OLIVE = "LightOlive";
        public const string DARK_ORANGE = "DarkOrange";
        public const string DARK_GREEN = "DarkGreen";

        /// <summary>
        /// A plain Dictionary with no locking; no shown code removes entries, so the first theme
        /// built for a name is returned on every later call, and changes made to it are seen by all
        /// callers.
        /// </summary>
        private static Dictionary<string, Theme> _currentThemes = new Dictionary<string, Theme>();

        #region THEME
        /// <summary>
        /// Each getter returns a new instance with Name set after construction; the light presets
        /// use white highlight text, the dark ones near-black.
        /// </summary>
        public static Theme VeltatecLight { get { return new LightTheme(Windows.UI.Color.FromArgb(255, 47, 150, 208), Windows.UI.Color.FromArgb(255, 255, 255, 255)) { Name = VELTATEC_LIGHT }; } }
        public static Theme VeltatecDark { get { return new DarkTheme(Windows.UI.Color.FromArgb(255, 47, 150, 208), Windows.UI.Color.FromArgb(255, 255, 255, 255)) { Name = VELTATEC_DARK }; } }
        public static Theme LightBlue { get { return new LightTheme(Windows.UI.Color.FromArgb(255, 34, 102, 170), Windows.UI.Color.FromArgb(255, 255, 255, 255)) { Name = LIGHT_BLUE }; } }
        public static Theme LightGreen { get { return new LightTheme(Windows.UI.Color.FromArgb(255, 0, 91, 0), Windows.UI.Color.FromArgb(255, 255, 255, 255)) { Name = LIGHT_GREEN }; } }
        public static Theme LightBrown { get { return new LightTheme(Windows.UI.Color.FromArgb(255, 130, 90, 44), Windows.UI.Color.FromArgb(255, 255, 255, 255)) { Name = LIGHT_BROWN }; } }
        public static Theme LightCrimson { get { return new LightTheme(Windows.UI.Color.FromArgb(255, 170, 34, 34), Windows.UI.Color.FromArgb(255, 255, 255, 255)) { Name = LIGHT_CRIMSON }; } }
        public static Theme LightOrange { get { return new LightTheme(Windows.UI.Color.FromArgb(255, 250, 104, 0), Windows.UI.Color.FromArgb(255, 255, 255, 255)) { Name = LIGHT_ORANGE }; } }
        public static Theme LightIndigo { get { return new LightTheme(Windows.UI.Color.FromArgb(255, 106, 0, 255), Windows.UI.Color.FromArgb(255, 255, 255, 255)) { Name = LIGHT_INDIGO }; } }
        public static Theme LightOlive { get { return new LightTheme(Windows.UI.Color.FromArgb(255, 109, 135, 100), Windows.UI.Color.FromArgb(255, 255, 255, 255)) { Name = LIGHT_OLIVE }; } }
        public static Theme DarkOrange { get { return new DarkTheme(Windows.UI.Color.FromArgb(255, 230, 180, 84), Windows.UI.Color.FromArgb(255, 10, 10, 10)) { Name = DARK_ORANGE }; } }
        public static Theme DarkGreen { get { return new DarkTheme(Windows.UI.Color.FromArgb(255, 128, 255, 128), Windows.UI.Color.FromArgb(255, 10, 10, 10)) { Name = DARK_GREEN }; } }
        #endregion

        /// <summary>
        /// A new list on each call, sorted by name: LightBlue, LightBrown, LightCrimson,
        /// LightGreen, LightIndigo, LightOlive, LightOrange, VeltatecLight.
        /// </summary>
        public static IEnumerable<string> Themes
        {
            get
            {
                var themes = new List<string>
                {
                    VELTATEC_LIGHT,
                    LIGHT_BLUE,
                    LIGHT_CRIMSON,
                    LIGHT_GREEN,
                    LIGHT_BROWN,
                    LIGHT_INDIGO,
                    LIGHT_OLIVE,
                    LIGHT_ORANGE
                };

                return themes.OrderBy(c => c);
            }
        }

        /// <summary>
        /// The result is cached under the name as given. An unknown name caches a copy of
        /// VeltatecLight under that unknown key, so later lookups get that same object.
        /// </summary>
        public static Theme GetTheme(string themeName = VELTATEC_LIGHT)
        {
            // Matching is case-sensitive, so "lightblue" is unknown and caches VeltatecLight; a
            // null name throws from ContainsKey.
            if (!_currentThemes.ContainsKey(themeName))
                _currentThemes[themeName] = CreateTheme(themeName);

            return _currentThemes[themeName];
        }

        /// <summary>
        /// Every unmatched name, VELTATEC_LIGHT included, falls to the default.
        /// </summary>
        public static Theme CreateTheme(string themeName)
        {
            // Case-sensitive string switch on the name constants.
            switch (themeName)
            {
                case VELTATEC_DARK: return VeltatecDark;
                case LIGHT_BLUE: return LightBlue;
                case LIGHT_CRIMSON: return LightCrimson;
                case DARK_ORANGE: return DarkOrange;
                case DARK_GREEN: return DarkGreen;
                case LIGHT_BROWN: return LightBrown;
                case LIGHT_GREEN: return LightGreen;
                case LIGHT_ORANGE: return LightOrange;
                case LIGHT_OLIVE: return LightOlive;
                case LIGHT_INDIGO: return LightIndigo;
                default: return VeltatecLight; // Default
            }
        }
    }
}
