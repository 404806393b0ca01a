/*
 * Builds a XAML-backed page fragment for the event detail view model of three event model types,
 * passing that view model to PageFragmentBase. Callers go through the static Create overloads,
 * which call the matching private constructor. Each constructor passes the view model to the base
 * class and then loads the layout. SetOrientation does nothing.
 */
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    /// <summary>
    /// Speakers of an event as a list (fragment).
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1503:Braces must not be omitted", Justification = "Reviewed. Suppression is OK here.")]
    public partial class EventsDetailSecondaryFragment : PageFragmentBase, I_PageFragment
    {
        #region Construction

        /// <summary>
        /// The three private constructors differ only in the view model's type argument. Each hands
        /// the view model to the base constructor before InitializeComponent builds the controls.
        /// </summary>
        private EventsDetailSecondaryFragment(EventsDetailVM<EventBM> viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }

        private EventsDetailSecondaryFragment(EventsDetailVM<SingleEventBM> viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }

        private EventsDetailSecondaryFragment(EventsDetailVM<SpecialEventBM> viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The compiler picks the overload from the argument's static type, so each Create forwards
        /// to the constructor with the same parameter type.
        /// </summary>
        public static EventsDetailSecondaryFragment Create(EventsDetailVM<EventBM> viewModel)
        {
            return new EventsDetailSecondaryFragment(viewModel);
        }

        public static EventsDetailSecondaryFragment Create(EventsDetailVM<SingleEventBM> viewModel)
        {
            return new EventsDetailSecondaryFragment(viewModel);
        }

        public static EventsDetailSecondaryFragment Create(EventsDetailVM<SpecialEventBM> viewModel)
        {
            return new EventsDetailSecondaryFragment(viewModel);
        }

        public void SetOrientation(PageOrientation orientation)
        {
            // Intentionally left blank.
        }

        #endregion
    }
}
