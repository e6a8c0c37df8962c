using System.Linq;
using Veltatec.Common.Model;

namespace Veltatec.Business.ViewModel
{
    /// <summary>
    /// Wraps the given account in an AccountModel for binding.
    /// </summary>
    public class AccountContext : DefaultContext
    {
        public AccountContext(Account account)
        {
            this.Account = new AccountModel(account);
        }

        #region PROPERTIES
        public AccountModel Account { get; set; }
        #endregion

        /// <summary>
        /// Reloads the account from the stored accounts by its id and tells the bindings.
        /// </summary>
        public override void Refresh()
        {
            var account = SettingsManager.User.Accounts.FirstOrDefault(a => a.Data.Id == Account.Data.Id);
            if (account != null)
                Account = new AccountModel(account.Data);
            FirePropertyChanged(nameof(Account));
        }
    }
}
