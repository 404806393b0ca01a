/*
 * Wraps a HallCase model and adds no members of its own.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class HallCaseBM : BusinessModelBase<HallCase>
    {
        internal HallCaseBM(HallCase hallCase) : base(hallCase)
        {
        }
    }
}
