/*
 * Shows the exhibition's name and dates on the primary colour, with an ad banner below them. The
 * view model loads the banner's content for the fragment's current width. Width changes are
 * tracked only between OnFragmentAppear and OnFragmentDisAppear. bannerWidth remembers the last
 * width sent, so a size event with the same width does not reload the banner.
 */
using System;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Frontend.Views;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    /// <summary>
    /// The upper (left) half of the start page: the exhibition's name and dates and the start banner
    /// </summary>
    public class StartPagePrimary : PageFragmentBase, I_PageFragment
    {
        /// <summary>
        /// Starts at 0, so the first usable width always triggers a load.
        /// </summary>
        private double bannerWidth;

        private StartPagePrimary(StartPageVM viewModel) : base(viewModel)
        {
            BackgroundColor = App.PrimaryColor;
            var name = new Label { FontSize = 28, FontAttributes = FontAttributes.Bold, TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center };
            name.SetBinding(Label.TextProperty, nameof(StartPageVM.ExhibitionName));
            var date = new Label { FontSize = 18, TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center };
            date.SetBinding(Label.TextProperty, nameof(StartPageVM.ExhibitionDate));
            // The banner is hidden at first, until its visibility binding says otherwise.
            var banner = new AdWebView { IsVisible = false };
            banner.SetViewModel(viewModel.Banner);
            // These paths name AdWebViewViewModel properties, not StartPageVM ones, so they depend
            // on the banner's own view model set just above.
            banner.SetBinding(IsVisibleProperty, nameof(AdWebViewViewModel.IsVisible));
            banner.SetBinding(WebView.SourceProperty, nameof(AdWebViewViewModel.HtmlSource));
            Content = new StackLayout
            {
                Children =
                {
                    new StackLayout { VerticalOptions = LayoutOptions.CenterAndExpand, Children = { name, date } },
                    banner,
                },
            };
        }

        /// <summary>
        /// Creates the fragment
        /// </summary>
        public static StartPagePrimary Create(StartPageVM viewModel)
        {
            return new StartPagePrimary(viewModel);
        }

        public void SetOrientation(PageOrientation orientation)
        {
        }

        /// <summary>
        /// The banner is sized once the fragment has its width
        /// </summary>
        public override void OnFragmentAppear()
        {
            base.OnFragmentAppear();
            SizeChanged += OnSizeChanged;
            // The width may already be final when the fragment appears, and then no SizeChanged
            // would follow, so the handler runs once at once.
            OnSizeChanged(this, EventArgs.Empty);
        }

        public override void OnFragmentDisAppear()
        {
            base.OnFragmentDisAppear();
            // Unsubscribing stops a hidden fragment from loading banners, and stops repeated
            // appearances from adding the handler twice.
            SizeChanged -= OnSizeChanged;
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // A width of 1 or less means the fragment has not been laid out yet. For example,
            // widths of 0, 360, 360 and 480 lead to loads at 360 and 480 only.
            if (Width > 1 && Width != bannerWidth)
            {
                bannerWidth = Width;
                ((StartPageVM)ViewModelBase).LoadBanner(Width);
            }
        }
    }
}
