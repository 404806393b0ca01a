/*
 * Wraps an ExhibitorContact model and adds no members of its own.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class ExhibitorContactBM : BusinessModelBase<ExhibitorContact>
    {
        internal ExhibitorContactBM(ExhibitorContact exhibitorContact)
            : base(exhibitorContact)
        {
        }
    }
}
