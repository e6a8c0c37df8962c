/*
 * Has no fields of its own; only its ACCOUNT_GET_ALL operation name sets it apart from other
 * requests.
 */
namespace Veltatec.Common.Model.Messages
{
	public class GetAllAccountsRequest : BaseRequest
	{
		public GetAllAccountsRequest()
			: base()
		{

		}

		public GetAllAccountsRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.ACCOUNT_GET_ALL;
			}
		}
	}
}
