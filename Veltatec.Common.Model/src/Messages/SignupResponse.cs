/*
 * Returns the user, accounts, both account type lists, subscription and a DeviceToken, matching
 * SignInResponse except that it has no Stories.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class SignupResponse : BaseResponse
	{
		public User User { get; set; }

		public List<AccountType> AccountTypes { get; set; }

		public List<AccountType> AllAccountTypes { get; set; }

		public List<Account> Accounts { get; set; }

		public Subscription Subscription { get; set; }

		public string DeviceToken { get; set; }
	}
}
