/*
 * Returns the DeviceToken string alongside the base status fields.
 */
namespace Veltatec.Common.Model.Messages
{
	public class RegisterDeviceResponse : BaseResponse
	{
		public string DeviceToken { get; set; }
	}
}
