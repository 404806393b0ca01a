/*
 * Builds the Android push payload for a Notification. Create fills a nested data object,
 * serialized under "data", with the message and a NotificationCustomData block under "custom".
 * GeneratePayload in PlatformNotification then turns it into JSON.
 */
using Newtonsoft.Json;
using System;

namespace DalbeNex.Mobile.Shared.Models
{
    class AndroidNotification : PlatformNotification
    {
        [JsonProperty("data")]
        public Data FrameworkData { get; set; }

        public class Data
        {
            [JsonProperty("message")]
            public string Message { get; set; }
            
            [JsonProperty("custom")]
            public NotificationCustomData CustomData { get; set; }
        }

        public static AndroidNotification Create(Notification notification)
        {
            var no = new AndroidNotification();
            no.FrameworkData = new Data();

            // Automatic, Custom and Beacon are the only accepted types. Any other value throws
            // ArgumentException before the custom data is built.
            switch (notification.NotificationType)
            {
                // Automatic leaves Message null, so the payload carries only the custom data.
                case NotificationType.Automatic:
                    break;

                case NotificationType.Custom:
                case NotificationType.Beacon:
                    no.FrameworkData.Message = notification.Message;
                    break;

                default:
                    throw new ArgumentException(string.Format("Encountered unexpected value '{0}' for enum type 'NotificationType'.", notification.NotificationType.ToString()));
            }

            no.FrameworkData.CustomData = NotificationCustomData.Create(notification);
            return no;
        }
    }
}
