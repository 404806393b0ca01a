using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    /// <summary>
    /// A fragment of a pseudo page, laid out for the page's orientation
    /// </summary>
    public interface I_PageFragment
    {
        /// <summary>
        /// Lays the fragment out for the orientation
        /// </summary>
        void SetOrientation(PageOrientation orientation);
    }

    /// <summary>
    /// Base of the fragments: a view bound to its view model, told by its layout container when it
    /// appears and disappears.
    /// </summary>
    public class PageFragmentBase : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PageFragmentBase"/> class without view model
        /// </summary>
        protected PageFragmentBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageFragmentBase"/> class bound to the view model
        /// </summary>
        /// <param name="viewModel">The view model</param>
        protected PageFragmentBase(I_PageFragmentVM viewModel)
        {
            ViewModelBase = viewModel;
            BindingContext = viewModel;
        }

        /// <summary>
        /// Gets the view model
        /// </summary>
        public I_PageFragmentVM ViewModelBase { get; }

        /// <summary>
        /// The fragment has become visible
        /// </summary>
        public virtual void OnFragmentAppear()
        {
        }

        /// <summary>
        /// The fragment is no longer visible
        /// </summary>
        public virtual void OnFragmentDisAppear()
        {
        }
    }
}
