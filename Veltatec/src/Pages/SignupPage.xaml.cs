/*
 * Checks the sign-up form held in a StartContext and asks the user to confirm the entered email.
 * Only after confirmation does it run UserManager.Signup through RunTask. HandleOperation then
 * either moves to MainPage or shows the returned status messages. The constructor creates one
 * context, and every handler shares it.
 */
using Veltatec.Business;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using System;
using System.Net.Http;
using Windows.System;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;

namespace Veltatec.Pages
{
    public sealed partial class SignupPage : VeltatecPage
    {
        private StartContext _context;

        public SignupPage()
        {
            InitializeComponent();
            
            // Assigning _context inside the call makes the field and the page model the same
            // instance, so handlers read what the form edits.
            InitializeModel(_context = new StartContext(true));
        }

        private void OnPrivacyPolicy(object sender, TappedRoutedEventArgs e)
        {
            Launcher.LaunchUriAsync(new Uri("https://product.example/privacy"));
        }

        private async void OnSignup(object sender, TappedRoutedEventArgs e)
        {
            var status = _context.Validate();

            if (!status.HasErrors)
            {
                MessageDialog msg = new MessageDialog(string.Format(ResourceHelper.Messages.GetString("SignupEmailConfirmation"), _context.Email));
                // Only Yes has a callback, so Cancel just closes the dialog and nothing is sent.
                msg.Commands.Add(new UICommand("Yes", OnSignupConfirmed));
                msg.Commands.Add(new UICommand("Cancel"));
                await msg.ShowAsync();
            }
            else
                await status.ShowMessageAsync();

        }

        private async void OnSignupConfirmed(IUICommand command)
        {
            OperationStatus signupStatus = null;

            await RunTask(() =>
            {
                signupStatus = UserManager.Signup(_context.Name, _context.Email, _context.Password);
            }, SIGNUP);

            HandleOperation(signupStatus);
        }

        private async void HandleOperation(OperationStatus status)
        {
            if (!status.HasErrors)
            {
                // Clearing the back stack first stops back navigation from returning to pages seen
                // before sign-up.
                Frame.BackStack.Clear();

                Navigate(typeof(MainPage), null, false);
            }
            else
                await status.ShowMessageAsync();
        }
    }
}
