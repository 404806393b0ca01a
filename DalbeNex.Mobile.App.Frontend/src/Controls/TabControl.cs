namespace DalbeNex.Mobile.App.Frontend.Controls
{
    using System.Linq;
    using Xamarin.Forms;

    /// <summary>
    /// The row of buttons of a <see cref="TabControl"/>
    /// </summary>
    public class TabButtonCollection : StackLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TabButtonCollection"/> class
        /// </summary>
        public TabButtonCollection()
        {
            Orientation = StackOrientation.Horizontal;
            Spacing = 0;
        }
    }

    /// <summary>
    /// The button that selects the tab of the same index
    /// </summary>
    public class TabButton : Button
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TabButton"/> class
        /// </summary>
        public TabButton()
        {
            BackgroundColor = Color.Transparent;
            HorizontalOptions = LayoutOptions.FillAndExpand;
        }
    }

    /// <summary>
    /// A <see cref="TabButtonCollection"/> followed by the tabs (<see cref="Frontend.Tab"/>): only the
    /// tab whose button was pressed last is laid out; its button shows the primary colour, or the
    /// favourite colour in favourite mode.
    /// </summary>
    public class TabControl : Layout<View>
    {
        public static readonly BindableProperty IsFavouriteProperty =
            BindableProperty.Create(nameof(IsFavourite), typeof(bool), typeof(TabControl), false, propertyChanged: (b, o, n) => ((TabControl)b).Select(((TabControl)b).SelectedIndex));

        /// <summary>
        /// Gets or sets a value indicating whether the favourite colour is used
        /// </summary>
        public bool IsFavourite { get => (bool)GetValue(IsFavouriteProperty); set => SetValue(IsFavouriteProperty, value); }

        /// <summary>
        /// Gets the index of the tab shown
        /// </summary>
        public int SelectedIndex { get; private set; }

        private TabButtonCollection Buttons => Children.OfType<TabButtonCollection>().FirstOrDefault();

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            if (child is TabButtonCollection buttons)
            {
                foreach (var button in buttons.Children.OfType<TabButton>())
                {
                    button.Clicked += (sender, e) => Select(buttons.Children.IndexOf(button));
                }

                Select(SelectedIndex);
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var buttons = Buttons?.Measure(widthConstraint, heightConstraint).Request ?? Size.Zero;
            var tab = SelectedTab?.Measure(widthConstraint, heightConstraint).Request ?? Size.Zero;
            return new SizeRequest(new Size(System.Math.Max(buttons.Width, tab.Width), buttons.Height + tab.Height));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            var buttonsHeight = Buttons?.Measure(width, height).Request.Height ?? 0;
            foreach (var child in Children)
            {
                var bounds = child == Buttons ? new Rectangle(x, y, width, buttonsHeight)
                    : child == SelectedTab ? new Rectangle(x, y + buttonsHeight, width, height - buttonsHeight)
                    : new Rectangle(x, y + height, width, 0);
                LayoutChildIntoBoundingRegion(child, bounds);
            }
        }

        private Frontend.Tab SelectedTab => Children.OfType<Frontend.Tab>().ElementAtOrDefault(SelectedIndex);

        private void Select(int index)
        {
            SelectedIndex = index;
            var buttons = Buttons?.Children.OfType<TabButton>().ToList();
            for (var i = 0; buttons != null && i < buttons.Count; i++)
            {
                buttons[i].TextColor = i != index ? Color.Gray : IsFavourite ? (Color)Application.Current.Resources["FavouriteColor"] : App.PrimaryColor;
            }

            InvalidateLayout();
        }
    }
}

namespace DalbeNex.Mobile.App.Frontend
{
    using Xamarin.Forms;

    /// <summary>
    /// One page of a <see cref="Controls.TabControl"/>
    /// </summary>
    public class Tab : StackLayout
    {
    }
}
