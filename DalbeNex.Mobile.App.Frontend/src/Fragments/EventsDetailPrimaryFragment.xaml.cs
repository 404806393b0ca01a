/*
 * Builds the primary section of an event detail view for one of three event view-model variants.
 * Callers obtain it through the static Create overloads, because every constructor is private.
 * Each path hands the view model to the base class and then loads the compiled XAML layout.
 */
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalbeNex.Mobile.App.Frontend.Fragments {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventsDetailPrimaryFragment : PageFragmentBase, I_PageFragment {

        /// <summary>
        /// The three constructors differ only in view-model type, so the compiler picks one from
        /// the argument's static type.
        /// </summary>
        private EventsDetailPrimaryFragment(EventsDetailVM<EventBM> viewModel)
            : base(viewModel) {
            this.InitializeComponent();
        }

        private EventsDetailPrimaryFragment(EventsDetailVM<SingleEventBM> viewModel) : base(viewModel) {
            this.InitializeComponent();
        }

        private EventsDetailPrimaryFragment(EventsDetailVM<SpecialEventBM> viewModel) : base(viewModel) {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each Create overload maps one-to-one onto the matching private constructor.
        /// </summary>
        public static EventsDetailPrimaryFragment Create(EventsDetailVM<EventBM> viewModel) {
            return new EventsDetailPrimaryFragment(viewModel);
        }

        public static EventsDetailPrimaryFragment Create(EventsDetailVM<SingleEventBM> viewModel) {
            return new EventsDetailPrimaryFragment(viewModel);
        }

        public static EventsDetailPrimaryFragment Create(EventsDetailVM<SpecialEventBM> viewModel) {
            return new EventsDetailPrimaryFragment(viewModel);
        }

        /// <summary>
        /// The orientation argument is ignored, so the layout stays the same in every orientation.
        /// </summary>
        public void SetOrientation(PageOrientation orientation) {
            //nothing todo here
        }

    }

}
