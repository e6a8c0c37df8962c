namespace Veltatec.Common.Model
{
    /// <summary>
    /// Describes a subscription tier and the limits it sets. Each nullable count is a limit where
    /// null means unlimited, as the comments on HistoryPeriod and NumberOfImages state; treat
    /// NumberOfAccounts, NumberOfSchedules and NumberOfDevices the same way unless told otherwise,
    /// and never read null as zero. ExpiresOn is null when the subscription has not expired. Tier
    /// is a plain int compared against SubType.Tier. The bool flags default to false, so a
    /// subscription built without them grants no notebook, check-in, automatic renewal or multiple
    /// accounts.
    /// </summary>
    public class Subscription
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public int Tier { get; set; }
        /// <summary>
        /// Gets or sets the accounts.
        /// </summary>
        /// <value>The accounts.</value>
        public int? NumberOfAccounts { get; set; }
        /// <summary>
        /// Gets or sets the schedules.
        /// </summary>
        /// <value>The schedules.</value>
        public int? NumberOfSchedules { get; set; }
        /// <summary>
        /// Gets or sets the history period.
        /// Null for unlimited
        /// </summary>
        /// <value>The history period.</value>
        public int? HistoryPeriod { get; set; }

        /// <summary>
        /// Gets or sets the number of images.
        /// Null for unlimited
        /// </summary>
        /// <value>The number of images.</value>
        public int? NumberOfImages { get; set; }

        /// <summary>
        /// Gets or sets the number of devices.
        /// </summary>
        /// <value>The number of devices.</value>
        public int? NumberOfDevices { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is notebook enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is notebook enabled; otherwise, <c>false</c>.</value>
        public bool IsNotebookEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checkin enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is checkin enabled; otherwise, <c>false</c>.</value>
        public bool IsCheckinEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is automatic renewal enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is automatic renewal enabled; otherwise, <c>false</c>.</value>
        public bool IsAutoRenewalEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is multiple accounts enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is multiple accounts enabled; otherwise, <c>false</c>.</value>
        public bool IsMultipleAccountsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the expires on.
        /// Null for not expired
        /// </summary>
        /// <value>The expires on.</value>
        public long? ExpiresOn { get; set; }
    }
}
