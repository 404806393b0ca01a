/*
 * Kinds of items a watch list can hold; values run 0 to 3 in order.
 */
namespace DalbeNex.Mobile.Shared.Models
{
	public enum WatchListItemType
    {
        Product,
        Exhibitor,
        Event,
        SingleEvent
    }
}
