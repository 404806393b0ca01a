/*
 * Wraps an event company model; unlike most siblings, its constructor is public.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class EventCompanyBM : BusinessModelBase<EventCompany>
    {
        public EventCompanyBM(EventCompany model) : base(model)
        {
        }
    }
}
