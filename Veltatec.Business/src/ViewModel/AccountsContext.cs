/*
 * View model for an accounts list: all accounts from DefaultShareContext, account types from the
 * basic settings sorted by name, and whether any accounts exist. Each property reads its source
 * again on every get.
 */
using System.Collections.Generic;
using System.Linq;

namespace Veltatec.Business.ViewModel
{
    public class AccountsContext : DefaultContext
    {
        #region PROPERTIES
        public IEnumerable<AccountModel> Accounts { get { return DefaultShareContext.AllAccounts; } }

        public IEnumerable<AccountTypeModel> AccountTypes { get { return SettingsManager.Basic.AccountTypes.OrderBy(a => a.Name); } }

        public bool HasAccounts { get { return Accounts.Any(); } }
        #endregion

        #region CONSTRUCTORS 

        public AccountsContext()
        {
        }
        #endregion
    }
}
