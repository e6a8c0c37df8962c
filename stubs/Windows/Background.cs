// Stand-in for background tasks and push notifications (Windows.ApplicationModel.Background,
// Windows.Networking.PushNotifications): registrations are kept in memory, access is allowed, and
// the app's one push channel gets a URI unique to the run; the push service's part is Deliver, which
// hands a raw notification to that channel while the app runs. These are the phone's own services
// and are not rebuilt. Not the Windows Runtime.
using System;
using System.Collections.Generic;
using Windows.Foundation;

namespace Windows.ApplicationModel.Background
{
    public enum BackgroundAccessStatus { Unspecified, AllowedWithAlwaysOnRealTimeConnectivity, AllowedMayUseActiveRealTimeConnectivity, Denied }

    public interface IBackgroundTrigger { }

    public interface IBackgroundCondition { }

    public interface IBackgroundTaskInstance
    {
        object TriggerDetails { get; }
    }

    public interface IBackgroundTaskRegistration
    {
        Guid TaskId { get; }
        string Name { get; }
        void Unregister(bool cancelTask);
    }

    public class PushNotificationTrigger : IBackgroundTrigger { }

    public static class BackgroundExecutionManager
    {
        public static IAsyncOperation<BackgroundAccessStatus> RequestAccessAsync() => Async.From(BackgroundAccessStatus.AllowedMayUseActiveRealTimeConnectivity);
    }

    public class BackgroundTaskRegistration : IBackgroundTaskRegistration
    {
        private static readonly Dictionary<Guid, IBackgroundTaskRegistration> _tasks = new Dictionary<Guid, IBackgroundTaskRegistration>();

        public static IReadOnlyDictionary<Guid, IBackgroundTaskRegistration> AllTasks => new Dictionary<Guid, IBackgroundTaskRegistration>(_tasks);

        internal BackgroundTaskRegistration(string name, string taskEntryPoint)
        {
            Name = name;
            TaskEntryPoint = taskEntryPoint;
            _tasks[TaskId] = this;
        }

        public Guid TaskId { get; } = Guid.NewGuid();

        public string Name { get; }

        public string TaskEntryPoint { get; }

        public void Unregister(bool cancelTask) => _tasks.Remove(TaskId);
    }

    public class BackgroundTaskBuilder
    {
        private readonly List<IBackgroundCondition> _conditions = new List<IBackgroundCondition>();

        public string Name { get; set; }

        public string TaskEntryPoint { get; set; }

        public IBackgroundTrigger Trigger { get; private set; }

        public void SetTrigger(IBackgroundTrigger trigger) => Trigger = trigger;

        public void AddCondition(IBackgroundCondition condition) => _conditions.Add(condition);

        public BackgroundTaskRegistration Register() => new BackgroundTaskRegistration(Name, TaskEntryPoint);
    }
}

namespace Windows.Networking.PushNotifications
{
    public enum PushNotificationType { Toast, Tile, Badge, Raw }

    public class RawNotification
    {
        public RawNotification(string content) { Content = content; }

        public string Content { get; }
    }

    public class PushNotificationReceivedEventArgs
    {
        public PushNotificationType NotificationType { get; set; }

        public RawNotification RawNotification { get; set; }

        public bool Cancel { get; set; }
    }

    public class PushNotificationChannel
    {
        internal PushNotificationChannel(string uri) { Uri = uri; }

        public string Uri { get; }

        public event TypedEventHandler<PushNotificationChannel, PushNotificationReceivedEventArgs> PushNotificationReceived;

        internal PushNotificationReceivedEventArgs Raise(PushNotificationReceivedEventArgs args)
        {
            PushNotificationReceived?.Invoke(this, args);
            return args;
        }
    }

    public static class PushNotificationChannelManager
    {
        private static readonly PushNotificationChannel _channel = new PushNotificationChannel("push://veltatec.local/channel/" + Guid.NewGuid().ToString("N"));

        public static IAsyncOperation<PushNotificationChannel> CreatePushNotificationChannelForApplicationAsync() => Async.From(_channel);

        /// <summary>
        /// The push service's part: raises a raw notification on the app's channel; true when the
        /// app took it in the foreground and cancelled its delivery to the background task.
        /// </summary>
        public static bool Deliver(string content) =>
            _channel.Raise(new PushNotificationReceivedEventArgs { NotificationType = PushNotificationType.Raw, RawNotification = new RawNotification(content) }).Cancel;
    }
}
