/*
 * Base of every request. Each construction draws a new RequestId and copies Constants.KEY into
 * Key. If a handler is supplied, it is called once to fill DeviceLog; the parameterless
 * constructor passes null, so DeviceLog stays unset.
 */
namespace Veltatec.Common.Model.Messages
{
	using System;

	public delegate DeviceLog GetDeviceInfoHandler();

	public class BaseRequest
	{
		public BaseRequest()
			: this(null)
		{

		}

		public BaseRequest(GetDeviceInfoHandler deviceInfoHandler)
		{
			this.RequestId = Guid.NewGuid();
			this.Key = Constants.KEY;

			if (deviceInfoHandler != null)
			{
				this.DeviceLog = deviceInfoHandler();
			}
		}

		public Guid RequestId { get; set; }

		public string Key { get; set; }

		public DeviceLog DeviceLog { get; set; }

		public virtual string OperationType
		{
			get
			{
				// A subclass without an override, such as RegisterDeviceRequest, reports its
				// namespace-qualified name, here
				// Veltatec.Common.Model.Messages.RegisterDeviceRequest.
				return this.GetType().FullName;
			}
		}
	}
}
