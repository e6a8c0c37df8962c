using Veltatec.Common.Model.Enums;

namespace Veltatec.Common.Model
{
    /// <summary>
    /// The outcome of sending a story to one account. Account holds the account as a string, not an
    /// Account object, and Status is a MessageCodes value.
    /// </summary>
    public class SendResult
    {
        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        /// <value>The account.</value>
        public string Account { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public MessageCodes Status { get; set; }
    }
}
