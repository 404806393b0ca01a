namespace DalbeNex.Mobile.App.Frontend
{
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// Picks the row of an exhibitor or product list: the ad template for an ad banner among the
    /// items, else the exhibitor's or product's row
    /// </summary>
    public class ExhibitorProductListDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AdTemplate { get; set; }

        public DataTemplate ExhibitorProductTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return item is AdWebViewViewModel ? AdTemplate : ExhibitorProductTemplate;
        }
    }
}
