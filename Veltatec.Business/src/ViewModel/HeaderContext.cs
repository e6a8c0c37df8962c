/*
 * Owns the app's push notification channel: the static constructor creates the only instance,
 * which opens the channel, stores its URI in the general settings and handles raw notifications
 * that arrive while the app runs.
 */
namespace Veltatec.Business.ViewModel
{
    #region REFERENCES

    using System;
    using System.Net.NetworkInformation;
    using Windows.Networking.PushNotifications;

    #endregion

    public class HeaderContext : DefaultContext
    {
        #region STATIC METHODS

        static HeaderContext()
        {
            Current = new HeaderContext();
        }

        #endregion

        private HeaderContext()
        {
            // Initialize is async void, so construction returns before the channel exists, and its
            // errors only reach the log.
            Initialize();
        }

        public static HeaderContext Current { get; set; }

        public async void Initialize()
        {
            try
            {
                // With no network, no channel is requested and nothing is retried here.
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    return;
                }

                _channel = await PushNotificationChannelManager.CreatePushNotificationChannelForApplicationAsync();

                if (_channel != null)
                {
                    // Register for notification event.
                    _channel.PushNotificationReceived += OnPushNotificationReceived;

                    // Store uri in settings.
                    SettingsManager.General.PushNotificationUrl = _channel.Uri;
                    SettingsManager.SaveGeneralSettings(false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        private void OnPushNotificationReceived(PushNotificationChannel sender, PushNotificationReceivedEventArgs args)
        {
            // Only raw notifications go to NotificationTask and are cancelled; other notification
            // types are left to default handling.
            try
            {
                // Check type of notification.
                if (args.NotificationType == PushNotificationType.Raw)
                {
                    // Handle notification.
                    Tasks.NotificationTask.Handle(args.RawNotification, true);

                    // Cancel delivery of notification.
                    args.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// Holds the channel the handler is attached to, and stays null when no network was
        /// available or creation failed.
        /// </summary>
        private PushNotificationChannel _channel = null;
    }
}
