namespace Veltatec.Common.Model
{
    /// <summary>
    /// Device log contains device login param needed for stats and monitoring purpose
    /// </summary>
    public class DeviceLog
    {
        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the friendly.
        /// </summary>
        /// <value>The name of the friendly.</value>
        public string FriendlyName { get; set; }

        /// <summary>
        /// Gets or sets the os.
        /// </summary>
        /// <value>The os.</value>
        public string OSVersion { get; set; }

        /// <summary>
        /// Gets or sets the application version.
        /// </summary>
        /// <value>The application version.</value>
        public string AppVersion { get; set; }

        /// <summary>
        /// Gets or sets the push notification URL.
        /// </summary>
        /// <value>The push notification URL.</value>
        public string PushNotificationUrl { get; set; }

        /// <summary>
        /// Gets or sets the language selected.
        /// </summary>
        /// <value>The language.</value>
        public string Language { get; set; }
    }
}
