/*
 * Business model interfaces: a type caption, and for events their EventBase model and sort name.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
	public interface ICongressBM
	{
		string TypeCaption { get; }
	}

	public interface IEventBM : ICongressBM
	{
		EventBase Model { get; }
		string SortName { get; }
	}
}
