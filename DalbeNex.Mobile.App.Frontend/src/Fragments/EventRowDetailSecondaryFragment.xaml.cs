using Xamarin.Forms;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    /// <summary>
    /// Fragments is a special kind of "Content Views" that are intended to be placed inside a ScrollView. This allows multiple grids to scroll vertical individually.
    /// For more information see here: https://forums.xamarin.com/discussion/34533/nested-scrollview-with-infinite-scroll-and-the-header-problem
    /// </summary>
    public partial class EventRowDetailSecondaryFragment : PageFragmentBase, I_PageFragment
    {
        /// <summary>
        /// Create a new instance at this fragments.
        /// </summary>
        public static EventRowDetailSecondaryFragment Create(EventRowDetailVM eventRowDetailVM)
        {
            return new EventRowDetailSecondaryFragment(eventRowDetailVM);
        }

        /// <summary>
        /// Private so instances are only made through Create; the base constructor receives the
        /// view model before InitializeComponent runs.
        /// </summary>
        private EventRowDetailSecondaryFragment(EventRowDetailVM viewModel) : base(viewModel)
        {
            // Builds the grouped list, which hides while IsListEmpty is true.
            this.InitializeComponent();
        }

        /// <summary>
        /// Leaves the layout unchanged for every orientation.
        /// </summary>
        public void SetOrientation(PageOrientation orientation)
        {
        }
    }
}
