// Stand-in for the Android Support library (Xamarin.Android.Support.Compat / v4) members the app
// calls: ActivityCompat, NotificationCompat and FileProvider.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    /// <summary>Activity helpers across Android versions.</summary>
    public static class ActivityCompat
    {
        /// <summary>True only for a permission the user denied before; this device grants them all.</summary>
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
        {
            return activity.CheckSelfPermission(permission) != Android.Content.PM.Permission.Granted;
        }
    }

    /// <summary>Builds notifications across Android versions.</summary>
    public class NotificationCompat
    {
        /// <summary>How an expanded notification looks.</summary>
        public abstract class Style : Java.Lang.Object
        {
            internal abstract void Apply(Notification notification);
        }

        /// <summary>Shows the whole text when expanded.</summary>
        public class BigTextStyle : Style
        {
            string bigText;

            public BigTextStyle BigText(string cs)
            {
                bigText = cs;
                return this;
            }

            internal override void Apply(Notification notification)
            {
                notification.Extras.Put(Notification.ExtraBigText, bigText);
            }
        }

        public class Builder : Java.Lang.Object
        {
            string title;
            string text;
            Style style;

            public Builder(Context context, string channelId)
            {
            }

            public Builder SetContentTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                this.text = text;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public Builder SetDefaults(int defaults)
            {
                return this;
            }

            public Builder SetStyle(Style style)
            {
                this.style = style;
                return this;
            }

            public Notification Build()
            {
                var notification = new Notification();
                notification.Extras.Put(Notification.ExtraTitle, title);
                notification.Extras.Put(Notification.ExtraText, text);
                style?.Apply(notification);
                return notification;
            }
        }
    }
}

namespace Android.Support.V4.Content
{
    /// <summary>Shares the app's files with other apps through content URIs.</summary>
    public class FileProvider : Java.Lang.Object
    {
        /// <summary>content://authority/&lt;absolute path&gt;: the URI's Path is the file's path.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            var segments = file.AbsolutePath.Replace('\\', '/').Split('/');
            return Android.Net.Uri.Parse("content://" + authority + string.Join("/", System.Array.ConvertAll(segments, System.Uri.EscapeDataString)));
        }
    }
}
