using Windows.ApplicationModel.Background;

namespace Veltatec.App.NotificationTask
{
    /// <summary>
    /// The push-notification background task declared in the manifest
    /// (NotificationTask.ENTRY_POINT): it hands its instance to NotificationTask.Handle.
    /// </summary>
    public sealed class BackgroundTask : IBackgroundTask
    {
        public void Run(IBackgroundTaskInstance taskInstance)
        {
            global::Veltatec.Business.Tasks.NotificationTask.Handle(taskInstance);
        }
    }
}
