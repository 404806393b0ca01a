/*
 * Shows a page fragment with a banner ad sized to the fragment's width. The constructor creates
 * the ad view model, passes it to the page view model and binds it to AdView. Appearing subscribes
 * to AdView's size changes. Each new valid size either loads the banner or hides AdView, until
 * disappearing unsubscribes.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DalbeNex.Mobile.App.Shared.Configuration;
using DalbeNex.Mobile.App.Shared.Ad_Banners;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
	public partial class CmsPage : PageFragmentBase, I_PageFragment {
		AdWebViewViewModel adViewModel;

		public static CmsPage Create (CmsPageVM vm)
		{
			return new CmsPage (vm);
		}

		private CmsPage (CmsPageVM viewModel) : base (viewModel)
		{
		           
			InitializeComponent ();


			adViewModel = new AdWebViewViewModel ();
			viewModel.AdWebViewModel = adViewModel;

			AdView.SetViewModel (adViewModel);
		}

		/// <summary>
		/// The last size an ad was handled for, so the same size is not handled twice.
		/// </summary>
		double fragmentHeight;
		double fragmentWidth;

		public void SetOrientation(PageOrientation orientation)
		{
		}

		public override void OnFragmentAppear ()
		{
			base.OnFragmentAppear ();

			AdView.SizeChanged += AdView_SizeChanged;
		}

		void AdView_SizeChanged (object sender, EventArgs e)
		{
			// Both dimensions must exceed one and both must differ from the stored size, so a
			// change in only one dimension is ignored.
			if(Height > 1 && Height != fragmentHeight
				&& Width > 1 && Width != fragmentWidth)
			{
				fragmentHeight = Height;
				fragmentWidth = Width;

				// Banner Ads
				if (AdViewVisibilityManager.IsAdViewVisible (BaseConfigAccess.Shared.CMSPageBannerId [App.Shared.CurrentLanguage])) {
					// The banner's height follows the page width: a 360-wide page with a multiplier
					// of 6 gives 60.
					int adHeight = (int)(fragmentWidth / StaticConfig.AdWidthAspectMultiplier);

					AdView.HeightRequest = adHeight;
					adViewModel.LoadAd (BaseConfigAccess.Shared.CMSPageBannerId [App.Shared.CurrentLanguage], (int)fragmentWidth, adHeight, Color.White);
				} else {
					AdView.IsVisible = false;
				}
			}
		}

		public override void OnFragmentDisAppear ()
		{
			base.OnFragmentDisAppear ();
			// This pairs with the subscription in OnFragmentAppear, so repeated appearances don't
			// stack handlers.
			AdView.SizeChanged -= AdView_SizeChanged;
		}

	}
}
