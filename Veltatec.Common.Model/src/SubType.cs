namespace Veltatec.Common.Model
{
    /// <summary>
    /// Lists what one sub type of an account type supports and the limits that apply when posting
    /// to it. Tier is an int meant to be compared with Subscription.Tier. The bool flags default to
    /// false, so a sub type read without them supports nothing. Unlike Account, the length and size
    /// limits here are plain ints, so a missing value reads as zero rather than null. MaxTextLength
    /// uses minus one, not null, to mean the largest length, so any check must treat minus one as
    /// no limit before comparing it with a text length. MaxImageSize and MaxImagesSize are separate
    /// limits, one named per image and one for the images together, and MaxImagesCount caps how
    /// many images may go into one post.
    /// </summary>
    public class SubType
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the tier.
        /// </summary>
        /// <value>The tier.</value>
        public int Tier { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SubType" /> is text.
        /// </summary>
        /// <value><c>true</c> if text; otherwise, <c>false</c>.</value>
        public bool Text { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SubType" /> is images.
        /// </summary>
        /// <value><c>true</c> if images; otherwise, <c>false</c>.</value>
        public bool Images { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SubType" /> is checkin.
        /// </summary>
        /// <value><c>true</c> if checkin; otherwise, <c>false</c>.</value>
        public bool Checkin { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance can upload images.
        /// </summary>
        /// <value><c>true</c> if this instance can upload images; otherwise, <c>false</c>.</value>
        public bool ImageUpload { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance can upload files.
        /// </summary>
        /// <value><c>true</c> if this instance can upload files; otherwise, <c>false</c>.</value>
        public bool FileUpload { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance can browse.
        /// </summary>
        /// <value><c>true</c> if this instance can browse; otherwise, <c>false</c>.</value>
        public bool Browse { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance supports interaction.
        /// </summary>
        /// <value><c>true</c> if this instance supports interaction; otherwise, <c>false</c>.</value>
        public bool Interaction { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance can send direct messages.
        /// </summary>
        /// <value><c>true</c> if this instance can send direct messages; otherwise, <c>false</c>.</value>
        public bool DirectMessages { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance can manage.
        /// </summary>
        /// <value><c>true</c> if this instance can manage; otherwise, <c>false</c>.</value>
        public bool Manage { get; set; }
        /// <summary>
        /// Gets or sets the maximum length of the text.
        /// Pass -1 for max length
        /// </summary>
        /// <value>The maximum length of the text.</value>
        public int MaxTextLength { get; set; }
        /// <summary>
        /// Gets or sets the length of the image text.
        /// </summary>
        /// <value>The length of the image text.</value>
        public int ImageTextLength { get; set; }
        /// <summary>
        /// Gets or sets the maximum image size.
        /// </summary>
        /// <value>The maximum image size.</value>
        public int MaxImageSize { get; set; }
        /// <summary>
        /// Gets or sets the maximum size of the images.
        /// </summary>
        /// <value>The maximum size of the images.</value>
        public int MaxImagesSize { get; set; }
        /// <summary>
        /// Gets or sets the maximum images count.
        /// </summary>
        /// <value>The maximum images count.</value>
        public int MaxImagesCount { get; set; }
    }
}
