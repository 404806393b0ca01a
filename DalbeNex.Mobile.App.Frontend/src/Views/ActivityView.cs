namespace DalbeNex.Mobile.App.Frontend.Views
{
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using Xamarin.Forms;

    /// <summary>
    /// A running activity indicator shown while the view model is busy; hidden until a view model
    /// is set. While blocking input it takes the taps of the views below.
    /// </summary>
    public class ActivityView : ContentView
    {
        public static readonly BindableProperty IsBlockingInputProperty =
            BindableProperty.Create(nameof(IsBlockingInput), typeof(bool), typeof(ActivityView), false,
                propertyChanged: (b, o, n) => ((ActivityView)b).InputTransparent = !(bool)n);

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityView"/> class
        /// </summary>
        public ActivityView()
        {
            IsVisible = false;
            InputTransparent = true;
            Content = new ActivityIndicator { IsRunning = true, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        }

        /// <summary>
        /// Gets or sets a value indicating whether the views below get no taps while shown
        /// </summary>
        public bool IsBlockingInput { get => (bool)GetValue(IsBlockingInputProperty); set => SetValue(IsBlockingInputProperty, value); }

        /// <summary>
        /// Shows the indicator while the view model's <see cref="ViewModelBase.IsActivityIndicatorVisible"/> is true
        /// </summary>
        /// <param name="viewModel">The view model</param>
        public void SetViewModel(ViewModelBase viewModel)
        {
            SetBinding(IsVisibleProperty, new Binding(nameof(ViewModelBase.IsActivityIndicatorVisible), source: viewModel));
        }
    }
}
