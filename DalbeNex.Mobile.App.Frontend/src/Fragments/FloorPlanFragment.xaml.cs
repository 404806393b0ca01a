/*
 * Hosts a 3D floor plan rendered on an Urho surface inside a page fragment, passing navigation,
 * focus, highlight and favourite requests on to it and keeping the shared view model in step. The
 * scene is built lazily: the first OnFragmentAppear queues a delayed load on the main thread, and
 * until LoadFloorPlanAsync assigns urhoFloorPlan, most of these requests skip the scene. Several
 * operations set the view model's activity indicator flag before the scene call and clear it
 * afterwards.
 */
using DalbeNex.Mobile.App.Shared;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.Shared.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Urho;
using Urho.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DalbeNex.Mobile.App.Frontend.FloorPlan;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Frontend.PseudoPages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.App.Frontend.Views;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloorPlanFragment : PageFragmentBase, I_PageFragment
    {
        /// <summary>
        /// Null until LoadFloorPlanAsync completes, so every use below is guarded by a null check
        /// or null-conditional call.
        /// </summary>
        private UrhoFloorPlan urhoFloorPlan;

        /// <summary>
        /// Compared in SetOrientation; while it has no value, any orientation counts as a change.
        /// </summary>
        private PageOrientation? currentOrientation;

        /// <summary>
        /// Set on first appearance so that only one load is queued per instance.
        /// </summary>
        private bool floorplanIsInitialized;

        /// <summary>
        /// Static, so it is shared by all instances; created signalled, so the Wait in
        /// OnFragmentAppear passes while it stays set.
        /// </summary>
        private static ManualResetEventSlim mre = new ManualResetEventSlim(true);

        public static FloorPlanFragment Create(FairMainItemsListVM viewModel) => new FloorPlanFragment(viewModel);

        private FloorPlanFragment(FairMainItemsListVM viewModel) : base(viewModel)
        {
            InitializeComponent();
            // Binds the indicator to the same view model whose IsActivityIndicatorVisible flag the
            // methods below toggle.
            activityIndicatorFloorPlan.SetViewModel(viewModel);
        }

        private FairMainItemsListVM ViewModel => ViewModelBase as FairMainItemsListVM;

        /// <summary>
        /// Returns the resulting view level and stores it in the view model; before the scene
        /// loads, it returns the stored level without changing anything.
        /// </summary>
        public FairMainItemsListVM.PlanListViewLevel NavigateTo(SyncTypes syncType, string objectId)
        {
            if (urhoFloorPlan == null)
            {
                return ViewModel.CurrentViewLevel;
            }

            FairMainItemsListVM.PlanListViewLevel currentViewLevel;
            switch (syncType)
            {
                case SyncTypes.HallDetail:
                case SyncTypes.Hall:
                    // The all-halls id selects the compound view instead of a hall lookup.
                    if (objectId == HallBM.AllHallsId)
                    {
                        urhoFloorPlan.NavigateToCompoundView();
                        currentViewLevel = FairMainItemsListVM.PlanListViewLevel.Compound;
                    }
                    else
                    {
                        // An id missing from the cache skips navigation, but the level still
                        // becomes Hall and the hall filter still gets the raw id.
                        var hallBMResult = CacheManager.Shared.HallsByHallId.Get(objectId);
                        if (hallBMResult.ItemFound)
                        {
                            var hallBM = hallBMResult.Item;
                            urhoFloorPlan.NavigateToHall(hallBM);
                        }

                        currentViewLevel = FairMainItemsListVM.PlanListViewLevel.Hall;
                    }

                    ViewModel.UpdateHallFilterValue(objectId);
                    break;
                case SyncTypes.Booth:
                    // A booth found in the cache also moves the hall filter to that booth's
                    // HallID; the level is Hall whether or not the booth was found.
                    var boothBMResult = CacheManager.Shared.Booths.Get(objectId);
                    if (boothBMResult.ItemFound)
                    {
                        var boothBM = boothBMResult.Item;
                        urhoFloorPlan.NavigateToBooth(boothBM);
                        ViewModel.UpdateHallFilterValue(boothBM.Model.HallID);
                    }

                    currentViewLevel = FairMainItemsListVM.PlanListViewLevel.Hall;
                    break;
                default:
                    // Only Hall, HallDetail and Booth are handled; any other sync type throws.
                    throw new ArgumentException($"Encountered unexpected value '{syncType}' for enum type '{nameof(SyncTypes)}'.");
            }

            ViewModel.CurrentViewLevel = currentViewLevel;
            return currentViewLevel;
        }

        public void ChangeFloorPlanEnabledStatus(bool shouldDisableFloorPlan)
            => ViewModel.ShouldDisableFloorPlan = shouldDisableFloorPlan;

        public void FocusOn(string boothId, Rectangle inRect)
        {
            // The rectangle's centre is the point tapped on the booth. For example, a rectangle at
            // (100, 200) sized 40 by 20 gives (120, 210), which is sent with the centre of the
            // floor plan container as the origin.
            var selectedPoint = inRect.Center;
            var origin = UrhoFloorplanContent.Bounds.Center;
            urhoFloorPlan?.FocusOnPseudoBoothPoint(boothId, selectedPoint.X, selectedPoint.Y, origin.X, origin.Y);
        }

        public void ChangeCameraViewAngle(FloorPlanCameraViewAngle floorPlanCameraViewAngle) => urhoFloorPlan?.ChangeCameraViewAngle(floorPlanCameraViewAngle);

        public void SetFavouriteMode(bool enabled)
        {
            // The flag is static, so it takes effect even before the scene exists; only the
            // indicator refresh waits for the scene.
            UrhoFloorPlan.IsFavourite = enabled;
            urhoFloorPlan?.UpdateFavouriteIndicator();
        }

        public void SetOrientation(PageOrientation orientation)
        {
            if (!currentOrientation.HasValue || currentOrientation.Value != orientation)
            {
                // Refreshes only the list of the active tab; other tabs keep their data until
                // shown.
                switch (ViewModel.CurrentFloorPlanTab)
                {
                    case PlanListTab.ProductTab:
                        ViewModel.ProductListViewModel.NotifyListDataChange();
                        break;
                    case PlanListTab.EventsTab:
                        ViewModel.EventListViewModel.NotifyListDataChange();
                        break;
                    case PlanListTab.ExhibitorTab:
                        ViewModel.ExhibitorListViewModel.NotifyListDataChange();
                        break;
                }
            }
        }

        public void FloorPlanListItemTapped(SyncTypes type, string id, Action favouriteToggleAction = null)
        {
            // The indicator is toggled synchronously around the call, and this happens even when
            // the scene is not loaded yet.
            ViewModel.IsActivityIndicatorVisible = true;
            urhoFloorPlan?.FloorPlanListItemTapped(type, id, favouriteToggleAction);
            ViewModel.IsActivityIndicatorVisible = false;
        }

        public void RemoveFilterHighlights()
        {
            if (urhoFloorPlan != null)
            {
                ViewModel.IsActivityIndicatorVisible = true;
                urhoFloorPlan.RemoveFilterHighlights();
                ViewModel.IsActivityIndicatorVisible = false;
            }
        }

		public override void OnFragmentAppear()
		{
			mre.Wait();
			try
			{
				if (!floorplanIsInitialized)
				{
					// Set before queuing, so a later appearance does not queue a second load even
					// if this one fails.
					floorplanIsInitialized = true;
					Device.BeginInvokeOnMainThread(async () =>
					{
						if (Device.RuntimePlatform == Device.Android)
						{
							// Together with the delay in LoadFloorPlanAsync, Android waits about 6
							// seconds before the scene starts; other platforms wait about 1
							// second.
							await Task.Delay(3000);
						}
						else
						{
							await Task.Delay(500);
						}

						await LoadFloorPlanAsync();
					});
				}
			}
			finally
			{
				// Runs in finally, so the event stays set even if queuing throws.
				mre.Set();
			}
		}

        public void Highlight(IEnumerable<string> filteredBoothIds)
        {
            if (urhoFloorPlan != null)
            {
                ViewModel.IsActivityIndicatorVisible = true;
                urhoFloorPlan.Highlight(filteredBoothIds);
                ViewModel.IsActivityIndicatorVisible = false;
            }
        }

        private async Task LoadFloorPlanAsync()
        {
            ViewModel.IsActivityIndicatorVisible = true;

            UrhoSurface urhoSurface = new UrhoSurface();
            // The surface must be placed in the container before the Urho application is shown on
            // it.
            UrhoFloorplanContent.Content = urhoSurface;

            if (Device.RuntimePlatform == Device.Android)
            {
                GC.Collect();
                await Task.Delay(3000);
            }
            else
            {
                await Task.Delay(500);
            }

            // Starts UrhoFloorPlan on the surface with the "Data" asset folder and both
            // orientations; urhoFloorPlan becomes usable only after this await completes.
            urhoFloorPlan = await urhoSurface.Show<UrhoFloorPlan>(new ApplicationOptions("Data") { Orientation = ApplicationOptions.OrientationType.LandscapeAndPortrait });
            ViewModel.IsActivityIndicatorVisible = false;

            // Re-enables device standby through the platform service once the scene is running.
            DependencyService.Get<I_DeviceAccess>().EnableStandBy();
        }
    }
}
