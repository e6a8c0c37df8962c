using System;

namespace Veltatec.Common.Model
{
    /// <summary>
    /// Wraps a story with a type string naming the event; Story may be null, so check it before
    /// reading fields.
    /// </summary>
    public class Notification
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the story.
        /// </summary>
        /// <value>The story.</value>
        public Story Story { get; set; }
    }
}
