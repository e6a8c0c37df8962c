/*
 * Holds the returned Account list with the base status fields.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class GetAccountsResponse : BaseResponse
	{
		public List<Account> Accounts { get; set; }
	}
}
