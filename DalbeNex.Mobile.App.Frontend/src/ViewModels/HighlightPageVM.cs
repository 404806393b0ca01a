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
    /// The highlights: the teasers in their order; a tap opens what a teaser refers to
    /// </summary>
    public class HighlightPageVM : ViewModelBase
    {
        private IList<TeaserBM> teasers;

        /// <summary>
        /// Initializes a new instance of the <see cref="HighlightPageVM"/> class
        /// </summary>
        /// <param name="openEventsCommand">Opens the list of all events</param>
        public HighlightPageVM(ICommand openEventsCommand)
        {
            OpenEventsCommand = openEventsCommand;
            ItemTappedCommand = new Command<TeaserBM>(teaser =>
            {
                if (teaser.Model.ReferenceType == (int)ReferenceType.CustomURL)
                {
                    EventDetailVMBase.OpenLink(teaser.Model.AlternativeUrl);
                }
                else if (teaser.Model.ReferenceType == (int)ReferenceType.Referee)
                {
                    // There is no page of a speaker: the speakers are shown narrowed to this one.
                    RefereePageVM.Open(CacheManager.Shared.Referees.Get(teaser.Model.ReferenceId).Item?.Model.LastName);
                }
                else
                {
                    EventDetailPseudoPage.Open(teaser.TeaserSyncType, teaser.Model.ReferenceId);
                }
            });
            LoadData();
        }

        /// <summary>
        /// Gets where the list lies in the page: all of it
        /// </summary>
        public Rectangle AbsoluteLayoutBounds => new Rectangle(0, 0, 1, 1);

        public IList<TeaserBM> Teasers
        {
            get => teasers;
            private set
            {
                SetProperty(ref teasers, value);
                OnPropertyChanged(nameof(IsListEmpty));
            }
        }

        public bool IsListEmpty => Teasers.Count == 0;

        public ICommand ItemTappedCommand { get; }

        public ICommand OpenEventsCommand { get; }

        public string EventsIconSource => "IconDark_BottomEvents.png";

        /// <summary>
        /// Reads the teasers from the cache
        /// </summary>
        public void LoadData()
        {
            Teasers = CacheManager.Shared.Teasers.GetAll().OrderBy(t => t.Model.Order).ToList();
        }
    }
}
