/*
 * Code-behind for an exhibitor list dialog fragment: a static factory builds it around a view
 * model, which is handed to the base class and also kept here.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExhibitorListDialogFragment : PageFragmentBase, I_PageFragment
    {
        private ExhibitorListDialogVM ViewModel { get; set; }

        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        private ExhibitorListDialogFragment(ExhibitorListDialogVM viewModel) : base(viewModel)
        {
            this.ViewModel = viewModel;
            this.InitializeComponent();
        }

        public static ExhibitorListDialogFragment Create(ExhibitorListDialogVM viewModel)
        {
            return new ExhibitorListDialogFragment(viewModel);
        }

        /// <summary>
        /// Orientation changes are accepted but ignored, so the layout stays the same in either
        /// orientation.
        /// </summary>
        public void SetOrientation(PageOrientation orientation)
        {
            // Nothing to do
        }
    }

}
