/*
 * Wraps a Poi model and exposes its hall ID, using an empty string when the model has none.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class PoiBM : BusinessModelBase<Poi>
    {
        internal PoiBM(Poi poi) : base(poi)
        {
        }

        public string HallId
        {
            get
            {
                return Model.HallID ?? string.Empty;
            }
        }
    }
}
