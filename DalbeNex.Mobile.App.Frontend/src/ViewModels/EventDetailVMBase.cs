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
    using DalbeNex.Mobile.App.Shared.Interfaces;
    using DalbeNex.Mobile.App.Shared.LinkHandling;
    using DalbeNex.Mobile.Shared.Models;
    using Xamarin.Forms;

    /// <summary>
    /// What the details of a group, a row and an event share: the contact, the website button, the
    /// button to the group and the partners' logos
    /// </summary>
    public abstract class EventDetailVMBase : ViewModelBase
    {
        private readonly Contact contact;
        private readonly EventGroupBM group;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventDetailVMBase"/> class
        /// </summary>
        /// <param name="id">The id the partners are linked to</param>
        /// <param name="contactable">The model holding the contact; null for none</param>
        /// <param name="buttonIsActive">Whether the website button shows</param>
        /// <param name="buttonLabel">The website button's text</param>
        /// <param name="buttonUrl">The website</param>
        /// <param name="group">The group the button leads to; null for none</param>
        protected EventDetailVMBase(string id, IContactable contactable, bool buttonIsActive, string buttonLabel, string buttonUrl, EventGroupBM group)
        {
            contact = contactable?.Contact;
            this.group = group;
            EventWebsiteText = buttonLabel;
            CanNavigateToEventWebsite = buttonIsActive && !string.IsNullOrEmpty(buttonUrl);
            EventContactEmailCommand = new Command(() => OpenLink("mailto:" + contact.Email));
            NavigateToEventWebsiteCommand = new Command(() => OpenLink(buttonUrl));
            OpenGroupCommand = new Command(() => EventDetailPseudoPage.Open(group));
            Partners = CacheManager.Shared.EventCompanies.GetAll()
                .Where(ec => ec.Model.EventID == id)
                .Select(ec => CacheManager.Shared.Companies.Get(ec.Model.CompanyID).Item)
                .Where(company => company != null)
                .Select(company => new PartnerItemVM(company))
                .ToList();
        }

        public bool IsEventContactVisible => contact != null;

        public string EventContactName => contact?.Fullname;

        public string EventContactDesignation => contact?.Company;

        public string EventContactPhone => contact?.Phone;

        public ICommand EventContactEmailCommand { get; }

        public ICommand NavigateToEventWebsiteCommand { get; }

        public string EventWebsiteText { get; }

        public bool CanNavigateToEventWebsite { get; }

        public string GoToGroupButtonText => group?.Model.ListItemTitle;

        public ICommand OpenGroupCommand { get; }

        public bool IsOpenGroupButtonVisible => group != null && group.Model.ID != EventGroup.C_otherGroupId;

        public IList<PartnerItemVM> Partners { get; }

        public bool HasPartners => Partners.Count > 0;

        /// <summary>
        /// Shows the watch-list stars anew after the watch list changed
        /// </summary>
        public virtual void RefreshFavourites()
        {
        }

        /// <summary>
        /// Opens a link as a tapped link in a web view is opened; a link no page takes goes to the system
        /// </summary>
        /// <param name="url">The link</param>
        public static void OpenLink(string url)
        {
            var package = LinkAnalyzer.DetermineLinkAction(url);
            if (!PseudoPageFrame.HandleLink(package) && package.Uri != null)
            {
                Device.OpenUri(package.Uri);
            }
        }

        /// <summary>
        /// The HTML for a web view
        /// </summary>
        protected static WebViewSource Html(string html)
        {
            return new HtmlWebViewSource { Html = html };
        }

        /// <summary>
        /// Whether a downloaded image is there
        /// </summary>
        protected static bool FileExists(string path)
        {
            return DependencyService.Get<I_IO>().FileExists(path);
        }
    }
}
