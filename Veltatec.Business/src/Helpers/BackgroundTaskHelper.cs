/*
 * Wraps Windows background-task registration and toast display. Register and Unregister look tasks
 * up by name among all registrations, so names act as unique keys. Register returns an existing
 * task with that name unchanged instead of adding a second one, and Unregister removes the first
 * match. Failures are logged and reported as null or false rather than thrown.
 */
using System;
using System.Threading.Tasks;
using Windows.ApplicationModel.Background;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;

namespace Veltatec.Business.Helpers
{
    public static class BackgroundTaskHelper
    {
        public static async Task<BackgroundTaskRegistration> Register(string taskEntryPoint, string name, IBackgroundTrigger trigger, IBackgroundCondition condition = null)
        {
            try
            {
                foreach (var task in BackgroundTaskRegistration.AllTasks)
                {
                    if (task.Value.Name == name)
                    {
                        // When a task with this name already exists, the trigger and condition
                        // passed in are ignored.
                        return task.Value as BackgroundTaskRegistration;
                    }
                }

                // Access is requested only when a new task has to be built; any status other than
                // Denied goes on to registration.
                var access = await BackgroundExecutionManager.RequestAccessAsync();
                if (access != BackgroundAccessStatus.Denied)
                {
                    var builder = new BackgroundTaskBuilder();
                    builder.Name = name;
                    builder.TaskEntryPoint = taskEntryPoint;

                    builder.SetTrigger(trigger);
                    if (condition != null)
                        builder.AddCondition(condition);

                    var task = builder.Register();

                    return task;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                return null;
            }
        }

        public static bool Unregister(string name)
        {
            try
            {
                foreach (var task in BackgroundTaskRegistration.AllTasks)
                {
                    if (task.Value.Name == name)
                    {
                        // Passing true also cancels any running instance of the task.
                        task.Value.Unregister(true);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }

            return false;
        }

        public static void ShowToast(string title, string content, string launchArgs)
        {
            ToastNotifier notifier = ToastNotificationManager.CreateToastNotifier();

            // ToastText02 has two text elements: the first gets the title and the second gets the
            // body.
            var template = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText02);
            XmlNodeList textNodes = template.GetElementsByTagName("text");
            textNodes[0].AppendChild(template.CreateTextNode(title));
            textNodes[1].AppendChild(template.CreateTextNode(content));

            // Without launch arguments the toast has no launch attribute.
            if (!string.IsNullOrEmpty(launchArgs))
            {
                var toast = template.SelectSingleNode("/toast") as XmlElement;
                if (toast != null)
                {
                    toast.SetAttribute("launch", launchArgs);
                }
            }

            notifier.Show(new ToastNotification(template));
        }
    }
}
