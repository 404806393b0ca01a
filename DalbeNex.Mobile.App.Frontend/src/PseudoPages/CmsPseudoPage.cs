namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    using System.Collections.Generic;
    using System.Linq;
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.LayoutContainer;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using DalbeNex.Mobile.App.Shared.ModelAccess;

    /// <summary>
    /// A static CMS page of the menu; one page shows the page the menu asks for
    /// </summary>
    public class CmsPseudoPage : PseudoPageBase
    {
        /// <summary>
        /// The page asked for last; a page made without one (after a language switch) shows it again
        /// </summary>
        private static StaticCmsPage lastPage = StaticCmsPage.Imprint;

        private readonly CmsPageVM viewModel;

        private CmsPseudoPage(StaticCmsPage page) : base(NavigationTarget.CmsPage)
        {
            viewModel = new CmsPageVM(page);
            NavigationBarConfiguration.Title = viewModel.Caption;
            var layoutContainer = SinglePageLayoutContainer.Create(CmsPage.Create(viewModel), null);
            SetLayoutContainer(layoutContainer);
            layoutContainer.ParentPseudoPageAdded();
        }

        /// <summary>
        /// Gets a value indicating if the page is a grouped page
        /// </summary>
        public override bool IsGrouped => false;

        /// <summary>
        /// Creates the page of the CMS page the information names
        /// </summary>
        /// <param name="information">The information</param>
        /// <returns>The page</returns>
        public static CmsPseudoPage Create(AppStateInformation information)
        {
            if (information.ContainsKey<StaticCmsPage>(NavInfoKey.CmsPage))
            {
                lastPage = information.GetValue<StaticCmsPage>(NavInfoKey.CmsPage);
            }

            return new CmsPseudoPage(lastPage);
        }

        /// <summary>
        /// Gets the static pages the base config puts in the menu
        /// </summary>
        /// <returns>The pages</returns>
        public static IEnumerable<StaticCmsPage> MenuPages()
        {
            var config = BaseConfigAccess.Shared;
            var shown = new Dictionary<StaticCmsPage, bool>
            {
                { StaticCmsPage.Afterwork, config.ShowStaticCmsPageAfterwork },
                { StaticCmsPage.Beacon, config.ShowStaticCmsPageBeacons },
                { StaticCmsPage.Contact, config.ShowStaticCmsPageContact },
                { StaticCmsPage.Facts, config.ShowStaticCmsPageFacts },
                { StaticCmsPage.Imprint, config.ShowStaticCmsPageImprint },
                { StaticCmsPage.Privacy, config.ShowStaticCmsPagePrivacy },
                { StaticCmsPage.SocialMedia, config.ShowStaticCmsPageSocialMedia },
                { StaticCmsPage.Travel, config.ShowStaticCmsPageTravel },
            };
            return shown.Where(p => p.Value).Select(p => p.Key);
        }

        /// <summary>
        /// Shows the CMS page asked for, and the page anew after a sync
        /// </summary>
        public override void NotifyAppStateUpdate(
            NavigationTarget target,
            AppStateInformation information,
            bool becameCurrentPseudoPage,
            bool becameOnlyGroupedPseudoPage,
            bool gotRemoved,
            NavigationTarget? closeGroupNavigationTarget)
        {
            base.NotifyAppStateUpdate(target, information, becameCurrentPseudoPage, becameOnlyGroupedPseudoPage, gotRemoved, closeGroupNavigationTarget);
            if (target == Target && information.ContainsKey<StaticCmsPage>(NavInfoKey.CmsPage))
            {
                lastPage = information.GetValue<StaticCmsPage>(NavInfoKey.CmsPage);
                viewModel.Load(lastPage);
            }
            else if (information.ContainsKey<bool>(NavInfoKey.NewSyncDataReady))
            {
                viewModel.Load(viewModel.Page);
            }

            NavigationBarConfiguration.Title = viewModel.Caption;
        }
    }
}
