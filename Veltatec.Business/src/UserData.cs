/*
 * Persisted user state, made up of the profile, linked accounts and subscription, which
 * SettingsManager stores as JSON.
 */
using Newtonsoft.Json;
using Veltatec.Business.ViewModel;
using Veltatec.Common.Model;
using System.Collections.Generic;

namespace Veltatec.Business
{
    public class UserData
    {
        public User Info { get; set; }
        public List<AccountModel> Accounts { get; set; }
        
        public Subscription Subscription { get; set; }

        /// <summary>
        /// Excluded from JSON. Each read builds a new instance whose members are all non-null, so
        /// callers can sync Accounts without a null check.
        /// </summary>
        [JsonIgnore]
        public static UserData Default
        {
            get
            {
                return new UserData
                {
                    Info = new User(),
                    Subscription = new Subscription(),
                    Accounts = new List<AccountModel>()
                };
            }
        }
    }
}
