/*
 * Shows the primary part of an event row's detail as a XAML page fragment, bound to the
 * EventRowDetailVM that is handed to the base class.
 */
using System.Runtime.CompilerServices;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using Xamarin.Forms;
using System.Runtime.ExceptionServices;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Properties;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    public partial class EventRowDetailPrimaryFragment : PageFragmentBase, I_PageFragment
    {
        /// <summary>
        /// Outside code can only get an instance through this method, because the constructor is
        /// private.
        /// </summary>
        public static EventRowDetailPrimaryFragment Create(EventRowDetailVM eventRowDetailVM)
        { return new EventRowDetailPrimaryFragment(eventRowDetailVM); }

        private EventRowDetailPrimaryFragment(EventRowDetailVM viewModel): base(viewModel)
        { this.InitializeComponent(); }

        public void SetOrientation(PageOrientation orientation)
        { }
    }
}
