namespace DalbeNex.Mobile.App.Frontend.LayoutContainer
{
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using Xamarin.Forms;

    /// <summary>
    /// Two fragments: the primary one on top (left in landscape), the secondary one below (right),
    /// with an optional slider between them that collapses or expands the secondary one.
    /// </summary>
    public class DualPageLayoutContainer : LayoutContainerBase
    {
        private readonly Grid grid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
        private readonly View primary;
        private readonly View secondary;
        private readonly View toolBar;
        private readonly BoxView slider;
        private readonly DualPageLayoutConfiguration config;

        /// <summary>
        /// Null while the sizes are as configured, true when expanded, false when collapsed
        /// </summary>
        private bool? isExpanded;

        private DualPageLayoutContainer(PageFragmentBase primary, PageFragmentBase secondary, DualPageLayoutConfiguration config)
            : base(primary, secondary)
        {
            this.primary = primary;
            this.secondary = secondary;
            this.config = config;
            toolBar = config.ToolBarVM == null ? null : CreateToolBar(config.ToolBarVM);
            if (config.ConfigPortrait?.SliderConfiguration != null || config.ConfigLandscape?.SliderConfiguration != null)
            {
                CollapseSliderCommand = new Command(() => SetSlider(false));
                ExpandSliderCommand = new Command(() => SetSlider(true));
                slider = new BoxView { HeightRequest = 20, WidthRequest = 20, Color = (Color)Application.Current.Resources["AppPageSliderBackground"] };
                slider.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SetSlider(isExpanded != true)) });
            }

            Content = grid;
            Arrange();
        }

        /// <summary>
        /// Gets the command that gives the secondary fragment its minimum size; null without slider
        /// </summary>
        public ICommand CollapseSliderCommand { get; }

        /// <summary>
        /// Gets the command that expands the secondary fragment; null without slider
        /// </summary>
        public ICommand ExpandSliderCommand { get; }

        /// <summary>
        /// Creates a container of two fragments
        /// </summary>
        /// <param name="primary">The first fragment</param>
        /// <param name="secondary">The second fragment</param>
        /// <param name="config">The layout</param>
        /// <returns>The container</returns>
        public static DualPageLayoutContainer Create<TPrimary, TSecondary>(TPrimary primary, TSecondary secondary, DualPageLayoutConfiguration config)
            where TPrimary : PageFragmentBase, I_PageFragment
            where TSecondary : PageFragmentBase, I_PageFragment
        {
            return new DualPageLayoutContainer(primary, secondary, config);
        }

        /// <summary>
        /// Lays out toolbar, primary fragment, slider and secondary fragment for the orientation
        /// </summary>
        protected override void Arrange()
        {
            var landscape = Orientation == PageOrientation.Landscape;
            var item = (landscape ? config.ConfigLandscape : config.ConfigPortrait) ?? new DualPageLayoutConfigurationItem { PrimaryPageSizePercent = 0.5 };
            var share = isExpanded == true && item.SliderConfiguration != null ? 1 - item.SliderConfiguration.ExpandToParentSizePercent : item.PrimaryPageSizePercent;
            var sizes = new[]
            {
                new GridLength(isExpanded == false ? 1 : share, GridUnitType.Star),
                GridLength.Auto,
                isExpanded == false ? new GridLength(item.SecondaryPageMinimumSizeUnits) : new GridLength(1 - share, GridUnitType.Star),
            };

            grid.Children.Clear();
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            var toolBarSetting = config.ToolBarLayoutConfiguration;
            var first = 0;
            if (toolBar != null && toolBarSetting != null && (landscape
                ? toolBarSetting.ToolBarLandscapeDisplayMode == ToolBarLayoutConfiguration.ToolBarLandscapeMode.Full
                : toolBarSetting.ShowToolBarInPortrait))
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.Children.Add(toolBar, 0, landscape ? 3 : 1, 0, 1);
                first = 1;
            }

            if (landscape)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            foreach (var size in sizes)
            {
                if (landscape)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = size });
                }
                else
                {
                    grid.RowDefinitions.Add(new RowDefinition { Height = size });
                }
            }

            var views = new[] { primary, item.SliderConfiguration != null ? slider : null, secondary };
            for (var i = 0; i < views.Length; i++)
            {
                if (views[i] != null)
                {
                    grid.Children.Add(views[i], landscape ? i : 0, landscape ? first : first + i);
                }
            }
        }

        private void SetSlider(bool expand)
        {
            isExpanded = expand;
            Arrange();
        }
    }
}
