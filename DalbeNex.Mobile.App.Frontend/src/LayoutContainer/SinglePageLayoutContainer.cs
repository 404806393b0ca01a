namespace DalbeNex.Mobile.App.Frontend.LayoutContainer
{
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// One fragment, with the toolbar above it when there is one
    /// </summary>
    public class SinglePageLayoutContainer : LayoutContainerBase
    {
        private SinglePageLayoutContainer(PageFragmentBase view, ToolBarVM toolBarVM) : base(view)
        {
            var layout = new StackLayout { Spacing = 0 };
            if (toolBarVM != null)
            {
                layout.Children.Add(CreateToolBar(toolBarVM));
            }

            view.VerticalOptions = LayoutOptions.FillAndExpand;
            layout.Children.Add(view);
            Content = layout;
        }

        /// <summary>
        /// Creates a container of one fragment
        /// </summary>
        /// <param name="view">The fragment</param>
        /// <param name="toolBarVM">The toolbar; null for none</param>
        /// <returns>The container</returns>
        public static SinglePageLayoutContainer Create(PageFragmentBase view, ToolBarVM toolBarVM)
        {
            return new SinglePageLayoutContainer(view, toolBarVM);
        }

        /// <summary>
        /// One fragment fills the container in either orientation
        /// </summary>
        protected override void Arrange()
        {
        }
    }
}
