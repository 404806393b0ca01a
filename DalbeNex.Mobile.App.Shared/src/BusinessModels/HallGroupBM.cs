/*
 * Wraps a HallGroup model and adds no members of its own.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class HallGroupBM : BusinessModelBase<HallGroup>
    {
        internal HallGroupBM(HallGroup hallGroup) : base(hallGroup)
        {
        }
    }
}
