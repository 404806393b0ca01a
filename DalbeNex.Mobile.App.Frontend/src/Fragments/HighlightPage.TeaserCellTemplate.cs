/*
 * Builds, in code, the list cell for a highlight teaser: a full-width image with an optional badge
 * overlaid on it, then a title, a time range and a location. Every binding resolves against the
 * cell's binding context (the list item), except the colour bindings, whose source is
 * App.PrimaryColor. Colours and styles come from app-wide resources through GetGlobalResource.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    public partial class HighlightPage : PageFragmentBase, I_PageFragment
    {
        internal sealed class TeaserCellTemplate
        {
            internal object[] parentValues;

            /// <summary>
            /// Each call builds a new, separate view tree and returns it as object. No view is
            /// shared between cells.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();

                // The outer frame's 10-unit margins on the left, top and right, with none at the
                // bottom, put each card 10 units below the one above it.
                var cardFrame = new Frame()
                {
                    Margin = new Thickness(10, 10, 10, 0),
                    Padding = new Thickness(0),
                    BackgroundColor = (Color)GetGlobalResource("AppItemBackground"),
                    HasShadow = false,
                    CornerRadius = 0f
                };

                var cardStack = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = (Color)GetGlobalResource("BoxClear")
                };

                // Teaserbild mit optionalem Badge
                var teaserGrid = new Grid()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 150,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };
                teaserGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                // The 150-unit fixed row matches HeightRequest, so AspectFill crops the image to
                // this height instead of letting the image size the row.
                teaserGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(150) });

                var teaserImage = new Image()
                {
                    Aspect = Aspect.AspectFill,
                    Margin = new Thickness(0)
                };
                teaserImage.SetBinding(Image.SourceProperty, new Binding("TeaserImageSource"));
                Grid.SetRow(teaserImage, 0);
                Grid.SetColumn(teaserImage, 0);
                teaserGrid.Children.Add(teaserImage);

                // It shares row 0, column 0 with the image and is added after it, so the badge is
                // drawn over the image's top-left area rather than beside it.
                var badgeStack = new StackLayout()
                {
                    Margin = new Thickness(10, 0, 0, 0)
                };
                Grid.SetRow(badgeStack, 0);
                Grid.SetColumn(badgeStack, 0);
                // Binding visibility on the stack hides the whole badge, border included, when
                // IsBadgeAvailable is false.
                badgeStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBadgeAvailable"));

                // The 3-unit padding lets this frame's primary-colour background show as a border
                // around the dark inner frame.
                var badgeBorderFrame = new Frame()
                {
                    Padding = new Thickness(3),
                    HasShadow = false,
                    CornerRadius = 0f,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Start
                };
                // The path "." with an explicit source binds to App.PrimaryColor itself, not to a
                // property of the list item.
                badgeBorderFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding(".", source: App.PrimaryColor));

                var badgeFrame = new Frame()
                {
                    BackgroundColor = (Color)GetGlobalResource("DarkBlack"),
                    Padding = new Thickness(5, 2, 5, 2),
                    HasShadow = false,
                    CornerRadius = 0f
                };

                var badgeLabel = new Label()
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White
                };
                badgeLabel.SetBinding(Label.TextProperty, new Binding("TeaserBadgeName"));

                badgeFrame.Content = badgeLabel;
                badgeBorderFrame.Content = badgeFrame;
                badgeStack.Children.Add(badgeBorderFrame);
                teaserGrid.Children.Add(badgeStack);
                cardStack.Children.Add(teaserGrid);

                // Titel, Zeitraum und Ort
                var detailGrid = new Grid()
                {
                    Margin = new Thickness(10, 5, 10, 15),
                    Padding = new Thickness(0, 0, 0, 5)
                };
                // There is one star column and three auto-height rows, so the title, time and
                // location labels stack in rows 0, 1 and 2, each only as tall as its text.
                detailGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                detailGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                detailGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                detailGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

                var titleLabel = new Label();
                // This is a nested path: the item must expose Model, and Model must expose Title.
                titleLabel.SetBinding(Label.TextProperty, new Binding("Model.Title"));
                Grid.SetRow(titleLabel, 0);
                titleLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: App.PrimaryColor));
                detailGrid.Children.Add(titleLabel);

                var timeLabel = new Label();
                timeLabel.SetBinding(Label.TextProperty, new Binding("TeaserBeginAndEndTime"));
                Grid.SetRow(timeLabel, 1);
                timeLabel.Style = (Style)GetGlobalResource("ListItemDescription");
                detailGrid.Children.Add(timeLabel);

                var locationLabel = new Label();
                locationLabel.SetBinding(Label.TextProperty, new Binding("TeaserLocation"));
                locationLabel.Style = (Style)GetGlobalResource("ListItemDescription");
                Grid.SetRow(locationLabel, 2);
                locationLabel.Margin = new Thickness(0, 0, 0, 5);
                detailGrid.Children.Add(locationLabel);

                cardStack.Children.Add(detailGrid);
                cardFrame.Content = cardStack;
                cell.View = cardFrame;
                return cell;
            }

            /// <summary>
            /// Resolves a resource by key with a null service provider. The callers cast the
            /// result, so a key whose value has another type throws. A null result cast to Color
            /// also throws, because Color is a struct.
            /// </summary>
            private static object GetGlobalResource(string key)
            {
                return new GlobalResourceExtension() { Key = key }.ProvideValue(null);
            }
        }
    }
}
