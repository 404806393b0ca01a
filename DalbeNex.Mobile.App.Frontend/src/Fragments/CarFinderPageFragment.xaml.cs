/*
 * Builds the car finder page, passing its XAML map view to the view model and restoring any saved
 * car position.
 */
using Urho;
using Urho.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Frontend.Views;
using DalbeNex.Mobile.App.Shared.DataAccess;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
	public partial class CarFinderPageFragment : PageFragmentBase, I_PageFragment
	{
		/// <summary>
		/// The constructor is private, so this factory is the only way to create an instance.
		/// </summary>
		public static CarFinderPageFragment Create(CarFinderVM viewModel)
		{
			return new CarFinderPageFragment(viewModel);
		}

		private CarFinderPageFragment(CarFinderVM viewModel) : base(viewModel)
		{
			InitializeComponent();
			// InitializeComponent must run first because it creates CarFinderMapView.
			viewModel.SetMapView(CarFinderMapView);

			// Start (eventually recover from previous position)
			if (UserSettingsAccess.Shared.CarLocationLatitude != null && UserSettingsAccess.Shared.CarLocationLongitude != null)
			{
				// Runs only when both coordinates are saved; if either is null, CarLocation stays
				// unset.
				CarFinderMapView.CarLocation = new CarLocation(
					UserSettingsAccess.Shared.CarLocationLatitude.Value,
					UserSettingsAccess.Shared.CarLocationLongitude.Value);
			}
		}

		public void SetOrientation(PageOrientation orientation)
		{

		}
	}
}
