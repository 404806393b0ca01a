/*
 * Adds a timed event as a calendar appointment, returning a bool asynchronously.
 */
using DalbeNex.Mobile.Shared.Models;
using System.Threading.Tasks;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public interface I_CalendarAccess
	{
		Task<bool> AddAppointment(TimedEvent timedEvent);
	}
}
