namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    using Fragments;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using ViewModels;
    using DalbeNex.Mobile.App.Frontend.LayoutContainer;
    using Xamarin.Forms;
    using DalbeNex.Mobile.App.Shared;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.Shared.Models;
    using DalbeNex.Mobile.App.Frontend.Properties;
    using DalbeNex.Mobile.App.Frontend.Views;

    /// <summary>
    /// Start page
    /// </summary>
    public class StartPage : PseudoPageBase
    {
        #region Members
        /// <summary>
        /// Shared by both halves of the start page.
        /// </summary>
        private StartPageVM ViewModel;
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
        /// Factory method to create a <see cref="StartPage"/>
        /// </summary>
        /// <returns>The latest version of the start page</returns>
        public static StartPage Create()
        {
            return new StartPage();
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
            // The base state update runs first; this page only adjusts its notification icon.
            base.NotifyAppStateUpdate(
                target,
                information,
                becameCurrentPseudoPage,
                becameOnlyGroupedPseudoPage,
                gotRemoved,
                closeGroupNavigationTarget);

            // A true value shows the notification icon and false shows the empty one. A missing
            // key, or no information at all, leaves the icon unchanged.
            if (information != null && information.ContainsKey<bool>(NavInfoKey.SyncServerHasNewData))
            {
                this.NavigationBarConfiguration.OptionalMenuType = 
                    information.GetValue<bool>(NavInfoKey.SyncServerHasNewData) 
                    ? OptionalMenuTypes.Notification 
                    : OptionalMenuTypes.NotificationEmpty;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StartPage"/> class
        /// </summary>
        private StartPage() : base(NavigationTarget.StartPage)
        {
            // Set config
            this.NavigationBarConfiguration.Title = Localization.PageTitle_Start;
            // The initial icon comes from the sync manager, so it is correct before the first
            // state update arrives.
            this.NavigationBarConfiguration.OptionalMenuType = 
                SyncManager.Shared.HasSyncUpdateWithNewData ? OptionalMenuTypes.Notification : OptionalMenuTypes.NotificationEmpty;

            // Create layout container
            this.ViewModel = new StartPageVM();
            // The primary half takes 60% in landscape and 50% in portrait. A null toolbar model
            // and toolbar configuration mean no toolbar.
            var layoutContainer = DualPageLayoutContainer.Create<StartPagePrimary, StartPageSecondary>(
                StartPagePrimary.Create(this.ViewModel),
                StartPageSecondary.Create(this.ViewModel),
                new DualPageLayoutConfiguration(null)
                {
                    ConfigLandscape = new DualPageLayoutConfigurationItem()
                    {
                        PrimaryPageSizePercent = 0.6,
                    },
                    ConfigPortrait = new DualPageLayoutConfigurationItem()
                    {
                        PrimaryPageSizePercent = 0.5
                    },
                    ToolBarLayoutConfiguration = null,
                });
            // Must run before the parent notification below, which reads
            // CurrentOrientationContentView as a layout container.
            this.SetLayoutContainer(layoutContainer);

            // Set layout container parent to this instance
            (this.CurrentOrientationContentView as LayoutContainerBase).ParentPseudoPageAdded();
        }
        #endregion
        #endregion
    }
}
