namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.LayoutContainer;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using DalbeNex.Mobile.App.Shared.ModelAccess;

    /// <summary>
    /// The note and photos of the parked car, over the car finder
    /// </summary>
    public class CarFinderNotePseudoPage : PseudoPageBase
    {
        private CarFinderNotePseudoPage() : base(NavigationTarget.CarFinderNote)
        {
            NavigationBarConfiguration.Title = BaseConfigAccess.Shared.StartPageButtonCarfinderTitle[App.Shared.CurrentLanguage];
            var layoutContainer = SinglePageLayoutContainer.Create(CarFinderNoteDialogFragment.Create(new CarFinderNoteVM()), null);
            SetLayoutContainer(layoutContainer);
            layoutContainer.ParentPseudoPageAdded();
        }

        /// <summary>
        /// Gets a value indicating if the page is a grouped page
        /// </summary>
        public override bool IsGrouped => true;

        /// <summary>
        /// Creates the page of the note and photos
        /// </summary>
        /// <returns>The page</returns>
        public static CarFinderNotePseudoPage Create()
        {
            return new CarFinderNotePseudoPage();
        }
    }
}
