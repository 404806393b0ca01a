/*
 * Lists the reasons a permission can be requested. Callers can ask whether handling is needed at
 * all or whether a permission is held, and can check one with an optional message.
 */
namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public enum PermissionRequestCodes
	{
		LocationRequestForMaps,
		LocationRequestForManager,
		LocationRequestForRegionBeacons,
		LocationRequestForLocationBeacons,
		WriteStorageRequest,
		ReadStorageRequest,
		CompassRequest,
		CameraRequest,
	}

	public interface I_PermissionHandler
	{
		bool RequiresPermissionHandling();
		bool HasPermission(PermissionRequestCodes code);
		void CheckPermission(PermissionRequestCodes code, string message = null);
	}
}
