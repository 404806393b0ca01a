/*
 * Builds the list of tags describing which notifications this device should get, starting with the
 * sync area and adding one tag for each notification kind the logged-in user has switched on.
 */
using System.Collections.Generic;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Shared.Properties;

namespace DalbeNex.Mobile.App.Shared.Notifications
{
    public static class TagHandler
    {
        public static IEnumerable<string> ResolveCurrentTags()
        {
            var tags = new List<string>();

            tags.Add(BaseConfigAccess.SyncArea);

            // The sync area tag is always present, while the user tags are added only when the
            // data manager is initialized and the user is logged in. For example, a logged-in user
            // with events and products on gives SyncArea, then the events tag, then the products
            // tag.
            if (LuceneDataManager.IsInitialized)
            {
                var userSettings = UserSettingsAccess.Shared;

                if (userSettings.IsLoggedIn)
                {
                    if (userSettings.ReceiveEventNotifications)
                    {
                        tags.Add(NotificationTypeTag.Events.ToTagString());
                    }

                    if (userSettings.ReceiveExhibitorNotifications)
                    {
                        tags.Add(NotificationTypeTag.Exhibitors.ToTagString());
                    }

                    if (userSettings.ReceiveProductNotifications)
                    {
                        tags.Add(NotificationTypeTag.Products.ToTagString());
                    }
                }
            }

            return tags;
        }
    }
}
