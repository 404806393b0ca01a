/*
 * Wraps an exhibition subject model and adds nothing else.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class ExhibitionSubjectBM : BusinessModelBase<ExhibitionSubject>
    {
        internal ExhibitionSubjectBM(ExhibitionSubject subject) : base(subject)
        {
        }
    }
}
