namespace Veltatec.Common.Model
{
    /// <summary>
    /// A privacy choice for an account; SubType ties the level to a sub type by its name string,
    /// and may be left null.
    /// </summary>
    public class PrivacyLevel
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the sub.
        /// </summary>
        /// <value>The type of the sub.</value>
        public string SubType { get; set; }
    }
}
