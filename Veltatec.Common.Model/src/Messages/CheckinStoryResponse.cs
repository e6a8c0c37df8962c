/*
 * Returns the posted Story and per-account SendResult entries in Issues.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class CheckinStoryResponse : BaseResponse
	{
		public Story Story { get; set; }

		public List<SendResult> Issues { get; set; }
	}
}
