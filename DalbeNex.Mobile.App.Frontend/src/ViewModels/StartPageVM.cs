/*
 * Reads the exhibition's name and date, the start buttons' titles and subtitles and the banner id
 * from the base config, once, in the app's current language. Each command moves the app to another
 * page by changing the app state. The exhibitors-and-products command opens the floor plan in the
 * default mode with the shared filter collection, while the new-products command opens it with
 * only the new-products mode. The banner loads later, through LoadBanner, once the page knows its
 * width.
 */
namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.PseudoPages;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.Ad_Banners;
    using DalbeNex.Mobile.App.Shared.Configuration;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using Xamarin.Forms;

    /// <summary>
    /// The start page: the exhibition, the start buttons and the start banner, as the base config
    /// holds them in the current language.
    /// </summary>
    public class StartPageVM : ViewModelBase
    {
        /// <summary>
        /// Stays null when the base config has no start banner for the current language.
        /// </summary>
        private readonly string bannerId;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartPageVM"/> class
        /// </summary>
        public StartPageVM()
        {
            // Read once here: the properties below have no setters, so a later language change
            // does not reach this instance.
            var config = BaseConfigAccess.Shared;
            var language = App.Shared.CurrentLanguage;
            ExhibitionName = config.ExhibitionName[language];
            ExhibitionDate = config.ExhibitionDateString[language];
            ExhibitorsAndProductsTitle = config.StartPageButtonExhibitorsAndProductsTitle[language];
            ExhibitorsAndProductsSubtitle = config.StartPageButtonExhibitorsAndProductsSubtitle[language];
            EventsTitle = config.StartPageButtonEventsTitle[language];
            EventsSubtitle = config.StartPageButtonEventsSubtitle[language];
            IsEventsButtonVisible = config.ShowDynamicEventPlanner;
            CarFinderTitle = config.StartPageButtonCarfinderTitle[language];
            CarFinderSubtitle = config.StartPageButtonCarfinderSubtitle[language];
            NewProductsTitle = config.StartPageButtonNewProductsTitle[language];
            // TryGetValue, so a language without a banner id leaves bannerId null instead of
            // failing here.
            config.StartBannerId.TryGetValue(language, out bannerId);

            // WithoutCategories clears the categories of the shared exhibitor and product filters,
            // so a category set elsewhere is dropped before the plan opens; the search text stays.
            OpenExhibitorsAndProductsCommand = new Command(() => PseudoPageFrame.ChangeAppState(NavigationTarget.Floorplan,
                new AppStateInformation().Add(NavInfoKey.PlanListMode, PlanListMode.Default)
                    .Add(NavInfoKey.FilterCollection, FilterCollectionVM.WithoutCategories())));
            OpenEventsCommand = new Command(() => PseudoPageFrame.ChangeAppState(NavigationTarget.Events, new AppStateInformation()));
            OpenCarFinderCommand = new Command(() => PseudoPageFrame.ChangeAppState(NavigationTarget.CarFinder, new AppStateInformation()));
            // Only the mode is passed; unlike the exhibitors-and-products command, no filter
            // collection is added.
            OpenNewProductsCommand = new Command(() => PseudoPageFrame.ChangeAppState(NavigationTarget.Floorplan,
                new AppStateInformation().Add(NavInfoKey.PlanListMode, PlanListMode.NewProducts)));
        }

        public string ExhibitionName { get; }

        public string ExhibitionDate { get; }

        public string ExhibitorsAndProductsTitle { get; }

        public string ExhibitorsAndProductsSubtitle { get; }

        public string EventsTitle { get; }

        public string EventsSubtitle { get; }

        public bool IsEventsButtonVisible { get; }

        public string CarFinderTitle { get; }

        public string CarFinderSubtitle { get; }

        public string NewProductsTitle { get; }

        public ICommand OpenExhibitorsAndProductsCommand { get; }

        public ICommand OpenEventsCommand { get; }

        public ICommand OpenCarFinderCommand { get; }

        public ICommand OpenNewProductsCommand { get; }

        /// <summary>
        /// Gets the start banner
        /// </summary>
        public AdWebViewViewModel Banner { get; } = new AdWebViewViewModel();

        /// <summary>
        /// Loads the start banner for the width, or hides it where no ad shows
        /// </summary>
        /// <param name="width">The banner's width</param>
        public void LoadBanner(double width)
        {
            if (AdViewVisibilityManager.IsAdViewVisible(bannerId))
            {
                // The height follows from the width and is truncated to an int. For example, a
                // width of 320.7 with a multiplier of 6.4 gives a height of 50 and a width of 320.
                var height = (int)(width / StaticConfig.AdWidthAspectMultiplier);
                Banner.LoadAd(bannerId, (int)width, height, App.Shared.GetColor(App.AppResourceColors.AppPageBackground));
            }
            else
            {
                // The banner is hidden and no ad is loaded.
                Banner.IsVisible = false;
            }
        }
    }
}
