using DalbeNex.Mobile.Shared.Given.Localization;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    public partial class HighlightPage : PageFragmentBase, I_PageFragment
    {
        #region Constructor

        /// <summary>
        /// Highlight fragment constructor
        /// </summary>
        public HighlightPage()
        {
            // Loads the platform-specific card template from the XAML; keep it before any further
            // initialization.
            InitializeComponent();
            InitializeLocalization();
        }

        #endregion
    }
}
