namespace DalbeNex.Mobile.App.Frontend.LayoutContainer
{
    using DalbeNex.Mobile.App.Frontend.ViewModels;

    /// <summary>
    /// How a <see cref="DualPageLayoutContainer"/> lays out its two fragments and the toolbar
    /// </summary>
    public class DualPageLayoutConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DualPageLayoutConfiguration"/> class
        /// </summary>
        /// <param name="toolBarVM">The toolbar; null for none</param>
        public DualPageLayoutConfiguration(ToolBarVM toolBarVM)
        {
            ToolBarVM = toolBarVM;
        }

        /// <summary>
        /// Gets the toolbar; null for none
        /// </summary>
        public ToolBarVM ToolBarVM { get; }

        /// <summary>
        /// Gets or sets the layout in portrait
        /// </summary>
        public DualPageLayoutConfigurationItem ConfigPortrait { get; set; }

        /// <summary>
        /// Gets or sets the layout in landscape
        /// </summary>
        public DualPageLayoutConfigurationItem ConfigLandscape { get; set; }

        /// <summary>
        /// Gets or sets when the toolbar shows; null shows none
        /// </summary>
        public ToolBarLayoutConfiguration ToolBarLayoutConfiguration { get; set; } = new ToolBarLayoutConfiguration();
    }

    /// <summary>
    /// The layout of the two fragments in one orientation
    /// </summary>
    public class DualPageLayoutConfigurationItem
    {
        /// <summary>
        /// Gets or sets the share of the primary (first) fragment, e.g. 0.6
        /// </summary>
        public double PrimaryPageSizePercent { get; set; }

        /// <summary>
        /// Gets or sets the size the secondary fragment keeps when the slider is collapsed
        /// </summary>
        public double SecondaryPageMinimumSizeUnits { get; set; }

        /// <summary>
        /// Gets or sets the slider between the fragments; null for none
        /// </summary>
        public SliderConfiguration SliderConfiguration { get; set; }
    }

    /// <summary>
    /// The slider between the two fragments
    /// </summary>
    public class SliderConfiguration
    {
        /// <summary>
        /// Gets or sets the share the secondary fragment takes when the slider is expanded
        /// </summary>
        public double ExpandToParentSizePercent { get; set; }
    }

    /// <summary>
    /// When the toolbar shows
    /// </summary>
    public class ToolBarLayoutConfiguration
    {
        /// <summary>
        /// How the toolbar shows in landscape
        /// </summary>
        public enum ToolBarLandscapeMode
        {
            Hidden,
            Full,
        }

        /// <summary>
        /// Gets or sets a value indicating whether the toolbar shows in portrait
        /// </summary>
        public bool ShowToolBarInPortrait { get; set; }

        /// <summary>
        /// Gets or sets how the toolbar shows in landscape
        /// </summary>
        public ToolBarLandscapeMode ToolBarLandscapeDisplayMode { get; set; }
    }
}
