/*
 * Builds a XAML-compiled page fragment around an event group detail view model, handing the model
 * to the base class before loading the markup.
 */
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventGroupDetailPagePrimary : PageFragmentBase, I_PageFragment
    {
        EventGroupDetailPagePrimary(EventGroupDetailVM viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
           
        /// <summary>
        /// The constructor has no access modifier and so is private, which leaves this factory as
        /// the way to create instances from outside the class.
        /// </summary>
        public static EventGroupDetailPagePrimary Create(EventGroupDetailVM viewModel) => new EventGroupDetailPagePrimary(viewModel);

        public void SetOrientation(PageOrientation orientation)
        {
        }
    }
}
