namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    using System;
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.LayoutContainer;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using DalbeNex.Mobile.Shared;

    /// <summary>
    /// The detail of an event group, an event row, an event, a single event or a special event:
    /// its details above (left) and its rows, events or speakers below (right). Stacked over the
    /// page it was opened from.
    /// </summary>
    public class EventDetailPseudoPage : PseudoPageBase
    {
        #region Members

        private readonly EventDetailVMBase viewModel;

        #endregion

        #region Overrides

        /// <summary>
        /// Gets a value indicating if the page is a grouped page or not
        /// </summary>
        public override bool IsGrouped => true;

        #endregion

        #region Methods

        private EventDetailPseudoPage(EventDetailVMBase viewModel, LayoutContainerBase layoutContainer) : base(NavigationTarget.EventDetail)
        {
            this.viewModel = viewModel;
            NavigationBarConfiguration.Title = BaseConfigAccess.Shared.EventsViewNavbarTitle[App.Shared.CurrentLanguage];
            SetLayoutContainer(layoutContainer);
            layoutContainer.ParentPseudoPageAdded();
        }

        /// <summary>
        /// Creates the detail page of the object the information names by
        /// <see cref="NavInfoKey.SyncType"/> and <see cref="NavInfoKey.SyncObjectId"/>
        /// </summary>
        /// <returns>The page; null when the object is not there</returns>
        public static EventDetailPseudoPage Create(AppStateInformation information)
        {
            var id = information.GetValue<string>(NavInfoKey.SyncObjectId);
            var cache = CacheManager.Shared;
            switch (information.SyncType)
            {
                case SyncTypes.EventGroup:
                    return Create(cache.EventGroups.Get(id).Item, g => new EventGroupDetailVM(g), EventGroupDetailPagePrimary.Create, EventGroupDetailPageSecondary.Create);
                case SyncTypes.EventRow:
                    return Create(cache.EventRows.Get(id).Item, r => new EventRowDetailVM(r), EventRowDetailPrimaryFragment.Create, EventRowDetailSecondaryFragment.Create);
                case SyncTypes.Event:
                    return Create(cache.Events.Get(id).Item, e => new EventsDetailVM<EventBM>(e), EventsDetailPrimaryFragment.Create, EventsDetailSecondaryFragment.Create);
                case SyncTypes.SingleEvent:
                    return Create(cache.SingleEvents.Get(id).Item, e => new EventsDetailVM<SingleEventBM>(e), EventsDetailPrimaryFragment.Create, EventsDetailSecondaryFragment.Create);
                case SyncTypes.SpecialEvent:
                    return Create(cache.SpecialEvents.Get(id).Item, e => new EventsDetailVM<SpecialEventBM>(e), EventsDetailPrimaryFragment.Create, EventsDetailSecondaryFragment.Create);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Opens the detail of a group, a row or an event
        /// </summary>
        public static void Open(ICongressBM item)
        {
            switch (item)
            {
                case EventGroupBM group:
                    Open(SyncTypes.EventGroup, group.Model.ID);
                    break;
                case EventRowBM row:
                    Open(SyncTypes.EventRow, row.Model.ID);
                    break;
                case IEventBM ev:
                    Open(ev.Model.EventType, ev.Model.ID);
                    break;
            }
        }

        /// <summary>
        /// Opens the detail of an object as a link or a notification does
        /// </summary>
        public static void Open(SyncTypes syncType, string id)
        {
            PseudoPageFrame.ChangeAppState(new AppStateInformation().Add(NavInfoKey.SyncType, syncType).Add(NavInfoKey.SyncItemId, id));
        }

        /// <summary>
        /// Notifies this pseudo page about its possible new state: the stars follow the watch list
        /// </summary>
        public override void NotifyAppStateUpdate(
            NavigationTarget target,
            AppStateInformation information,
            bool becameCurrentPseudoPage,
            bool becameOnlyGroupedPseudoPage,
            bool gotRemoved,
            NavigationTarget? closeGroupNavigationTarget)
        {
            base.NotifyAppStateUpdate(target, information, becameCurrentPseudoPage, becameOnlyGroupedPseudoPage, gotRemoved, closeGroupNavigationTarget);
            if (information.ContainsKey<bool>(NavInfoKey.WatchListDataChanged))
            {
                viewModel.RefreshFavourites();
            }
        }

        /// <summary>
        /// The page of two fragments sharing the view model made for the item
        /// </summary>
        private static EventDetailPseudoPage Create<TItem, TViewModel, TPrimary, TSecondary>(
            TItem item, Func<TItem, TViewModel> createViewModel, Func<TViewModel, TPrimary> createPrimary, Func<TViewModel, TSecondary> createSecondary)
            where TItem : class
            where TViewModel : EventDetailVMBase
            where TPrimary : PageFragmentBase, I_PageFragment
            where TSecondary : PageFragmentBase, I_PageFragment
        {
            if (item == null)
            {
                return null;
            }

            var viewModel = createViewModel(item);
            return new EventDetailPseudoPage(viewModel, DualPageLayoutContainer.Create(createPrimary(viewModel), createSecondary(viewModel), new DualPageLayoutConfiguration(null)));
        }

        #endregion
    }
}
