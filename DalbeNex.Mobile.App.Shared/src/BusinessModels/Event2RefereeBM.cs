/*
 * Wraps an event-referee link model; EventBM reads its RefereeID and RefereeTypeEnum.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    class Event2RefereeBM : BusinessModelBase<EventReferee>
    {
        internal Event2RefereeBM(EventReferee model) : base(model)
        {
        }
    }
}
