// Stand-in for Mono.Android's Android.Provider: the names used in camera and calendar intents.
namespace Android.Provider
{
    /// <summary>The media store's intent names.</summary>
    public sealed class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }

    /// <summary>The calendar provider's intent names.</summary>
    public sealed class CalendarContract
    {
        public const string ExtraEventBeginTime = "beginTime";
        public const string ExtraEventEndTime = "endTime";

        public sealed class Events
        {
            public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://com.android.calendar/events");

            public static class InterfaceConsts
            {
                public const string Title = "title";
                public const string Description = "description";
                public const string EventLocation = "eventLocation";
            }
        }
    }
}
