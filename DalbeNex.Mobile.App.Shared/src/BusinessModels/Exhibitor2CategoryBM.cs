/*
 * Wraps an exhibitor category link model and adds no members.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class Exhibitor2CategoryBM : BusinessModelBase<ExhibitorCategory>
    {
        internal Exhibitor2CategoryBM(ExhibitorCategory exhibitor2Category) : base(exhibitor2Category)
        {
        }
    }
}
