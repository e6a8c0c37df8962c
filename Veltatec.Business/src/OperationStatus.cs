/*
 * Describes the result of an operation for display: an error flag, a code, a localized message and
 * a validity flag. The constructors take either a ready message, a code whose message is looked up
 * in resources by its numeric value, or a backend response. ShowMessageAsync shows the message in
 * a dialog with a localized success or error title.
 */
using System.Threading.Tasks;
using Veltatec.Business.Helpers;
using Veltatec.Common.Model.Enums;
using Veltatec.Common.Model.Messages;

namespace Veltatec.Business
{
    public class OperationStatus
    {
        public const string SUCCESS = "SuccessMessageTitle";
        public const string ERROR = "ErrorMessageTitle";

        public OperationStatus(bool hasErrors, string message, bool isValid = true)
        {
            HasErrors = hasErrors;
            Code = MessageCodes.None;
            IsValid = isValid;
            Message = message;
        }

        public OperationStatus(bool hasErrors, MessageCodes code, bool isValid = true)
        {
            HasErrors = hasErrors;
            IsValid = isValid;
            Code = code;
            // The resource key is the code's integer value as text; for example, a code with value
            // 5 reads key "5".
            Message = ResourceHelper.Messages.GetString(((int)code).ToString());
        }

        public OperationStatus(BaseResponse response, bool isValid = true)
        {
            IsValid = isValid;
            if (response != null)
            {
                HasErrors = response.HasErrors;
                Code = response.Code;
                Message = ResourceHelper.Messages.GetString(((int)response.Code).ToString());
            }
            else
            {
                // A null response, such as APIHelper.Post returns on failure or a mismatched
                // reply, is reported as an unknown error.
                HasErrors = true;
                Code = MessageCodes.UnknownError;
                Message = ResourceHelper.Messages.GetString(((int)MessageCodes.UnknownError).ToString());
            }
        }

        public bool HasErrors { get; set; }

        public string Message { get; set; }

        public MessageCodes Code { get; set; }

        public bool IsValid { get; set; }

        public async Task ShowMessageAsync(bool showSuccess = true)
        {
            // Errors are always shown; successes are shown only when showSuccess is true.
            if (!HasErrors && !showSuccess) return;

            var titleKey = HasErrors ? OperationStatus.ERROR : OperationStatus.SUCCESS;
            var title = ResourceHelper.Messages.GetString(titleKey);
            await MessageHelper.Show(Message, title);
        }
    }
}
