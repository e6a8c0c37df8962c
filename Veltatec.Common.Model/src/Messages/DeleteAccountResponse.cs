/*
 * Returns an Accounts list alongside BaseResponse's status fields.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class DeleteAccountResponse : BaseResponse
	{
		public List<Account> Accounts { get; set; }
	}
}
