/*
 * Wraps a PopupAdvertisement model and adds no members of its own.
 */
using DalbeNex.Mobile.Shared.Models.Advertisment;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
	public class PopupAdvertisementBM : BusinessModelBase<PopupAdvertisement>
	{
		internal PopupAdvertisementBM(PopupAdvertisement advertisement): base(advertisement)
		{
		}
	}
}
