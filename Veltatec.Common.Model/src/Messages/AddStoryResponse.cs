/*
 * Returns the resulting Story and per-account SendResult entries in Issues.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class AddStoryResponse : BaseResponse
	{
		public Story Story { get; set; }

		public List<SendResult> Issues { get; set; }
	}
}
