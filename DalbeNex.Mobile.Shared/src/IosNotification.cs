/*
 * Builds the iOS push payload for a Notification. Create fills an "aps" object with alert, sound
 * or content-available and puts NotificationCustomData under a top-level "custom" key, unlike
 * Android, which nests it inside "data".
 */
using Newtonsoft.Json;
using System;

namespace DalbeNex.Mobile.Shared.Models
{
    class IosNotification : PlatformNotification
    {
        [JsonProperty("aps")]
        public Aps FrameworkData { get; set; }

        [JsonProperty("custom")]
        public NotificationCustomData CustomData { get; set; }

        public class Aps
        {
            [JsonProperty("alert")]
            public string Alert { get; set; }

            [JsonProperty("sound")]
            public string Sound { get; set; }

            /// <summary>
            /// Left null for Custom and Beacon, so the default-value skipping in
            /// PlatformNotification drops the key. Likewise, Alert and Sound are dropped for
            /// Automatic.
            /// </summary>
            [JsonProperty("content-available")]
            public int? ContentAvailable { get; set; }
        }

        /// <summary>
        /// Automatic sends a silent push with content-available set and no alert; Custom and Beacon
        /// show the message with the default sound.
        /// </summary>
        public static IosNotification Create(Notification notification)
        {
            var no = new IosNotification();
            no.FrameworkData = new Aps();

            switch (notification.NotificationType)
            {
                case NotificationType.Automatic:
                    no.FrameworkData.ContentAvailable = 1;
                    break;

                case NotificationType.Custom:
                case NotificationType.Beacon:
                    no.FrameworkData.Alert = notification.Message;
                    no.FrameworkData.Sound = "default";
                    break;

                default:
                    // Any type other than the three handled ones throws ArgumentException.
                    throw new ArgumentException(string.Format("Unexpected value '{0}' for enum type 'NotificationType'.", notification.NotificationType.ToString()));
            }

            no.CustomData = NotificationCustomData.Create(notification);
            return no;
        }
    }
}
