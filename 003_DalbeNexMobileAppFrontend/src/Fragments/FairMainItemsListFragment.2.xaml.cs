using DalbeNex.Mobile.App.Frontend.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FairMainItemsListFragment : PageFragmentBase, I_PageFragment
	{
		private static object GetGlobalResource(string key)
		{
			// Resolves the resource with no service provider, so the extension must not need one.
			return ((IMarkupExtension)new GlobalResourceExtension { Key = key }).ProvideValue(null);
		}

		/// <summary>
		/// Builds the cell the list repeats for each item, so every binding path here resolves
		/// against the item, except the two bound to App.PrimaryColor and the favourites trigger.
		/// </summary>
		private object LoadDataTemplate()
		{
			var panel = new Grid()
			{
				ColumnSpacing = 0,
				Margin = new Thickness(5d, 5d, 5d, 0d),
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = (Color)GetGlobalResource("AppItemBackground")
			};

			// Fixed 60-unit column for the picture; the 65-unit image inside is scaled by
			// AspectFit rather than widening the column.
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
				var mapImage = new Image()
				{
					HeightRequest = 65,
					WidthRequest = 65,
					Aspect = Aspect.AspectFit
				};
				mapImage.SetBinding(Image.SourceProperty, new Binding("MainImageSource"));
				Grid.SetRow(mapImage, 0);
				Grid.SetColumn(mapImage, 0);

				secondGrid.Children.Add(mapImage);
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
					// The style is assigned after the text binding; TextColor from the binding and
					// trigger still take precedence over any colour the style sets.
					text.Style = (Style)GetGlobalResource("ListItemTitle");
					// A binding with only a Source and no path yields the colour object itself, so
					// the title takes App.PrimaryColor unless the trigger below overrides it.
					text.SetBinding(Label.TextColorProperty, new Binding { Source = App.PrimaryColor });
					text.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));

					// The binding reaches outside the item through the element named
					// ExhibitorListTab; if that name is not found the source is null and the title
					// keeps the brand colour.
					var trigger = new DataTrigger(typeof(Label))
					{
						Binding = new Binding("BindingContext.IsFavouriteMode", source: this.FindByName<object>("ExhibitorListTab")),
						Value = "True"
					};
					var setter = new Setter { Property = Label.TextColorProperty, Value = GetGlobalResource("FavouriteColor") };
					trigger.Setters.Add(setter);
					text.Triggers.Add(trigger);

					rowOneStackLayout.Children.Add(text);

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

					// Padding of 5 around the 30-unit star enlarges the tap target to 40 units.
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

				var desc = new Label();
				desc.SetBinding(Label.TextProperty, new Binding("DescriptionText"));
				desc.Style = (Style)GetGlobalResource("ListItemDescription");
				desc.HorizontalOptions = LayoutOptions.FillAndExpand;
				desc.LineBreakMode = LineBreakMode.TailTruncation;

				mainStackLayout.Children.Add(desc);
			}
			panel.Children.Add(mainStackLayout);

			var viewCell = new ViewCell
			{
				View = panel
			};

			return viewCell;
		}
	}
}
