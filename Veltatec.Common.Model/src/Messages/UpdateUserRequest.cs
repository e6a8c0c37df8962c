/*
 * Updates profile fields for UserId under USER_UPDATE; IsMale is bool?, like User.IsMale, so it
 * can carry null as well as true or false.
 */
namespace Veltatec.Common.Model.Messages
{
	public class UpdateUserRequest : BaseRequest
	{
		public UpdateUserRequest()
			: base()
		{

		}

		public UpdateUserRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.USER_UPDATE;
			}
		}

		public string UserId { get; set; }

		public string Name { get; set; }

		public string Email { get; set; }

		public string Phone { get; set; }

		public string Country { get; set; }

		public bool? IsMale { get; set; }
	}
}
