namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.PseudoPages;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.Shared.Models;
    using Xamarin.Forms;

    /// <summary>
    /// The programme as tiles of the event groups and a list of what belongs to no group
    /// </summary>
    public class EventsGroupViewVM : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventsGroupViewVM"/> class
        /// </summary>
        /// <param name="openHighlightsCommand">Opens the highlights</param>
        /// <param name="openEventsListViewCommand">Switches to the list of all events</param>
        public EventsGroupViewVM(ICommand openHighlightsCommand, ICommand openEventsListViewCommand)
        {
            OpenHighlightsCommand = openHighlightsCommand;
            OpenEventsListViewCommand = openEventsListViewCommand;
            GroupTappedCommand = new Command<EventGroupBM>(EventDetailPseudoPage.Open);
            SpecialShowTappedCommand = new Command<ICongressBM>(EventDetailPseudoPage.Open);
            LoadData();
        }

        /// <summary>
        /// Gets the event groups but the one of the events without group
        /// </summary>
        public IList<EventGroupBM> EventGroups { get; private set; }

        /// <summary>
        /// Gets the rows, special events and single events of no group
        /// </summary>
        public IList<ICongressBM> NoGroupsList { get; private set; }

        public ICommand GroupTappedCommand { get; }

        public ICommand SpecialShowTappedCommand { get; }

        public ICommand OpenHighlightsCommand { get; }

        public ICommand OpenEventsListViewCommand { get; }

        /// <summary>
        /// Reads the groups and the items of no group from the caches
        /// </summary>
        public void LoadData()
        {
            const string other = EventGroup.C_otherGroupId;
            var cache = CacheManager.Shared;
            EventGroups = cache.EventGroups.GetAll().Where(g => g.Model.ID != other).OrderBy(g => g.Model.InternalSortName).ToList();
            NoGroupsList = cache.EventRows.GetAll().Where(r => r.Model.EventGroup_ID == other).OrderBy(r => r.Model.InternalSortName).Cast<ICongressBM>()
                .Concat(cache.SpecialEvents.GetAll().Where(e => ((SpecialEvent)e.Model).EventGroup_ID == other).OrderBy(e => e.SortName))
                .Concat(cache.SingleEvents.GetAll().Where(e => ((SingleEvent)e.Model).EventGroup_ID == other).OrderBy(e => e.SortName))
                .ToList();
        }
    }
}
