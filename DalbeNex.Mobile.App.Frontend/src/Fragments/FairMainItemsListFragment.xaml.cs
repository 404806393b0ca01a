/*
 * Builds, in code, a panel with a hall filter picker above a tab control that holds three lists:
 * exhibitors, products and grouped events. Their items, commands, visibility and busy state all
 * come through bindings to view-model property paths. Each tab stacks its list, an empty-list
 * message and an activity view in one AbsoluteLayout, and the list and the message are shown
 * alternately from the same IsListEmpty flag. Row cells are produced lazily by small loader
 * classes that hold the fragment as root, so a row's title can look up a named tab and follow the
 * page-level IsFavouriteMode rather than the row item. The view-model constructor registers those
 * tab names and links the tab buttons to the view model's current tab, falling back to products
 * when the selected tab becomes hidden.
 */
using System.Linq;
using DalbeNex.Mobile.App.Frontend.Views;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using System.Timers;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
using DalbeNex.Mobile.App.Frontend.Converters;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.PseudoPages;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Fragments\\FairMainItemsListFragment.xaml")]
    public partial class FairMainItemsListFragment : PageFragmentBase, I_PageFragment
    {
        private Picker HallFilterPicker;
        private TabControl ListTab;
        private Tab ExhibitorListTab;
        private Tab ProductListTab;
        private Tab EventsListTab;
        /// <summary>
        /// Holds only the exhibitor list; the product and event list views stay local to
        /// InitializeComponent.
        /// </summary>
        private CustomListView ItemList;
        /// <summary>
        /// Each one is added last to its tab's AbsoluteLayout, so it sits above that tab's list and
        /// empty message.
        /// </summary>
        private ActivityView activityIndicatorExhibitors;
        private ActivityView activityIndicatorProducts;
        private ActivityView activityIndicatorEvents;

        /// <summary>
        /// Only builds the controls; unlike the view-model constructor, it registers no tab names
        /// and wires no tab buttons.
        /// </summary>
        public FairMainItemsListFragment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tabs are named for the rows' favourite colour; a tapped tab becomes the view model's tab,
        /// and a tab hidden by the mode gives way to the products
        /// </summary>
        private FairMainItemsListFragment(FairMainItemsListVM viewModel) : base(viewModel)
        {
            // Runs before the name scope exists. This works because the row templates are only
            // stored here as factories, and their FindByName lookups happen when a cell is first
            // realised, after the registrations below.
            InitializeComponent();
            // The fragment gets its own scope so that root.FindByName and FindInParentScopes in
            // the row loaders resolve the three tab names to these Tab instances.
            var nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            ((INameScope)nameScope).RegisterName(nameof(ExhibitorListTab), ExhibitorListTab);
            ((INameScope)nameScope).RegisterName(nameof(ProductListTab), ProductListTab);
            ((INameScope)nameScope).RegisterName(nameof(EventsListTab), EventsListTab);

            // Single() throws unless ListTab holds exactly one TabButtonCollection;
            // InitializeComponent adds exactly one, with its buttons in the order exhibitors,
            // products, events.
            var tabButtons = ListTab.Children.OfType<TabButtonCollection>().Single().Children.OfType<TabButton>().ToList();
            for (var i = 0; i < tabButtons.Count; i++)
            {
                // The button index is cast straight to PlanListTab, so indexes 0, 1 and 2 must
                // equal the enum values for exhibitors, products and events. The per-iteration
                // local gives each lambda its own value instead of the shared loop variable.
                var tab = (PlanListTab)i;
                tabButtons[i].Clicked += (sender, e) => viewModel.CurrentFloorPlanTab = tab;
            }

            // Checked on every property change of the view model, not only tab or visibility
            // changes. Example: the current tab is EventsTab and IsEventTabVisible turns false;
            // the products button is clicked in code, its handler sets CurrentFloorPlanTab to
            // ProductTab, and any change this raises re-enters here with ProductTab and does
            // nothing.
            viewModel.PropertyChanged += (sender, e) =>
            {
                var tab = viewModel.CurrentFloorPlanTab;
                if ((tab == PlanListTab.ExhibitorTab && !viewModel.IsExhibitorTabVisible) || (tab == PlanListTab.EventsTab && !viewModel.IsEventTabVisible))
                {
                    ((IButtonController)tabButtons[(int)PlanListTab.ProductTab]).SendClicked();
                }
            };
        }

        /// <summary>
        /// Gets the tab shown
        /// </summary>
        public PlanListTab CurrentFloorPlanTab => (ViewModelBase as FairMainItemsListVM)?.CurrentFloorPlanTab ?? PlanListTab.ExhibitorTab;

        /// <summary>
        /// The only public way to reach the constructor that registers tab names and hooks up the
        /// tab buttons.
        /// </summary>
        public static FairMainItemsListFragment Create(FairMainItemsListVM viewModel) => new FairMainItemsListFragment(viewModel);

        public void SetOrientation(PageOrientation orientation)
        {
        }

        /// <summary>
        /// Builds the tree bottom-up: row templates, two selectors that share one ad template but
        /// differ in their item template, the hall picker, three tab buttons added in exhibitor,
        /// product, event order, the three tabs, and finally a StackLayout inside a zero-radius
        /// Frame. Only the products button has no visibility binding, which is why the constructor
        /// falls back to it. The events list alone is grouped and takes its tap command from
        /// EventListViewModel itself; the other two use commands on the fragment's context.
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

        /// <summary>
        /// Unboxes the global resource as a Color; a value of any other type, including null, makes
        /// the cast throw.
        /// </summary>
        private static Color GetGlobalColor(string key)
        {
            return (Color)new GlobalResourceExtension { Key = key }.ProvideValue(null);
        }

        /// <summary>
        /// Proportional bounds (0, 0, 1, 1) with all flags make the view fill its AbsoluteLayout,
        /// so a tab's list, empty message and activity view overlap exactly.
        /// </summary>
        private static void FillAbsoluteLayout(View view)
        {
            AbsoluteLayout.SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
        }

        /// <summary>
        /// Example: "ProductListViewModel" binds ItemsSource to ProductListViewModel.ListItems and
        /// visibility to the inverse of ProductListViewModel.IsListEmpty. The matching empty
        /// message binds the same flag uninverted, so only one of the two shows. RecycleElement
        /// reuses cells for new items, so row templates must take all per-item state from bindings.
        /// </summary>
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
            listView.SetBinding(ListView.ItemsSourceProperty, listViewModelPath + ".ListItems");
            listView.SetBinding(CustomListView.ItemTappedCommandProperty, itemTappedCommandPath);
            listView.SetBinding(VisualElement.IsVisibleProperty, new Binding(listViewModelPath + ".IsListEmpty", converter: InvertBoolConverter.Instance));
            return listView;
        }

        /// <summary>
        /// Drawn above the list and message because it is added last, with IsBlockingInput turned
        /// on.
        /// </summary>
        private static ActivityView CreateActivityView()
        {
            var activityView = new ActivityView { IsBlockingInput = true };
            FillAbsoluteLayout(activityView);
            return activityView;
        }

        /// <summary>
        /// A centred message covering the list area; it shows when the given flag is true, the
        /// reverse of the list's own visibility binding.
        /// </summary>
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

        /// <summary>
        /// Child order sets drawing order in the AbsoluteLayout: the list first, then the empty
        /// message, then the activity view on top. The message's path is derived from the same
        /// listViewModelPath, for example EventListViewModel.IsListEmpty.
        /// </summary>
        private static void FillListTab(Tab tab, CustomListView listView, string listViewModelPath, ActivityView activityView)
        {
            var content = new AbsoluteLayout();
            content.Children.Add(listView);
            content.Children.Add(CreateEmptyListMessage(listViewModelPath + ".IsListEmpty"));
            content.Children.Add(activityView);

            tab.VerticalOptions = LayoutOptions.FillAndExpand;
            tab.Children.Add(content);
        }

        /// <summary>
        /// Passes a null service provider to ProvideValue; callers cast the result themselves.
        /// </summary>
        private static object GetGlobalResource(string key)
        {
            return new GlobalResourceExtension { Key = key }.ProvideValue(null);
        }

        /// <summary>
        /// Typed form of the lookup. A result of another type makes the cast throw, and null throws
        /// only when T is a value type such as Color.
        /// </summary>
        private static T GetGlobalResource<T> (string key)
        {
            var resource = new GlobalResourceExtension { Key = key };
            return (T)resource.ProvideValue(null);
        }

        /// <summary>
        /// An ad banner among the rows; the row's item is the banner's view model
        /// </summary>
        private sealed class AdTemplateLoader
        {
            internal FairMainItemsListFragment root;

            /// <summary>
            /// Invoked by the DataTemplate each time a cell is needed, so every ad row gets a new
            /// AdWebView, 60 units high, whose HTML source and visibility come from the row item.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var adView = new AdWebView { HeightRequest = 60 };
                adView.SetBinding(WebView.SourceProperty, new Binding("HtmlSource"));
                adView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));
                return new ViewCell { View = adView };
            }
        }

        private sealed class ExhibitorListItemTemplateLoader
        {
            /// <summary>
            /// The fragment, through whose name scope the title trigger finds ExhibitorListTab.
            /// </summary>
            internal FairMainItemsListFragment root;

            /// <summary>
            /// Builds one exhibitor row: a 60-wide image column, plus a star column holding the
            /// title, profile flag, favourite toggle and a one-line description.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var panel = new Grid()
                {
                    ColumnSpacing = 0,
                    Margin = new Thickness(5d, 5d, 5d, 0d),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)GetGlobalResource("AppItemBackground")
                };

                // The string converter turns "60" into an absolute 60-unit width and "*" into one
                // star share of the remaining space.
                panel.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("60") });
                panel.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
                panel.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });

                var secondGrid = new Grid()
                {
                    BackgroundColor = (Color)GetGlobalResource("AppItemBackground")
                };
                Grid.SetRow(secondGrid, 0);
                Grid.SetColumn(secondGrid, 0);
                {
                    // Requests 65×65 inside the 60-wide column; AspectFit keeps the image's ratio
                    // within whatever space it is given.
                    var mainImage = new Image()
                    {
                        HeightRequest = 65,
                        WidthRequest = 65,
                        Aspect = Aspect.AspectFit
                    };
                    mainImage.SetBinding(Image.SourceProperty, new Binding("MainImageSource"));
                    Grid.SetRow(mainImage, 0);
                    Grid.SetColumn(mainImage, 0);

                    secondGrid.Children.Add(mainImage);
                }
                panel.Children.Add(secondGrid);

                var mainStackLayout = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    Margin = new Thickness(5d, 5d, 0d, 5d)
                };
                Grid.SetRow(mainStackLayout, 0);
                Grid.SetColumn(mainStackLayout, 1);

                {
                    var rowOneStackLayout = new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal
                    };

                    {
                        var text = new Label
                        {
                            LineBreakMode = LineBreakMode.TailTruncation,
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.StartAndExpand
                        };
                        text.SetBinding(Label.TextProperty, new Binding("MainText"));
                        text.Style = (Style)GetGlobalResource("ListItemTitle");
                        // A binding with a Source and no path yields App.PrimaryColor itself as
                        // the text colour.
                        text.SetBinding(Label.TextColorProperty, new Binding { Source = App.PrimaryColor });
                        text.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));

                        // Row cells bind to their item, so the trigger takes an explicit source:
                        // the named tab, which carries the page-level BindingContext and so
                        // reaches IsFavouriteMode. When that matches the string "True", the setter
                        // applies FavouriteColor to the title.
                        var trigger = new DataTrigger(typeof(Label))
                        {
                            Binding = new Binding("BindingContext.IsFavouriteMode", source: root.FindByName<object>("ExhibitorListTab")),
                            Value = "True"
                        };
                        var setter = new Setter { Property = Label.TextColorProperty, Value = GetGlobalResource("FavouriteColor") };
                        trigger.Setters.Add(setter);
                        text.Triggers.Add(trigger);

                        rowOneStackLayout.Children.Add(text);

                        // A fixed flag image, tinted with the primary colour and shown only for
                        // items whose IsExhibitorProfileFlagAvailable is true.
                        var profileImage = new CustomImage()
                        {
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.End,
                            Source = ImageSource.FromFile("ExhibitorProfileFlag.png"),
                            WidthRequest = 30,
                            HeightRequest = 30
                        };
                        profileImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExhibitorProfileFlagAvailable"));
                        profileImage.SetBinding(Controls.CustomImage.TintColorProperty, new Binding { Source = App.PrimaryColor });
                        rowOneStackLayout.Children.Add(profileImage);

                        // The tap recognizer sits on the padded ContentView, so the 5-unit padding
                        // around the 30×30 icon also reacts to taps and runs the item's
                        // ToggleIsWatchedCommand.
                        var favouriteContentView = new ContentView
                        {
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.End,
                            Padding = new Thickness(5d)
                        };
                        var tapGestureRecognizer = new TapGestureRecognizer();
                        tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleIsWatchedCommand"));
                        favouriteContentView.GestureRecognizers.Add(tapGestureRecognizer);

                        var favouriteImage = new Image
                        {
                            WidthRequest = 30,
                            HeightRequest = 30
                        };
                        favouriteImage.SetBinding(Image.SourceProperty, new Binding("FavouriteIconSource"));
                        favouriteContentView.Content = favouriteImage;

                        rowOneStackLayout.Children.Add(favouriteContentView);
                    }
                    mainStackLayout.Children.Add(rowOneStackLayout);

                    // A single truncated line that fills the remaining width below the title row.
                    var desc = new Label();
                    desc.SetBinding(Label.TextProperty, new Binding("DescriptionText"));
                    desc.Style = (Style)GetGlobalResource("ListItemDescription");
                    desc.HorizontalOptions = LayoutOptions.FillAndExpand;
                    desc.LineBreakMode = LineBreakMode.TailTruncation;

                    mainStackLayout.Children.Add(desc);
                }
                panel.Children.Add(mainStackLayout);

                return new ViewCell
                {
                    View = panel
                };
            }
        }

        private sealed class ProductListItemTemplateLoader
        {
            /// <summary>
            /// The fragment, used to find ProductListTab for the title trigger.
            /// </summary>
            internal FairMainItemsListFragment root;

            /// <summary>
            /// Same layout as the exhibitor row, but with no profile flag and no padding around the
            /// favourite icon; the GridLength values are built directly instead of through the
            /// string converter.
            /// </summary>
            internal object LoadDataTemplate ()
            {
                var itemGrid = new Grid
                {
                    ColumnSpacing = 0d,
                    Margin = new Thickness(5d, 5d, 5d, 0d),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = GetGlobalResource<Color>("AppItemBackground"),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(60d) },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star }
                    }
                };

                var imageGrid = new Grid
                {
                    BackgroundColor = GetGlobalResource<Color>("AppItemBackground")
                };
                Grid.SetRow(imageGrid, 0);
                Grid.SetColumn(imageGrid, 0);

                var mainImage = new Image
                {
                    HeightRequest = 65d,
                    WidthRequest = 65d,
                    Aspect = Aspect.AspectFit
                };
                mainImage.SetBinding(Image.SourceProperty, new Binding("MainImageSource"));
                Grid.SetRow(mainImage, 0);
                Grid.SetColumn(mainImage, 0);
                imageGrid.Children.Add(mainImage);
                itemGrid.Children.Add(imageGrid);

                var textStack = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0d,
                    Margin = new Thickness(5d, 5d, 0d, 5d)
                };
                Grid.SetRow(textStack, 0);
                Grid.SetColumn(textStack, 1);

                var titleStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                var titleLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Style = GetGlobalResource<Style>("ListItemTitle"),
                    VerticalTextAlignment = TextAlignment.Center
                };
                titleLabel.SetBinding(Label.TextProperty, new Binding("MainText"));
                // Path "." with App.PrimaryColor as source binds the colour object itself.
                titleLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: App.PrimaryColor));

                // Looks up ProductListTab, so product titles switch to FavouriteColor under the
                // same IsFavouriteMode condition as exhibitor titles.
                var favouriteTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("BindingContext.IsFavouriteMode", source: root.FindByName<object>("ProductListTab")),
                    Value = "True"
                };
                favouriteTrigger.Setters.Add(new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = GetGlobalResource<object>("FavouriteColor")
                });
                titleLabel.Triggers.Add(favouriteTrigger);
                titleStack.Children.Add(titleLabel);

                var favouriteView = new ContentView
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End
                };
                var favouriteTapGestureRecognizer = new TapGestureRecognizer();
                favouriteTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleIsWatchedCommand"));
                favouriteView.GestureRecognizers.Add(favouriteTapGestureRecognizer);

                var favouriteIcon = new Image
                {
                    WidthRequest = 30d,
                    HeightRequest = 30d
                };
                favouriteIcon.SetBinding(Image.SourceProperty, new Binding("FavouriteIconSource"));
                favouriteView.Content = favouriteIcon;
                titleStack.Children.Add(favouriteView);
                textStack.Children.Add(titleStack);

                var descriptionLabel = new Label
                {
                    Style = GetGlobalResource<Style>("ListItemDescription"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("DescriptionText"));
                textStack.Children.Add(descriptionLabel);
                itemGrid.Children.Add(textStack);

                return new ViewCell { View = itemGrid };
            }
        }

        /// <summary>
        /// The heading of a day's events, as in the programme's list
        /// </summary>
        private sealed class EventGroupHeaderTemplateLoader
        {
            internal FairMainItemsListFragment root;

            /// <summary>
            /// Binds to each group object: Header on the left and Description pushed right, shown
            /// only when IsDescriptionAvailable is true. Both use the group-title style on the page
            /// background.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var header = new Label { HorizontalOptions = LayoutOptions.StartAndExpand, Style = GetGlobalResource<Style>("ListsGroupTitle") };
                header.SetBinding(Label.TextProperty, new Binding("Header"));
                var description = new Label { HorizontalOptions = LayoutOptions.EndAndExpand, Style = GetGlobalResource<Style>("ListsGroupTitle") };
                description.SetBinding(Label.TextProperty, new Binding("Description"));
                description.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDescriptionAvailable"));
                var line = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(5, 15, 5, 0), Children = { header, description } };
                return new ViewCell { View = new Grid { Padding = new Thickness(5, 5, 5, 0), BackgroundColor = GetGlobalResource<Color>("AppPageBackground"), Children = { line } } };
            }
        }

        private sealed class EventListItemTemplateLoader
        {
            /// <summary>
            /// The fragment; parentValues wraps it for FindInParentScopes.
            /// </summary>
            internal FairMainItemsListFragment root;

            /// <summary>
            /// The elements whose name scopes the names are looked up in: the fragment
            /// </summary>
            private object[] parentValues => new object[] { root };

            /// <summary>
            /// Three columns: 70 units for begin and end times, a star column for the title,
            /// language icon and speaker, and an auto column sized to the 30×30 watch toggle plus
            /// its margin.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    Margin = new Thickness(5, 5, 5, 0),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = (Color)GetGlobalResource("AppItemBackground")
                };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

                // Time column
                var timeColumn = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    Margin = new Thickness(5, 5, 0, 5)
                };
                Grid.SetRow(timeColumn, 0);
                Grid.SetColumn(timeColumn, 0);

                var timeStack = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0
                };

                var beginTimeLabel = new Label();
                beginTimeLabel.SetBinding(Label.TextProperty, new Binding("EventBeginTime"));
                beginTimeLabel.Style = (Style)GetGlobalResource("ListItemBeginTime");
                timeStack.Children.Add(beginTimeLabel);

                var endTimeLabel = new Label();
                endTimeLabel.SetBinding(Label.TextProperty, new Binding("EventEndTime"));
                endTimeLabel.Style = (Style)GetGlobalResource("ListItemEndTime");
                timeStack.Children.Add(endTimeLabel);

                timeColumn.Children.Add(timeStack);
                grid.Children.Add(timeColumn);

                // Text column
                var textColumn = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    Margin = new Thickness(0, 5, 0, 5)
                };
                Grid.SetRow(textColumn, 0);
                Grid.SetColumn(textColumn, 1);

                var titleLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Start
                };
                titleLabel.SetBinding(Label.TextProperty, new Binding("MainText"));
                titleLabel.Style = (Style)GetGlobalResource("ListItemTitle");
                titleLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: App.PrimaryColor));

                // Unlike the other row loaders, resolves EventsListTab through FindInParentScopes,
                // which returns null rather than a tab when the fragment has no scope or the name
                // is not registered.
                var favouriteTrigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("BindingContext.IsFavouriteMode", source: FindInParentScopes("EventsListTab")),
                    Value = "True"
                };
                favouriteTrigger.Setters.Add(new Setter
                {
                    Property = Label.TextColorProperty,
                    Value = GetGlobalResource("FavouriteColor")
                });
                titleLabel.Triggers.Add(favouriteTrigger);
                textColumn.Children.Add(titleLabel);

                var detailsRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };

                // Hidden when IsLanguageIconAvailable is false; its 5-unit right margin separates
                // it from the speaker name.
                var languageIcon = new Image
                {
                    WidthRequest = 20,
                    HeightRequest = 20,
                    Margin = new Thickness(0, 0, 5, 0)
                };
                languageIcon.SetBinding(Image.SourceProperty, new Binding("LanguageIconSource"));
                languageIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLanguageIconAvailable"));
                detailsRow.Children.Add(languageIcon);

                var speakerStack = new StackLayout();
                var speakerLabel = new Label();
                speakerLabel.SetBinding(Label.TextProperty, new Binding("SpeakerName"));
                speakerLabel.Style = (Style)GetGlobalResource("ListItemSecondaryDescription");
                speakerLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                speakerLabel.VerticalTextAlignment = TextAlignment.Center;
                speakerLabel.HorizontalTextAlignment = TextAlignment.Start;
                speakerLabel.Margin = new Thickness(0, 1, 0, 0);
                speakerLabel.LineBreakMode = LineBreakMode.TailTruncation;
                speakerStack.Children.Add(speakerLabel);
                detailsRow.Children.Add(speakerStack);

                textColumn.Children.Add(detailsRow);
                grid.Children.Add(textColumn);

                // Watch toggle column
                var watchToggle = new ContentView
                {
                    Margin = new Thickness(0, 5, 5, 5),
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.End
                };
                Grid.SetRow(watchToggle, 0);
                Grid.SetColumn(watchToggle, 2);

                var tapRecognizer = new TapGestureRecognizer();
                tapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleIsWatchedCommand"));
                watchToggle.GestureRecognizers.Add(tapRecognizer);

                var favouriteIcon = new Image
                {
                    WidthRequest = 30,
                    HeightRequest = 30
                };
                favouriteIcon.SetBinding(Image.SourceProperty, new Binding("FavouriteIconSource"));
                watchToggle.Content = favouriteIcon;
                grid.Children.Add(watchToggle);

                return new ViewCell { View = grid };
            }

            /// <summary>
            /// Hides the fragment's GetGlobalResource inside this loader and, unlike it, passes a
            /// fresh XamlServiceProvider to ProvideValue.
            /// </summary>
            private static object GetGlobalResource(string key)
            {
                return new GlobalResourceExtension { Key = key }.ProvideValue(new XamlServiceProvider());
            }

            /// <summary>
            /// Walks parentValues in order and returns the first non-null match from an element's
            /// name scope. Entries that are not BindableObjects, or have no scope, are skipped, and
            /// null comes back when nothing matches.
            /// </summary>
            private object FindInParentScopes(string name)
            {
                // parentValues builds a new one-element array on each access.
                foreach (var parent in parentValues)
                {
                    var bindable = parent as BindableObject;
                    if (bindable == null)
                        continue;

                    var scope = Xamarin.Forms.Internals.NameScope.GetNameScope(bindable);
                    var found = scope?.FindByName(name);
                    if (found != null)
                        return found;
                }
                return null;
            }
        }
    }
}
