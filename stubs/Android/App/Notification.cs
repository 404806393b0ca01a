// Stand-in for Mono.Android's notification types: Notification, NotificationChannel,
// NotificationManager and PendingIntent. Notify posts into DeviceRecorder; a host taps a
// notification with ContentIntent.Send().
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{
    [Flags]
    public enum NotificationFlags
    {
        AutoCancel = 16,
    }

    [Flags]
    public enum NotificationDefaults
    {
        All = -1,
    }

    public enum NotificationImportance
    {
        Default = 3,
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x8000000,
    }

    /// <summary>A notification as built by NotificationCompat.Builder; title and texts are in Extras.</summary>
    public partial class Notification : Java.Lang.Object
    {
        public const string ExtraTitle = "android.title";
        public const string ExtraText = "android.text";
        public const string ExtraBigText = "android.bigText";

        public Bundle Extras { get; } = new Bundle();

        public PendingIntent ContentIntent { get; set; }

        public NotificationFlags Flags { get; set; }
    }

    /// <summary>A category of notifications the user can tune (Android O and later).</summary>
    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
        }

        public string Id { get; }

        public string Description { get; set; }

        public void EnableLights(bool lights)
        {
        }

        public void EnableVibration(bool vibration)
        {
        }
    }

    /// <summary>The notification shade: posts go to DeviceRecorder.Notifications.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();

        /// <summary>Creating a channel that exists already changes nothing.</summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (channels)
            {
                if (!channels.ContainsKey(channel.Id))
                {
                    channels[channel.Id] = channel;
                }
            }
        }

        /// <summary>Posts the notification; one posted before under the same id is replaced.</summary>
        public void Notify(int id, Notification notification)
        {
            DeviceRecorder.Post(id, notification);
        }
    }

    /// <summary>An intent to be started later for the app, e.g. when a notification is tapped.</summary>
    public sealed partial class PendingIntent : Java.Lang.Object
    {
        readonly Context context;
        readonly Intent intent;

        PendingIntent(Context context, Intent intent)
        {
            this.context = context;
            this.intent = intent;
        }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, intent);
        }

        /// <summary>Starts the intent, as a tap on the notification does.</summary>
        public void Send()
        {
            ActivityStarter.Start(context, intent, -1);
        }
    }
}
