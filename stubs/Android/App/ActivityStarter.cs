// Stand-in for Android's activity manager: records every started intent in DeviceRecorder and
// runs an intent that names an activity class of the app. Intents for other apps (camera,
// calendar) are only recorded; the host answers them.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    /// <summary>Starts activities and keeps those that run, oldest first.</summary>
    public static class ActivityStarter
    {
        static readonly List<Activity> running = new List<Activity>();

        public static IReadOnlyList<Activity> Running
        {
            get { lock (running) return running.ToArray(); }
        }

        /// <summary>
        /// Records the intent and, when it names an activity class, runs it: with SingleTop or
        /// ClearTop a running instance of that class gets OnNewIntent (ClearTop first finishes
        /// those above it), else a new instance is created and resumed.
        /// </summary>
        public static Activity Start(Context from, Intent intent, int requestCode)
        {
            DeviceRecorder.Record(new StartedIntent(from, intent, requestCode));

            var type = intent.ComponentType;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                return null;
            }

            Activity existing = null;
            lock (running)
            {
                existing = running.FindLast(a => a.GetType() == type);
            }
            if (existing != null && (intent.Flags & (ActivityFlags.SingleTop | ActivityFlags.ClearTop)) != 0)
            {
                if ((intent.Flags & ActivityFlags.ClearTop) != 0)
                {
                    foreach (var above in Running)
                    {
                        if (above != existing && IndexOf(above) > IndexOf(existing))
                        {
                            above.Finish();
                        }
                    }
                }
                existing.PerformNewIntent(intent);
                return existing;
            }

            return Launch(type, intent);
        }

        /// <summary>Creates the activity with the intent, then runs OnCreate and OnResume.</summary>
        public static Activity Launch(Type type, Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.PerformCreate(null);
            activity.PerformResume();
            return activity;
        }

        static int IndexOf(Activity activity)
        {
            lock (running)
            {
                return running.IndexOf(activity);
            }
        }

        internal static void Add(Activity activity)
        {
            lock (running)
            {
                if (!running.Contains(activity))
                {
                    running.Add(activity);
                }
            }
        }

        internal static void Remove(Activity activity)
        {
            lock (running)
            {
                running.Remove(activity);
            }
        }
    }
}
