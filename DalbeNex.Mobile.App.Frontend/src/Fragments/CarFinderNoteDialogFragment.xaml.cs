/*
 * Wraps a CarFinderNoteVM in a XAML-built fragment, storing the view model here and passing it to
 * the base class; instances come only from Create.
 */
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Frontend.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarFinderNoteDialogFragment : PageFragmentBase, I_PageFragment
    {
        public CarFinderNoteVM ViewModel { get; set; }

        /// <summary>
        /// Private, so Create is the only way to get an instance.
        /// </summary>
        private CarFinderNoteDialogFragment(CarFinderNoteVM viewModel) : base(viewModel)
        {
            ViewModel = viewModel;

            // Runs after ViewModel is assigned, so the property is already set while the XAML
            // content is built.
            InitializeComponent();    
        }

        public static CarFinderNoteDialogFragment Create(CarFinderNoteVM viewModel)
        {
            return new CarFinderNoteDialogFragment(viewModel);
        }

        /// <summary>
        /// Empty body, so orientation changes leave this fragment unchanged.
        /// </summary>
        public void SetOrientation(PageOrientation orientation)
        {
        }
    }
}
