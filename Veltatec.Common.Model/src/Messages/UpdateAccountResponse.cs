/*
 * Returns an IsCompleted flag and the Accounts list with the base status fields.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class UpdateAccountResponse : BaseResponse
	{
		public bool IsCompleted { get; set; }

		public List<Account> Accounts { get; set; }
	}
}
