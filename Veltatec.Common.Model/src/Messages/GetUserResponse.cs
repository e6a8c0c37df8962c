/*
 * Returns the user, Accounts, both AccountType lists and the Subscription, the same fields that
 * also appear in SignupResponse and UpdateUserResponse.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class GetUserResponse : BaseResponse
	{
		public User User { get; set; }

		public List<Account> Accounts { get; set; }

		public List<AccountType> AccountTypes { get; set; }

		public List<AccountType> AllAccountTypes { get; set; }

		public Subscription Subscription { get; set; }
	}
}
