using DalbeNex.Mobile.App.Frontend.Fragments;
using DalbeNex.Mobile.App.Shared.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
	[XamlFilePath("Fragments\\FairMainItemsListFragment.xaml")]
	public partial class FairMainItemsListFragment : PageFragmentBase, I_PageFragment
	{
		private sealed partial class EventItemTemplate
		{
			/// <summary>
			/// Builds one list cell: a 70-unit time column, a title and details column taking the
			/// remaining width, and an auto-sized watch toggle column, all in a single row.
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
				// Binding "." to App.PrimaryColor sets the base colour; the favourite trigger
				// below overrides it only while the mode is on and restores it when the mode turns
				// off.
				titleLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: App.PrimaryColor));

				// The trigger compares against the string "True", not a bool; the trigger only
				// fires if the bound value converts to that text, so changing either side's type
				// can stop the favourite colour from applying.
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

				var languageIcon = new Image
				{
					WidthRequest = 20,
					HeightRequest = 20,
					Margin = new Thickness(0, 0, 5, 0)
				};
				languageIcon.SetBinding(Image.SourceProperty, new Binding("LanguageIconSource"));
				// The icon collapses when no language icon is available, so the speaker name moves
				// left.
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

				// The tap sits on the ContentView, not the image, so the whole margin area around
				// the icon receives the tap.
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

			private static object GetGlobalResource(string key)
			{
				var extension = new GlobalResourceExtension { Key = key };
				// Each lookup resolves the resource through the markup extension with a new empty
				// service provider rather than through any element's resources.
				return ((IMarkupExtension)extension).ProvideValue(new XamlServiceProvider());
			}

			private object FindInParentScopes(string name)
			{
				// Parents are searched in the order of parentValues and the first name scope
				// holding the name wins; entries that are not BindableObject are skipped, and null
				// means no match.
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
