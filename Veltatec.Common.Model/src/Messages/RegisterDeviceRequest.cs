/*
 * Has no OperationType override, so it reports its full type name.
 */
namespace Veltatec.Common.Model.Messages
{
	public class RegisterDeviceRequest : BaseRequest
	{
		public DeviceInfo Info { get; set; }
	}
}
