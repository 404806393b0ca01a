/*
 * Wraps an event category model without adding members.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class EventCategoryBM : BusinessModelBase<EventCategory>
    {
        internal EventCategoryBM(EventCategory category) : base(category)
        {
        }
    }
}
