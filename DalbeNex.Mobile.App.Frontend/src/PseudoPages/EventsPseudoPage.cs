namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.LayoutContainer;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using Xamarin.Forms;

    /// <summary>
    /// The programme: the group tiles, the list of all events or the highlights, one at a time
    /// </summary>
    public class EventsPseudoPage : PseudoPageBase
    {
        #region Members

        private readonly EventsGroupViewVM groupViewModel;
        private readonly EventsListViewVM listViewModel;
        private readonly HighlightPageVM highlightViewModel;
        private readonly EventsGroupView groupView;
        private readonly LayoutContainerBase groupContainer;
        private readonly LayoutContainerBase listContainer;
        private readonly LayoutContainerBase highlightContainer;

        #endregion

        #region Overrides

        /// <summary>
        /// Gets a value indicating if the page is a grouped page or not
        /// </summary>
        public override bool IsGrouped => false;

        #endregion

        #region Methods

        private EventsPseudoPage() : base(NavigationTarget.Events)
        {
            var language = App.Shared.CurrentLanguage;
            var eventsTitle = BaseConfigAccess.Shared.EventsViewNavbarTitle[language];
            var openHighlights = new Command(() => Show(highlightContainer, BaseConfigAccess.Shared.HighlightsNavbarTitle[language]));
            var openList = new Command(() => Show(listContainer, eventsTitle));
            groupViewModel = new EventsGroupViewVM(openHighlights, openList);
            listViewModel = new EventsListViewVM(openHighlights, new Command(() => Show(groupContainer, eventsTitle)));
            highlightViewModel = new HighlightPageVM(openList);
            groupView = EventsGroupView.Create(groupViewModel);
            groupContainer = Container(groupView);
            listContainer = Container(EventsListView.Create(listViewModel));
            highlightContainer = Container(new HighlightPage { BindingContext = highlightViewModel });
            NavigationBarConfiguration.Title = eventsTitle;
            SetLayoutContainer(groupContainer);
        }

        /// <summary>
        /// Factory method to create an <see cref="EventsPseudoPage"/>, showing the group tiles
        /// </summary>
        public static EventsPseudoPage Create()
        {
            return new EventsPseudoPage();
        }

        /// <summary>
        /// Notifies this pseudo page about its possible new state: new data are read into the
        /// three views, and the list's stars follow the watch list.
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
            if (information.ContainsKey<bool>(NavInfoKey.NewSyncDataReady))
            {
                groupViewModel.LoadData();
                groupView.SetOrientation(groupView.Width > groupView.Height ? PageOrientation.Landscape : PageOrientation.Portrait);
                listViewModel.LoadListData();
                highlightViewModel.LoadData();
            }
            else if (information.ContainsKey<bool>(NavInfoKey.WatchListDataChanged))
            {
                EventListGroup.RefreshFavourites(listViewModel.ListItems);
            }
        }

        /// <summary>
        /// A layout container of one fragment, without toolbar, laid out for the screen
        /// </summary>
        private static LayoutContainerBase Container(PageFragmentBase fragment)
        {
            var container = SinglePageLayoutContainer.Create(fragment, null);
            container.ParentPseudoPageAdded();
            return container;
        }

        /// <summary>
        /// Shows another of the views in place of the one shown now
        /// </summary>
        private void Show(LayoutContainerBase container, string title)
        {
            var shown = (LayoutContainerBase)CurrentOrientationContentView;
            if (shown == container)
            {
                return;
            }

            shown.OnDisappear();
            SetLayoutContainer(container);
            NavigationBarConfiguration.Title = title;
            container.OnAppear();

            // The frame shows the page's new view.
            PseudoPageFrame.ChangeAppState(Target, new AppStateInformation());
        }

        #endregion
    }
}
