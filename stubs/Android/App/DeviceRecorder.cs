// Stand-in for the device's own record: what a phone would show or hand to other apps. Posted
// notifications and started intents are kept here, in order, for the host to print and act on.
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    /// <summary>A notification as posted through NotificationManager.Notify.</summary>
    public sealed class PostedNotification
    {
        public PostedNotification(int id, Notification notification)
        {
            Id = id;
            Notification = notification;
        }

        public int Id { get; }

        public Notification Notification { get; }
    }

    /// <summary>
    /// An intent handed to StartActivity (RequestCode -1) or StartActivityForResult. For a result,
    /// the host calls From.PerformActivityResult(RequestCode, Result.Ok, data).
    /// </summary>
    public sealed class StartedIntent
    {
        public StartedIntent(Context from, Intent intent, int requestCode)
        {
            From = from;
            Intent = intent;
            RequestCode = requestCode;
        }

        public Context From { get; }

        public Intent Intent { get; }

        public int RequestCode { get; }
    }

    /// <summary>The device's record of posted notifications and started intents.</summary>
    public static class DeviceRecorder
    {
        static readonly List<PostedNotification> notifications = new List<PostedNotification>();
        static readonly List<StartedIntent> startedIntents = new List<StartedIntent>();

        /// <summary>The notifications in the shade, oldest first; a repost under the same id replaces the old one.</summary>
        public static IReadOnlyList<PostedNotification> Notifications
        {
            get { lock (notifications) return notifications.ToArray(); }
        }

        public static IReadOnlyList<StartedIntent> StartedIntents
        {
            get { lock (startedIntents) return startedIntents.ToArray(); }
        }

        internal static void Post(int id, Notification notification)
        {
            lock (notifications)
            {
                notifications.RemoveAll(n => n.Id == id);
                notifications.Add(new PostedNotification(id, notification));
            }
        }

        /// <summary>Takes a notification out of the shade, as a tap on an AutoCancel one or a swipe does.</summary>
        public static void Dismiss(int id)
        {
            lock (notifications)
            {
                notifications.RemoveAll(n => n.Id == id);
            }
        }

        internal static void Record(StartedIntent started)
        {
            lock (startedIntents)
            {
                startedIntents.Add(started);
            }
        }
    }
}
