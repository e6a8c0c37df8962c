/*
 * Holds the account-type lists and the device id. Default is kept out of JSON and gives a fresh
 * instance with non-null lists.
 */
using Newtonsoft.Json;
using Veltatec.Business.ViewModel;
using System.Collections.Generic;

namespace Veltatec.Business
{
    public class BasicData
    {
        public List<AccountTypeModel> AccountTypes { get; set; }

        public List<AccountTypeModel> AllAccountTypes { get; set; }

        public string DeviceId { get; set; }

        [JsonIgnore]
        public static BasicData Default
        {
            get
            {
                // A new instance is built on each read, so callers never share the default lists.
                return new BasicData
                {
                    AccountTypes = new List<AccountTypeModel>(),
                    AllAccountTypes = new List<AccountTypeModel>(),
                    DeviceId = "",
                };
            }
        }
    }
}
