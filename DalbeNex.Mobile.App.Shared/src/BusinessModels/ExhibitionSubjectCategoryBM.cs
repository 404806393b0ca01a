/*
 * Wraps an exhibition subject category model and adds no members of its own.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class ExhibitionSubjectCategoryBM : BusinessModelBase<ExhibitionSubjectCategory>
    {
        internal ExhibitionSubjectCategoryBM(ExhibitionSubjectCategory subjectCategory) : base(subjectCategory)
        {
        }
    }
}
