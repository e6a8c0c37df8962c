/*
 * Shows a modal message dialog, with an optional title, and completes when the user dismisses it.
 */
using System;
using System.Threading.Tasks;
using Windows.UI.Popups;

namespace Veltatec.Business.Helpers
{
    public static class MessageHelper
    {
        public static async Task Show(string content)
        {
            await new MessageDialog(content).ShowAsync();
        }

        public static async Task Show(string content, string title)
        {
            await new MessageDialog(content, title).ShowAsync();
        }
    }
}
