// Stand-in for Mono.Android's Android.Content.Intent: an action, flags, the activity class it
// names and a real extras map, so a started intent carries what the caller put in.
using System;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        SingleTop = 0x20000000,
    }

    /// <summary>A request to start an activity, within the app or in another one.</summary>
    public partial class Intent : Java.Lang.Object
    {
        public const string ActionInsert = "android.intent.action.INSERT";

        readonly Bundle extras = new Bundle();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            SetClass(packageContext, type);
        }

        public string Action { get; private set; }

        public ActivityFlags Flags { get; private set; }

        /// <summary>The activity class the intent names (the stand-in's form of its component), or null.</summary>
        public Type ComponentType { get; private set; }

        /// <summary>The extras put in, by key.</summary>
        public Bundle Extras => extras;

        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras.Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            extras.Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, long value)
        {
            extras.Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            extras.Put(name, value);
            return this;
        }

        public string GetStringExtra(string name) => extras.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => extras.GetInt(name, defaultValue);
    }

    /// <summary>The arguments of a dialog button click.</summary>
    public class DialogClickEventArgs : EventArgs
    {
    }
}
