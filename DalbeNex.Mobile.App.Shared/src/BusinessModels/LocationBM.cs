/*
 * Wraps a Location model and adds no members of its own.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class LocationBM : BusinessModelBase<Location>
    {
        internal LocationBM(Location model) : base(model)
        {
        }
    }
}
