/*
 * Reports a client error under OPERATIONS_LOG_ERROR. It carries DeviceId, Platform and Version as
 * plain strings, separate from the DeviceLog the base constructor may fill.
 */
namespace Veltatec.Common.Model.Messages
{
	public class LogErrorRequest : BaseRequest
	{
		public LogErrorRequest()
			: base()
		{

		}

		public LogErrorRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.OPERATIONS_LOG_ERROR;
			}
		}

		public string UserId { get; set; }

		public string DeviceId { get; set; }

		public string Platform { get; set; }

		public string Version { get; set; }

		public string ErrorDetails { get; set; }
	}
}
