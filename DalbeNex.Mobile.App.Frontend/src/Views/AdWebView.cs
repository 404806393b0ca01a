namespace DalbeNex.Mobile.App.Frontend.Views
{
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// Shows an ad banner; its bindings read the <see cref="AdWebViewViewModel"/>
    /// </summary>
    public class AdWebView : WebView
    {
        /// <summary>
        /// Binds the view to the banner's view model
        /// </summary>
        /// <param name="viewModel">The banner's view model</param>
        public void SetViewModel(AdWebViewViewModel viewModel)
        {
            BindingContext = viewModel;
        }
    }
}
