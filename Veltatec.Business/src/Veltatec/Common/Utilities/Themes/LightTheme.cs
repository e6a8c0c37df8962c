/*
 * Builds a light theme of near-black text on near-white backgrounds with light element and
 * application themes; the second constructor adds the highlight and highlight-text colours on top.
 */
using Windows.UI;
using Windows.UI.Xaml;

namespace Veltatec.Common.Utilities.Themes
{
    public class LightTheme : Theme
    {
        public LightTheme() : base()
        {
            this[ThemeOptions.TEXT] = Color.FromArgb(255, 20, 20, 20);
            this[ThemeOptions.ALT_TEXT] = Color.FromArgb(255, 160, 160, 160);
            this[ThemeOptions.BACK] = Color.FromArgb(255, 240, 240, 240);
            this[ThemeOptions.ALT_BACK] = Color.FromArgb(255, 225, 225, 225);
            this[ThemeOptions.SPECIAL_BACK] = Color.FromArgb(255, 255, 255, 255);
            ElementTheme = ElementTheme.Light;
            ApplicationTheme = ApplicationTheme.Light;
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the base colours are set before the
        /// highlight pair, which that constructor does not set.
        /// </summary>
        public LightTheme(Color highlight, Color highlightText) : this()
        {
            this[ThemeOptions.HIGHLIGHT] = highlight;
            this[ThemeOptions.HIGHLIGHT_TEXT] = highlightText;
        }
    }
}
