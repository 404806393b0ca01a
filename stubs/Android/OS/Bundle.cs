// Stand-in for Mono.Android's Android.OS.Bundle and IParcelable: a map of typed values by key.
using System.Collections.Generic;

namespace Android.OS
{
    /// <summary>An object that can travel inside a Bundle or an Intent.</summary>
    public interface IParcelable
    {
    }

    /// <summary>Values by key, as kept in saved state and in intent extras.</summary>
    public sealed partial class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>The value under key, of any type, or null.</summary>
        public object Get(string key)
        {
            lock (values) return values.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>The string under key, or null when there is none or it is of another type.</summary>
        public string GetString(string key) => Get(key) as string;

        /// <summary>The int under key, or defaultValue when there is none or it is of another type.</summary>
        public int GetInt(string key, int defaultValue) => Get(key) is int value ? value : defaultValue;

        internal void Put(string key, object value)
        {
            lock (values) values[key] = value;
        }
    }
}
