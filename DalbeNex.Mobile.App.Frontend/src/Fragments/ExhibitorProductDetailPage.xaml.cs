/*
 * Shows either a product or an exhibitor detail in one Xamarin.Forms page fragment: each static
 * factory passes its view model to the private constructor, which hands it to the base class and
 * loads the compiled XAML.
 */
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExhibitorProductDetailPage : PageFragmentBase, I_PageFragment
    {
        public static ExhibitorProductDetailPage CreateProductDetail(ProductDetailVM productDetailVM)
        {
            return new ExhibitorProductDetailPage(productDetailVM);
        }

        public static ExhibitorProductDetailPage CreateExhibitorDetail(ExhibitorDetailVM exhibitorDetailVM)
        {
            return new ExhibitorProductDetailPage(exhibitorDetailVM);
        }

        /// <summary>
        /// Private, so pages are only built through the two factories.
        /// </summary>
        private ExhibitorProductDetailPage (ExhibitorProductDetailVM viewModel)
            : base (viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left empty, so orientation changes do not alter the layout.
        /// </summary>
        public void SetOrientation(PageOrientation orientation)
        {
        }

        /// <summary>
        /// Overrides the base method without calling it.
        /// </summary>
        public override void OnFragmentAppear()
        {
        }
    }
}
