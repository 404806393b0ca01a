/*
 * Builds one child view per item of ItemSource from ItemTemplate and flows the views left to
 * right, wrapping into new lines. Rebuild runs whenever the source or the template changes, or an
 * observable source's contents change, and replaces every child. OnMeasure and LayoutChildren
 * share Arrange, so the height measured matches the layout: the first only sums lines, the second
 * also places each child.
 */
namespace DalbeNex.Mobile.App.Frontend.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Windows.Input;
    using Xamarin.Forms;

    /// <summary>
    /// Shows one view per item, from left to right, wrapping into new lines; a tap on an item runs
    /// <see cref="TagTappedCommand"/> with the item.
    /// </summary>
    public class TagView : Layout<View>
    {
        /// <summary>
        /// Changing the source moves the collection-change subscription from the old collection to
        /// the new one before rebuilding.
        /// </summary>
        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create(nameof(ItemSource), typeof(IEnumerable), typeof(TagView), propertyChanged: (b, o, n) => ((TagView)b).OnItemSourceChanged(o, n));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(TagView), propertyChanged: (b, o, n) => ((TagView)b).Rebuild());

        /// <summary>
        /// Spacing only moves children, so it invalidates the layout instead of rebuilding them.
        /// </summary>
        public static readonly BindableProperty SpacingProperty =
            BindableProperty.Create(nameof(Spacing), typeof(double), typeof(TagView), 6.0, propertyChanged: (b, o, n) => ((TagView)b).InvalidateLayout());

        public static readonly BindableProperty TagTappedCommandProperty =
            BindableProperty.Create(nameof(TagTappedCommand), typeof(ICommand), typeof(TagView));

        /// <summary>
        /// Gets or sets the items
        /// </summary>
        public IEnumerable ItemSource { get => (IEnumerable)GetValue(ItemSourceProperty); set => SetValue(ItemSourceProperty, value); }

        /// <summary>
        /// Gets or sets the template of an item; its content is a view cell
        /// </summary>
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        /// <summary>
        /// Gets or sets the space between the items and between the lines
        /// </summary>
        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }

        /// <summary>
        /// Gets or sets the command run with a tapped item
        /// </summary>
        public ICommand TagTappedCommand { get => (ICommand)GetValue(TagTappedCommandProperty); set => SetValue(TagTappedCommandProperty, value); }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // With an unbounded width nothing wraps, so all items fit on one line and the reported
            // width is 0.
            var height = Arrange(0, 0, widthConstraint, false);
            return new SizeRequest(new Size(double.IsInfinity(widthConstraint) ? 0 : widthConstraint, height));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            Arrange(x, y, width, true);
        }

        /// <summary>
        /// Places the items line by line; returns the height they take
        /// </summary>
        private double Arrange(double x, double y, double width, bool place)
        {
            double left = 0, top = 0, lineHeight = 0;
            foreach (var child in Children)
            {
                if (!child.IsVisible)
                {
                    continue;
                }

                // Each child gets the full width and unbounded height, so a tag's width comes from
                // its own content.
                var size = child.Measure(width, double.PositiveInfinity).Request;
                // An item that does not fit starts a new line unless it is first on its line, so a
                // tag wider than the view keeps a line to itself and overflows. Example: width
                // 100, spacing 6, widths 40, 40, 40: the second starts at 46 and ends at 86; the
                // third would start at 92 and end at 132, so it wraps.
                if (left > 0 && left + size.Width > width)
                {
                    left = 0;
                    top += lineHeight + Spacing;
                    lineHeight = 0;
                }

                if (place)
                {
                    LayoutChildIntoBoundingRegion(child, new Rectangle(x + left, y + top, size.Width, size.Height));
                }

                left += size.Width + Spacing;
                lineHeight = Math.Max(lineHeight, size.Height);
            }

            // The last line adds no trailing spacing; with no visible children the height is 0.
            return top + lineHeight;
        }

        private void OnItemSourceChanged(object oldValue, object newValue)
        {
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= OnItemsChanged;
            }

            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += OnItemsChanged;
            }

            Rebuild();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebuild();
        }

        private void Rebuild()
        {
            // Every change recreates all views, so state held by the old views is lost.
            Children.Clear();
            if (ItemSource == null || ItemTemplate == null)
            {
                return;
            }

            foreach (var item in ItemSource)
            {
                var content = ItemTemplate.CreateContent();
                // A view cell, as list templates use, is unwrapped to its view; any other content
                // must be a view.
                var view = content is ViewCell cell ? cell.View : (View)content;
                view.BindingContext = item;
                // The command property is read at tap time, so replacing TagTappedCommand later
                // still works; a null command does nothing.
                view.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => TagTappedCommand?.Execute(item)) });
                Children.Add(view);
            }
        }
    }
}
