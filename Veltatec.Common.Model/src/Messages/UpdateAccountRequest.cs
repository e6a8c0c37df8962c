/*
 * Changes an account's Name and PrivacyLevel under ACCOUNT_UPDATE. PrivacyLevel is a plain string,
 * so the type accepts any text, not only Constants.PrivacyLevels values.
 */
namespace Veltatec.Common.Model.Messages
{
	public class UpdateAccountRequest : BaseRequest
	{
		public UpdateAccountRequest()
			: base()
		{

		}

		public UpdateAccountRequest(GetDeviceInfoHandler deviceInfoHandler)
			: base(deviceInfoHandler)
		{

		}

		public override string OperationType
		{
			get
			{
				return Constants.Operations.ACCOUNT_UPDATE;
			}
		}

		public string AccountId { get; set; }

		public string Name { get; set; }

		public string PrivacyLevel { get; set; }
	}
}
