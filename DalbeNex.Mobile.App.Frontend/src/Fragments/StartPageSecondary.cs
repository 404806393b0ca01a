/*
 * Builds a scrolling column of four tappable boxes, each bound by property name to a title, an
 * optional subtitle and a command of the start page's view model. CreateButton receives only
 * binding paths, so the boxes bind against the BindingContext they inherit from the fragment, the
 * StartPageVM. The events box also binds its visibility to IsEventsButtonVisible. The new products
 * box has no subtitle.
 */
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    /// <summary>
    /// The lower (right) half of the start page: the start buttons, each with title and subtitle
    /// </summary>
    public class StartPageSecondary : PageFragmentBase, I_PageFragment
    {
        private StartPageSecondary(StartPageVM viewModel) : base(viewModel)
        {
            BackgroundColor = (Color)Application.Current.Resources["AppPageBackground"];
            // The events box is kept in a variable so its extra visibility binding can be set
            // before it goes into the column.
            var events = CreateButton(nameof(StartPageVM.EventsTitle), nameof(StartPageVM.EventsSubtitle), nameof(StartPageVM.OpenEventsCommand));
            events.SetBinding(IsVisibleProperty, nameof(StartPageVM.IsEventsButtonVisible));
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = 10,
                    Children =
                    {
                        CreateButton(nameof(StartPageVM.ExhibitorsAndProductsTitle), nameof(StartPageVM.ExhibitorsAndProductsSubtitle), nameof(StartPageVM.OpenExhibitorsAndProductsCommand)),
                        events,
                        CreateButton(nameof(StartPageVM.CarFinderTitle), nameof(StartPageVM.CarFinderSubtitle), nameof(StartPageVM.OpenCarFinderCommand)),
                        CreateButton(nameof(StartPageVM.NewProductsTitle), null, nameof(StartPageVM.OpenNewProductsCommand)),
                    },
                },
            };
        }

        /// <summary>
        /// Creates the fragment
        /// </summary>
        public static StartPageSecondary Create(StartPageVM viewModel)
        {
            return new StartPageSecondary(viewModel);
        }

        public void SetOrientation(PageOrientation orientation)
        {
        }

        /// <summary>
        /// A tappable box with a title and an optional subtitle
        /// </summary>
        private static View CreateButton(string titlePath, string subtitlePath, string commandPath)
        {
            var title = new Label { Style = (Style)Application.Current.Resources["ListItemTitle"], TextColor = App.PrimaryColor };
            title.SetBinding(Label.TextProperty, titlePath);
            var box = new StackLayout { Padding = 10, Spacing = 2, BackgroundColor = (Color)Application.Current.Resources["AppItemBackground"], Children = { title } };
            // Without a subtitle path, no label is added, so the box does not keep an empty second
            // line.
            if (subtitlePath != null)
            {
                var subtitle = new Label { Style = (Style)Application.Current.Resources["ListItemDescription"] };
                subtitle.SetBinding(Label.TextProperty, subtitlePath);
                box.Children.Add(subtitle);
            }

            // The box is a layout, not a Button, so a gesture recognizer makes the whole box
            // tappable. Its command binds by path against the same inherited context as the
            // labels.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            box.GestureRecognizers.Add(tap);
            return box;
        }
    }
}
