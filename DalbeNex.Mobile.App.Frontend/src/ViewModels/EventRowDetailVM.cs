/*
 * Builds the detail view of one event row. The base class receives the row's id, contact model,
 * button settings and group, and this constructor takes the texts and image from the row. It then
 * keeps the cached events whose EventRow_ID matches the row, groups them by day and opens an
 * event's detail when it is tapped.
 */
namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.PseudoPages;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.Shared.Models;
    using Xamarin.Forms;

    /// <summary>
    /// An event row: its texts, contact, website, group and partners, and its events by day
    /// </summary>
    public class EventRowDetailVM : EventDetailVMBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventRowDetailVM"/> class
        /// </summary>
        /// <param name="row">The row</param>
        public EventRowDetailVM(EventRowBM row)
            : base(row.Model.ID, row.Model, row.Model.ButtonIsActive, row.Model.ButtonLabel, row.Model.ButtonUrl, row.EventGroup)
        {
            EventGroupTitle = row.EventGroup?.Model.TitlePlain;
            EventRowTitle = row.Model.TitlePlain;
            IsEventRowImageAvailable = FileExists(row.ImageFilePath);
            EventRowImageSource = ImageSource.FromFile(row.ImageFilePath);
            EventRowIntroduction = Html(row.Model.Introduction);
            EventRowDescription = Html(row.Model.Description);
            // The cast assumes every cached event's model is an Event. ByDay sorts by Begin before
            // grouping by the formatted start date, so each day's group lists its events in start
            // order.
            ListItems = EventListGroup.ByDay(CacheManager.Shared.Events.GetAll().Where(e => ((Event)e.Model).EventRow_ID == row.Model.ID));
            ItemTappedCommand = new Command<EventListItemVM>(item => EventDetailPseudoPage.Open(item.Item));
        }

        public string EventGroupTitle { get; }

        public string EventRowTitle { get; }

        public bool IsEventRowImageAvailable { get; }

        public ImageSource EventRowImageSource { get; }

        public WebViewSource EventRowIntroduction { get; }

        public WebViewSource EventRowDescription { get; }

        /// <summary>
        /// Gets the row's events grouped by day
        /// </summary>
        public IList<EventListGroup> ListItems { get; }

        /// <summary>
        /// ListItems is set only in the constructor, so this value needs no change notification.
        /// </summary>
        public bool IsListEmpty => ListItems.Count == 0;

        public ICommand ItemTappedCommand { get; }

        public override void RefreshFavourites()
        {
            // Re-raises each listed item's star icon after a watch-list toggle elsewhere.
            EventListGroup.RefreshFavourites(ListItems);
        }
    }
}
