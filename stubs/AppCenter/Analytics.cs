// Stand-in for Microsoft.AppCenter.Analytics (App Center SDK): the service type handed to
// AppCenter.Start; events are dropped.
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        /// <summary>
        /// There is no analytics backend, so the event goes nowhere.
        /// </summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}
