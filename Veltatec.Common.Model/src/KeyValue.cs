namespace Veltatec.Common.Model
{
    /// <summary>
    /// A plain string pair with no rules of its own; either side may be null or empty.
    /// </summary>
    public class KeyValue
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value { get; set; }
    }
}
