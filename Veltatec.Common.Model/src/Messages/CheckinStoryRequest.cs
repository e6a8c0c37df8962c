/*
 * Posts a check-in to the listed accounts under STORY_CHECKIN. It carries a Place and nullable
 * Latitude and Longitude, where null means no coordinate was set, with Text and Files as in
 * AddStoryRequest.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;
	using Veltatec.Common.Model.Enums;

	public class CheckinStoryRequest : BaseRequest
	{
		public CheckinStoryRequest()
			: base()
		{

		}

		public CheckinStoryRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.STORY_CHECKIN;
			}
		}

		public List<string> Accounts { get; set; }

		public Place Place { get; set; }

		public double? Latitude { get; set; }

		public double? Longitude { get; set; }

		public string Text { get; set; }

		public List<FileInfo> Files { get; set; }
	}
}
