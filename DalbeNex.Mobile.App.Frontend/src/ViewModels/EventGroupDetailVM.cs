/*
 * Builds the detail of an event group from its business model. The base class gets the group's id
 * for the partner lookup, the model as the holder of the contact, and the website button's values;
 * the group it is given is null, so the button to a group stays hidden. The constructor then fills
 * the read-only texts, image and HTML, and gathers the group's children from the shared cache into
 * one list, whose tapped items open their own detail.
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
    /// An event group: its texts, contact, website and partners, and its rows and events
    /// </summary>
    public class EventGroupDetailVM : EventDetailVMBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventGroupDetailVM"/> class
        /// </summary>
        /// <param name="group">The group</param>
        public EventGroupDetailVM(EventGroupBM group)
            : base(group.Model.ID, group.Model, group.Model.ButtonIsActive, group.Model.ButtonLabel, group.Model.ButtonUrl, null)
        {
            var id = group.Model.ID;
            EventGroupTitle = group.Model.TitlePlain;
            // The image counts as shown only if its downloaded file exists, while its source is
            // set either way.
            IsEventGroupImageAvailable = FileExists(group.ImageFilePath);
            EventGroupImageSource = ImageSource.FromFile(group.ImageFilePath);
            EventGroupIntroduction = Html(group.Model.Introduction);
            EventGroupDescription = Html(group.Model.Description);
            var cache = CacheManager.Shared;
            // The order of concatenation is the order shown: rows sorted by internal sort name,
            // then special events, then single events, each sorted by its sort name.
            ListItems = cache.EventRows.GetAll().Where(r => r.Model.EventGroup_ID == id).OrderBy(r => r.Model.InternalSortName).Cast<ICongressBM>()
                .Concat(cache.SpecialEvents.GetAll().Where(e => ((SpecialEvent)e.Model).EventGroup_ID == id).OrderBy(e => e.SortName))
                .Concat(cache.SingleEvents.GetAll().Where(e => ((SingleEvent)e.Model).EventGroup_ID == id).OrderBy(e => e.SortName))
                .Select(item => new CongressItemVM(item))
                .ToList();
            // The parameter is the tapped list item, and its wrapped item is opened.
            EventGroupChildTappedCommand = new Command<CongressItemVM>(child => EventDetailPseudoPage.Open(child.Item));
        }

        public string EventGroupTitle { get; }

        public bool IsEventGroupImageAvailable { get; }

        public ImageSource EventGroupImageSource { get; }

        public WebViewSource EventGroupIntroduction { get; }

        public WebViewSource EventGroupDescription { get; }

        /// <summary>
        /// Gets the group's rows, special events and single events
        /// </summary>
        public IList<CongressItemVM> ListItems { get; }

        /// <summary>
        /// The list is built once in the constructor, so this stays as it was when the page was
        /// made.
        /// </summary>
        public bool IsListEmpty => ListItems.Count == 0;

        public ICommand EventGroupChildTappedCommand { get; }
    }
}
