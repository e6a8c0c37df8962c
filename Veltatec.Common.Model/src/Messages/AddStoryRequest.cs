/*
 * Carries text and files to post to the listed accounts, with an optional Schedule, under the
 * STORY_ADD operation name. The base constructors fill RequestId and Key, and fill DeviceLog only
 * when a handler is passed.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;
	using Veltatec.Common.Model.Enums;

	public class AddStoryRequest : BaseRequest
	{
		public AddStoryRequest()
			: base()
		{

		}

		public AddStoryRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.STORY_ADD;
			}
		}

		public List<string> Accounts { get; set; }

		public string Text { get; set; }

		public List<FileInfo> Files { get; set; }

		public long? Schedule { get; set; }

		public bool AddToNotebook { get; set; }
	}
}
