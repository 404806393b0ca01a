namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.LayoutContainer;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using DalbeNex.Mobile.App.Shared.ModelAccess;

    /// <summary>
    /// The car finder: the map the car is marked on
    /// </summary>
    public class CarFinderPseudoPage : PseudoPageBase
    {
        private readonly CarFinderVM viewModel = new CarFinderVM();

        private CarFinderPseudoPage() : base(NavigationTarget.CarFinder)
        {
            NavigationBarConfiguration.Title = BaseConfigAccess.Shared.StartPageButtonCarfinderTitle[App.Shared.CurrentLanguage];
            var layoutContainer = SinglePageLayoutContainer.Create(CarFinderPageFragment.Create(viewModel), null);
            SetLayoutContainer(layoutContainer);
            layoutContainer.ParentPseudoPageAdded();
        }

        /// <summary>
        /// Gets a value indicating if the page is a grouped page
        /// </summary>
        public override bool IsGrouped => false;

        /// <summary>
        /// Creates the car finder
        /// </summary>
        /// <returns>The page</returns>
        public static CarFinderPseudoPage Create()
        {
            return new CarFinderPseudoPage();
        }

        /// <summary>
        /// Shows anew whether a note or photos exist when the page comes back from them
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
            if (becameCurrentPseudoPage)
            {
                viewModel.RefreshNoteState();
            }
        }
    }
}
