/*
 * Takes each incoming Firebase push message, rebuilds its data map as a JSON object nested under a
 * top-level "data" key, and parses that into a shared Notification model. What happens next
 * depends on the notification type. Automatic notifications show a local notification and start a
 * sync only when the referenced object is on the watch list. Custom and Beacon notifications are
 * always shown. Any exception, including malformed JSON or a missing object type, is logged and
 * reported here rather than rethrown.
 */
using Android.App;
using Firebase.Messaging;
using Newtonsoft.Json;
using DalbeNex.Mobile.App.Shared;
using DalbeNex.Mobile.App.Shared.Notifications;
using DalbeNex.Mobile.Shared.Models;
using Org.Json;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class CustomFirebaseMessagingService : FirebaseMessagingService
    {
        public override void OnMessageReceived(RemoteMessage message)
        {
            string serializedMessage = JsonConvert.SerializeObject(message);
            var data = message.Data;

            try
            {
                JSONObject totalData = new JSONObject();
                JSONObject totalDataParent = new JSONObject();
                foreach (string key in data.Keys)
                {
                    // The "custom" entry arrives as a JSON string, so it is parsed and nested as
                    // an object rather than stored as a quoted string; invalid JSON throws and
                    // ends up in the catch below.
                    if(key.Equals("custom"))
                    {
                        JSONObject custom = new JSONObject(data[key]);
                        totalData.Put(key, custom);
                        continue;
                    }
                    totalData.Put(key, data[key]);
                }
                // The resulting shape looks like {"data":{"custom":{...},"otherKey":"value"}}.
                totalDataParent.Put("data", totalData);

                Mobile.Shared.Models.Notification notification = Mobile.Shared.Models.Notification.Create(totalDataParent.ToString(), NotificationPlatform.Android);

                switch (notification.NotificationType)
                {
                    case NotificationType.Automatic:
                        // ObjectType.Value throws when the payload carried no object type; the
                        // outer catch handles that.
                        if (App.Shared.ModelAccess.WatchListAccess.Shared.IsWatched(App.Shared.ModelAccess.WatchListAccess.WatchListItemTypeFrom(notification.ObjectType.Value), notification.ObjectId))
                        {
                            DependencyService.Get<Shared.Interfaces.I_NotificationHandler>().SendLocalNotification(notification);
                            App.Shared.DataAccess.SyncManager.Shared.StartSync(App.Shared.DataAccess.SyncManager.NewSyncUpdateInfo.New(true, false, true, Frontend.App.Shared.CurrentLanguage, 0, 0), false);
                        }
                        break;

                    case NotificationType.Custom:
                    case NotificationType.Beacon:
                        DependencyService.Get<Shared.Interfaces.I_NotificationHandler>().SendLocalNotification(notification);
                        break;

                    // Any other type is turned into an exception that is logged and reported, so
                    // no notification is shown.
                    default: throw new System.ArgumentException($"Encountered unexpected value '{notification.NotificationType}' for enum type 'NotificationType'");
                }
            }
            catch (System.Exception e) { DebugWriter.WriteError("Error while handling local notification: ", e.Message); Shared.Reporting.Reporter.ReportError(e); }
        }
    }
}
