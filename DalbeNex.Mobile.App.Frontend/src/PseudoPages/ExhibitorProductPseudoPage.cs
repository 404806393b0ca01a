namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.LayoutContainer;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;

    /// <summary>
    /// The detail of an exhibitor or a product over the plan page, with a window onto the plan
    /// showing the exhibitor's booth; or the list of the exhibitors of a booth that several share
    /// </summary>
    public class ExhibitorProductPseudoPage : PseudoPageBase
    {
        #region Overrides

        /// <summary>
        /// Gets a value indicating that the page is stacked over the page it was opened from
        /// </summary>
        public override bool IsGrouped => true;

        #endregion

        #region Methods

        private ExhibitorProductPseudoPage(NavigationTarget target, string title, LayoutContainerBase layoutContainer) : base(target)
        {
            this.NavigationBarConfiguration.Title = title;
            this.SetLayoutContainer(layoutContainer);
            layoutContainer.ParentPseudoPageAdded();
        }

        /// <summary>
        /// Creates the page of the exhibitor, product or booth named by <see cref="NavInfoKey.SyncObjectId"/>
        /// </summary>
        /// <param name="target">ExhibitorDetail, ProductDetail or ExhibitorList</param>
        /// <param name="information">The information the page was asked for with</param>
        /// <returns>The page, or null for an unknown id</returns>
        public static ExhibitorProductPseudoPage Create(NavigationTarget target, AppStateInformation information)
        {
            var id = information.GetValue<string>(NavInfoKey.SyncObjectId);
            switch (target)
            {
                case NavigationTarget.ExhibitorDetail:
                    var exhibitor = CacheManager.Shared.Exhibitors.Get(id).Item;
                    return exhibitor == null ? null : CreateDetail(target, new ExhibitorDetailVM(exhibitor), ExhibitorProductDetailPage.CreateExhibitorDetail);
                case NavigationTarget.ProductDetail:
                    var product = CacheManager.Shared.Products.Get(id).Item;
                    return product == null ? null : CreateDetail(target, new ProductDetailVM(product), ExhibitorProductDetailPage.CreateProductDetail);
                default:
                    var booth = CacheManager.Shared.Booths.Get(id).Item;
                    return booth == null ? null : new ExhibitorProductPseudoPage(target, booth.Caption,
                        SinglePageLayoutContainer.Create(ExhibitorListDialogFragment.Create(new ExhibitorListDialogVM(booth)), null));
            }
        }

        /// <summary>
        /// The detail above (left of) the window onto the plan
        /// </summary>
        private static ExhibitorProductPseudoPage CreateDetail<T>(NavigationTarget target, T viewModel, System.Func<T, ExhibitorProductDetailPage> createPage)
            where T : ExhibitorProductDetailVM
        {
            return new ExhibitorProductPseudoPage(target, viewModel.Name, DualPageLayoutContainer.Create(
                createPage(viewModel),
                ExhibitorDetailFloorplanFragment.Create(viewModel),
                new DualPageLayoutConfiguration(null)
                {
                    ConfigPortrait = new DualPageLayoutConfigurationItem() { PrimaryPageSizePercent = 0.6 },
                    ConfigLandscape = new DualPageLayoutConfigurationItem() { PrimaryPageSizePercent = 0.6 },
                    ToolBarLayoutConfiguration = null,
                }));
        }

        #endregion
    }
}
