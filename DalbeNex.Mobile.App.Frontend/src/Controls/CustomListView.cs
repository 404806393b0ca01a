namespace DalbeNex.Mobile.App.Frontend.Controls
{
    using System.Windows.Input;
    using Xamarin.Forms;

    /// <summary>
    /// A list view that runs a command with the tapped item
    /// </summary>
    public class CustomListView : ListView
    {
        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(CustomListView));

        public static readonly BindableProperty HasScrollProperty =
            BindableProperty.Create(nameof(HasScroll), typeof(bool), typeof(CustomListView), true);

        public static readonly BindableProperty DisableHighlightProperty =
            BindableProperty.Create(nameof(DisableHighlight), typeof(bool), typeof(CustomListView), false);

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomListView"/> class
        /// </summary>
        public CustomListView() : this(ListViewCachingStrategy.RetainElement)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomListView"/> class
        /// </summary>
        /// <param name="cachingStrategy">How rows are reused</param>
        public CustomListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
            ItemTapped += (sender, e) =>
            {
                SelectedItem = null;
                if (ItemTappedCommand?.CanExecute(e.Item) == true)
                {
                    ItemTappedCommand.Execute(e.Item);
                }
            };
        }

        /// <summary>
        /// Gets or sets the command run with a tapped item
        /// </summary>
        public ICommand ItemTappedCommand { get => (ICommand)GetValue(ItemTappedCommandProperty); set => SetValue(ItemTappedCommandProperty, value); }

        /// <summary>
        /// Gets or sets a value indicating whether the platform shows scroll bars
        /// </summary>
        public bool HasScroll { get => (bool)GetValue(HasScrollProperty); set => SetValue(HasScrollProperty, value); }

        /// <summary>
        /// Gets or sets a value indicating whether the platform leaves tapped rows unhighlighted
        /// </summary>
        public bool DisableHighlight { get => (bool)GetValue(DisableHighlightProperty); set => SetValue(DisableHighlightProperty, value); }
    }
}
