/*
 * Registers for notifications and sends a local Notification on the device.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public interface I_NotificationHandler
	{
		void RegisterForNotifications();
		void SendLocalNotification(Notification notification);
	}
}
