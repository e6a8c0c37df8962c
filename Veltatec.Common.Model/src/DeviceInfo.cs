namespace Veltatec.Common.Model
{
    /// <summary>
    /// The model that contains the device info (meta info) needed to registar the device and sign this interface
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// Gets or sets the name of the friendly.
        /// </summary>
        /// <value>The name of the friendly.</value>
        public string FriendlyName { get; set; }

        /// <summary>
        /// Gets or sets the os.
        /// </summary>
        /// <value>The os.</value>
        public string OS { get; set; }

        /// <summary>
        /// Gets or sets the manufacturer.
        /// </summary>
        /// <value>The manufacturer.</value>
        public string Manufacturer { get; set; }
        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        /// <value>The name of the device.</value>
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets or sets the push notification URL.
        /// </summary>
        /// <value>The push notification URL.</value>
        public string PushNotificationUrl { get; set; }
    }
}
