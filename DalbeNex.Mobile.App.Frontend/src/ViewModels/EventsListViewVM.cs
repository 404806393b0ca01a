namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.PseudoPages;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using Xamarin.Forms;

    /// <summary>
    /// The programme as one list: the timed events by day, then the special events by group
    /// </summary>
    public class EventsListViewVM : ViewModelBase
    {
        private PageOrientation currentOrientation;
        private IList<EventListGroup> listItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventsListViewVM"/> class
        /// </summary>
        /// <param name="openHighlightsCommand">Opens the highlights</param>
        /// <param name="toggleGroupViewCommand">Switches to the group tiles</param>
        public EventsListViewVM(ICommand openHighlightsCommand, ICommand toggleGroupViewCommand)
        {
            OpenHighlightsCommand = openHighlightsCommand;
            ToggleGroupViewCommand = toggleGroupViewCommand;
            ItemTappedCommand = new Command<EventListItemVM>(item => EventDetailPseudoPage.Open(item.Item));
            LoadListData();
        }

        /// <summary>
        /// Gets or sets the orientation: the list spans the page in portrait and the middle column in landscape
        /// </summary>
        public PageOrientation CurrentOrientation
        {
            get => currentOrientation;
            set
            {
                if (SetProperty(ref currentOrientation, value))
                {
                    OnPropertyChanged(nameof(Column));
                    OnPropertyChanged(nameof(ColumnSpan));
                }
            }
        }

        public int Column => CurrentOrientation == PageOrientation.Landscape ? 1 : 0;

        public int ColumnSpan => CurrentOrientation == PageOrientation.Landscape ? 1 : 3;

        /// <summary>
        /// Gets the groups of the list
        /// </summary>
        public IList<EventListGroup> ListItems
        {
            get => listItems;
            private set
            {
                SetProperty(ref listItems, value);
                OnPropertyChanged(nameof(IsListEmpty));
            }
        }

        public bool IsListEmpty => ListItems.Count == 0;

        public ICommand ItemTappedCommand { get; }

        public ICommand OpenHighlightsCommand { get; }

        public ICommand ToggleGroupViewCommand { get; }

        /// <summary>
        /// Reads the events from the caches
        /// </summary>
        public void LoadListData()
        {
            var cache = CacheManager.Shared;
            ListItems = EventListGroup.ByDay(cache.TimedEvents.GetAll())
                .Concat(cache.SpecialEvents.GetAll().OrderBy(e => e.SortName)
                    .GroupBy(e => e.EventGroup?.Model.ListItemTitle)
                    .Select(g => new EventListGroup(g.Key, g.Select(e => new EventListItemVM(e)))))
                .ToList();
        }
    }
}
