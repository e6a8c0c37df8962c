/*
 * Connects external social accounts through an embedded web page and keeps the signed-in user's
 * local account list in step with the server. Connect hooks the page's NavigationCompleted event,
 * opens the connect page for the given type, and watches redirects until a result page reports an
 * error code or a token. On a token it calls GetAllAccounts. The other methods each post a request
 * built from SettingsManager.GetDeviceLog, fold a successful response into
 * SettingsManager.User.Accounts, save settings, and return an OperationStatus, falling back to
 * UnknownError when no response arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;
using Windows.UI.Xaml.Controls;
using Veltatec.Common.Model.Messages;

namespace Veltatec.Business
{
    public static class AccountManager
    {
        public static void Connect(string type, IWebAccess page)
        {
            if (page != null)
            {
                // The handler is attached before the first Navigate so no completed navigation is
                // missed. It then runs for every later navigation of this page, and the caller
                // learns the result only through page.OnCompleted.
                page.NavigationCompleted += async (sender, uri) =>
                {
                    if (type == Constants.AccountTypes.VK && uri.AbsoluteUri.StartsWith("https://oauth.vk.com/blank.html"))
                    {
                        // VK returns to its blank page with the authorization data appended.
                        // Removing that page address and the one separator character after it
                        // leaves the raw parameters, which are replayed as the query string of the
                        // portal callback for this account type, together with the user id.
                        var response = uri.AbsoluteUri.Replace("https://oauth.vk.com/blank.html", "").Substring(1);
                        page.Navigate(new Uri(string.Format("{0}?{1}", string.Format("https://share-portal.example/{0}/callback", type), response)), SettingsManager.User.Info.Id);
                    }
                    else if (uri.AbsoluteUri.StartsWith("https://share-portal.example/app"))
                    {
                        if (uri.Query.Contains("Error"))
                        {
                            int error;

                            // Reads the number after the last "Error" plus one separator
                            // character. For example, query "?Error=5" gives index 1 and start
                            // 1+5+1=7, so the text is "5" and code 5 is reported; any non-numeric
                            // tail falls back to UnknownError.
                            if (int.TryParse(uri.Query.Substring(uri.Query.LastIndexOf("Error", StringComparison.OrdinalIgnoreCase) + "Error".Length + 1), out error))
                                page.OnCompleted(new OperationStatus(true, (MessageCodes)error, true));
                            else
                                page.OnCompleted(new OperationStatus(true, MessageCodes.UnknownError, true));
                        }
                        else if (uri.Query.Contains("Token"))
                        {
                            // A token means the server reports the account as linked, so the full
                            // list is fetched again; passing a null status to OnCompleted signals
                            // success.
                            var status = GetAllAccounts();

                            if (!status.HasErrors)
                                page.OnCompleted(null);
                            else
                                page.OnCompleted(status);
                        }
                        else
                            page.OnCompleted(new OperationStatus(true, MessageCodes.UnknownError, true));
                    }
                };

                page.Navigate(new Uri(string.Format("https://share-portal.example/{0}/connect", type)), SettingsManager.User.Info.Id);
            }
        }

        public static OperationStatus GetAccounts(string accountIds)
        {
            // Splits a comma-separated id string: an empty string yields one empty id, and a null
            // string throws.
            return GetAccounts(accountIds.Split(new char[] { ',' }).ToList());
        }

        public static OperationStatus GetAccounts(List<string> accountIds)
        {
            var request = new GetAccountsRequest(SettingsManager.GetDeviceLog)
            {
                AccountIds = accountIds
            };


            var response = APIHelper.Post<GetAccountsRequest, GetAccountsResponse>("https://api.share-portal.example/accounts/get", request, true);

            if (response != null)
            {
                if (!response.HasErrors && response.Accounts != null)
                {
                    // Only the returned accounts are merged with AddOrUpdate, rather than handed
                    // to Sync as in the other methods. Settings are saved only when the response
                    // has no errors and carries accounts.
                    SettingsManager.User.Accounts.AddOrUpdate(response.Accounts);
                    SettingsManager.Save(false);
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.UnknownError, true);
        }

        public static OperationStatus GetAllAccounts()
        {
            var request = new GetAllAccountsRequest(SettingsManager.GetDeviceLog);

            var response = APIHelper.Post<GetAllAccountsRequest, GetAllAccountsResponse>("https://api.share-portal.example/accounts/getall", request, true);

            if (response != null)
            {
                if (!response.HasErrors)
                {
                    // Unlike GetAccounts, this hands the whole returned list to Sync, as Delete
                    // and Save also do.
                    SettingsManager.User.Accounts.Sync(response.Accounts);
                    SettingsManager.Save(false);
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.UnknownError, true);
        }

        public static OperationStatus Delete(string accountId, bool isPermenantDelete = true)
        {
            var request = new DeleteAccountRequest(SettingsManager.GetDeviceLog)
                {
                    AccountId = accountId,
                    IsPermenantDelete = isPermenantDelete
                };


            var response = APIHelper.Post<DeleteAccountRequest, DeleteAccountResponse>("https://api.share-portal.example/accounts/delete", request, true);

            if (response != null)
            {
                if (!response.HasErrors)
                {
                    // The delete response carries an account list, which is synced locally before
                    // the status is returned.
                    SettingsManager.User.Accounts.Sync(response.Accounts);
                    SettingsManager.Save(false);
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.UnknownError, true);
        }

        /// <summary>
        /// Sends the new name and privacy level; the returned account list is synced and saved the
        /// same way as after Delete.
        /// </summary>
        public static OperationStatus Save(string accountId, string name, string privacyLevel)
        {
            var request = new UpdateAccountRequest(SettingsManager.GetDeviceLog)
            {
                AccountId = accountId,
                Name = name,
                PrivacyLevel = privacyLevel
            };


            var response = APIHelper.Post<UpdateAccountRequest, UpdateAccountResponse>("https://api.share-portal.example/accounts/update", request, true);

            if (response != null)
            {
                if (!response.HasErrors)
                {
                    SettingsManager.User.Accounts.Sync(response.Accounts);
                    SettingsManager.Save(false);
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.UnknownError, true);
        }
    }
}
