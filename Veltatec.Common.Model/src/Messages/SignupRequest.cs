/*
 * Registers a user with Name, Email and Password under USER_SIGNUP. DeviceInfo and the
 * MigrationInfo string travel with it, and nothing here validates any of them.
 */
namespace Veltatec.Common.Model.Messages
{
	public class SignupRequest : BaseRequest
	{
		public SignupRequest()
			: base()
		{

		}

		public SignupRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.USER_SIGNUP;
			}
		}

		public string Name { get; set; }

		public string Email { get; set; }

		public string Password { get; set; }

		public DeviceInfo DeviceInfo { get; set; }

		public string MigrationInfo { get; set; }
	}
}
