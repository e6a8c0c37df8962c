/*
 * Carries no fields of its own; the USER_SIGNOUT name plus the base RequestId and Key make up the
 * message.
 */
namespace Veltatec.Common.Model.Messages
{
	public class SignoutRequest : BaseRequest
	{
		public SignoutRequest()
			: base()
		{

		}

		public SignoutRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.USER_SIGNOUT;
			}
		}
	}
}
