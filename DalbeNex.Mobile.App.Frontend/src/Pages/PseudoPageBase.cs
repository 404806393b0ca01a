namespace DalbeNex.Mobile.App.Frontend.Pages
{
    using DalbeNex.Mobile.App.Frontend.LayoutContainer;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// A screen shown inside the <see cref="PseudoPageFrame"/>: a layout container of fragments,
    /// the settings of the top bar and an optional toolbar.
    /// </summary>
    public abstract class PseudoPageBase
    {
        #region Members

        /// <summary>
        /// True while the page's fragments are shown
        /// </summary>
        private bool isShown;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the target this page stands for
        /// </summary>
        public NavigationTarget Target { get; }

        /// <summary>
        /// Gets a value indicating if the page is a grouped page, stacked over a top-level page
        /// </summary>
        public abstract bool IsGrouped { get; }

        /// <summary>
        /// Gets a value indicating if the side menu opens with a swipe on this page
        /// </summary>
        public virtual bool EnableNavigationPanePanGesture => true;

        /// <summary>
        /// Gets or sets the toolbar; null for none
        /// </summary>
        public ToolBarVM ToolBarVM { get; protected set; }

        /// <summary>
        /// Gets what the top bar shows for this page
        /// </summary>
        public NavigationBarConfiguration NavigationBarConfiguration { get; }

        /// <summary>
        /// Gets the view the frame shows for this page
        /// </summary>
        public View CurrentOrientationContentView { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="PseudoPageBase"/> class
        /// </summary>
        /// <param name="target">The target this page stands for</param>
        protected PseudoPageBase(NavigationTarget target)
        {
            Target = target;
            NavigationBarConfiguration = new NavigationBarConfiguration();
        }

        /// <summary>
        /// Sets the layout container the frame shows
        /// </summary>
        /// <param name="layoutContainer">The layout container</param>
        protected void SetLayoutContainer(LayoutContainerBase layoutContainer)
        {
            CurrentOrientationContentView = layoutContainer;
        }

        /// <summary>
        /// Notifies this pseudo page about its possible new state; the fragments appear when the
        /// page becomes current and disappear when another target is shown or the page is removed.
        /// </summary>
        /// <param name="target">Navigation target</param>
        /// <param name="information">The information</param>
        /// <param name="becameCurrentPseudoPage">True if this page has become the current pseudo page</param>
        /// <param name="becameOnlyGroupedPseudoPage">True if this page is become the only grouped pseudo page</param>
        /// <param name="gotRemoved">True if this page got removed</param>
        /// <param name="closeGroupNavigationTarget">The target of actual group of pages to close</param>
        public virtual void NotifyAppStateUpdate(
            NavigationTarget target,
            AppStateInformation information,
            bool becameCurrentPseudoPage,
            bool becameOnlyGroupedPseudoPage,
            bool gotRemoved,
            NavigationTarget? closeGroupNavigationTarget)
        {
            var container = CurrentOrientationContentView as LayoutContainerBase;
            if (becameCurrentPseudoPage && !isShown)
            {
                isShown = true;
                container?.OnAppear();
            }
            else if (isShown && !becameCurrentPseudoPage && (gotRemoved || target != Target))
            {
                isShown = false;
                container?.OnDisappear();
            }
        }

        #endregion
    }
}
