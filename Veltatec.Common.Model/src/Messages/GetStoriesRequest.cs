/*
 * Requests stories. OperationType derives one of four operation names from the fields, and two
 * nullable long dates ride along with the request.
 */
namespace Veltatec.Common.Model.Messages
{
	public class GetStoriesRequest : BaseRequest
	{
		public GetStoriesRequest()
			: base()
		{

		}

		public GetStoriesRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				// The checks run in a fixed order: IsInNotebook wins over StoryId, and StoryId
				// wins over AccountId. Example: IsInNotebook false, StoryId null and AccountId
				// "a1" gives GetAccountStories; also setting StoryId to "s1" gives GetStory.
				if (this.IsInNotebook)
				{
					return Constants.Operations.STORY_GET_NOTEBOOK;
				}
				else if (!string.IsNullOrEmpty(this.StoryId))
				{
					return Constants.Operations.STORY_GET;
				}
				else if (!string.IsNullOrEmpty(this.AccountId))
				{
					return Constants.Operations.STORY_GET_FOR_ACCOUNT;
				}
				else
				{
					return Constants.Operations.STORY_GET_ALL;
				}
			}
		}

		public bool IsInNotebook { get; set; }

		public string StoryId { get; set; }

		public string AccountId { get; set; }

		public long? NewestStoryDate { get; set; }

		public long? OldestStoryDate { get; set; }
	}
}
