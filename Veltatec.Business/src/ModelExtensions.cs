/*
 * Merges backend data into lists of view models. Each data type has three operations. A
 * single-item AddOrUpdate matches on Id for accounts and stories, or on Key for account types, and
 * either updates the matching model or appends a model converted from the data. A list overload
 * applies that to each item. Sync runs the merge and then removes models whose identity is missing
 * from the incoming list. Null input leaves the list untouched.
 */
using System.Collections.Generic;
using System.Linq;
using Veltatec.Business.ViewModel;
using Veltatec.Common.Model;

namespace Veltatec.Business
{
    public static class ModelExtensions
    {
        /// <summary>
        /// Matches by Id and replaces the wrapped data in place, keeping the existing model
        /// instance, whose shown name and privacy level follow the new data; null input is ignored.
        /// </summary>
        public static void AddOrUpdate(this List<AccountModel> models, Account account)
        {
            if (account != null)
            {
                // If several models share the Id, only the first match is updated.
                var accountModel = models.FirstOrDefault(a => a.Data.Id == account.Id);
                if (accountModel != null)
                {
                    accountModel.Data = account;
                    accountModel.Name = account.Name;
                    accountModel.SelectedPrivacyLevel = account.SelectedPrivacyLevel;
                    // Refresh is raised only for the two copied properties; other changes reached
                    // through Data are not announced here.
                    accountModel.Refresh(nameof(AccountModel.Name));
                    accountModel.Refresh(nameof(AccountModel.SelectedPrivacyLevel));
                }
                else
                {
                    // Relies on a conversion from Account to AccountModel.
                    models.Add(account);
                }
            }
        }

        public static void AddOrUpdate(this List<AccountModel> models, List<Account> accounts)
        {
            if (accounts != null)
            {
                foreach (var account in accounts)
                {
                    models.AddOrUpdate(account);
                }
            }
        }

        public static void Sync(this List<AccountModel> models, List<Account> accounts)
        {
            if (accounts != null)
            {
                models.AddOrUpdate(accounts);
                // Example: models with Ids 1, 2 and 3 and accounts with Ids 2 and 4 become 1, 2, 3
                // and 4 after the merge, then 2 and 4 after removal. An empty list removes every
                // model, unlike null, which removes none.
                models.RemoveAll(m => accounts.All(a => a.Id != m.Data.Id));
            }
        }

        public static void AddOrUpdate(this List<AccountTypeModel> models, AccountType accountType)
        {
            if (accountType != null)
            {
                var accountTypeModel = models.FirstOrDefault(a => a.Data.Key == accountType.Key);
                if (accountTypeModel != null)
                {
                    // Unlike the account overload, this replaces only Data and raises no refresh.
                    accountTypeModel.Data = accountType;
                }
                else
                {
                    models.Add(accountType);
                }
            }
        }

        public static void AddOrUpdate(this List<AccountTypeModel> models, List<AccountType> accountTypes)
        {
            if (accountTypes != null)
            {
                foreach (var accountType in accountTypes)
                {
                    models.AddOrUpdate(accountType);
                }
            }
        }

        public static void Sync(this List<AccountTypeModel> models, List<AccountType> accountTypes)
        {
            if (accountTypes != null)
            {
                models.AddOrUpdate(accountTypes);
                models.RemoveAll(m => accountTypes.All(a => a.Key != m.Data.Key));
            }
        }

        public static void AddOrUpdate(this List<StoryModel> models, Story story)
        {
            if (story != null)
            {
                var storyModel = models.FirstOrDefault(s => s.Data.Id == story.Id);
                if (storyModel != null)
                {
                    storyModel.Data = story;
                    // Both updated and newly added stories are marked IsNew.
                    storyModel.IsNew = true;
                }
                else
                {
                    // The cast relies on a conversion from Story to StoryModel.
                    var newStoryModel = (StoryModel)story;
                    newStoryModel.IsNew = true;
                    models.Add(newStoryModel);
                }
            }
        }

        public static void AddOrUpdate(this List<StoryModel> models, List<Story> stories)
        {
            if (stories != null)
            {
                foreach (var story in stories)
                {
                    models.AddOrUpdate(story);
                }
            }
        }

        public static void Sync(this List<StoryModel> models, List<Story> stories)
        {
            if (stories != null)
            {
                models.AddOrUpdate(stories);
                models.RemoveAll(m => stories.All(s => s.Id != m.Data.Id));
            }
        }
    }
}
