namespace DalbeNex.Mobile.App.Frontend.LayoutContainer
{
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// Hosts the fragments of a pseudo page: lays them out for the orientation, tells them the
    /// orientation and when they appear or disappear.
    /// </summary>
    public abstract class LayoutContainerBase : ContentView
    {
        private readonly PageFragmentBase[] fragments;
        private bool isOriented;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutContainerBase"/> class
        /// </summary>
        /// <param name="fragments">The hosted fragments</param>
        protected LayoutContainerBase(params PageFragmentBase[] fragments)
        {
            this.fragments = fragments;
        }

        /// <summary>
        /// Gets the orientation the fragments are laid out in
        /// </summary>
        protected PageOrientation Orientation { get; private set; }

        /// <summary>
        /// Tells the container it belongs to a pseudo page now: the fragments get the orientation of
        /// the screen.
        /// </summary>
        public void ParentPseudoPageAdded()
        {
            SetOrientation(App.DisplayScreenWidth > App.DisplayScreenHeight ? PageOrientation.Landscape : PageOrientation.Portrait);
        }

        /// <summary>
        /// The fragments become visible
        /// </summary>
        public void OnAppear()
        {
            foreach (var fragment in fragments)
            {
                fragment.OnFragmentAppear();
            }
        }

        /// <summary>
        /// The fragments are no longer visible
        /// </summary>
        public void OnDisappear()
        {
            foreach (var fragment in fragments)
            {
                fragment.OnFragmentDisAppear();
            }
        }

        /// <summary>
        /// Follows the orientation of the space given
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width > 0 && height > 0)
            {
                SetOrientation(width > height ? PageOrientation.Landscape : PageOrientation.Portrait);
            }
        }

        /// <summary>
        /// Lays the fragments out for <see cref="Orientation"/>
        /// </summary>
        protected abstract void Arrange();

        /// <summary>
        /// Creates the toolbar: back icon, search box and filter icon
        /// </summary>
        /// <param name="toolBarVM">The toolbar's view model</param>
        /// <returns>The toolbar view</returns>
        protected static View CreateToolBar(ToolBarVM toolBarVM)
        {
            var back = new Button { Text = "<", BackgroundColor = Color.Transparent };
            back.SetBinding(Button.CommandProperty, nameof(ToolBarVM.BackIconCommand));
            back.SetBinding(IsVisibleProperty, nameof(ToolBarVM.IsBackIconVisible));
            var search = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand };
            search.SetBinding(Entry.TextProperty, nameof(ToolBarVM.SearchText));
            search.SetBinding(IsVisibleProperty, nameof(ToolBarVM.IsSearchVisible));
            var filter = new Button { Text = "\u25BC", BackgroundColor = Color.Transparent, IsVisible = false };
            filter.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding(nameof(ToolBarVM.ToolBarRightIconType)),
                Value = ToolBarRightIconType.Filter,
                Setters = { new Setter { Property = IsVisibleProperty, Value = true } },
            });
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = (Color)Application.Current.Resources["AppBottombarBackground"],
                BindingContext = toolBarVM,
                Children = { back, search, filter },
            };
        }

        private void SetOrientation(PageOrientation orientation)
        {
            if (isOriented && orientation == Orientation)
            {
                return;
            }

            isOriented = true;
            Orientation = orientation;
            Arrange();
            foreach (var fragment in fragments)
            {
                (fragment as I_PageFragment)?.SetOrientation(orientation);
            }
        }
    }
}
