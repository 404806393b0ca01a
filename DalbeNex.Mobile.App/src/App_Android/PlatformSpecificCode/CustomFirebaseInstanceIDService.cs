/*
 * Receives new Firebase Cloud Messaging tokens and registers each one with an Azure Notification
 * Hub under the app's current tags.
 */
using System;
using System.Linq;
using Android.App;
using Firebase.Iid;
using DalbeNex.Mobile.App.Shared;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.App.Shared.Notifications;
using WindowsAzure.Messaging;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class CustomFirebaseInstanceIDService : FirebaseInstanceIdService
    {
        NotificationHub Hub;

        public override void OnTokenRefresh()
        {
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            DebugWriter.WriteError($"Registered at FCM with Token {refreshedToken}");
            RegisterWithNotificationHub(refreshedToken);
        }

        public void RegisterWithNotificationHub(string token)
        {
            if (Hub == null)
            {
                // The hub is built lazily from the path and connection string in BaseConfigAccess,
                // then reused for later tokens.
                Hub = new NotificationHub(BaseConfigAccess.Shared.NotificationHubPath, BaseConfigAccess.Shared.NotificationHubConnectionString, this);
            }

            try
            {
                // Old registrations for the token are removed first. A failure here is only
                // logged, so the new registration is still attempted.
                Hub.UnregisterAll(token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            try
            {
                // Tags are read from TagHandler at registration time, so each token refresh also
                // picks up changed tags.
                var tags = TagHandler.ResolveCurrentTags().ToArray();

                var registrationId = Hub.Register(token, tags).RegistrationId;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }
    }
}
