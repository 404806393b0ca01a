using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
	public partial class FairMainItemsListFragment : PageFragmentBase, I_PageFragment
	{
		private static T GetGlobalResource<T> (string key)
		{
			var resource = new GlobalResourceExtension { Key = key };
			// No service provider is passed, so the key is resolved without XAML context. The cast
			// throws if the resource has another type, or if it is missing and T is a value type
			// such as Color.
			return (T)resource.ProvideValue(null);
		}

		private object LoadDataTemplate ()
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
			// The path "." binds to the colour object itself, giving the default title colour when
			// favourites mode is off.
			titleLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: App.PrimaryColor));

			// The binding source is looked up by name once, when the template is built, not per
			// row. While the favourites flag matches "True", the setter overrides the primary text
			// colour.
			var favouriteTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("BindingContext.IsFavouriteMode", source: this.FindByName<object>("ProductListTab")),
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
			// The command resolves against each row's own binding context, so a tap toggles only
			// that item.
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
			// The title and icon share one horizontal row. The expanding title truncates so the
			// icon stays visible at the end.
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

			// Each call builds a fresh tree, so every row gets its own controls and bindings.
			// Returning it as object suits a DataTemplate factory.
			return new ViewCell { View = itemGrid };
		}
	}
}
