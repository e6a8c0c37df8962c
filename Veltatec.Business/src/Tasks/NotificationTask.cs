/*
 * Handles raw push notifications whose content is JSON for a Notification. When the payload
 * carries a story, the story goes into the story cache and, if asked, a toast is built from the
 * notification type and story. An update notice without a story reloads the current user instead.
 * Register and Unregister manage the push-triggered background task under NAME and record the
 * outcome in the general settings. Errors while handling a payload are logged, not thrown.
 */
using System;
using System.Linq;
using Windows.ApplicationModel.Background;
using Windows.Networking.PushNotifications;
using Newtonsoft.Json;
using Veltatec.Business;
using Veltatec.Business.Helpers;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;

namespace Veltatec.Business.Tasks
{
    public static class NotificationTask
    {
        public const String NAME = "VeltatecPushNotificationTask";
        public const String ENTRY_POINT = "Veltatec.App.NotificationTask.BackgroundTask";

        /// <summary>
        /// These are resource keys looked up in ResourceHelper.Messages, not the texts shown.
        /// </summary>
        public const String NOTEBOOK_TITLE = "Notebook_ToastTitle";
        public const String SEND_STATUS_TITLE = "SendStatus_ToastTitle";
        public const String SEND_SCHEDULE_STATUS_TITLE = "ScheduleStatus_ToastTitle";

        /// <summary>
        /// The success text is a format taking the total as {0}; the partial text takes the success
        /// count and the total.
        /// </summary>
        public const String SEND_STATUS_ERROR = "SendStatus_Toast_Error";
        public const String SEND_STATUS_SUCCESS = "SendStatus_Toast_Success";
        public const String SEND_STATUS_PARTIAL = "SendStatus_Toast_Partial";

        /// <summary>
        /// A null instance or any trigger other than a raw notification is ignored; this path
        /// always asks for toasts.
        /// </summary>
        public static void Handle(IBackgroundTaskInstance taskInstance)
        {
            if (taskInstance != null && taskInstance.TriggerDetails is RawNotification)
                Handle((RawNotification)taskInstance.TriggerDetails, true);
        }

        /// <summary>
        /// Callers that pass only the notification update the cache without showing a toast.
        /// </summary>
        public static void Handle(RawNotification notification, bool showToast = false)
        {
            try
            {
                var push = JsonConvert.DeserializeObject<Notification>(notification.Content);
                if (push != null && push.Story != null)
                {
                    // Update the Story Cache
                    SettingsManager.StoryCache.Add(push.Story);

                    if (showToast)
                    {
                        // The toast's third argument joins type and story id with a colon, for
                        // example the type, a colon, then 42 for story 42.
                        var message = String.Format("{0}:{1}", push.Type, push.Story.Id);
                        if (push.Type == Constants.PushNotificationTypes.NOTEBOOK)
                        {
                            BackgroundTaskHelper.ShowToast(ResourceHelper.Messages.GetString(NOTEBOOK_TITLE), push.Story.Text, message);
                        }
                        else if (push.Type == Constants.PushNotificationTypes.SEND_STATUS)
                        {
                            // A story with a schedule gets the scheduled-send title instead of the
                            // plain send title.
                            bool isScheduled = push.Story.Schedule != null;

                            string title = ResourceHelper.Messages.GetString(isScheduled ? SEND_SCHEDULE_STATUS_TITLE : SEND_STATUS_TITLE);
                            int total = push.Story.Accounts.Count;
                            // An account counts as sent when its status is either of the two
                            // success codes.
                            int success = push.Story.Accounts.Count(a => a.Status == MessageCodes.Story_Success || a.Status == MessageCodes.Success);
                            // With 3 accounts: 0 succeeded gives the error text, 3 gives the
                            // success text with 3, and 2 gives the partial text with 2 and 3. A
                            // story with no accounts has 0 successes and so shows the error text.
                            string content = success == 0 ? ResourceHelper.Messages.GetString(SEND_STATUS_ERROR) : (success == total ? String.Format(ResourceHelper.Messages.GetString(SEND_STATUS_SUCCESS), total) : String.Format(ResourceHelper.Messages.GetString(SEND_STATUS_PARTIAL), success, total));

                            BackgroundTaskHelper.ShowToast(title, content, message);
                        }
                    }
                }
                else if (push != null && push.Type == Constants.PushNotificationTypes.UPDATE)
                {
                    // The returned value is discarded; the call is made for its effect on the
                    // stored user.
                    UserManager.Get(SettingsManager.User.Info.Id);
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }

        /// <summary>
        /// As async void, callers cannot await it or catch its errors. With force false it
        /// registers only while the flag has never been set, so a stored false also skips
        /// registration.
        /// </summary>
        public async static void Register(bool force = true)
        {
            if (force || SettingsManager.General.IsNotificationTaskRegistered == null)
            {
                var registration = await BackgroundTaskHelper.Register(ENTRY_POINT, NAME, new PushNotificationTrigger());
                SettingsManager.General.IsNotificationTaskRegistered = (registration != null);
                SettingsManager.SaveGeneralSettings(false);
            }
        }

        public static void Unregister()
        {
            // The flag is cleared and saved only when the helper reports a removal; otherwise the
            // stored value stays as it was.
            var result = BackgroundTaskHelper.Unregister(NAME);
            if (result)
            {
                SettingsManager.General.IsNotificationTaskRegistered = false;
                SettingsManager.SaveGeneralSettings(false);
            }
        }
    }
}
