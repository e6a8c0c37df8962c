/*
 * Asks for one user by UserId under USER_GET; the base constructors supply RequestId and Key.
 */
namespace Veltatec.Common.Model.Messages
{
	public class GetUserRequest : BaseRequest
	{
		public GetUserRequest()
			: base()
		{

		}

		public GetUserRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.USER_GET;
			}
		}

		public string UserId { get; set; }
	}
}
