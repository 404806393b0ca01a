// Stand-in for Firebase Cloud Messaging (Xamarin.Firebase.Iid / Messaging). The instance id's
// token is made on the device; a new token is handed to the app's services registered for
// INSTANCE_ID_EVENT, and a host hands a push message to those registered for MESSAGING_EVENT
// with FirebaseMessagingService.Deliver.
using System;
using System.Collections.Generic;
using Android.App;

namespace Firebase.Iid
{
    /// <summary>The app instance's id at Firebase and its push token.</summary>
    public class FirebaseInstanceId : Java.Lang.Object
    {
        string token;

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>
        /// The push token. When there is none a new one is made and handed to the app's
        /// OnTokenRefresh services before it is returned.
        /// </summary>
        public string Token
        {
            get
            {
                string created = null;
                lock (this)
                {
                    if (token == null)
                    {
                        token = created = Guid.NewGuid().ToString("N");
                    }
                }
                if (created != null)
                {
                    foreach (var service in ServiceHost.Create<FirebaseInstanceIdService>("com.google.firebase.INSTANCE_ID_EVENT"))
                    {
                        service.OnTokenRefresh();
                    }
                }
                return token;
            }
        }

        /// <summary>Drops the id and its token; the next Token read makes a new one.</summary>
        public void DeleteInstanceId()
        {
            lock (this)
            {
                token = null;
            }
        }
    }

    /// <summary>A service told when the push token changes.</summary>
    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh()
        {
        }
    }
}

namespace Firebase.Messaging
{
    /// <summary>A push message with its data pairs.</summary>
    public class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data)
        {
            Data = data;
        }

        public IDictionary<string, string> Data { get; }
    }

    /// <summary>A service that receives push messages.</summary>
    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        /// <summary>Hands a push message to the app's services registered for MESSAGING_EVENT (the host's hook).</summary>
        public static void Deliver(RemoteMessage message)
        {
            foreach (var service in ServiceHost.Create<FirebaseMessagingService>("com.google.firebase.MESSAGING_EVENT"))
            {
                service.OnMessageReceived(message);
            }
        }
    }
}
