namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.Configuration;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using Xamarin.Forms;

    /// <summary>
    /// A static CMS page: its caption and HTML from the synced page, and its ad banner
    /// </summary>
    public class CmsPageVM : ViewModelBase
    {
        private WebViewSource htmlSource;
        private string caption;

        /// <summary>
        /// Initializes a new instance of the <see cref="CmsPageVM"/> class showing the page
        /// </summary>
        /// <param name="page">The page</param>
        public CmsPageVM(StaticCmsPage page)
        {
            Load(page);
        }

        /// <summary>
        /// Gets the page shown
        /// </summary>
        public StaticCmsPage Page { get; private set; }

        /// <summary>
        /// Gets the caption of the page; its name while it is not synced
        /// </summary>
        public string Caption { get => caption; private set => SetProperty(ref caption, value); }

        /// <summary>
        /// Gets the HTML of the page
        /// </summary>
        public WebViewSource HtmlSource { get => htmlSource; private set => SetProperty(ref htmlSource, value); }

        /// <summary>
        /// Gets or sets the page's ad banner
        /// </summary>
        public AdWebViewViewModel AdWebViewModel { get; set; }

        /// <summary>
        /// Gets the caption of the page as synced, or its name
        /// </summary>
        /// <param name="page">The page</param>
        /// <returns>The caption</returns>
        public static string CaptionOf(StaticCmsPage page)
        {
            return CmsPageAccess.Shared.GetPage(StaticConfig.StaticCmsPageIds[page])?.Caption ?? page.ToString();
        }

        /// <summary>
        /// Shows the page as it is synced now
        /// </summary>
        /// <param name="page">The page</param>
        public void Load(StaticCmsPage page)
        {
            var model = CmsPageAccess.Shared.GetPage(StaticConfig.StaticCmsPageIds[page]);
            Page = page;
            Caption = model?.Caption ?? page.ToString();
            HtmlSource = new HtmlWebViewSource { Html = model?.HTML ?? string.Empty };
        }
    }
}
