// Stand-in for the part of Android that starts an app's services: it finds the service classes
// whose [IntentFilter] names an action, as the manifest would list them, and creates them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.App
{
    /// <summary>Creates the app's services registered for an action.</summary>
    public static class ServiceHost
    {
        /// <summary>A new instance of each concrete T whose IntentFilter lists action.</summary>
        public static List<T> Create<T>(string action) where T : Service
        {
            var result = new List<T>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    if (!type.IsAbstract && typeof(T).IsAssignableFrom(type)
                        && type.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(action)))
                    {
                        result.Add((T)Activator.CreateInstance(type));
                    }
                }
            }
            return result;
        }
    }
}
