/*
 * Compass contract: an availability check, and polling that passes headings to a delegate until
 * ended.
 */
using System;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public interface I_CompassManager
	{
		bool IsCompassAvailable { get; }
		void StartPoll(Action<double> HeadingChangedDelegate);
		void EndPoll();
		bool IsCurrentlyPolling { get; }
	}
}
