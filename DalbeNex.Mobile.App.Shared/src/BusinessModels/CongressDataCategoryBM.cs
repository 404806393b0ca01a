/*
 * Wraps a congress data category model and adds nothing of its own.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class CongressDataCategoryBM : BusinessModelBase<CongressDataCategory>
    {
        internal CongressDataCategoryBM(CongressDataCategory category) : base(category)
        {
        }
    }
}
