using System.Collections.Generic;
using Veltatec.Common.Model.Enums;

namespace Veltatec.Common.Model
{
    /// <summary>
    /// One message sent to several accounts, with optional pictures or a check-in. Accounts holds
    /// one SendResult per target, so its count matches the number of accounts posted to. Schedule
    /// and SentOn are nullable longs: null Schedule means no scheduled send, and null SentOn means
    /// the story has not been sent yet. SubmittedOn is not nullable and reads as zero when never
    /// set. Files holds strings, not file data, and may be null when there are no pictures.
    /// </summary>
    public class Story
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text { get; set; }
        /// <summary>
        /// Gets or sets the files.
        /// </summary>
        /// <value>The files.</value>
        public List<string> Files { get; set; }
        /// <summary>
        /// Gets or sets the accounts.
        /// </summary>
        /// <value>The accounts.</value>
        public List<SendResult> Accounts { get; set; }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets if the story should be sent in notebook.
        /// </summary>
        /// <value><c>true</c> if the story is in the notebook; otherwise, <c>false</c>.</value>
        public bool IsInNotebook { get; set; }

        /// <summary>
        /// Stores the scheduled sending of the message.
        /// </summary>
        /// <value>The schedule.</value>
        public long? Schedule { get; set; }

        /// <summary>
        /// Gets or sets the device identifier.
        /// </summary>
        /// <value>The device identifier.</value>
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        /// <value>The name of the device.</value>
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets or sets the submitted on.
        /// </summary>
        /// <value>The submitted on.</value>
        public long SubmittedOn { get; set; }
        /// <summary>
        /// Gets or sets the sent on.
        /// </summary>
        /// <value>The sent on.</value>
        public long? SentOn { get; set; }
    }
}
