/*
 * Hosts an events list fragment with an ad banner sized to the fragment's current width. Sizing
 * waits until layout has given real dimensions: appearing subscribes to SizeChanged, and the
 * handler unsubscribes after the first refresh that succeeds. Disappearing also unsubscribes.
 * Orientation changes go to the view model first, because the refresh reads that orientation to
 * scale the banner width.
 */
using System;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Frontend.Views;
using DalbeNex.Mobile.App.Shared.Ad_Banners;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.App.Shared.Configuration;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    public partial class EventsListView : PageFragmentBase, I_PageFragment
    {
        EventsListView(EventsListViewVM viewModel) : base(viewModel)
        {
            this.InitializeComponent();

            adViewModel = new AdWebViewViewModel();
            AdView.SetViewModel(adViewModel);
        }


        public static EventsListView Create(EventsListViewVM viewModel) => new EventsListView(viewModel);

        double AdHeight;
        double AdWidth;
        AdWebViewViewModel adViewModel;

        /// <summary>
        /// The view model's orientation must be set before the refresh, since the width multiplier
        /// is read from it.
        /// </summary>
        public void SetOrientation(PageOrientation orientation)
        {
            (ViewModelBase as EventsListViewVM).CurrentOrientation = orientation;
            TryRefreshAdBanner();
            adViewModel.CurrentOrientation = orientation;
        }

        public override void OnFragmentAppear()
        {
            base.OnFragmentAppear();
            this.SizeChanged += EventsListView_SizeChanged;
        }

        bool TryRefreshAdBanner()
        {
            // Xamarin reports -1 until layout has run, so the refresh only goes ahead once both
            // sizes are known and both differ from the last stored values.
            if (Height != -1 && Height != AdHeight && Width != -1 && Width != AdWidth)
            {

                AdHeight = Height;
                AdWidth = Width;
                if(ViewModelBase is EventsListViewVM)
                {
                    // For example, a width of 1000 gives a banner width of 1000 in portrait and
                    // 600 in landscape.
                    var multiplicator = ((ViewModelBase as EventsListViewVM).CurrentOrientation == PageOrientation.Portrait) ? 1.0f : 0.6f;
                    AdWidth = multiplicator * Width;
                }
                if (AdViewVisibilityManager.IsAdViewVisible(BaseConfigAccess.Shared.EventPlannerListBannerId[App.Shared.CurrentLanguage]))
                {
                    var height = (int)AdWidth / StaticConfig.AdWidthAspectMultiplier;
                    AdView.HeightRequest = height;
                    adViewModel.LoadAd(BaseConfigAccess.Shared.EventPlannerListBannerId[App.Shared.CurrentLanguage], (int)AdWidth, height, App.Shared.GetColor(App.AppResourceColors.AppPageBackground));
                }
                else
                {
                    // The banner is hidden when its id is not marked visible, but the method still
                    // reports success.
                    AdView.IsVisible = false;
                }

                return true;
            }

            return false;
        }

        void EventsListView_SizeChanged(object sender, EventArgs e)
        {
            // A successful refresh stops further size tracking until the fragment appears again.
            if(TryRefreshAdBanner())
            {
                this.SizeChanged -= EventsListView_SizeChanged;
            }
        }

        public override void OnFragmentDisAppear()
        {
            base.OnFragmentDisAppear();
            this.SizeChanged -= EventsListView_SizeChanged;
        }
    }
}
