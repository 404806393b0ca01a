/*
 * Exposes the TimedEvent model wrapped by a timed-event business model.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
	public interface ITimedEventBM
	{
		TimedEvent Model { get; }
	}
}
