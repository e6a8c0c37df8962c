/*
 * Returns the found Place entries in Places with the base status fields.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class SearchPlacesResponse : BaseResponse
	{
		public List<Place> Places { get; set; }
	}
}
