// Stand-in for Azure Notification Hubs (Xamarin.Azure.NotificationHubs.Android). No hub is
// reached: registrations are kept in NotificationHub.Registrations for the host to read.
using System;
using System.Collections.Generic;
using Android.Content;

namespace WindowsAzure.Messaging
{
    /// <summary>A device's registration at a hub: its push handle and tags.</summary>
    public class Registration : Java.Lang.Object
    {
        internal Registration(string notificationHubPath, string pnsHandle, string[] tags)
        {
            NotificationHubPath = notificationHubPath;
            PNSHandle = pnsHandle;
            Tags = tags;
        }

        public string RegistrationId { get; } = Guid.NewGuid().ToString("N");

        public string NotificationHubPath { get; }

        public string PNSHandle { get; }

        public ICollection<string> Tags { get; }
    }

    /// <summary>A registration for the platform's own (native) notifications.</summary>
    public class NativeRegistration : Registration
    {
        internal NativeRegistration(string notificationHubPath, string pnsHandle, string[] tags)
            : base(notificationHubPath, pnsHandle, tags)
        {
        }
    }

    /// <summary>A notification hub, reached by its path and connection string.</summary>
    public class NotificationHub : Java.Lang.Object
    {
        static readonly List<Registration> registrations = new List<Registration>();

        readonly string path;

        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
            path = notificationHubPath;
        }

        /// <summary>The registrations held by the hubs, oldest first.</summary>
        public static IReadOnlyList<Registration> Registrations
        {
            get { lock (registrations) return registrations.ToArray(); }
        }

        public NativeRegistration Register(string pnsHandle, params string[] tags)
        {
            var registration = new NativeRegistration(path, pnsHandle, tags);
            lock (registrations)
            {
                registrations.Add(registration);
            }
            return registration;
        }

        /// <summary>Deletes this hub's registrations of the push handle.</summary>
        public void UnregisterAll(string pnsHandle)
        {
            lock (registrations)
            {
                registrations.RemoveAll(r => r.NotificationHubPath == path && r.PNSHandle == pnsHandle);
            }
        }
    }
}
