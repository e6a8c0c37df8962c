/*
 * Searches for places near Latitude and Longitude for the listed accounts under PLACE_SEARCH. The
 * coordinates are plain doubles, so a request where they are never set sends 0 and 0 rather than
 * null.
 */
namespace Veltatec.Common.Model.Messages
{
	using System.Collections.Generic;

	public class SearchPlacesRequest : BaseRequest
	{
		public SearchPlacesRequest()
			: base()
		{

		}

		public SearchPlacesRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.PLACE_SEARCH;
			}
		}

		public List<string> Accounts { get; set; }

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public string SearchTerm { get; set; }

		public double? AltitudeAccuracy { get; set; }
	}
}
