namespace DalbeNex.Mobile.App.Frontend.Pages
{
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using Xamarin.Forms;

    /// <summary>
    /// What the frame's top bar shows for a pseudo page
    /// </summary>
    public class NavigationBarConfiguration : ViewModelBase
    {
        private string title;
        private Color backgroundColor = App.PrimaryColor;
        private OptionalMenuTypes optionalMenuType;

        /// <summary>
        /// Gets or sets the title
        /// </summary>
        public string Title { get => title; set => SetProperty(ref title, value); }

        /// <summary>
        /// Gets or sets the bar colour; the primary colour by default
        /// </summary>
        public Color BackgroundColor { get => backgroundColor; set => SetProperty(ref backgroundColor, value); }

        /// <summary>
        /// Gets or sets the icon on the right
        /// </summary>
        public OptionalMenuTypes OptionalMenuType { get => optionalMenuType; set => SetProperty(ref optionalMenuType, value); }
    }
}
