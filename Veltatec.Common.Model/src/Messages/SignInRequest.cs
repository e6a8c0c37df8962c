/*
 * Signs in with Email and Password under USER_SIGNIN. DeviceInfo here is a separate value from the
 * DeviceLog the base constructor may fill.
 */
namespace Veltatec.Common.Model.Messages
{
	public class SignInRequest : BaseRequest
	{
		public SignInRequest()
			: base()
		{

		}

		public SignInRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.USER_SIGNIN;
			}
		}

		public string Email { get; set; }

		public string Password { get; set; }

		public DeviceInfo DeviceInfo { get; set; }
	}
}
