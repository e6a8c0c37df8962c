/*
 * Edits settings held in a SettingsContext and saves them in a background task, then shows the
 * resulting status message. A Back press with unsaved changes is stopped once by a Yes/No dialog.
 * Yes saves and leaves only on success; No leaves and drops the edits. The _isChecked flag joins
 * the two paths, so the prompt appears once unless a save-and-close fails.
 */
using System;
using Windows.Phone.UI.Input;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Navigation;
using Veltatec.Business;
using Veltatec.Common;
using Veltatec.Business.ViewModel;


namespace Veltatec.Pages
{
    public sealed partial class SettingsPage : VeltatecPage
    {
        private readonly SettingsContext _settingsContext;

        public SettingsPage()
        {
            InitializeComponent();
            InitializeModel(_settingsContext = new SettingsContext(), true);
        }

        /// <summary>
        /// True once the pending-changes prompt has been shown; while it is true, Back skips the
        /// prompt and uses the base handling.
        /// </summary>
        private bool _isChecked;

        private void OnSaveSettings(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            NavigationHelper.GoBack();
        }

        private async void Save(bool closeAfterSave = false)
        {

            try
            {
                OperationStatus status = null;
                // status is set inside the delegate and stays null if it is never assigned, and
                // then no message is shown.
                await RunTask(() => { status = _settingsContext.Save(); }, SAVE);

                if (status != null)
                    await status.ShowMessageAsync();

                // A failed save keeps the page and its edits, and the next Back press prompts
                // again.
                if (closeAfterSave && status != null && status.HasErrors)
                    _isChecked = false;
                else if (closeAfterSave)
                    NavigationHelper.GoBack();
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the page stays open and no navigation happens.
                LogHelper.Error(ex);
            }
        }

        protected override async void OnBackPressed(object sender, BackPressedEventArgs e)
        {
            if (!_isChecked && _settingsContext.IsChanged)
            {
                // Marks Back as handled so the page stays until the user answers.
                e.Handled = true;

                MessageDialog myMessageBox = new MessageDialog(
                  ResourceHelper.Messages.GetString("Settings_PendingChangesContent"),
                  ResourceHelper.Messages.GetString("Settings_PendingChangesTitle"));

                myMessageBox.Commands.Clear();
                // Saving with closeAfterSave leaves the page after the result message has been
                // shown, and only when the save succeeded.
                myMessageBox.Commands.Add(new UICommand("Yes", command => Save(true)));
                myMessageBox.Commands.Add(new UICommand("No", command => NavigationHelper.GoBack()));

                myMessageBox.DefaultCommandIndex = 0;
                // Dismissing the dialog counts as No, which leaves without saving.
                myMessageBox.CancelCommandIndex = 1;

                // Set before the dialog opens, so any later Back press bypasses the prompt.
                _isChecked = true;

                await myMessageBox.ShowAsync();

            }
            else
            {
                base.OnBackPressed(sender, e);
            }
        }
    }
}
