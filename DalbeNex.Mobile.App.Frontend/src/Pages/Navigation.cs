namespace DalbeNex.Mobile.App.Frontend.Pages
{
    /// <summary>
    /// The screens the frame navigates to
    /// </summary>
    public enum NavigationTarget
    {
        /// <summary>
        /// Stays on the page shown now
        /// </summary>
        CurrentActivePage,
        StartPage,
        Floorplan,
        WatchList,
        ExhibitorDetail,
        ProductDetail,
        /// <summary>
        /// The exhibitors of a booth that several share
        /// </summary>
        ExhibitorList,
        EventDetail,
        Events,
        CarFinder,
        /// <summary>
        /// The note and photos of the parked car, over the car finder
        /// </summary>
        CarFinderNote,
        /// <summary>
        /// A static CMS page, named by <see cref="NavInfoKey.CmsPage"/>
        /// </summary>
        CmsPage,
        Referees,
    }

    /// <summary>
    /// The keys of the values an <see cref="AppStateInformation"/> carries
    /// </summary>
    public enum NavInfoKey
    {
        SyncType,
        SyncObjectId,
        /// <summary>
        /// The id of the object a notification or a link names; the frame opens its detail
        /// </summary>
        SyncItemId,
        FocusBoothId,
        FocusWindowSize,
        FloorPlanCameraViewAngle,
        PlanListMode,
        PlanListTab,
        WatchListDataChanged,
        FilterCollection,
        NewSyncDataReady,
        FloorPlanRotation,
        FilteredHallIds,
        FilterSourceItemType,
        SyncServerHasNewData,
        /// <summary>
        /// The static CMS page to show
        /// </summary>
        CmsPage,
    }

    /// <summary>
    /// The optional icon on the right of the top bar
    /// </summary>
    public enum OptionalMenuTypes
    {
        None,
        /// <summary>
        /// Switches to the next supported language
        /// </summary>
        Language,
        /// <summary>
        /// The server has new data; tapping starts the sync
        /// </summary>
        Notification,
        NotificationEmpty,
    }

    /// <summary>
    /// The orientation a page is laid out in
    /// </summary>
    public enum PageOrientation
    {
        Portrait,
        Landscape,
    }
}
