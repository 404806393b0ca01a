/*
 * Builds the highlight page in code: a teaser list, an empty-list message shown when IsListEmpty
 * is true, and a bottom bar whose tap runs OpenEventsCommand.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Converters;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Frontend.Resources;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighlightPage : PageFragmentBase, I_PageFragment
    {
        /// <summary>
        /// The cell templates are added before the selector because the selector reads them back
        /// from the same dictionary.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary
            {
                { "teaserWithoutImageTemplate", new DataTemplate(typeof(TeaserWithoutImageCell)) },
                { "teaserWithImageTemplate", new DataTemplate(typeof(TeaserWithImageCell)) },
                { "teaserTimeWithoutDateTemplate", new DataTemplate(typeof(TeaserTimeWithoutDateCell)) },
                { "teaserWithDateTemplate", new DataTemplate(typeof(TeaserWithDateCell))},
                { "teaserTimeWithImageWithoutDateTemplate", new DataTemplate(typeof(TeaserTimeWithImageWithoutDateCell))},
                { "teaserWithImageDateTemplate", new DataTemplate(typeof(TeaserWithImageDateCell))},
            };
            resources.Add("highlightPageTemplateSelector",
                new HighlightPageTemplateSelector
                {
                    TeaserWithImageTemplate = (DataTemplate)resources["teaserWithImageTemplate"],
                    TeaserWithoutImageTemplate = (DataTemplate)resources["teaserWithoutImageTemplate"],
                    TeaserWithDateTemplate = (DataTemplate)resources["teaserWithDateTemplate"],
                    TeaserWithImageDateTemplate = (DataTemplate)resources["teaserWithImageDateTemplate"],
                    TeaserTimeWithoutDateTemplate = (DataTemplate)resources["teaserTimeWithoutDateTemplate"],
                    TeaserTimeWithImageWithoutDateTemplate = (DataTemplate)resources["teaserTimeWithImageWithoutDateTemplate"],
                });
            Resources = resources;
            BackgroundColor = (Color)Application.Current.Resources["AppPageDarkBackground"];

            var rootLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
            };

            var mainlayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = (Color)Application.Current.Resources["AppPageBackground"]
            };

            var stackLayout = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = (Color)Application.Current.Resources["AppPageBackground"],
                Spacing = 0,
            };
            AbsoluteLayout.SetLayoutFlags(stackLayout, AbsoluteLayoutFlags.All);
            stackLayout.SetBinding(AbsoluteLayout.LayoutBoundsProperty, new Binding("AbsoluteLayoutBounds"));

            var listView = new CustomListView(ListViewCachingStrategy.RecycleElement)
            {
                SeparatorVisibility = SeparatorVisibility.None,
                SeparatorColor = (Color)Application.Current.Resources["ListsSeparatorTransparentColor"],
                HasUnevenRows = true,
                ItemTemplate = (DataTemplate)Resources["highlightPageTemplateSelector"],
                BackgroundColor = (Color)Application.Current.Resources["Transparency"],
            };
            listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("Teasers"));
            listView.SetBinding(CustomListView.ItemTappedCommandProperty, new Binding("ItemTappedCommand"));
            listView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsListEmpty", converter: InvertBoolConverter.Instance));
            stackLayout.Children.Add(listView);

            var emptyListLayout = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = (Color)Application.Current.Resources["Transparency"],
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            emptyListLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsListEmpty"));
            var emptyListLabel = new Label
            {
                Text = Localization.EmptyList_Message,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                TextColor = Color.Black
            };

            emptyListLayout.Children.Add(emptyListLabel);
            stackLayout.Children.Add(emptyListLayout);

            mainlayout.Children.Add(stackLayout);
            
            rootLayout.Children.Add(mainlayout);
            var bottombar = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = (Color)Application.Current.Resources["AppBottombarBackground"],
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10,10)
            };
            var allEventsLink = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.StartAndExpand,
            };
            var openEventsTapGestureRecognizer = new TapGestureRecognizer();
            openEventsTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenEventsCommand"));
            allEventsLink.GestureRecognizers.Add(openEventsTapGestureRecognizer);
            var icon = new Image
            {
                WidthRequest = 30,
                HeightRequest = 30,
            };
            icon.SetBinding(Image.SourceProperty, new Binding("EventsIconSource"));
            allEventsLink.Children.Add(icon);

            var allEventsLabel = new Label
            {
                Text = Localization.All_Events,
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"),
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5,5,0,0),
                Style = (Style)Application.Current.Resources["AppBottombarText"]
            };
            allEventsLink.Children.Add(allEventsLabel);

            bottombar.Children.Add(allEventsLink);
            rootLayout.Children.Add(bottombar);

            Content = rootLayout;
        }
    }
}
