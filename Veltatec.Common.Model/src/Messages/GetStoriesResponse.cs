/*
 * Returns Stories plus a HaveMore flag alongside the base status fields.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class GetStoriesResponse : BaseResponse
	{
		public List<Story> Stories { get; set; }

		public bool HaveMore { get; set; }
	}
}
