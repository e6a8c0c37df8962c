// The replacement service's state: users, devices, linked accounts and stories, kept in memory
// for the run, and the catalogue of plans, account types and places read from catalogue.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Veltatec.Common.Model;

namespace Veltatec.Service
{
    public class Catalogue
    {
        public Subscription FreePlan { get; set; }
        public List<AccountType> AccountTypes { get; set; }
        public List<Place> Places { get; set; }

        public static Catalogue Load() => JsonConvert.DeserializeObject<Catalogue>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "catalogue.json")));
    }

    public class LinkedAccount
    {
        public Account Account { get; set; }
        public bool IsHidden { get; set; }
    }

    public class UserRecord
    {
        public User User { get; set; }
        public string Password { get; set; }
        public Subscription Subscription { get; set; }
        public HashSet<string> Devices { get; } = new HashSet<string>();
        public List<LinkedAccount> Accounts { get; } = new List<LinkedAccount>();
        public List<Story> Stories { get; } = new List<Story>();

        public List<Account> VisibleAccounts => Accounts.Where(a => !a.IsHidden).Select(a => a.Account).ToList();
    }

    public class Store
    {
        public Catalogue Catalogue { get; } = Catalogue.Load();
        public Dictionary<string, UserRecord> Users { get; } = new Dictionary<string, UserRecord>();
        public HashSet<string> Devices { get; } = new HashSet<string>();
        public List<string> ErrorReports { get; } = new List<string>();

        public static string NewId() => Guid.NewGuid().ToString("N");

        public UserRecord FindByEmail(string email) => Users.Values.FirstOrDefault(u => string.Equals(u.User.Email, email, StringComparison.OrdinalIgnoreCase));

        public string IssueDevice(UserRecord user)
        {
            var token = NewId();
            Devices.Add(token);
            user?.Devices.Add(token);
            return token;
        }

        /// <summary>
        /// The account types whose sub types the plan's tier reaches.
        /// </summary>
        public List<AccountType> TypesFor(Subscription plan) => Catalogue.AccountTypes.Where(t => t.SubTypes.Any(s => s.Tier <= plan.Tier)).ToList();

        /// <summary>
        /// A new account of the given type, with the abilities and limits of its first sub type
        /// that the plan reaches; null for a type the plan doesn't offer.
        /// </summary>
        public Account Link(UserRecord user, string type)
        {
            var accountType = TypesFor(user.Subscription).FirstOrDefault(t => t.Key == type);
            if (accountType == null)
                return null;
            var subType = accountType.SubTypes.First(s => s.Tier <= user.Subscription.Tier);
            var account = new Account
            {
                Id = NewId(),
                Type = type,
                SubType = subType.Name,
                Name = $"{user.User.Name} {user.Accounts.Count(a => a.Account.Type == type) + 1}",
                SelectedPrivacyLevel = accountType.DefaultPrivacyLevel,
                CanShare = subType.Text,
                CanCheckin = subType.Checkin,
                CanUploadImages = subType.ImageUpload,
                CanUploadFiles = subType.FileUpload,
                CanBrowse = subType.Browse,
                MaxTextLength = subType.MaxTextLength < 0 ? (int?)null : subType.MaxTextLength,
                ImageTextLength = subType.ImageTextLength,
                Fields = new List<Field>()
            };
            user.Accounts.Add(new LinkedAccount { Account = account });
            return account;
        }

        /// <summary>
        /// Metres between two coordinates on the earth's surface (haversine).
        /// </summary>
        public static double Distance(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            double Radians(double degrees) => degrees * Math.PI / 180;
            var dLat = Radians(latitude2 - latitude1);
            var dLon = Radians(longitude2 - longitude1);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(Radians(latitude1)) * Math.Cos(Radians(latitude2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 6371000 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }
    }
}
