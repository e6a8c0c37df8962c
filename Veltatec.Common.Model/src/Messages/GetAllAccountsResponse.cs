/*
 * Returns an Account list alongside BaseResponse's status fields.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class GetAllAccountsResponse : BaseResponse
	{
		public List<Account> Accounts { get; set; }
	}
}
