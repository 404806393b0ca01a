/*
 * Platform contract to start and stop monitoring beacon regions, singly or all, and to toggle
 * ranging.
 */
using DalbeNex.Mobile.App.Shared.BusinessModels;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public interface I_BeaconManager
	{
		void StartMonitoring(BeaconRegionBM region);
		void StopMonitoring(BeaconRegionBM region);
		void StopMonitoringAll();
		void StartRanging();
		void StopRanging();
	}
}
