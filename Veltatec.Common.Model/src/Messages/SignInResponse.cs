/*
 * Returns the user, accounts, both account type lists, subscription, stories and a DeviceToken in
 * one reply, a superset of the fields in GetUserResponse.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class SignInResponse : BaseResponse
	{
		public User User { get; set; }

		public List<Account> Accounts { get; set; }

		public List<AccountType> AccountTypes { get; set; }

		public List<AccountType> AllAccountTypes { get; set; }

		public Subscription Subscription { get; set; }

		public List<Story> Stories { get; set; }

		public string DeviceToken { get; set; }
	}
}
