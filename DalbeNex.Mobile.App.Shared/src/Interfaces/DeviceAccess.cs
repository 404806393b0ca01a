/*
 * Platform contract for device facts: connection type, standby control, device and OS names,
 * status bar height, emulator and internet flags, and orientation.
 */
namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public interface I_DeviceAccess
	{
		ConnectionType ResolveCurrentConnectionType();

		void DisableStandBy();
		void EnableStandBy();

		string DeviceName { get; }
		string Manufacturer { get; }
		string OSVersion { get; }
		double StatusBarHeight { get; }

		bool IsEmulator { get; }

		bool IsInternetAvailable { get; }

		DeviceOrientation CurrentOrientation { get; }
	}

	public enum ConnectionType
	{
		_2G,
		_3G,
		_4G,
		WLAN,
		None,
		Unknown
	}

	public enum DeviceOrientation
	{
		Undefined,
		Landscape,
		Portrait
	}
}
