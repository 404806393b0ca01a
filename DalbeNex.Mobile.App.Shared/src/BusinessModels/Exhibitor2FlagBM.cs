/*
 * Pairs an exhibitor flag model with its exhibitor. The exhibitor is fixed at construction, and
 * ExhibitorFlag returns the same object as Model.
 */
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Shared.Models.ExhibitorData;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class Exhibitor2FlagBM : BusinessModelBase<ExhibitorFlag>
    {
        public Exhibitor2FlagBM(ExhibitorFlag flag, ExhibitorBM exhibitor) : base(flag)
        {
			Exhibitor = exhibitor;
        }

		public ExhibitorBM Exhibitor { get; }

		public ExhibitorFlag ExhibitorFlag => Model;
    }
}
