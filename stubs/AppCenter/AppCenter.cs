// Stand-in for Microsoft.AppCenter (App Center SDK): keeps the secret and the started services,
// sends nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    /// <summary>
    /// Holds what Configure and Start were given; there is no App Center service to talk to.
    /// </summary>
    public static class AppCenter
    {
        public static string AppSecret { get; private set; }

        public static List<Type> StartedServices { get; } = new List<Type>();

        public static void Configure(string appSecret)
        {
            AppSecret = appSecret;
        }

        public static void Start(string appSecret, params Type[] services)
        {
            Configure(appSecret);
            Start(services);
        }

        public static void Start(params Type[] services)
        {
            StartedServices.AddRange(services);
        }
    }
}
