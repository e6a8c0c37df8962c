using System.Collections.Generic;

namespace Veltatec.Common.Model
{
    /// <summary>
    /// Groups what a kind of account offers: its privacy levels, its sub types and the name of the
    /// default level. DefaultPrivacyLevel is a string, so it is expected to match a PrivacyLevel
    /// name by value; both lists may be null.
    /// </summary>
    public class AccountType
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; }
        /// <summary>
        /// Gets or sets the privacy levels.
        /// </summary>
        /// <value>The privacy levels.</value>
        public List<PrivacyLevel> PrivacyLevels { get; set; }
        /// <summary>
        /// Gets or sets the sub types.
        /// </summary>
        /// <value>The sub types.</value>
        public List<SubType> SubTypes { get; set; }
        /// <summary>
        /// Gets or sets the default privacy level.
        /// </summary>
        /// <value>The default privacy level.</value>
        public string DefaultPrivacyLevel { get; set; }
    }
}
