namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Collections.Generic;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.ModelAccess;

    /// <summary>
    /// The speakers, narrowed by the search text of the speakers' filter collection
    /// </summary>
    public class RefereePageVM : ViewModelBase
    {
        private static RefereePageVM instance;
        private IList<RefereeData> listItems;

        private RefereePageVM()
        {
        }

        /// <summary>
        /// Gets the view model all speaker pages share
        /// </summary>
        public static RefereePageVM Instance => instance ?? (instance = new RefereePageVM());

        /// <summary>
        /// Gets or sets the page's title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets the filter collection the list was last loaded with; null for none
        /// </summary>
        public FilterCollectionVM FilterCollection { get; private set; }

        public IList<RefereeData> ListItems
        {
            get => listItems;
            private set
            {
                SetProperty(ref listItems, value);
                OnPropertyChanged(nameof(IsListEmpty));
            }
        }

        public bool IsListEmpty => ListItems == null || ListItems.Count == 0;

        /// <summary>
        /// Loads the speakers whose name or company holds the search text
        /// </summary>
        /// <param name="filterCollection">The filter collection; null for all speakers</param>
        public void LoadListData(FilterCollectionVM filterCollection)
        {
            FilterCollection = filterCollection;
            ListItems = RefereeAccess.Shared.GetReferees(filterCollection?.SearchText);
        }

        /// <summary>
        /// Opens the speakers narrowed by a search text, which the speakers' search field shows
        /// </summary>
        /// <param name="searchText">The search text, e.g. a speaker's last name</param>
        public static void Open(string searchText)
        {
            var filterCollection = FilterCollectionVM.Get(FilterCollectionTarget.Speakers);
            filterCollection.SearchText = searchText;
            PseudoPageFrame.ChangeAppState(NavigationTarget.Referees, new AppStateInformation().Add(NavInfoKey.FilterCollection, filterCollection));
        }
    }
}
