/*
 * Wraps an event planner configuration; EventBM reads the BadgeNames of the first one cached.
 */
using DalbeNex.Mobile.Shared.Models.Configuration;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class EventplannerConfigurationBM : BusinessModelBase<EventplannerConfiguration>
    {
        internal EventplannerConfigurationBM(EventplannerConfiguration model) : base(model)
        {
        }
    }
}
