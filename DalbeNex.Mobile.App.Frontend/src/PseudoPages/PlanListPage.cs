/*
 * Runs the floor plan page, where a 3D floor plan and a tabbed list of exhibitors, products and
 * events sit side by side in a dual layout container and share one FairMainItemsListVM. Each call
 * to NotifyAppStateUpdate reads optional keys from the AppStateInformation and acts on them in a
 * fixed order. It navigates or focuses the floor plan, changes the camera angle, and settles the
 * display mode and tab. It then sets the toolbar filter target and the navigation bar, reloads the
 * lists at most once, and highlights filtered booths. On iOS it also starts or stops the Urho
 * rendering to match the navigation target.
 */
namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    using System;
    using System.Collections.Generic;
    using Fragments;
    using FloorPlan;
    using LayoutContainer;
    using DalbeNex.Mobile.App.Frontend.Views;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using Pages;
    using ViewModels;
    using Xamarin.Forms;
    using DalbeNex.Mobile.Shared;
    using DalbeNex.Mobile.Shared.Models;
    using Rectangle = Xamarin.Forms.Rectangle;
    using DalbeNex.Mobile.App.Frontend.Properties;

    /// <summary>
    /// Plan list pseudo page
    /// </summary>
    public class PlanListPage : PseudoPageBase
    {
        #region Members

        /// <summary>
        /// Holds both fragments; kept so later state updates can collapse or expand its slider.
        /// </summary>
        private DualPageLayoutContainer layoutContainer;

        #endregion

        #region Overrides

        /// <summary>
        /// Gets a bool a value indicating if the page is a grouped page or not
        /// </summary>
        public override bool IsGrouped => false;

        /// <summary>
        /// Gets a value indicating if the plan list uses the navigation pane pan gesture
        /// </summary>
        public override bool EnableNavigationPanePanGesture => false;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the floor plan fragment
        /// </summary>
        private FloorPlanFragment FloorPlanFragment { get; set; }

        /// <summary>
        /// Gets the VMs
        /// </summary>
        private FairMainItemsListVM FragmentsVM { get; set; }

        /// <summary>
        /// Gets or sets the fair main items list fragment
        /// </summary>
        private FairMainItemsListFragment FairMainItemsListFragment { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Factory method to create and initialize a new <see cref="PlanListPage"/>
        /// </summary>
        /// <returns><see cref="PlanListPage"/></returns>
        public static PlanListPage Create()
        {
            return new PlanListPage();
        }

        /// <summary>
        /// Initializes the PlanListPage class
        /// </summary>
        private PlanListPage() : base(NavigationTarget.Floorplan)
        {
            // Created before the layout configuration because that configuration takes this
            // toolbar VM, and later state updates change its filter target and back icon.
            this.ToolBarVM = new ToolBarVM()
            {
                BackIconCommand = new Command(() =>
                {
                    // Back from a hall view asks the app for the hall detail sync with the
                    // all-halls object id.
                    PseudoPageFrame.ChangeAppState(new AppStateInformation()
                        .Add(NavInfoKey.SyncType, SyncTypes.HallDetail)
                        .Add(NavInfoKey.SyncObjectId, HallBM.AllHallsId));
                }),
                IsSearchVisible = true,
                ToolBarRightIconType = ToolBarRightIconType.Filter,
            };

            // Same title that UpdateNavigationBar sets for the Default mode; later state updates
            // replace it per mode.
            this.NavigationBarConfiguration.Title = 
                BaseConfigAccess.Shared.StartPageButtonExhibitorsAndProductsTitle[App.Shared.CurrentLanguage];

            // One VM is shared by both fragments, so the view level and plan list mode it holds
            // are seen by the floor plan and the list alike; it must exist before either fragment
            // is created.
            this.FragmentsVM = new FairMainItemsListVM();
            this.FloorPlanFragment = FloorPlanFragment.Create(FragmentsVM);
            this.FairMainItemsListFragment = FairMainItemsListFragment.Create(FragmentsVM);
            // The floor plan is the primary page. In portrait it gets 0.7 of the size and the
            // slider expands to 0.7 of the parent. In landscape these are 0.9 and 0.4. In both,
            // the secondary list page keeps at least 40 units.
            var config = new DualPageLayoutConfiguration(this.ToolBarVM)
            {
                ConfigPortrait = new DualPageLayoutConfigurationItem()
                {
                    PrimaryPageSizePercent = 0.7,
                    SecondaryPageMinimumSizeUnits = 40,
                    SliderConfiguration = new SliderConfiguration()
                    {
                        ExpandToParentSizePercent = 0.7,
                    },
                },
                ConfigLandscape = new DualPageLayoutConfigurationItem()
                {
                    PrimaryPageSizePercent = 0.9,
                    SecondaryPageMinimumSizeUnits = 40,
                    SliderConfiguration = new SliderConfiguration()
                    {
                        ExpandToParentSizePercent = 0.4,
                    },
                },
            };

            // The toolbar shows in portrait and in full form in landscape.
            config.ToolBarLayoutConfiguration.ShowToolBarInPortrait = true;
            config.ToolBarLayoutConfiguration.ToolBarLandscapeDisplayMode = 
                ToolBarLayoutConfiguration.ToolBarLandscapeMode.Full;

            // Argument order decides the roles: the floor plan fragment is primary and the list
            // fragment is secondary.
            this.layoutContainer = DualPageLayoutContainer.Create(
                FloorPlanFragment, 
                FairMainItemsListFragment,
                config);
                
            this.SetLayoutContainer(this.layoutContainer);
        }

        /// <summary>
        /// Notifies this pseudo page about its possible new state
        /// </summary>
        /// <param name="target">Navigation target</param>
        /// <param name="information">The information</param>
        /// <param name="becameCurrentPseudoPage">True if this page has become the current pseudo page</param>
        /// <param name="becameOnlyGroupedPseudoPage">True if this page is become the only grouped pseudo page</param>
        /// <param name="gotRemoved">True if this page got removed</param>
        /// <param name="closeGroupNavigationTarget">The target of actual group of pages to close</param>
        public override void NotifyAppStateUpdate(
            NavigationTarget target,
            AppStateInformation information,
            bool becameCurrentPseudoPage,
            bool becameOnlyGroupedPseudoPage,
            bool gotRemoved,
            NavigationTarget? closeGroupNavigationTarget)
        {
            // The base handling runs first; everything below only adds this page's reaction to the
            // same update.
            base.NotifyAppStateUpdate(target, information, becameCurrentPseudoPage, becameOnlyGroupedPseudoPage, gotRemoved, closeGroupNavigationTarget);

            // Collects several independent triggers so ReloadLists runs at most once per update,
            // and only after the filter target has been set for the final mode and tab.
            var reloadLists = false;

            // Going to the start page collapses the slider; the null-conditional call skips this
            // when the container exposes no command.
            if (target == NavigationTarget.StartPage)
            {
                this.layoutContainer.CollapseSliderCommand?.Execute(null);
            }
            
            // Starts as the current view level and is replaced only when a sync navigation below
            // returns a new one; the result drives the back icon and the navigation bar.
            var planListViewLevel = this.FragmentsVM.CurrentViewLevel;

            // A sync navigation needs both the sync type and the object id; with either missing
            // the floor plan is not moved.
            if (information.ContainsKey<SyncTypes>(NavInfoKey.SyncType) && information.ContainsKey<string>(NavInfoKey.SyncObjectId))
            {
                var focusId = information.GetValue<string>(NavInfoKey.SyncObjectId);
                var syncType = information.GetValue <SyncTypes>(NavInfoKey.SyncType);
                switch (syncType)
                {
                    case SyncTypes.ExhibitorDetail:
                        // The floor plan receives a booth navigation with the exhibitor's primary
                        // booth id, or with null when RetrieveBoothIdFromExhibitor finds no
                        // jumpable booth; the level it returns replaces the current one.
                        var exhibitorResult = CacheManager.Shared.Exhibitors.Get(focusId);
                        planListViewLevel = (this.FloorPlanFragment.NavigateTo(SyncTypes.Booth, this.RetrieveBoothIdFromExhibitor(exhibitorResult.Item)));
                        break;
                    case SyncTypes.ProductDetail:
                        var productResult = CacheManager.Shared.Products.Get(focusId);
                        // A product missing from the cache leaves the floor plan and the view
                        // level as they are.
                        if (!productResult.ItemFound)
                        {
                            break;
                        }

                        var product = productResult.Item;
                        // A product is located through its exhibitor, so it jumps to that
                        // exhibitor's primary booth under the same jumpable rule.
                        planListViewLevel = (this.FloorPlanFragment.NavigateTo(SyncTypes.Booth, this.RetrieveBoothIdFromExhibitor(product.Exhibitor)));
                        break;
                    case SyncTypes.HallDetail:
                    case SyncTypes.Hall:
                        // Hall sync types pass through with the id unchanged; the toolbar back
                        // command sends HallDetail with the all-halls id, which lands here.
                        planListViewLevel = (this.FloorPlanFragment.NavigateTo(syncType, focusId));
                        break;
                }
            }

            // Focusing needs both the booth id and the window rectangle it is fitted into.
            if (information.ContainsKey<Rectangle>(NavInfoKey.FocusWindowSize) &&
                information.ContainsKey<string>(NavInfoKey.FocusBoothId))
            {
                var focusId = information.GetValue<string>(NavInfoKey.FocusBoothId);
                var windowSize = information.GetValue<Rectangle>(NavInfoKey.FocusWindowSize);
                this.FloorPlanFragment.FocusOn(focusId, windowSize);
            }

            // Handle special requests to change the camera view angle
            if (information.ContainsKey<FloorPlanCameraViewAngle>(NavInfoKey.FloorPlanCameraViewAngle))
            {
                // After the angle changes, the slider is collapsed so the floor plan gets the
                // larger share of the screen.
                var request = information.GetValue<FloorPlanCameraViewAngle>(NavInfoKey.FloorPlanCameraViewAngle);
                this.FloorPlanFragment.ChangeCameraViewAngle(request);
                this.layoutContainer.CollapseSliderCommand?.Execute(null);
            }

            // Handle the display mode (e.g. favourite filter)
            PlanListMode displayMode;
            // A mode change marks the lists for reload and stores the mode in the shared VM. Any
            // mode other than Default also expands the slider. For example, Default to Favourites
            // reloads and expands, while Favourites to Favourites does neither.
            if (information.ContainsKey<PlanListMode>(NavInfoKey.PlanListMode))
            {
                displayMode = 
                    information.GetValue<PlanListMode>(NavInfoKey.PlanListMode);
                if (this.FragmentsVM.CurrentPlanListMode != displayMode)
                {
                    reloadLists = true;
                    this.FragmentsVM.CurrentPlanListMode = displayMode;
                    if (displayMode != PlanListMode.Default)
                    {
                        this.layoutContainer?.ExpandSliderCommand?.Execute(null);
                    }
                }
            }
            else
            {
                // Without a mode key, the stored mode is kept, so the filter target, navigation
                // bar and reload below still use a valid mode.
                displayMode = this.FragmentsVM.CurrentPlanListMode;
            }

            // The favourite mode is pushed to the floor plan only while Urho rendering is running.
            if (UrhoControl.GetUrhoRenderingState() == UrhoFunctionalityState.Running)
            {
                this.FloorPlanFragment.SetFavouriteMode(displayMode == PlanListMode.Favourites);
            }

            // Handle the tab display state (e.g. productsTab, exhibitors, events)
            PlanListTab currentPlanListTab;
            // A tab sent with the update wins; otherwise the list fragment's current tab is used
            // for the filter target, the floor plan status and the highlighting.
            if (information.ContainsKey<PlanListTab>(NavInfoKey.PlanListTab))
            {
                currentPlanListTab = 
                    information.GetValue<PlanListTab>(NavInfoKey.PlanListTab);
            }
            else
            {
                currentPlanListTab = this.FairMainItemsListFragment.CurrentFloorPlanTab;
            }

            // Picks the filter collection for the mode, and in Favourites also for the tab. For
            // example, Favourites with EventsTab gives WatchListEvents, and Favourites with
            // ProductTab gives WatchListExhibitorProducts. Any other mode leaves the target
            // unchanged.
            if (displayMode == PlanListMode.Default)
            {
                this.ToolBarVM.SetFilterCollectionTarget(FilterCollectionTarget.ExhibitorsProducts);
            }
            else if (displayMode == PlanListMode.NewProducts)
            {
                this.ToolBarVM.SetFilterCollectionTarget(FilterCollectionTarget.NewExhibitorsProducts);
            }
            else if (displayMode == PlanListMode.Favourites)
            {
                if (currentPlanListTab == PlanListTab.EventsTab)
                {
                    this.ToolBarVM.SetFilterCollectionTarget(FilterCollectionTarget.WatchListEvents);
                }
                else
                {
                    this.ToolBarVM.SetFilterCollectionTarget(FilterCollectionTarget.WatchListExhibitorProducts);
                }
            }
                
            // Passes true exactly when the events tab is shown.
            this.FloorPlanFragment.ChangeFloorPlanEnabledStatus(currentPlanListTab == PlanListTab.EventsTab);
            
            // The back icon appears only at Hall level, for example after a HallDetail sync whose
            // navigation returns Hall.
            this.ToolBarVM.IsBackIconVisible = planListViewLevel == FairMainItemsListVM.PlanListViewLevel.Hall;
            
            // Runs only after both the display mode and the view level are final for this update.
            this.UpdateNavigationBar(displayMode, planListViewLevel);

            // A change in the watch list data forces the lists to reload.
            if (information.GetValue<bool>(NavInfoKey.WatchListDataChanged))
            {
                reloadLists = true;
            }

            if (information.ContainsKey<FilterCollectionVM>(NavInfoKey.FilterCollection))
            {
                var filterCollection = 
                    information.GetValue<FilterCollectionVM>(NavInfoKey.FilterCollection);
                // A filter collection reloads the lists only when its target equals the toolbar's
                // current target, set just above, so a filter meant for another target is ignored.
                if (filterCollection.FilterTarget == this.ToolBarVM.CurrentFilterCollection.FilterTarget)
                {
                    reloadLists = true;
                }
            }

            // Only the key's presence matters here; its value is not read.
            if (information.ContainsKey<bool>(NavInfoKey.NewSyncDataReady))
            {
                reloadLists = true;
            }

            if (reloadLists)
            {
                // The single reload uses the final mode and the toolbar's filter collection for
                // the target chosen above.
                this.ReloadLists(displayMode, this.ToolBarVM.CurrentFilterCollection);
            }

            // The presence of a rotation key is enough to refresh the compass; the rotation value
            // itself is not read here.
            if (information.ContainsKey<double>(NavInfoKey.FloorPlanRotation))
            {
                this.FragmentsVM.UpdateCompassRotation();
            }

            // Handle explicit filtered booth ids
            if (information.ContainsKey<IEnumerable<string>>(NavInfoKey.FilteredHallIds) &&
                information.ContainsKey<Type>(NavInfoKey.FilterSourceItemType))
            {
                // Needs both the id list and the item type it came from. The ids stored under
                // FilteredHallIds are handed over as the booths to highlight.
                this.NotifyHighlightedBooths(currentPlanListTab,
                    information.GetValue<IEnumerable<string>>(NavInfoKey.FilteredHallIds),
                    information.GetValue<Type>(NavInfoKey.FilterSourceItemType));
            }

            // Rendering is switched per navigation target only on iOS.
            if (Device.RuntimePlatform == Device.iOS)
            {
                UpdateUrhoRenderingState(target, information);
            }
        }

        /// <summary>
        /// Starts or stops Urho rendering from the navigation target. Floorplan, ExhibitorDetail
        /// and WatchList start it, and other targets stop it. StartPage is the exception: it
        /// changes nothing without a sync type.
        /// </summary>
        private void UpdateUrhoRenderingState(NavigationTarget target, AppStateInformation information)
        {
            switch (target)
            {
                case NavigationTarget.StartPage:

                    // On the start page, only an exhibitor or product detail sync keeps rendering
                    // on, since those navigate the floor plan to a booth; any other sync type
                    // stops it.
                    if (information.ContainsKey<SyncTypes>(NavInfoKey.SyncType))
                    {
                        var syncType = information.GetValue<SyncTypes>(NavInfoKey.SyncType);

                        if (syncType == SyncTypes.ExhibitorDetail || 
                                syncType == SyncTypes.ProductDetail)
                        {
                            // This break leaves the switch, so StopRendering below is skipped.
                            UrhoControl.StartRendering();
                            break;
                        }

                        UrhoControl.StopRendering();
                    }

                    break;
                case NavigationTarget.Floorplan:
                case NavigationTarget.ExhibitorDetail:
                case NavigationTarget.WatchList:
                    UrhoControl.StartRendering();
                    break;
                default:
                    UrhoControl.StopRendering();
                    break;
            }
        }

        /// <summary>
        /// Reloads the shown lists
        /// </summary>
        /// <param name="mode">The plan list mode</param>
        /// <param name="filterCollection">The applied filter collection</param>
        private void ReloadLists(PlanListMode mode, FilterCollectionVM filterCollection)
        {
            // Default reloads products and exhibitors, Favourites also reloads events, and
            // NewProducts reloads only products; any other mode reloads nothing.
            switch (mode)
            {
                case PlanListMode.Default:
                    this.FragmentsVM.ProductListViewModel.LoadListData(filterCollection);
                    this.FragmentsVM.ExhibitorListViewModel.LoadListData(filterCollection);
                    break;
                case PlanListMode.Favourites:
                    this.FragmentsVM.ProductListViewModel.LoadListData(filterCollection);
                    this.FragmentsVM.ExhibitorListViewModel.LoadListData(filterCollection);
                    this.FragmentsVM.EventListViewModel.LoadListData(filterCollection);
                    break;
                case PlanListMode.NewProducts:
                    this.FragmentsVM.ProductListViewModel.LoadListData(filterCollection);
                    break;
            }
        }

        /// <summary>
        /// Retrieves the booth id from an optional exhibitor and ensures it is jumpable
        /// </summary>
        /// <param name="exhibitor">The exhibitor, if available</param>
        /// <returns>ID of the booth</returns>
        private string RetrieveBoothIdFromExhibitor(ExhibitorBM exhibitor)
        {
            // Returns an id only when the exhibitor and its primary booth both exist and the booth
            // can be jumped to. For example, an exhibitor whose booth has CanJump false gives
            // null.
            return exhibitor != null && exhibitor.PrimaryBooth != null && exhibitor.PrimaryBooth.CanJump
                    ? exhibitor.PrimaryBooth.Model.ID 
                    : null;
        }

        /// <summary>
        /// Updates this page's navigation bar
        /// </summary>
        /// <param name="planListMode">The plan list mode</param>
        /// <param name="viewLevel">The filter level</param>
        private void UpdateNavigationBar(PlanListMode planListMode, FairMainItemsListVM.PlanListViewLevel viewLevel)
        {
            // Sets title, bar colour and right toolbar icon per mode: only Default keeps the
            // filter icon, and only Favourites uses the favourite colour. Other modes leave all
            // three unchanged.
            switch (planListMode)
            {
                case PlanListMode.Default:
                    this.NavigationBarConfiguration.Title = 
                        BaseConfigAccess.Shared.StartPageButtonExhibitorsAndProductsTitle[App.Shared.CurrentLanguage];
                    this.NavigationBarConfiguration.BackgroundColor = App.Shared.GetColor(App.AppResourceColors.PrimaryColor);
                    this.ToolBarVM.ToolBarRightIconType = ToolBarRightIconType.Filter;
                    break;
                case PlanListMode.Favourites:
                    this.NavigationBarConfiguration.Title = Localization.PageTitle_Favourites;
                    this.NavigationBarConfiguration.BackgroundColor = App.Shared.GetColor(App.AppResourceColors.FavouriteColor);
                    this.ToolBarVM.ToolBarRightIconType = ToolBarRightIconType.None;
                    break;
                case PlanListMode.NewProducts:
                    this.NavigationBarConfiguration.Title = 
                        BaseConfigAccess.Shared.StartPageButtonNewProductsTitle[App.Shared.CurrentLanguage];
                    this.NavigationBarConfiguration.BackgroundColor = App.Shared.GetColor(App.AppResourceColors.PrimaryColor);
                    this.ToolBarVM.ToolBarRightIconType = ToolBarRightIconType.None;
                    break;
            }

            // The language menu shows only outside Favourites and at Entry level. For example,
            // Default at Hall level or Favourites at Entry level both get no menu.
            this.NavigationBarConfiguration.OptionalMenuType = 
                (planListMode != PlanListMode.Favourites && viewLevel == FairMainItemsListVM.PlanListViewLevel.Entry) 
                ? OptionalMenuTypes.Language 
                : OptionalMenuTypes.None;
        }

        /// <summary>
        /// Notify the to highlight booths
        /// </summary>
        /// <param name="currentPlanListTab">Current tab of the plan list page</param>
        /// <param name="filteredBoothIds">Id of the booth to highlight</param>
        /// <param name="sourceType">The type of source the highlight comes from (i.e Event, Exhibitor or Product)</param>
        private void NotifyHighlightedBooths(PlanListTab currentPlanListTab, IEnumerable<string> filteredBoothIds, Type sourceType)
        {
            // Highlighting is skipped entirely while Urho rendering is not running.
            if (UrhoControl.GetUrhoRenderingState() != UrhoFunctionalityState.Running)
            {
                return;
            }

            // Only highlights coming from the item type of the current tab are applied
            switch (currentPlanListTab)
            {
                // A highlight is applied only when its source type matches the shown tab, for
                // example Event items on the events tab. Any other tab value accepts every source
                // type.
                case PlanListTab.EventsTab:
                    if (sourceType != typeof(Event))
                    {
                        return;
                    }
                    break;
                case PlanListTab.ExhibitorTab:
                    if (sourceType != typeof(Exhibitor))
                    {
                        return;
                    }
                    break;
                case PlanListTab.ProductTab:
                    if (sourceType != typeof(Product))
                    {
                        return;
                    }
                    break;
                default:
                    break;
            }

            // With no explicit filters and a blank search text, existing highlights are removed
            // and the given ids are ignored; otherwise exactly the given booths are highlighted.
            if (!this.ToolBarVM.CurrentFilterCollection.HasExplicitFilters &&
                string.IsNullOrWhiteSpace(this.ToolBarVM.CurrentFilterCollection.SearchText))
            {
                this.FloorPlanFragment.RemoveFilterHighlights();
            }
            else
            {
                this.FloorPlanFragment.Highlight(
                    filteredBoothIds);
            }
        }

        #endregion
    }
}
