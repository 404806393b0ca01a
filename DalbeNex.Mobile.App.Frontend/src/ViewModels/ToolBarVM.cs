namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;

    /// <summary>
    /// The icon on the right of the toolbar
    /// </summary>
    public enum ToolBarRightIconType
    {
        None,
        Filter,
    }

    /// <summary>
    /// The toolbar of a pseudo page: back icon, search box and right icon. The search text goes to
    /// the filter collection of the current filter target.
    /// </summary>
    public class ToolBarVM : ViewModelBase
    {
        private ICommand backIconCommand;
        private bool isSearchVisible;
        private bool isBackIconVisible;
        private ToolBarRightIconType toolBarRightIconType;

        /// <summary>
        /// Gets or sets the command of the back icon
        /// </summary>
        public ICommand BackIconCommand { get => backIconCommand; set => SetProperty(ref backIconCommand, value); }

        /// <summary>
        /// Gets or sets a value indicating whether the search box shows
        /// </summary>
        public bool IsSearchVisible { get => isSearchVisible; set => SetProperty(ref isSearchVisible, value); }

        /// <summary>
        /// Gets or sets a value indicating whether the back icon shows
        /// </summary>
        public bool IsBackIconVisible { get => isBackIconVisible; set => SetProperty(ref isBackIconVisible, value); }

        /// <summary>
        /// Gets or sets the icon on the right
        /// </summary>
        public ToolBarRightIconType ToolBarRightIconType { get => toolBarRightIconType; set => SetProperty(ref toolBarRightIconType, value); }

        /// <summary>
        /// Gets the filter collection of the current filter target
        /// </summary>
        public FilterCollectionVM CurrentFilterCollection { get; private set; }

        /// <summary>
        /// Gets or sets the search text; a new text is sent to the pages with the filter collection
        /// </summary>
        public string SearchText
        {
            get => CurrentFilterCollection?.SearchText;
            set
            {
                if (CurrentFilterCollection == null || CurrentFilterCollection.SearchText == value)
                {
                    return;
                }

                CurrentFilterCollection.SearchText = value;
                OnPropertyChanged();
                PseudoPageFrame.ChangeAppState(new AppStateInformation().Add(NavInfoKey.FilterCollection, CurrentFilterCollection));
            }
        }

        /// <summary>
        /// Makes the filter collection of the target current
        /// </summary>
        /// <param name="target">The filter target</param>
        public void SetFilterCollectionTarget(FilterCollectionTarget target)
        {
            CurrentFilterCollection = FilterCollectionVM.Get(target);
            OnPropertyChanged(nameof(SearchText));
        }
    }
}
