/*
 * Asks for the accounts whose ids appear in AccountIds, under the ACCOUNT_GET operation name.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class GetAccountsRequest : BaseRequest
	{
		public GetAccountsRequest()
			: base()
		{

		}

		public GetAccountsRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.ACCOUNT_GET;
			}
		}

		public List<string> AccountIds { get; set; }
	}
}
