using System.Collections.Generic;

namespace Veltatec.Common.Model
{
    /// <summary>
    /// Describes one connected social account together with the abilities the client checks before
    /// posting to it. Type and SubType are plain strings, so they are matched against
    /// AccountType.Key and SubType.Name by value, not by reference. MaxTextLength and
    /// ImageTextLength are nullable, unlike the ints on SubType, so null here means no value was
    /// supplied and must be handled before comparing lengths. Fields is a list that may be null
    /// when the account has no extra fields, so iterate it only after a null check.
    /// </summary>
    public class Account
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the type of the sub.
        /// </summary>
        /// <value>The type of the sub.</value>
        public string SubType { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the selected privacy level.
        /// </summary>
        /// <value>The selected privacy level.</value>
        public string SelectedPrivacyLevel { get; set; }

        /// <summary>
        /// Gets or sets the photo URL.
        /// </summary>
        /// <value>The photo URL.</value>
        public string PhotoUrl { get; set; }

        /// <summary>
        /// Gets or sets the profile URL.
        /// </summary>
        /// <value>The profile URL.</value>
        public string ProfileUrl { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Account" /> can share.
        /// </summary>
        /// <value><c>true</c> if can share; otherwise, <c>false</c>.</value>
        public bool CanShare { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Account" /> can checkin.
        /// </summary>
        /// <value><c>true</c> if can checkin; otherwise, <c>false</c>.</value>
        public bool CanCheckin { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can upload images.
        /// </summary>
        /// <value><c>true</c> if this instance can upload images; otherwise, <c>false</c>.</value>
        public bool CanUploadImages { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can upload files.
        /// </summary>
        /// <value><c>true</c> if this instance can upload files; otherwise, <c>false</c>.</value>
        public bool CanUploadFiles { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can browse.
        /// </summary>
        /// <value><c>true</c> if this instance can browse; otherwise, <c>false</c>.</value>
        public bool CanBrowse { get; set; }

        /// <summary>
        /// Gets or sets the length of the maximum text that fits into one message.
        /// </summary>
        /// <value>The length of the maximum text.</value>
        public int? MaxTextLength { get; set; }

        /// <summary>
        /// Gets or sets the length of the image text.
        /// </summary>
        /// <value>The length of the image text.</value>
        public int? ImageTextLength { get; set; }
        /// <summary>
        /// Gets or sets the fields.
        /// </summary>
        /// <value>The fields.</value>
        public List<Field> Fields { get; set; }
    }
}
