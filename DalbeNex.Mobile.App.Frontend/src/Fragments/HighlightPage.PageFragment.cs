using DalbeNex.Mobile.App.Frontend.Pages;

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
            // Builds the page in code (HighlightPage.xaml is not built); keep it before any further
            // initialization.
            InitializeComponent();
            InitializeLocalization();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The texts are read from Localization while the page is built, so nothing is left to set.
        /// </summary>
        private void InitializeLocalization()
        {
        }

        /// <summary>
        /// The list fills the page in either orientation.
        /// </summary>
        public void SetOrientation(PageOrientation orientation)
        {
        }

        #endregion
    }
}
