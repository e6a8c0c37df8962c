/*
 * Sends the user id with the old and new passwords under USER_CHANGE_PASSWORD; nothing here checks
 * that they differ or are non-empty.
 */
namespace Veltatec.Common.Model.Messages
{
	public class ChangePasswordRequest : BaseRequest
	{
		public ChangePasswordRequest()
			: base()
		{

		}

		public ChangePasswordRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{
		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.USER_CHANGE_PASSWORD;
			}
		}

		public string UserId { get; set; }

		public string OldPassword { get; set; }

		public string NewPassword { get; set; }
	}
}
