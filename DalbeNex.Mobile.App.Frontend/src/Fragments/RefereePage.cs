/*
 * Builds the speaker list fragment from a list and an empty-list message placed in one grid.
 * IsListEmpty decides which of the two is visible, the list through InvertBoolConverter. The view
 * model loads its data once without a filter when the fragment is built, and again with its
 * FilterCollection each time the fragment appears. Fragments are made through Create, because the
 * constructor is private.
 */
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Converters;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    /// <summary>
    /// The speaker list: each speaker's name and company, or a message when none matches
    /// </summary>
    public class RefereePage : PageFragmentBase, I_PageFragment
    {
        private RefereePage(RefereePageVM viewModel) : base(viewModel)
        {
            BackgroundColor = (Color)Application.Current.Resources["AppPageBackground"];
            // Each row has a fixed height of 60 and shows two labels, the name in the primary
            // colour above the company and position.
            var list = new CustomListView
            {
                RowHeight = 60,
                SeparatorColor = (Color)Application.Current.Resources["ListsSeparatorColor"],
                ItemTemplate = new DataTemplate(() =>
                {
                    var name = new Label { Style = (Style)Application.Current.Resources["ListItemTitle"], TextColor = App.PrimaryColor };
                    name.SetBinding(Label.TextProperty, nameof(RefereeData.FullName));
                    var company = new Label { Style = (Style)Application.Current.Resources["ListItemDescription"] };
                    company.SetBinding(Label.TextProperty, nameof(RefereeData.CompanyNameAndPosition));
                    return new ViewCell { View = new StackLayout { Padding = new Thickness(10, 5), Spacing = 0, Children = { name, company } } };
                }),
            };
            // The row labels bind to RefereeData properties, so ListItems is expected to hold
            // RefereeData items.
            list.SetBinding(ListView.ItemsSourceProperty, nameof(RefereePageVM.ListItems));
            list.SetBinding(IsVisibleProperty, new Binding(nameof(RefereePageVM.IsListEmpty), converter: InvertBoolConverter.Instance));
            var empty = new Label
            {
                Text = Localization.EmptyList_Message,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };
            empty.SetBinding(IsVisibleProperty, nameof(RefereePageVM.IsListEmpty));
            // The grid has no rows or columns, so the list and the message share one cell and
            // overlap, and only the visible one is seen.
            Content = new Grid { Children = { list, empty } };

            // A new page starts with an empty search.
            viewModel.LoadListData(null);
        }

        /// <summary>
        /// Creates the fragment
        /// </summary>
        public static RefereePage Create(RefereePageVM viewModel)
        {
            return new RefereePage(viewModel);
        }

        /// <summary>
        /// The same layout serves both orientations, so there is nothing to change.
        /// </summary>
        public void SetOrientation(PageOrientation orientation)
        {
        }

        /// <summary>
        /// The list is read anew, with the last search, each time the page shows
        /// </summary>
        public override void OnFragmentAppear()
        {
            base.OnFragmentAppear();
            // This cast holds because the only constructor takes a RefereePageVM and passes it to
            // the base as ViewModelBase.
            var viewModel = (RefereePageVM)ViewModelBase;
            // Passing FilterCollection rather than null keeps the user's last search when the list
            // is reloaded.
            viewModel.LoadListData(viewModel.FilterCollection);
        }
    }
}
