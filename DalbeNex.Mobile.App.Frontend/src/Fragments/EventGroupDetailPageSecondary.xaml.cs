/*
 * Builds an event group detail fragment from its compiled XAML. The constructor is private, so
 * callers use the static Create factory, which hands the view model to PageFragmentBase.
 */
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventGroupDetailPageSecondary : PageFragmentBase, I_PageFragment
    {
        EventGroupDetailPageSecondary(EventGroupDetailVM viewModel) :
            base(viewModel)
        {
            // Builds the controls declared in the XAML, after the base constructor has received
            // the view model.
            InitializeComponent();
        }

        public static EventGroupDetailPageSecondary Create(EventGroupDetailVM viewModel)
        {
            return new EventGroupDetailPageSecondary(viewModel);
        }

        public void SetOrientation(PageOrientation orientation)
        {
        }
    }
}
