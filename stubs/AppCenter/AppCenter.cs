// Stand-in for Microsoft.AppCenter (App Center SDK): there is no App Center service, so it
// sends nothing.
using System;

namespace Microsoft.AppCenter
{
    /// <summary>
    /// Takes what Configure and Start are given; there is no App Center service to talk to.
    /// </summary>
    public static class AppCenter
    {
        public static void Configure(string appSecret)
        {
        }

        public static void Start(string appSecret, params Type[] services)
        {
        }

        public static void Start(params Type[] services)
        {
        }
    }
}
