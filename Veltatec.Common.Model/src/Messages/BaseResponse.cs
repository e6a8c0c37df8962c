/*
 * Status fields shared by every response; HasErrors and Code are set separately, and nothing here
 * keeps them consistent.
 */
namespace Veltatec.Common.Model.Messages
{
	using System;
	using Veltatec.Common.Model.Enums;

	public class BaseResponse
	{
		public Guid RequestId { get; set; }

		public bool HasErrors { get; set; }

		public MessageCodes Code { get; set; }
	}
}
