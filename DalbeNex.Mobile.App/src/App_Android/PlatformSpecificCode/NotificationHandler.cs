/*
 * Android side of I_NotificationHandler: turns a shared Notification model into a system
 * notification and posts it through NotificationManager. Automatic notifications are posted after
 * a 25-second timer. Custom and Beacon notifications are posted at once, and any other type is
 * dropped. Each post uses the next value of an instance counter as its id, so earlier
 * notifications are not replaced. Tapping a notification brings MainActivity forward, carrying the
 * object's id and type as extras when they apply. RegisterForNotifications deletes the Firebase
 * instance id on a background thread and then asks for a token again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Firebase.Iid;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.App.Shared.Notifications;
using Xamarin.Forms;
using System.Timers;
using System;
using System.Threading.Tasks;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class NotificationHandler : I_NotificationHandler
    {
        /// <summary>
        /// Notify replaces an existing notification that has the same id, so the counter increases
        /// once per post; it starts at 0 for each handler instance.
        /// </summary>
        private int notificationId = 0;

        public void RegisterForNotifications()
        {
            // DeleteInstanceId is a blocking call, so the work runs on a thread-pool thread rather
            // than the caller's thread.
            Task.Run(() =>
            {                
                FirebaseInstanceId.Instance.DeleteInstanceId();
                // Reading Token after the deletion asks Firebase for a new registration token.
                string fcmToken = FirebaseInstanceId.Instance.Token;
            });
        }

        public void SendLocalNotification(Mobile.Shared.Models.Notification notification)
        {
            // The Android notification, including its message text, is built now, even for the
            // delayed case.
            Android.App.Notification androidNotification = CreateNotification(notification);

            switch (notification.NotificationType)
            {
                case NotificationType.Automatic:
                    // Interval is in milliseconds, so 25000 means a 25-second delay; Elapsed fires
                    // on a thread-pool thread.
                    System.Timers.Timer timer = new System.Timers.Timer();
                    timer.Interval = 25000;
                    timer.Elapsed += (object sender, ElapsedEventArgs e) => 
                    {
                        SendNotification(androidNotification);
                        // Timers repeat by default, so stopping after the first tick posts the
                        // notification exactly once.
                        timer.Stop();
                    };
                    timer.Start();
                    break;

                case NotificationType.Custom:
                case NotificationType.Beacon:
                    SendNotification(androidNotification);
                    break;

                // Types other than the three handled ones are ignored without posting anything.
                default: break;
            }                                       
        }

        private void SendNotification(Android.App.Notification androidNotification)
        {
            NotificationManager notificationManager = Forms.Context.GetSystemService(Context.NotificationService) as NotificationManager;
            // Post-increment: the first notification gets id 0, the next 1, and so on.
            notificationManager.Notify(notificationId++, androidNotification);
        }

        private Android.App.Notification CreateNotification(Mobile.Shared.Models.Notification notification)
        {
            string message = App.Shared.Notifications.NotificationHandler.ResolveMessage(notification);

            // SingleTop with ClearTop reuses an existing MainActivity at the top of the stack and
            // delivers the intent to it, instead of stacking a second copy.
            Intent intent = new Intent()
                .SetClass(Forms.Context, typeof(MainActivity))
                .SetFlags(ActivityFlags.SingleTop | ActivityFlags.ClearTop);

            if (!string.IsNullOrWhiteSpace(notification.ObjectId))
            {
                // Deleted objects, or notifications with no object type, carry no extras, so
                // tapping them only opens the app.
                if(notification.ObjectType.HasValue && notification.ChangeType != NotificationChangeType.Delete)
                {
                    intent.PutExtra("id", notification.ObjectId);
                    intent.PutExtra("value", (int)notification.ObjectType.Value);
                }
            }

            // PendingIntent matching ignores extras but compares the action. A unique action keeps
            // each notification's PendingIntent separate, so UpdateCurrent with request code 0
            // cannot overwrite one notification's extras with another's.
            intent.SetAction(System.Guid.NewGuid().ToString());

            PendingIntent pendingIntent = PendingIntent.GetActivity(Forms.Context, 0, intent, PendingIntentFlags.UpdateCurrent);

            NotificationCompat.BigTextStyle bigTextStyle = new NotificationCompat.BigTextStyle();
            bigTextStyle.BigText(message);

            NotificationManager notificationManager = Forms.Context.GetSystemService(Context.NotificationService) as NotificationManager;

            // Android 8.0 (API 26) and later need a channel; creating one that already exists
            // keeps its current settings, so calling this on every notification is harmless.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationChannel notificationChannel = new NotificationChannel("notificationChannel1", "NotificationChannel", NotificationImportance.Default);
                notificationChannel.Description = "DalbeNex Notifications";
                notificationChannel.EnableLights(true);
                notificationChannel.EnableVibration(true);
                notificationManager.CreateNotificationChannel(notificationChannel);
            }                      

            // The channel id passed here must match the channel created above.
            var notificationBuilder = new NotificationCompat.Builder(Forms.Context, "notificationChannel1");
            notificationBuilder.SetContentTitle(Forms.Context.Resources.GetString(Resource.String.app_name));
            notificationBuilder.SetContentText(message);
            notificationBuilder.SetSmallIcon(Resource.Drawable.iconFitCenter);
            // All means the system's default sound, vibration and lights.
            notificationBuilder.SetDefaults((int)NotificationDefaults.All);
            notificationBuilder.SetStyle(bigTextStyle);

            Android.App.Notification androidNotification = notificationBuilder.Build();

            androidNotification.ContentIntent = pendingIntent;
            // Assigning replaces every flag set by the builder with AutoCancel alone, which
            // dismisses the notification when it is tapped.
            androidNotification.Flags = NotificationFlags.AutoCancel;

            return androidNotification;
        }

    }
}
