/*
 * Builds a dark theme of near-white text on near-black backgrounds with dark element and
 * application themes; the second constructor adds the highlight and highlight-text colours on top.
 */
using Windows.UI;
using Windows.UI.Xaml;

namespace Veltatec.Common.Utilities.Themes
{
    public class DarkTheme : Theme
    {
        public DarkTheme() : base()
        {
            this[ThemeOptions.TEXT] = Color.FromArgb(255, 250, 250, 250);
            this[ThemeOptions.ALT_TEXT] = Color.FromArgb(255, 200, 200, 200);
            this[ThemeOptions.BACK] = Color.FromArgb(255, 20, 20, 20);
            this[ThemeOptions.ALT_BACK] = Color.FromArgb(255, 60, 60, 60);
            this[ThemeOptions.SPECIAL_BACK] = Color.FromArgb(255, 0, 0, 0);
            ElementTheme = ElementTheme.Dark;
            ApplicationTheme = ApplicationTheme.Dark;
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the base colours are set before the
        /// highlight pair, which that constructor does not set.
        /// </summary>
        public DarkTheme(Color highlight, Color highlightText) : this()
        {
            this[ThemeOptions.HIGHLIGHT] = highlight;
            this[ThemeOptions.HIGHLIGHT_TEXT] = highlightText;
        }
    }
}
