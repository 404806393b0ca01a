/*
 * Wraps an ExhibitorDataCategory model; it adds no members of its own.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
	public class ExhibitorCategoryBM : BusinessModelBase<ExhibitorDataCategory>
	{
		internal ExhibitorCategoryBM(ExhibitorDataCategory category)
            : base(category)
		{
		}
	}
}
