/*
 * Turns a Notification into the text to show the user. Custom and Beacon notifications carry their
 * own text and pass it on unchanged. Automatic notifications are built in two steps: nested
 * switches on change type, object type and, for event changes, the changed element select a
 * localized format string, and a second switch on object type fills its placeholder with the title
 * or name of the affected item read from CacheManager. Any combination the switches do not list
 * throws an ArgumentException instead of returning a partial message.
 */
using System;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Shared.Properties;

namespace DalbeNex.Mobile.App.Shared.Notifications
{
    public static class NotificationHandler
    {
        public static string ResolveMessage(Notification notification)
        {
            string message;
            // Automatic notifications read ChangeType and ObjectType through Value, so both must
            // be set for that branch.
            switch (notification.NotificationType)
            {
                case NotificationType.Automatic:
                    switch (notification.ChangeType.Value)
                    {
                        case NotificationChangeType.Change:
                            // Changes are supported only for events, single events and exhibitors,
                            // so a change notification for a product throws in the default case.
                            switch (notification.ObjectType.Value)
                            {
                                case SyncTypes.Event:
                                case SyncTypes.SingleEvent:
                                    // Event changes further pick the text by what changed; for
                                    // example DateTimeAndLocation selects
                                    // Notification_Event_Changed_LocationAndDateTime.
                                    switch (notification.ChangeElement.Value)
                                    {
                                        case NotificationChangeElement.DateTime:
                                            message = Localization.Notification_Event_Changed_DateTime;
                                            break;
                                        case NotificationChangeElement.Location:
                                            message = Localization.Notification_Event_Changed_Location;
                                            break;
                                        case NotificationChangeElement.DateTimeAndLocation:
                                            message = Localization.Notification_Event_Changed_LocationAndDateTime;
                                            break;
                                        default:
                                            throw new ArgumentException(string.Format("Encountered unexpected value '{0}' for enum type NotificationChangeElement.", notification.ChangeElement.ToString()));
                                    }
                                    break;
                                case SyncTypes.Exhibitor:
                                    message = Localization.Notification_Exhibitor_Changed_Location;
                                    break;
                                default:
                                    throw new ArgumentException(string.Format("Encountered unexpected value '{0}' for enum type SyncTypes.", notification.ObjectType.ToString()));
                            }

                            break;
                        case NotificationChangeType.Delete:
                            // Deletes also cover products, so all four object types handled in the
                            // second step can reach it.
                            switch (notification.ObjectType.Value)
                            {
                                case SyncTypes.Event:
                                case SyncTypes.SingleEvent:
                                    message = Localization.Notification_Event_Deleted;
                                    break;
                                case SyncTypes.Exhibitor:
                                    message = Localization.Notification_Exhibitor_Deleted;
                                    break;
                                case SyncTypes.Product:
                                    message = Localization.Notification_Product_Deleted;
                                    break;
                                default:
                                    throw new ArgumentException(string.Format("Encountered unexpected value '{0}' for enum type SyncTypes.", notification.ObjectType.ToString()));
                            }
                            break;
                        default:
                            throw new ArgumentException(string.Format("Encountered unexpected value '{0}' for enum type NotificationChangeType.", notification.ChangeType.ToString()));
                    }

                    // The chosen text is used as a format string, with the item's title or name in
                    // place of {0}. For example, deleting exhibitor 42 looks up
                    // CacheManager.Shared.Exhibitors.Get(42) and inserts its Model.Name into
                    // Notification_Exhibitor_Deleted.
                    switch (notification.ObjectType.Value)
                    {
                        case SyncTypes.Event:
                            // Events and single events are read from separate caches, each using
                            // the notification's ObjectId.
                            message = string.Format(message, CacheManager.Shared.Events.Get(notification.ObjectId).Item.Model.Title);
                            break;
                        case SyncTypes.SingleEvent:
                            message = string.Format(message, CacheManager.Shared.SingleEvents.Get(notification.ObjectId).Item.Model.Title);
                            break;
                        case SyncTypes.Exhibitor:
                            message = string.Format(message, CacheManager.Shared.Exhibitors.Get(notification.ObjectId).Item.Model.Name);
                            break;
                        case SyncTypes.Product:
                            message = string.Format(message, CacheManager.Shared.Products.Get(notification.ObjectId).Item.Model.Name);
                            break;
                        default:
                            throw new ArgumentException(string.Format("Encountered unexpected value '{0}' for enum type SyncTypes.", notification.ObjectType.ToString()));
                    }

                    break;

                // These notification types skip the lookup and formatting and return the stored
                // Message text unchanged.
                case NotificationType.Custom:
                case NotificationType.Beacon:
                    message = notification.Message;
                    break;

                default:
                    throw new ArgumentException(string.Format("Encountered unexpected value '{0}' for enum type NotificationType.", notification.NotificationType.ToString()));
            }

            return message;
        }
    }
}
