namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using DalbeNex.Mobile.Shared.Models;
    using Xamarin.Forms;

    /// <summary>
    /// An event in a list: its times, title, language flag, preview, speakers and watch-list star
    /// </summary>
    public class EventListItemVM : ViewModelBase
    {
        private readonly TimedEvent timedEvent;
        private readonly WatchListItemType? watchListItemType;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventListItemVM"/> class
        /// </summary>
        /// <param name="item">An event, a single event or a special event</param>
        public EventListItemVM(IEventBM item)
        {
            Item = item;
            timedEvent = (item as ITimedEventBM)?.Model;
            watchListItemType = WatchListItemTypeOf(item);
            ToggleIsWatchedCommand = new Command(() =>
            {
                ToggleIsWatched(watchListItemType, item.Model.ID);
                RefreshFavourite();
            });
        }

        /// <summary>
        /// Gets the event
        /// </summary>
        public IEventBM Item { get; }

        public string EventBeginTime => timedEvent?.StartTimeFormatted;

        public string EventEndTime => timedEvent?.EndTimeFormatted;

        public string MainText => Item.Model.ListItemTitle;

        public string LanguageIconSource => (Item.Model as Event)?.LanguageIconFile;

        public bool IsLanguageIconAvailable => !string.IsNullOrEmpty(LanguageIconSource);

        public string PreviewText => ((EventBaseBM)Item).PreviewText;

        /// <summary>
        /// Gets the companies and positions of the event's main speakers and speakers
        /// </summary>
        public string SpeakerCompanyNameAndPosition => Item is EventBM ev
            ? string.Join("; ", ev.MainSpeakers.Concat(ev.Speakers).Select(r => r.CompanyNameAndPosition).Where(t => t.Length > 0))
            : null;

        public ICommand ToggleIsWatchedCommand { get; }

        public string FavouriteIconSource => FavouriteIcon(watchListItemType, Item.Model.ID);

        /// <summary>
        /// Shows the star anew after the watch list changed
        /// </summary>
        public void RefreshFavourite()
        {
            OnPropertyChanged(nameof(FavouriteIconSource));
        }

        /// <summary>
        /// The watch list keeps events and single events; special events can't be watched
        /// </summary>
        internal static WatchListItemType? WatchListItemTypeOf(IEventBM item)
        {
            return item is EventBM ? WatchListItemType.Event : item is SingleEventBM ? WatchListItemType.SingleEvent : (WatchListItemType?)null;
        }

        /// <summary>
        /// The star icon: filled while the item is on the watch list
        /// </summary>
        internal static string FavouriteIcon(WatchListItemType? type, string id)
        {
            return type != null && WatchListAccess.Shared.IsWatched(type.Value, id) ? "IconCustom_FavouriteActive.png" : "IconDark_Favourite.png";
        }

        /// <summary>
        /// Puts the item on the watch list or takes it off
        /// </summary>
        internal static void ToggleIsWatched(WatchListItemType? type, string id)
        {
            if (type == null)
            {
                return;
            }

            if (WatchListAccess.Shared.IsWatched(type.Value, id))
            {
                WatchListAccess.Shared.Remove(type.Value, id);
            }
            else
            {
                WatchListAccess.Shared.Add(type.Value, id, null, null);
            }
        }
    }

    /// <summary>
    /// A group of a grouped event list, e.g. the events of one day
    /// </summary>
    public class EventListGroup : ObservableCollection<EventListItemVM>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventListGroup"/> class
        /// </summary>
        /// <param name="header">The group's title</param>
        /// <param name="items">The group's events</param>
        public EventListGroup(string header, IEnumerable<EventListItemVM> items) : base(items)
        {
            Header = header;
        }

        public string Header { get; }

        public string Description { get; set; }

        public bool IsDescriptionAvailable => !string.IsNullOrEmpty(Description);

        /// <summary>
        /// Groups events by their day, in the order of their start
        /// </summary>
        public static List<EventListGroup> ByDay(IEnumerable<ITimedEventBM> events)
        {
            return events.OrderBy(e => e.Model.Begin)
                .GroupBy(e => e.Model.StartDateFormatted)
                .Select(g => new EventListGroup(g.Key, g.Select(e => new EventListItemVM((IEventBM)e))))
                .ToList();
        }

        /// <summary>
        /// Shows the stars of all groups' events anew
        /// </summary>
        public static void RefreshFavourites(IEnumerable<EventListGroup> groups)
        {
            foreach (var item in groups.SelectMany(g => g))
            {
                item.RefreshFavourite();
            }
        }
    }

    /// <summary>
    /// A row or an event in the list of a group
    /// </summary>
    public class CongressItemVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CongressItemVM"/> class
        /// </summary>
        /// <param name="item">A row, an event, a single event or a special event</param>
        public CongressItemVM(ICongressBM item)
        {
            Item = item;
        }

        public ICongressBM Item { get; }

        public string Title => Item is EventRowBM row ? row.Model.ListItemTitle : ((IEventBM)Item).Model.ListItemTitle;
    }

    /// <summary>
    /// A speaker of an event
    /// </summary>
    public class SpeakerItemVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpeakerItemVM"/> class
        /// </summary>
        /// <param name="referee">The speaker</param>
        public SpeakerItemVM(RefereeBM referee)
        {
            Referee = referee;
        }

        public RefereeBM Referee { get; }

        public ImageSource SpeakerImageSource => Referee.PictureImageSource;

        public string SpeakerTitle => Referee.Model.Title;

        public string SpeakerName => Referee.FullName;

        public string SpeakerCompany => Referee.CompanyNameAndPosition;
    }

    /// <summary>
    /// A partner's logo
    /// </summary>
    public class PartnerItemVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PartnerItemVM"/> class
        /// </summary>
        /// <param name="company">The partner</param>
        public PartnerItemVM(CompanyBM company)
        {
            MainImageSource = company.LogoImageSource;
        }

        public ImageSource MainImageSource { get; }
    }
}
