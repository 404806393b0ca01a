namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.Properties;
    using DalbeNex.Mobile.App.Frontend.PseudoPages;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.Interfaces;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using DalbeNex.Mobile.Shared;
    using DalbeNex.Mobile.Shared.Models;
    using Xamarin.Forms;

    /// <summary>
    /// The floor plan page, shared by the plan and the lists below it: the plan's view level, mode,
    /// tab and compass, the hall filter, and the lists of exhibitors, products and (watched) events
    /// </summary>
    public class FairMainItemsListVM : ViewModelBase
    {
        #region Members

        private PlanListMode currentPlanListMode;
        private PlanListViewLevel currentViewLevel;
        private PlanListTab currentFloorPlanTab;
        private string hallFilterSelected = Localization.All_Halls;
        private bool shouldDisableFloorPlan;
        private double compassRotation;
        private double heading;

        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="FairMainItemsListVM"/> class with the exhibitors
        /// and products of the default mode
        /// </summary>
        public FairMainItemsListVM()
        {
            HallFilterItems = new[] { Localization.All_Halls }.Concat(CacheManager.Shared.HallsByHallId.GetAllKeys().OrderBy(id => id)).ToList();
            ExhibitorItemTappedCommand = new Command<ExhibitorProductItemVM>(item => OpenDetail(SyncTypes.ExhibitorDetail, item.Id));
            ProductItemTappedCommand = new Command<ExhibitorProductItemVM>(item => OpenDetail(SyncTypes.ProductDetail, item.Id));
            ExhibitorListViewModel = new ItemListVM(LoadExhibitors, ExhibitorItemTappedCommand);
            ProductListViewModel = new ItemListVM(LoadProducts, ProductItemTappedCommand);
            EventListViewModel = new ItemListVM(LoadEvents, new Command<EventListItemVM>(item =>
                OpenDetail(item.Item is SingleEventBM ? SyncTypes.SingleEvent : SyncTypes.Event, item.Item.Model.ID)));
            CompassIconTappedCommand = new Command(() =>
            {
                UserSettingsAccess.Shared.ShouldDisplayCompassHeading = !UserSettingsAccess.Shared.ShouldDisplayCompassHeading;
                UserSettingsAccess.Save(UserSettingsAccess.Shared);
                UpdateCompass();
            });

            var filterCollection = FilterCollectionVM.Get(FilterCollectionTarget.ExhibitorsProducts);
            ExhibitorListViewModel.LoadListData(filterCollection);
            ProductListViewModel.LoadListData(filterCollection);
            UpdateCompass();
        }

        /// <summary>
        /// How far the plan is zoomed in
        /// </summary>
        public enum PlanListViewLevel
        {
            Entry,
            Compound,
            Hall,
        }

        /// <summary>
        /// Gets or sets how far the plan is zoomed in
        /// </summary>
        public PlanListViewLevel CurrentViewLevel { get => currentViewLevel; set => SetProperty(ref currentViewLevel, value); }

        /// <summary>
        /// Gets or sets what the lists show: all exhibitors and products, the watched ones and
        /// events, or the new products
        /// </summary>
        public PlanListMode CurrentPlanListMode
        {
            get => currentPlanListMode;
            set
            {
                if (SetProperty(ref currentPlanListMode, value))
                {
                    OnPropertyChanged(nameof(IsFavouriteMode));
                    OnPropertyChanged(nameof(IsExhibitorTabVisible));
                    OnPropertyChanged(nameof(IsEventTabVisible));
                    OnPropertyChanged(nameof(ProductsTabTitle));
                }
            }
        }

        public bool IsFavouriteMode => CurrentPlanListMode == PlanListMode.Favourites;

        public bool IsExhibitorTabVisible => CurrentPlanListMode != PlanListMode.NewProducts;

        public bool IsEventTabVisible => IsFavouriteMode;

        public string ProductsTabTitle => CurrentPlanListMode == PlanListMode.NewProducts
            ? BaseConfigAccess.Shared.StartPageButtonNewProductsTitle[App.Shared.CurrentLanguage]
            : Localization.Products;

        /// <summary>
        /// Gets or sets the tab the lists show; a new tab is sent to the pages
        /// </summary>
        public PlanListTab CurrentFloorPlanTab
        {
            get => currentFloorPlanTab;
            set
            {
                if (SetProperty(ref currentFloorPlanTab, value))
                {
                    PseudoPageFrame.ChangeAppState(new AppStateInformation().Add(NavInfoKey.PlanListTab, value));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the plan is darkened, e.g. under the events
        /// </summary>
        public bool ShouldDisableFloorPlan { get => shouldDisableFloorPlan; set => SetProperty(ref shouldDisableFloorPlan, value); }

        /// <summary>
        /// Gets "all halls" and the hall ids
        /// </summary>
        public IList<string> HallFilterItems { get; }

        public bool IsHallFilterAvailable => HallFilterItems.Count > 1;

        /// <summary>
        /// Gets or sets the picked hall: the plan shows it, and the exhibitors and products are
        /// those with a booth in it
        /// </summary>
        public string HallFilterSelected
        {
            get => hallFilterSelected;
            set
            {
                if (value != null && SetProperty(ref hallFilterSelected, value))
                {
                    PseudoPageFrame.ChangeAppState(new AppStateInformation()
                        .Add(NavInfoKey.SyncType, SyncTypes.Hall)
                        .Add(NavInfoKey.SyncObjectId, HallFilterId ?? HallBM.AllHallsId));
                    ReloadLists();
                }
            }
        }

        public ItemListVM ExhibitorListViewModel { get; }

        public ItemListVM ProductListViewModel { get; }

        public ItemListVM EventListViewModel { get; }

        public ICommand ExhibitorItemTappedCommand { get; }

        public ICommand ProductItemTappedCommand { get; }

        public bool ShouldDisplayCompassIcon => Compass?.IsCompassAvailable == true;

        /// <summary>
        /// Gets a value indicating whether the direction the visitor faces is shown on the plan
        /// </summary>
        public bool ShouldDisplayCompassHeading => ShouldDisplayCompassIcon && UserSettingsAccess.Shared.ShouldDisplayCompassHeading;

        public string CompassIcon => ShouldDisplayCompassHeading ? "IconCustom_CompassActive.png" : "IconDark_Compass.png";

        /// <summary>
        /// Gets the command that shows or hides the direction the visitor faces
        /// </summary>
        public ICommand CompassIconTappedCommand { get; }

        /// <summary>
        /// Gets the rotation of the direction shown, in degrees clockwise from the plan's top
        /// </summary>
        public double CompassRotation { get => compassRotation; private set => SetProperty(ref compassRotation, value); }

        public double CompassOpacity => 0.6;

        private static I_CompassManager Compass => DependencyService.Get<I_CompassManager>();

        /// <summary>
        /// The hall picked, or null for all halls
        /// </summary>
        private string HallFilterId => hallFilterSelected == Localization.All_Halls ? null : hallFilterSelected;

        /// <summary>
        /// Picks the hall the plan shows, without moving the plan
        /// </summary>
        /// <param name="hallId">The hall's id or <see cref="HallBM.AllHallsId"/></param>
        public void UpdateHallFilterValue(string hallId)
        {
            var item = hallId == HallBM.AllHallsId ? Localization.All_Halls : hallId;
            if (HallFilterItems.Contains(item) && SetProperty(ref hallFilterSelected, item, nameof(HallFilterSelected)))
            {
                ReloadLists();
            }
        }

        /// <summary>
        /// Turns the direction shown to the last heading of the compass
        /// </summary>
        public void UpdateCompassRotation()
        {
            CompassRotation = heading;
        }

        private static void OpenDetail(SyncTypes syncType, string id)
        {
            PseudoPageFrame.ChangeAppState(new AppStateInformation().Add(NavInfoKey.SyncType, syncType).Add(NavInfoKey.SyncItemId, id));
        }

        /// <summary>
        /// Polls the compass while the direction is shown
        /// </summary>
        private void UpdateCompass()
        {
            if (ShouldDisplayCompassHeading && !Compass.IsCurrentlyPolling)
            {
                Compass.StartPoll(value =>
                {
                    heading = value;
                    Device.BeginInvokeOnMainThread(UpdateCompassRotation);
                });
            }
            else if (!ShouldDisplayCompassHeading && Compass?.IsCurrentlyPolling == true)
            {
                Compass.EndPoll();
            }

            OnPropertyChanged(nameof(ShouldDisplayCompassHeading));
            OnPropertyChanged(nameof(CompassIcon));
        }

        private void ReloadLists()
        {
            ExhibitorListViewModel.Reload();
            ProductListViewModel.Reload();
            EventListViewModel.Reload();
        }

        private IList LoadExhibitors(FilterCollectionVM filterCollection)
        {
            var exhibitors = (IsFavouriteMode ? WatchListAccess.Shared.LoadWatchedExhibitors() : CacheManager.Shared.Exhibitors.GetAll().OrderBy(e => e.SortName))
                .Where(e => IsInHall(e) && Matches(filterCollection, e.SearchInText, e.Categories))
                .ToList();
            Highlight(exhibitors.SelectMany(e => e.Booths), typeof(Exhibitor));
            return exhibitors.Select(e => new ExhibitorProductItemVM(e)).ToList();
        }

        private IList LoadProducts(FilterCollectionVM filterCollection)
        {
            var products = (IsFavouriteMode ? WatchListAccess.Shared.LoadWatchedProducts() : CacheManager.Shared.Products.GetAll().OrderBy(p => p.SortName))
                .Where(p => (CurrentPlanListMode != PlanListMode.NewProducts || p.Model.New)
                    && IsInHall(p.Exhibitor) && Matches(filterCollection, p.SearchInText, p.Categories))
                .ToList();
            Highlight(products.SelectMany(p => p.Exhibitor?.Booths ?? new BoothBM[0]), typeof(Product));
            return products.Select(p => new ExhibitorProductItemVM(p)).ToList();
        }

        /// <summary>
        /// The watched events whose title holds the search text, grouped by day
        /// </summary>
        private IList LoadEvents(FilterCollectionVM filterCollection)
        {
            var search = filterCollection?.SearchText?.Trim().ToLower();
            return WatchListAccess.Shared.LoadWatchedEvents()
                .Select(e => CacheManager.Shared.TimedEvents.Get(e.ID).Item)
                .Where(e => e != null && (string.IsNullOrEmpty(search) || (e.Model.ListItemTitle ?? string.Empty).ToLower().Contains(search)))
                .GroupBy(e => e.Model.StartDateFormatted)
                .Select(day => new EventListGroup(day.Key, day.Select(e => new WatchedEventItemVM((IEventBM)e))))
                .ToList();
        }

        private bool IsInHall(ExhibitorBM exhibitor)
        {
            return HallFilterId == null || exhibitor?.Booths.Any(b => b.Model.HallID == HallFilterId) == true;
        }

        /// <summary>
        /// True when the item's text holds the search text and it has one of the filter's categories
        /// </summary>
        private static bool Matches(FilterCollectionVM filterCollection, string searchInText, ExhibitorCategoryBM[] categories)
        {
            var search = filterCollection?.SearchText?.Trim().ToLower();
            return (string.IsNullOrEmpty(search) || searchInText.Contains(search))
                && (filterCollection == null || !filterCollection.HasExplicitFilters
                    || (categories ?? new ExhibitorCategoryBM[0]).Any(c => filterCollection.CategoryIds.Contains(c.Model.ID)));
        }

        /// <summary>
        /// Tells the pages the booths of the items listed, for the plan to mark them
        /// </summary>
        private static void Highlight(IEnumerable<BoothBM> booths, Type sourceType)
        {
            PseudoPageFrame.ChangeAppState(new AppStateInformation()
                .Add(NavInfoKey.FilteredHallIds, booths.Select(b => b.Model.ID).Distinct().ToList())
                .Add(NavInfoKey.FilterSourceItemType, sourceType));
        }

        #endregion
    }

    /// <summary>
    /// One list of the floor plan page, loaded with the filters of the page
    /// </summary>
    public class ItemListVM : ViewModelBase
    {
        private readonly Func<FilterCollectionVM, IList> load;
        private FilterCollectionVM filterCollection;
        private IList listItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemListVM"/> class
        /// </summary>
        /// <param name="load">Gives the items for the filters</param>
        /// <param name="itemTappedCommand">Runs with a tapped item</param>
        public ItemListVM(Func<FilterCollectionVM, IList> load, ICommand itemTappedCommand)
        {
            this.load = load;
            ItemTappedCommand = itemTappedCommand;
        }

        public IList ListItems
        {
            get => listItems;
            private set
            {
                listItems = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsListEmpty));
            }
        }

        public bool IsListEmpty => ListItems == null || ListItems.Count == 0;

        public ICommand ItemTappedCommand { get; }

        /// <summary>
        /// Loads the items for the filters
        /// </summary>
        /// <param name="filterCollection">The filters</param>
        public void LoadListData(FilterCollectionVM filterCollection)
        {
            this.filterCollection = filterCollection;
            ListItems = load(filterCollection);
        }

        /// <summary>
        /// Tells the list to show its items anew
        /// </summary>
        public void NotifyListDataChange()
        {
            OnPropertyChanged(nameof(ListItems));
        }

        /// <summary>
        /// Loads the items again with the last filters, once loaded
        /// </summary>
        internal void Reload()
        {
            if (ListItems != null)
            {
                LoadListData(filterCollection);
            }
        }
    }

    /// <summary>
    /// A watched event in the list of the floor plan page, with its speakers' names
    /// </summary>
    public class WatchedEventItemVM : EventListItemVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WatchedEventItemVM"/> class
        /// </summary>
        /// <param name="item">An event or a single event</param>
        public WatchedEventItemVM(IEventBM item) : base(item)
        {
        }

        public string SpeakerName => Item is EventBM ev ? string.Join(", ", ev.MainSpeakers.Concat(ev.Speakers).Select(r => r.FullName)) : null;
    }
}
