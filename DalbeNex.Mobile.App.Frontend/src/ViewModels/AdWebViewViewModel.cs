namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.Shared.Ad_Banners;
    using Xamarin.Forms;

    /// <summary>
    /// An ad banner: its HTML, whether it shows, and its grid column in the orientation
    /// </summary>
    public class AdWebViewViewModel : ViewModelBase
    {
        private WebViewSource htmlSource;
        private bool isVisible = true;
        private PageOrientation currentOrientation;

        /// <summary>
        /// Gets the banner's HTML
        /// </summary>
        public WebViewSource HtmlSource { get => htmlSource; private set => SetProperty(ref htmlSource, value); }

        /// <summary>
        /// Gets or sets a value indicating whether the banner shows; it does until told otherwise, so it
        /// is laid out and gets the size its ad is loaded for
        /// </summary>
        public bool IsVisible { get => isVisible; set => SetProperty(ref isVisible, value); }

        /// <summary>
        /// Gets or sets the orientation: the banner spans the page in portrait and the middle column in landscape
        /// </summary>
        public PageOrientation CurrentOrientation
        {
            get => currentOrientation;
            set
            {
                if (SetProperty(ref currentOrientation, value))
                {
                    OnPropertyChanged(nameof(Column));
                    OnPropertyChanged(nameof(ColumnSpan));
                }
            }
        }

        /// <summary>
        /// Gets the grid column of the banner
        /// </summary>
        public int Column => CurrentOrientation == PageOrientation.Landscape ? 1 : 0;

        /// <summary>
        /// Gets the grid columns the banner spans
        /// </summary>
        public int ColumnSpan => CurrentOrientation == PageOrientation.Landscape ? 1 : 3;

        /// <summary>
        /// Loads the ad into the banner and shows it
        /// </summary>
        /// <param name="bannerId">The ad's id</param>
        /// <param name="width">The banner's width</param>
        /// <param name="height">The banner's height</param>
        /// <param name="background">The page colour behind the ad</param>
        public void LoadAd(string bannerId, int width, int height, Color background)
        {
            var color = string.Format("#{0:X2}{1:X2}{2:X2}", (int)(background.R * 255), (int)(background.G * 255), (int)(background.B * 255));
            HtmlSource = new HtmlWebViewSource { Html = AdContentManager.GenerateHTMLForAd(bannerId, width.ToString(), height.ToString(), color) };
            IsVisible = true;
        }
    }
}
