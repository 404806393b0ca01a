namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Collections.Generic;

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
        private static readonly Dictionary<FilterCollectionTarget, FilterCollectionVM> shared = new Dictionary<FilterCollectionTarget, FilterCollectionVM>();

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
        /// Gets a value indicating whether filters other than the search text are set
        /// </summary>
        public bool HasExplicitFilters => CategoryIds.Count > 0;

        /// <summary>
        /// Gets the categories an item must have one of; none for all items
        /// </summary>
        public List<string> CategoryIds { get; } = new List<string>();

        /// <summary>
        /// Gets or sets the search text
        /// </summary>
        public string SearchText { get; set; }

        /// <summary>
        /// Gets the filter collection of a target; each target keeps one for the whole app, so the
        /// filters set on one page apply where the target is shown
        /// </summary>
        /// <param name="filterTarget">The lists filtered</param>
        /// <returns>The filter collection</returns>
        public static FilterCollectionVM Get(FilterCollectionTarget filterTarget)
        {
            lock (shared)
            {
                if (!shared.TryGetValue(filterTarget, out var filterCollection))
                {
                    shared[filterTarget] = filterCollection = new FilterCollectionVM(filterTarget);
                }

                return filterCollection;
            }
        }

        /// <summary>
        /// Gets the exhibitors' and products' filter collection without the category a detail page set
        /// </summary>
        /// <returns>The filter collection</returns>
        public static FilterCollectionVM WithoutCategories()
        {
            var filterCollection = Get(FilterCollectionTarget.ExhibitorsProducts);
            filterCollection.CategoryIds.Clear();
            return filterCollection;
        }
    }
}
