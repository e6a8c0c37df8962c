/*
 * Has the same shape as AddStoryRequest but without Text, and is sent under STORY_UPLOAD. The
 * constructor chosen decides whether DeviceLog is filled from a handler.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;
	using Veltatec.Common.Model.Enums;

	public class AddUploadStoryRequest : BaseRequest
	{
		public AddUploadStoryRequest()
			: base()
		{

		}

		public AddUploadStoryRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.STORY_UPLOAD;
			}
		}

		public List<string> Accounts { get; set; }

		public List<FileInfo> Files { get; set; }

		public long? Schedule { get; set; }

		public bool AddToNotebook { get; set; }
	}
}
