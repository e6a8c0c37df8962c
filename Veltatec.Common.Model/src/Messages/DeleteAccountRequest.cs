/*
 * Asks to remove the account named by AccountId under the ACCOUNT_DELETE operation name, with
 * IsPermenantDelete carried as a field of the message.
 */
namespace Veltatec.Common.Model.Messages
{
	using Veltatec.Common.Model.Enums;

	public class DeleteAccountRequest : BaseRequest
	{
		public DeleteAccountRequest()
			: base()
		{

		}

		public DeleteAccountRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				if (this.IsPermenantDelete)
				{
					return Constants.Operations.ACCOUNT_DELETE;
				}
				else
				{
					return Constants.Operations.ACCOUNT_DELETE;
				}
			}
		}

		public string AccountId { get; set; }

		public bool IsPermenantDelete { get; set; }
	}
}
