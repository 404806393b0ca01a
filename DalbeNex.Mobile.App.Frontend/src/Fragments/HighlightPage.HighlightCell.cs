/*
 * Builds, in code, the list cell for one highlight entry: a badge strip shown only when the bound
 * item has a badge, above a two-column grid with the event day and month on the left and the
 * title, time and location on the right. Every text binding is a string path resolved against the
 * cell's binding context, while the title colour and badge border bind to App.PrimaryColor as an
 * explicit source. Styles and colours come from GetGlobalResource by key, so each lookup relies on
 * that key holding a value of the cast type.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.ViewModels;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    /// <summary>
    /// A page fragment for dynamically generating the highlights page. Defines how the highlights page should be presented at runtime, with optional badge above it.
    /// </summary>
    public partial class HighlightPage : PageFragmentBase, I_PageFragment
    {
        /// <summary>
        /// Builds the cell for a single highlight entry: an optional badge, the event date, title, time and location.
        /// </summary>
        internal static ViewCell CreateHighlightCell()
        {
            var badgeLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White
            };
            // Resolved against the item assigned as the cell's binding context, not against the
            // page.
            badgeLabel.SetBinding(Label.TextProperty, "TeaserBadgeName");

            var badgeInnerFrame = new Frame
            {
                BackgroundColor = (Color)GetGlobalResource("DarkBlack"),
                Padding = new Thickness(5, 2, 5, 2),
                HasShadow = false,
                CornerRadius = 0f,
                Content = badgeLabel
            };

            var badgeFrame = new Frame
            {
                Padding = new Thickness(3),
                HasShadow = false,
                CornerRadius = 0f,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Content = badgeInnerFrame
            };
            // Path "." with an explicit source binds to the App.PrimaryColor object itself rather
            // than to a property of the item; with Padding 3, this outer frame shows as a 3-unit
            // border in that colour around the dark inner frame.
            badgeFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding(".", source: App.PrimaryColor));

            var badgeLayout = new StackLayout
            {
                Margin = new Thickness(10, 0, 0, 0)
            };
            // When IsBadgeAvailable is false the whole strip, including its left margin, is
            // hidden, and the grid below moves up to the top of the content.
            badgeLayout.SetBinding(VisualElement.IsVisibleProperty, "IsBadgeAvailable");
            badgeLayout.Children.Add(badgeFrame);

            var dayLabel = new Label();
            dayLabel.SetBinding(Label.TextProperty, "TeaserEventDay");
            dayLabel.Style = (Style)GetGlobalResource("ListItemDay");

            var monthLabel = new Label();
            monthLabel.SetBinding(Label.TextProperty, "TeaserEventMonth");
            monthLabel.Style = (Style)GetGlobalResource("ListItemMonth");

            var dateLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            dateLayout.Children.Add(dayLabel);
            dateLayout.Children.Add(monthLabel);

            // One-unit-wide vertical rule between the date block and the details; inside the
            // horizontal stack it takes the height of that stack.
            var separator = new BoxView
            {
                WidthRequest = 1,
                Color = (Color)GetGlobalResource("ListItemSepearator")
            };

            var dateColumn = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            // These attached values are read when dateColumn is added to the grid below; column 0
            // is the auto-width column.
            Grid.SetRow(dateColumn, 0);
            Grid.SetColumn(dateColumn, 0);
            dateColumn.Children.Add(dateLayout);
            dateColumn.Children.Add(separator);

            var titleLabel = new CustomLabel();
            titleLabel.SetBinding(Label.TextProperty, "Model.Title");
            titleLabel.SetValue(CustomLabel.MaximumLinesProperty, 3);
            // Same "." binding as the badge border, so the title colour follows App.PrimaryColor
            // instead of a style.
            titleLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: App.PrimaryColor));

            var timeLabel = new CustomLabel();
            timeLabel.SetBinding(Label.TextProperty, "TeaserBeginAndEndTime");
            timeLabel.SetValue(CustomLabel.MaximumLinesProperty, 1);
            timeLabel.Style = (Style)GetGlobalResource("ListItemDescription");

            var locationLabel = new CustomLabel();
            locationLabel.SetBinding(Label.TextProperty, "TeaserLocation");
            locationLabel.SetValue(CustomLabel.MaximumLinesProperty, 3);
            locationLabel.Style = (Style)GetGlobalResource("ListItemDescription");

            var detailsLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(10, 0, 0, 0),
                Spacing = 0
            };
            Grid.SetRow(detailsLayout, 0);
            Grid.SetColumn(detailsLayout, 1);
            detailsLayout.Children.Add(titleLabel);
            detailsLayout.Children.Add(timeLabel);
            detailsLayout.Children.Add(locationLabel);

            var grid = new Grid
            {
                Margin = new Thickness(10, 10, 10, 15),
                Padding = new Thickness(0, 0, 0, 5)
            };
            // Column 0 sizes to the date block and column 1 takes all remaining width, so long
            // details wrap inside column 1 instead of squeezing the date.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.Children.Add(dateColumn);
            grid.Children.Add(detailsLayout);

            var contentLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = (Color)GetGlobalResource("BoxClear")
            };
            // Adding order sets the vertical stacking: the badge strip comes before the grid.
            contentLayout.Children.Add(badgeLayout);
            contentLayout.Children.Add(grid);

            var itemFrame = new Frame
            {
                Margin = new Thickness(10, 10, 10, 0),
                Padding = new Thickness(0),
                BackgroundColor = (Color)GetGlobalResource("AppItemBackground"),
                HasShadow = false,
                CornerRadius = 0f,
                Content = contentLayout
            };

            // Each call builds a new, unshared view tree; its bindings take their values once the
            // list sets the cell's binding context to an item.
            return new ViewCell { View = itemFrame };
        }

        /// <summary>
        /// Passes no service provider to ProvideValue; callers cast the result, so a value of
        /// another type throws InvalidCastException, and a null result cast to Color throws
        /// NullReferenceException.
        /// </summary>
        private static object GetGlobalResource(string key)
        {
            return new GlobalResourceExtension { Key = key }.ProvideValue(null);
        }
    }
}
