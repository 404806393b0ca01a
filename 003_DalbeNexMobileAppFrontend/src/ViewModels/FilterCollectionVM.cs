namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    /// <summary>
    /// The lists a filter collection filters
    /// </summary>
    public enum FilterCollectionTarget
    {
        ExhibitorsProducts,
        NewExhibitorsProducts,
        WatchListEvents,
        WatchListExhibitorProducts,
        Speakers,
    }

    /// <summary>
    /// The filters and the search text of one list target
    /// </summary>
    public class FilterCollectionVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterCollectionVM"/> class
        /// </summary>
        /// <param name="filterTarget">The lists filtered</param>
        public FilterCollectionVM(FilterCollectionTarget filterTarget)
        {
            FilterTarget = filterTarget;
        }

        /// <summary>
        /// Gets the lists filtered
        /// </summary>
        public FilterCollectionTarget FilterTarget { get; }

        /// <summary>
        /// Gets or sets a value indicating whether filters other than the search text are set
        /// </summary>
        public bool HasExplicitFilters { get; set; }

        /// <summary>
        /// Gets or sets the search text
        /// </summary>
        public string SearchText { get; set; }
    }
}
