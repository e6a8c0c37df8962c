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
    }
}
