/*
 * Signs the user in with the email and password held in a StartContext. Local validation runs
 * first, and then UserManager.SignIn runs inside a background task. On success the frame's back
 * stack is cleared and MainPage opens; any error status is shown as a message.
 */
using System;
using Windows.System;
using Windows.UI.Xaml.Input;
using Veltatec.Business;
using Veltatec.Common;
using Veltatec.Common.Model.Enums;
using Veltatec.Business.ViewModel;

namespace Veltatec.Pages
{
    public sealed partial class SigninPage : VeltatecPage
    {
        private StartContext _startContext;
    
        public SigninPage()
        {
            InitializeComponent();
            InitializeModel(_startContext = new StartContext(false), true);
        }

        private void OnForgetPassword(object sender, TappedRoutedEventArgs e)
        {
            // Opens the password reset page with the system launcher; the returned operation is
            // not awaited.
            Launcher.LaunchUriAsync(new Uri("https://accounts.example/forgetpassword"));
        }

        private async void OnSignin(object sender, TappedRoutedEventArgs e)
        {
           OperationStatus status = _startContext.Validate();

            if (status.HasErrors)
            {
                await status.ShowMessageAsync();
            }
            else
            {
                OperationStatus signinStatus = null;
                await RunTask(() => { signinStatus = UserManager.SignIn(_startContext.Email, _startContext.Password); }, SIGNIN);
                // A null status, from a delegate that never assigned it, becomes an UnknownError
                // failure so the user still sees a message.
                HandleOperation(signinStatus ?? new OperationStatus(true, MessageCodes.UnknownError, true));
            }

        }

        private async void HandleOperation(OperationStatus status)
        {
            if (!status.HasErrors)
            {
                // Clearing the back stack keeps Back on MainPage from returning to sign-in.
                Frame.BackStack.Clear();
                Navigate(typeof(MainPage));
            }
            else
                await status.ShowMessageAsync();
        }
    }
}
