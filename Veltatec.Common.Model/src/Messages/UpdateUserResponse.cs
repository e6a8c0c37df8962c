/*
 * Returns IsCompleted with the user, accounts, both AccountType lists and the subscription, the
 * same set GetUserResponse carries.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class UpdateUserResponse : BaseResponse
	{
		public bool IsCompleted { get; set; }

		public User User { get; set; }

		public List<Account> Accounts { get; set; }

		public List<AccountType> AccountTypes { get; set; }

		public List<AccountType> AllAccountTypes { get; set; }

		public Subscription Subscription { get; set; }
	}
}
