/*
 * Mirrors AddStoryResponse: the resulting Story plus SendResult entries in Issues.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class AddUploadStoryResponse : BaseResponse
	{
		public Story Story { get; set; }

		public List<SendResult> Issues { get; set; }
	}
}
