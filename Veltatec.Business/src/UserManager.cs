/*
 * Wraps the user endpoints for sign-up, sign-in, profile fetch and update, and sign-out, and also
 * obtains a push channel. Sign-up and sign-in store the device token and set the initialized flag;
 * sign-in also seeds the story cache with the stories it returns. Get and Update refresh only
 * user, subscription and account data. Sign-out posts on a background task that nobody waits for.
 */
using Newtonsoft.Json;
using Veltatec.Business;
using Veltatec.Common;
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;
using Veltatec.Common.Model.Messages;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Windows.Networking.PushNotifications;
using Windows.Storage;
using System.Net.NetworkInformation;

namespace Veltatec.Business
{
    /// <summary>
    /// Each call posts a request and, on success, copies the user, subscription, accounts and
    /// account types into settings before saving. A null response maps to NetworkNotAvailable.
    /// </summary>
    public static class UserManager
    {
        public static OperationStatus Signup(string name, string email, string password)
        {
            // Waits for the channel, so GetDeviceInfo below reads its URI.
            GetPushNotificationUrl().Wait();
            var request = new SignupRequest(SettingsManager.GetDeviceLog)
            {
                Name = name,
                Email = email,
                Password = HashingHelper.Hash(password),
                DeviceInfo = SettingsManager.GetDeviceInfo()
            };

            
            var response = APIHelper.Post<SignupRequest, SignupResponse>("https://api.storyshare.example/users/signup", request, true);
            
            // A non-null response with errors still returns its status, but settings are left
            // untouched.
            if (response != null)
            {
                if (!response.HasErrors)
                {
                    SettingsManager.User.Info = response.User;
                    SettingsManager.User.Subscription = response.Subscription;
                    // Sync and AddOrUpdate work on the cached lists, so the User and Basic getters
                    // load any stored data first if needed.
                    SettingsManager.User.Accounts.Sync(response.Accounts);
                    SettingsManager.Basic.AccountTypes.Sync(response.AccountTypes);
                    SettingsManager.Basic.AllAccountTypes.AddOrUpdate(response.AllAccountTypes);
                    SettingsManager.Basic.DeviceId = response.DeviceToken;
                    // Together with the device token above, this meets the flag and device-id
                    // conditions of SettingsManager.IsAppInitialized.
                    SettingsManager.General.IsAppInitialized = true;
                    SettingsManager.Save();
                }

                return new OperationStatus(response);
            }
            
            return new OperationStatus(true, MessageCodes.NetworkNotAvailable);

        }

        public static OperationStatus SignIn(string email, string password)
        {
            GetPushNotificationUrl().Wait();
            var request = new SignInRequest(SettingsManager.GetDeviceLog)
            {
                Email = email,
                Password = HashingHelper.Hash(password),
                DeviceInfo = SettingsManager.GetDeviceInfo()
            };

            var response = APIHelper.Post<SignInRequest, SignInResponse>("https://api.storyshare.example/users/signin", request, true);

            if (response != null)
            {
                if (!response.HasErrors)
                {
                    SettingsManager.User.Info = response.User;
                    SettingsManager.User.Subscription = response.Subscription;
                    SettingsManager.User.Accounts.Sync(response.Accounts);
                    SettingsManager.Basic.AccountTypes.Sync(response.AccountTypes);
                    SettingsManager.Basic.AllAccountTypes.AddOrUpdate(response.AllAccountTypes);
                    // Only sign-in receives stories, and they are added to the cached StoryCache
                    // before the single Save commits everything.
                    SettingsManager.StoryCache.Add(response.Stories, true);
                    SettingsManager.Basic.DeviceId = response.DeviceToken;
                    SettingsManager.General.IsAppInitialized = true;
                    SettingsManager.Save();
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.NetworkNotAvailable);

        }

        public static OperationStatus Get(string userId)
        {
            // There is no channel wait here, and the device id and initialized flag are left as
            // they are.
            var request = new GetUserRequest(SettingsManager.GetDeviceLog)
            {
                UserId = userId
            };

            var response = APIHelper.Post<GetUserRequest, GetUserResponse>("https://api.storyshare.example/users/get", request, true);

            if (response != null)
            {
                if (!response.HasErrors)
                {
                    SettingsManager.User.Info = response.User;
                    SettingsManager.User.Subscription = response.Subscription;
                    SettingsManager.User.Accounts.Sync(response.Accounts);
                    SettingsManager.Basic.AccountTypes.Sync(response.AccountTypes);
                    SettingsManager.Basic.AllAccountTypes.AddOrUpdate(response.AllAccountTypes);
                    SettingsManager.Save();
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.NetworkNotAvailable);

        }

        public static OperationStatus Update(string name, string email, string country, string phone, bool? isMale)
        {
            var request = new UpdateUserRequest(SettingsManager.GetDeviceLog)
            {
                UserId = SettingsManager.User.Info.Id,
                Name = name,
                Email = email,
                Country = country,
                Phone = phone,
                IsMale = isMale
            };

            var response = APIHelper.Post<UpdateUserRequest, UpdateUserResponse>("https://api.storyshare.example/users/update", request, true);

            if (response != null)
            {
                if (!response.HasErrors)
                {
                    SettingsManager.User.Info = response.User;
                    SettingsManager.User.Subscription = response.Subscription;
                    SettingsManager.User.Accounts.Sync(response.Accounts);
                    SettingsManager.Basic.AccountTypes.Sync(response.AccountTypes);
                    SettingsManager.Basic.AllAccountTypes.AddOrUpdate(response.AllAccountTypes);
                    SettingsManager.Save();
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.NetworkNotAvailable);

        }

        public async static Task GetPushNotificationUrl()
        {
            try
            {
                // The request is skipped when offline or when a URL is already stored, so later
                // sign-ins reuse the first channel. Sign-out clears the URL, so the next sign-in
                // asks again.
                if (NetworkInterface.GetIsNetworkAvailable() && String.IsNullOrEmpty(SettingsManager.General.PushNotificationUrl))
                {
                    var channel = await PushNotificationChannelManager.CreatePushNotificationChannelForApplicationAsync();
                    if (channel != null)
                    {
                        // Only the general container is written, so the URI is persisted even
                        // though the full Save has not run yet.
                        SettingsManager.General.PushNotificationUrl = channel.Uri;
                        SettingsManager.SaveGeneralSettings();
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged, so sign-up and sign-in go ahead with an empty push
                // URL.
                LogHelper.Error(ex);
            }
        }

        public static void Signout(){
            // The id is read now, before SignOut resets User, and captured by the task so the post
            // still identifies the user being signed out.
            var userToken = SettingsManager.User.Info.Id;
            var request = new SignoutRequest(SettingsManager.GetDeviceLog);
            // The task is started and never awaited, so sign-out does not wait on the network and
            // the caller does not see the result or any exception.
            Task signoutTask = new Task(() => APIHelper.Post<SignoutRequest, SignoutResponse>("https://api.storyshare.example/users/signout", request, true, userToken)); 
            signoutTask.Start();
        }

    }
}
