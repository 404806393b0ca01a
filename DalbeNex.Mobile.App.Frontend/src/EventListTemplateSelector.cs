namespace DalbeNex.Mobile.App.Frontend
{
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using Xamarin.Forms;

    /// <summary>
    /// Picks the row of an event list: title and arrow for a special event, else the timed event's row
    /// </summary>
    public class EventListTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SpecialShowDataTemplate { get; set; }

        public DataTemplate DefaultEventDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return (item as EventListItemVM)?.Item is SpecialEventBM ? SpecialShowDataTemplate : DefaultEventDataTemplate;
        }
    }
}
