namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.LayoutContainer;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using Xamarin.Forms;
    using DalbeNex.Mobile.App.Frontend.Properties;

    /// <summary>
    /// Referee pseudo page
    /// </summary>
    public class RefereePseudoPage : PseudoPageBase
    {
        #region Members

        /// <summary>
        /// The referee page VM
        /// </summary>
        private I_PageFragmentVM RefereePageVM;

        #endregion

        #region Overrides

        /// <summary>
        /// Gets a bool a value indicating if the page is a grouped page or not
        /// </summary>
        public override bool IsGrouped => false;

        /// <summary>
        /// Gets a value indicating if this page uses the navigation pane pan gesture
        /// </summary>
        public override bool EnableNavigationPanePanGesture => true;

        #endregion

        #region Methods

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="RefereePseudoPage"/> class
        /// </summary>
        /// <param name="view">The fragment to display</param>
        /// <param name="target">The page target management</param>
        private RefereePseudoPage(PageFragmentBase view, NavigationTarget target) : base(target)
        {
            // Search is shown; there is no right toolbar icon, so no filter button.
            this.ToolBarVM = new ToolBarVM()
            {
                IsSearchVisible = true,
                ToolBarRightIconType = ToolBarRightIconType.None,
            };

            // Set filter target so the correct filter collection will be used when loading the data
            this.ToolBarVM.SetFilterCollectionTarget(FilterCollectionTarget.Speakers);

            // Set config
            this.NavigationBarConfiguration.Title = Localization.PageTitle_RefereeList;

            // Create layout container
            this.RefereePageVM = view.ViewModelBase;
            // A single pane holds the speaker list together with the toolbar.
            var layoutContainer = SinglePageLayoutContainer.Create(view, this.ToolBarVM);
            this.SetLayoutContainer(layoutContainer);
        }

        /// <summary>
        /// Factory method to create a <see cref="RefereePseudoPage"/>
        /// </summary>
        /// <returns>The latest version of the speaker list pseudo page</returns>
        public static RefereePseudoPage CreateRefereeListPage(NavigationTarget target)
        {
            // One shared view model instance backs every speaker page created here. The title is
            // rewritten on it each time.
            var refereeVM = ViewModels.RefereePageVM.Instance;
            refereeVM.Title = Localization.PageTitle_RefereeList;
            return new RefereePseudoPage(RefereePage.Create(refereeVM), target);
        }
        #endregion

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
            // The base state update runs before the list reload.
            base.NotifyAppStateUpdate(target, information, becameCurrentPseudoPage, becameOnlyGroupedPseudoPage, gotRemoved, closeGroupNavigationTarget);

            if (information.ContainsKey<FilterCollectionVM>(NavInfoKey.FilterCollection))
            {
                var filterCollection =
                        information.GetValue<FilterCollectionVM>(NavInfoKey.FilterCollection);
                // Reloads only for collections aimed at the speakers target set in the
                // constructor. If the view model is not a RefereePageVM, nothing loads.
                if (filterCollection.FilterTarget == this.ToolBarVM.CurrentFilterCollection.FilterTarget)
                {
                    (this.RefereePageVM as RefereePageVM)?.LoadListData(filterCollection);
                    // The search field shows the search text, also one set by another page.
                    this.ToolBarVM.SetFilterCollectionTarget(filterCollection.FilterTarget);
                }
            }
        }
        #endregion
    }
}
