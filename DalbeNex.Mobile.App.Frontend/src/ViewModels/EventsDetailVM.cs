namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.PseudoPages;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.Interfaces;
    using DalbeNex.Mobile.Shared.Models;
    using Xamarin.Forms;

    /// <summary>
    /// An event, a single event or a special event: its badge, time, place, texts, contact,
    /// website, group and row, partners and speakers; it can be watched and put in the calendar
    /// </summary>
    /// <typeparam name="T">EventBM, SingleEventBM or SpecialEventBM</typeparam>
    public class EventsDetailVM<T> : EventDetailVMBase where T : EventBaseBM, IEventBM
    {
        private readonly TimedEvent timedEvent;
        private readonly WatchListItemType? watchListItemType;
        private readonly EventRowBM row;
        private readonly LocationBM location;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventsDetailVM{T}"/> class
        /// </summary>
        /// <param name="item">The event</param>
        public EventsDetailVM(T item)
            : base(item.Model.ID, item.Model as IContactable, item.Model.ButtonIsActive, item.Model.ButtonLabel, item.Model.ButtonUrl, GroupOf(item))
        {
            Item = item;
            var ev = item as EventBM;
            timedEvent = (item as ITimedEventBM)?.Model;
            watchListItemType = EventListItemVM.WatchListItemTypeOf(item);
            row = ev?.EventRow;
            location = ev?.Location ?? (item as SingleEventBM)?.Location;
            var imagePath = BinariesManager.Shared.ResolveBinaryFilePath(item.Model.ThumbnailId);
            IsEventImageAvailable = FileExists(imagePath);
            EventImageSource = ImageSource.FromFile(imagePath);
            Speakers = ev == null ? new List<SpeakerItemVM>()
                : ev.MainSpeakers.Concat(ev.Speakers).Concat(ev.Moderators).Select(r => new SpeakerItemVM(r)).ToList();
            ToggleIsWatchedCommand = new Command(() =>
            {
                EventListItemVM.ToggleIsWatched(watchListItemType, item.Model.ID);
                RefreshFavourites();
            });
            AddToCalendarCommand = new Command(() => DependencyService.Get<I_CalendarAccess>().AddAppointment(timedEvent));
            OpenRowCommand = new Command(() => EventDetailPseudoPage.Open(row));
            SpeakerTappedCommand = new Command<SpeakerItemVM>(speaker => RefereePageVM.Open(speaker.Referee.Model.LastName));
        }

        /// <summary>
        /// Gets the event
        /// </summary>
        public T Item { get; }

        public string EventBadgeName => (Item as EventBM)?.EventBadgeName;

        public bool IsBadgeAvailable => !string.IsNullOrEmpty(EventBadgeName);

        /// <summary>
        /// Gets the titles of the event's group and row
        /// </summary>
        public string GroupRowTitle => string.Join(" / ", new[] { GoToGroupButtonText, GoToRowButtonText }.Where(t => !string.IsNullOrEmpty(t)));

        public string EventTitle => Item.Model.TitlePlain;

        public bool CanBeFavourite => watchListItemType != null;

        public ICommand ToggleIsWatchedCommand { get; }

        public string FavouriteIconSource => EventListItemVM.FavouriteIcon(watchListItemType, Item.Model.ID);

        public bool IsEventImageAvailable { get; }

        public ImageSource EventImageSource { get; }

        public string LanguageIconFilePath => (Item.Model as Event)?.LanguageIconFile;

        public bool IsRegularEvent => Item is EventBM;

        public bool IsTimedEvent => timedEvent != null;

        public string EventStartDate => timedEvent?.StartDateFormatted;

        public string EventTimeInterval => timedEvent?.TimeIntervalFormatted;

        public string EventLocation => location?.Model.Name;

        public bool IsLocalEvent => location != null;

        /// <summary>
        /// Gets the command that hands the event to the device's calendar
        /// </summary>
        public ICommand AddToCalendarCommand { get; }

        public WebViewSource EventIntroduction => Html(Item.Model.Introduction);

        public bool IsEventIntroductionVisible => !string.IsNullOrEmpty(Item.Model.Introduction);

        public WebViewSource EventDescription => Html(Item.Model.Description);

        public bool IsDescriptionAvailable => !string.IsNullOrEmpty(Item.Model.Description);

        public string GoToRowButtonText => row?.Model.ListItemTitle;

        public ICommand OpenRowCommand { get; }

        public bool IsOpenRowButtonVisible => row != null;

        /// <summary>
        /// Gets the main speakers, speakers and moderators
        /// </summary>
        public IList<SpeakerItemVM> Speakers { get; }

        public bool IsSpeakersListEmpty => Speakers.Count == 0;

        public bool IsListEmpty => IsSpeakersListEmpty;

        /// <summary>
        /// Gets the command that opens the speaker list searched for the tapped speaker
        /// </summary>
        public ICommand SpeakerTappedCommand { get; }

        public override void RefreshFavourites()
        {
            OnPropertyChanged(nameof(FavouriteIconSource));
        }

        /// <summary>
        /// The event's group: through its row for an event, else its own
        /// </summary>
        private static EventGroupBM GroupOf(T item)
        {
            return item is EventBM ev ? ev.EventRow?.EventGroup
                : item is SingleEventBM single ? single.EventGroup
                : (item as SpecialEventBM)?.EventGroup;
        }
    }
}
