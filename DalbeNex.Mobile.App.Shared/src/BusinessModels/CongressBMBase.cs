/*
 * Declares TypeCaption and SearchInText as abstract properties on top of BusinessModelBase, so
 * every congress business model must supply both; the internal constructor keeps subclasses within
 * this assembly.
 */
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public abstract class CongressBMBase<T> : BusinessModelBase<T>, ICongressBM where T : BaseModel
    {
        internal CongressBMBase(T model) : base(model)
        {
        }

        public abstract string TypeCaption
        {
            get;
        }

        public abstract string SearchInText
        {
            get;
        }
    }
}
