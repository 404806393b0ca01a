using DalbeNex.Mobile.App.Frontend.Views;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using System.Timers;
using DalbeNex.Mobile.App.Frontend.Services;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
using DalbeNex.Mobile.App.Frontend.Json_DataService;
using DalbeNex.Mobile.App.Frontend.DeepLinking;
using DalbeNex.Mobile.App.Frontend.Converters;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    public partial class FairMainItemsListFragment : PageFragmentBase, I_PageFragment
    {
        public FairMainItemsListFragment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The shared ad template lets both selectors mix ads among exhibitors and products. The
        /// events tab uses plain grouped templates, so it shows no ads.
        /// </summary>
        private void InitializeComponent()
        {
            var adTemplate = new DataTemplate(new AdTemplateLoader { root = this }.LoadDataTemplate);
            var exhibitorListItemTemplate = new DataTemplate(new ExhibitorListItemTemplateLoader { root = this }.LoadDataTemplate);
            var productListItemTemplate = new DataTemplate(new ProductListItemTemplateLoader { root = this }.LoadDataTemplate);

            var exhibitorListDataTemplateSelector = new ExhibitorProductListDataTemplateSelector
            {
                AdTemplate = adTemplate,
                ExhibitorProductTemplate = exhibitorListItemTemplate
            };
            var productListDataTemplateSelector = new ExhibitorProductListDataTemplateSelector
            {
                AdTemplate = adTemplate,
                ExhibitorProductTemplate = productListItemTemplate
            };

            var resources = new ResourceDictionary();
            resources.Add("adTemplate", adTemplate);
            resources.Add("exhibitorListItemTemplate", exhibitorListItemTemplate);
            resources.Add("productListItemTemplate", productListItemTemplate);
            resources.Add("exhibitorListDataTemplateSelector", exhibitorListDataTemplateSelector);
            resources.Add("productListDataTemplateSelector", productListDataTemplateSelector);
            Resources = resources;

            BackgroundColor = GetGlobalColor("Transparency");

            // Hall filter
            HallFilterPicker = new Picker
            {
                Margin = new Thickness(5, 0, 5, 0),
                HeightRequest = 40,
                Title = Localization.All_Halls
            };
            HallFilterPicker.SetBinding(Picker.ItemsSourceProperty, "HallFilterItems");
            HallFilterPicker.SetBinding(Picker.SelectedItemProperty, "HallFilterSelected");
            HallFilterPicker.SetBinding(VisualElement.IsEnabledProperty, "IsHallFilterAvailable");

            // Tab buttons
            var exhibitorsTabButton = new TabButton();
            exhibitorsTabButton.SetValue(Button.TextProperty, Localization.PageTitle_WatchListExhibitors);
            exhibitorsTabButton.SetBinding(VisualElement.IsVisibleProperty, "IsExhibitorTabVisible");

            var productsTabButton = new TabButton();
            productsTabButton.SetBinding(Button.TextProperty, "ProductsTabTitle");

            var eventsTabButton = new TabButton();
            eventsTabButton.SetValue(Button.TextProperty, Localization.PageTitle_WatchListEvents);
            eventsTabButton.SetBinding(VisualElement.IsVisibleProperty, "IsEventTabVisible");

            var tabButtons = new TabButtonCollection();
            tabButtons.Children.Add(exhibitorsTabButton);
            tabButtons.Children.Add(productsTabButton);
            tabButtons.Children.Add(eventsTabButton);

            ListTab = new TabControl
            {
                BackgroundColor = GetGlobalColor("AppPageBackground"),
                Padding = new Thickness(0),
                Margin = new Thickness(0)
            };
            ListTab.SetBinding(TabControl.IsFavouriteProperty, "IsFavouriteMode");
            ListTab.Children.Add(tabButtons);

            // Exhibitors
            ExhibitorListTab = new Tab();
            ItemList = CreateItemListView("ExhibitorListViewModel", "ExhibitorItemTappedCommand", "Transparency");
            ItemList.ItemTemplate = exhibitorListDataTemplateSelector;
            activityIndicatorExhibitors = CreateActivityView();
            FillListTab(ExhibitorListTab, ItemList, "ExhibitorListViewModel", activityIndicatorExhibitors);
            ListTab.Children.Add(ExhibitorListTab);

            // Products
            ProductListTab = new Tab();
            var productListView = CreateItemListView("ProductListViewModel", "ProductItemTappedCommand", "Transparency");
            productListView.ItemTemplate = productListDataTemplateSelector;
            activityIndicatorProducts = CreateActivityView();
            FillListTab(ProductListTab, productListView, "ProductListViewModel", activityIndicatorProducts);
            ListTab.Children.Add(ProductListTab);

            // Events
            EventsListTab = new Tab();
            EventsListTab.SetBinding(VisualElement.IsVisibleProperty, "IsEventTabVisible");
            var eventListView = CreateItemListView("EventListViewModel", "EventListViewModel.ItemTappedCommand", "AppPageBackground");
            eventListView.IsGroupingEnabled = true;
            eventListView.GroupHeaderTemplate = new DataTemplate(new EventGroupHeaderTemplateLoader { root = this }.LoadDataTemplate);
            eventListView.ItemTemplate = new DataTemplate(new EventListItemTemplateLoader { root = this }.LoadDataTemplate);
            activityIndicatorEvents = CreateActivityView();
            FillListTab(EventsListTab, eventListView, "EventListViewModel", activityIndicatorEvents);
            ListTab.Children.Add(EventsListTab);

            var pageLayout = new StackLayout
            {
                BackgroundColor = GetGlobalColor("AppPageBackground")
            };
            pageLayout.Children.Add(HallFilterPicker);
            pageLayout.Children.Add(ListTab);

            Content = new Frame
            {
                Padding = new Thickness(0, 5, 0, 0),
                BackgroundColor = GetGlobalColor("AppPageBackground"),
                CornerRadius = 0,
                HasShadow = false,
                Content = pageLayout
            };
        }

        private static Color GetGlobalColor(string key)
        {
            // Passing null works only if the extension ignores its service provider; the result is
            // cast to Color, so the key must resolve to a Color.
            return (Color)new GlobalResourceExtension { Key = key }.ProvideValue(null);
        }

        private static void FillAbsoluteLayout(View view)
        {
            // Proportional bounds of 0,0,1,1 with all flags make the view cover the whole
            // AbsoluteLayout, so the list, message and activity view stack in one area.
            AbsoluteLayout.SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
        }

        private static CustomListView CreateItemListView(string listViewModelPath, string itemTappedCommandPath, string backgroundColorKey)
        {
            var listView = new CustomListView(ListViewCachingStrategy.RecycleElement)
            {
                Margin = new Thickness(0, 0, 0, 15),
                HasUnevenRows = true,
                BackgroundColor = GetGlobalColor(backgroundColorKey),
                SeparatorVisibility = SeparatorVisibility.None,
                SeparatorColor = GetGlobalColor("ListsSeparatorTransparentColor"),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            FillAbsoluteLayout(listView);
            // Bound relative to the page's binding context, so listViewModelPath must name a
            // property there that exposes ListItems and IsListEmpty.
            listView.SetBinding(ListView.ItemsSourceProperty, listViewModelPath + ".ListItems");
            listView.SetBinding(CustomListView.ItemTappedCommandProperty, itemTappedCommandPath);
            listView.SetBinding(VisualElement.IsVisibleProperty, new Binding(listViewModelPath + ".IsListEmpty", converter: InvertBoolConverter.Instance));
            return listView;
        }

        private static ActivityView CreateActivityView()
        {
            var activityView = new ActivityView { IsBlockingInput = true };
            FillAbsoluteLayout(activityView);
            return activityView;
        }

        private static StackLayout CreateEmptyListMessage(string isListEmptyPath)
        {
            var message = new Label
            {
                Text = Localization.EmptyList_Message,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };

            var container = new StackLayout
            {
                BackgroundColor = GetGlobalColor("Transparency"),
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            FillAbsoluteLayout(container);
            container.SetBinding(VisualElement.IsVisibleProperty, isListEmptyPath);
            container.Children.Add(message);
            return container;
        }

        private static void FillListTab(Tab tab, CustomListView listView, string listViewModelPath, ActivityView activityView)
        {
            var content = new AbsoluteLayout();
            content.Children.Add(listView);
            // The message and the list bind to the same IsListEmpty path, the list through an
            // inverted converter, so exactly one of the two is visible.
            content.Children.Add(CreateEmptyListMessage(listViewModelPath + ".IsListEmpty"));
            // Added last so it is drawn over the list and the empty message, and as it blocks
            // input, no rows can be tapped while it is shown.
            content.Children.Add(activityView);

            tab.VerticalOptions = LayoutOptions.FillAndExpand;
            tab.Children.Add(content);
        }
    }
}
