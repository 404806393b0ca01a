/*
 * Drives the exhibitor and product screens from the start page, starting the App anew through the
 * shared fixture in every test and reading results from the view models behind the page's list
 * views. Most tests use the PseudoPageFrame returned by OpenPlan, and List, Items, Rows and TapRow
 * reach the n-th CustomListView in visual-tree order: 0 is exhibitors, 1 products and 2 events.
 * The floor plan test instead drives a HostedApp and matches its printed screen text. Search
 * filter categories and the watch list outlive a single App start, so tests that change them undo
 * the change at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Fragments;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Frontend.PseudoPages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Tests.Shared;
using Xamarin.Forms;
using Xunit;
using static DalbeNex.Tests.Shared.Screens;

namespace DalbeNex.Tests.Exhibitors
{
    /// <summary>
    /// Exhibitors and products on the floor plan page, their details and the favourites, used from
    /// the start page as the App joins them, on the sample data of the App fixture.
    /// </summary>
    [Collection("App")]
    public class ExhibitorsTests
    {
        /// <summary>
        /// xUnit shares this fixture across every class in the "App" collection, so state left
        /// behind by one test is seen by the next.
        /// </summary>
        private readonly AppFixture app;

        public ExhibitorsTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void ThePlanPageListsByTheSearchTheHallAndTheNewProducts()
        {
            var frame = OpenPlan();
            // Unfiltered, list 0 holds all four sample exhibitors in this order. A row's
            // description joins its hall and its booth.
            Assert.Equal(new[] { "Acme Microsystems", "Beta Example Software", "Circuit Labs", "Delta Example Sensors" }, Rows(frame, 0));
            Assert.Equal("Hall 1 / 1-100", ((ExhibitorProductItemVM)Items(frame, 0)[0]).DescriptionText);

            // The page has exactly one Entry, and Single throws if the layout gains another.
            // Setting Text filters both lists at once, as the next two asserts show.
            var search = Descendants(frame.Detail).OfType<Entry>().Single();
            search.Text = "kernel";
            Assert.Equal(new[] { "Beta Example Software" }, Rows(frame, 0));
            Assert.Equal(new[] { "Beta RTOS 5" }, Rows(frame, 1));
            // Clearing the search restores the full lists, so the hall filter below is checked on
            // its own and not combined with the search.
            search.Text = "";

            // Delta Example Sensors shares the booth in hall 3.
            Descendants(frame.Detail).OfType<Picker>().Single().SelectedItem = "3";
            // With hall 3 picked, both lists keep only what is in that hall.
            Assert.Equal(new[] { "Circuit Labs", "Delta Example Sensors" }, Rows(frame, 0));
            Assert.Equal(new[] { "LP-2 logic probe" }, Rows(frame, 1));
            // Resets the picker so that the new-products step below starts from all halls.
            Descendants(frame.Detail).OfType<Picker>().Single().SelectedItem = Localization.All_Halls;

            // Returns to the start page through the frame's app state rather than a tap. The
            // new-products button then opens the plan page again with only new products and the
            // product tab selected.
            PseudoPageFrame.ChangeAppState(NavigationTarget.StartPage, null);
            Tap(frame.Detail, BaseConfigAccess.Shared.StartPageButtonNewProductsTitle["en"]);
            Assert.Equal(new[] { "AX-7 microcontroller", "Beta RTOS 5" }, Rows(frame, 1));
            Assert.Equal(PlanListTab.ProductTab, ((PlanListPageFragmentVM(frame)).CurrentFloorPlanTab));
        }

        [Fact]
        public void DetailsLeadToProductsExhibitorsAndTheListsOfACategory()
        {
            var frame = OpenPlan();
            // Row 0 of list 0 is the first exhibitor. NotifyRowTapped takes the same path as a
            // user's tap and opens its detail page.
            TapRow(frame, 0, 0);
            Assert.Equal(NavigationTarget.ExhibitorDetail, frame.CurrentPage.Target);
            // Superset only requires these texts to be among all texts shown, so extra labels do
            // not fail the test. The contact entry joins a name and a mail address with a newline.
            Assert.Superset(new HashSet<string> { "Acme Microsystems", "Germany", "Erika Muster\nerika.muster@acme.example", "https://acme.example/", "Microcontrollers" }, Texts(frame).ToHashSet());

            // On the exhibitor detail, list 0 is that exhibitor's product list, so the same call
            // now opens its first product.
            TapRow(frame, 0, 0);
            Assert.Equal(NavigationTarget.ProductDetail, frame.CurrentPage.Target);
            Assert.Contains("AX-7 microcontroller", Texts(frame));
            // The product description reaches the first CustomWebView as raw HTML.
            Assert.Equal("<p>Low-power 32-bit microcontroller.</p>", ((HtmlWebViewSource)Descendants(frame.Detail).OfType<CustomWebView>().First().Source).Html);
            Tap(frame.Detail, "Acme Microsystems");
            Assert.Equal(NavigationTarget.ExhibitorDetail, frame.CurrentPage.Target);

            // Tapping a category opens the plan list filtered to that category.
            Tap(frame.Detail, "Microcontrollers");
            Assert.IsType<PlanListPage>(frame.CurrentPage);
            Assert.Equal(new[] { "Acme Microsystems" }, Rows(frame, 0));
            Assert.Equal(new[] { "AX-7 microcontroller" }, Rows(frame, 1));
            // The category filter lives in a shared FilterCollectionVM that outlives this App
            // start, so it is cleared to keep later tests from seeing filtered lists.
            FilterCollectionVM.Get(FilterCollectionTarget.ExhibitorsProducts).CategoryIds.Clear();
        }

        [Fact]
        public void StarsFillTheFavourites()
        {
            var frame = OpenPlan();
            try
            {
                // The star of a row, and the star of a product's detail.
                var list = List(frame, 0);
                // Builds the cell for the second exhibitor row from the list's template selector
                // and binds it to that item, so the star image inside the cell can be tapped.
                var cell = (ViewCell)((DataTemplateSelector)list.ItemTemplate).SelectTemplate(Items(frame, 0)[1], list).CreateContent();
                cell.BindingContext = Items(frame, 0)[1];
                Tap(cell.View, e => (e as Image)?.Source is FileImageSource source && source.File == "IconDark_Favourite.png");
                // Opens the third product's detail page, whose star then marks that product.
                TapRow(frame, 1, 2);
                Tap(frame.Detail, e => (e as Image)?.Source is FileImageSource source && source.File == "IconDark_Favourite.png");
                // Adds an event directly to the shared watch list; it is not starred through the
                // UI.
                WatchListAccess.Shared.Add(WatchListItemType.Event, "e1", null, null);

                // The flyout entry opens the plan list in favourites mode, under the favourites
                // title.
                Tap(frame.Flyout, Localization.PageTitle_Favourites);
                Assert.IsType<PlanListPage>(frame.CurrentPage);
                Assert.Contains(Localization.PageTitle_Favourites, Texts(frame));
                Assert.Equal(new[] { "Beta Example Software" }, Rows(frame, 0));
                Assert.Equal(new[] { "LP-2 logic probe" }, Rows(frame, 1));
                // List 2 holds the watched events grouped by day; here there is one day holding
                // one event.
                var day = Assert.Single(List(frame, 2).ItemsSource.Cast<IEnumerable>());
                Assert.Equal("Dr. Anna Becker", Assert.Single(day.Cast<WatchedEventItemVM>()).SpeakerName);

                ((ExhibitorProductItemVM)Items(frame, 0)[0]).ToggleIsWatchedCommand.Execute(null);
                // Running the row's toggle command on the watched exhibitor unwatches it, and the
                // favourites list drops it at once.
                Assert.Empty(Rows(frame, 0));
            }
            finally
            {
                // Removes every item this test added, by type and id, because later tests share
                // the watch list.
                WatchListAccess.Shared.Remove(WatchListItemType.Exhibitor, "1002");
                WatchListAccess.Shared.Remove(WatchListItemType.Product, "2003");
                WatchListAccess.Shared.Remove(WatchListItemType.Event, "e1");
            }
        }

        [Fact]
        public void TheFloorPlanOpensATappedHallMarksFoundBoothsAndOpensATappedBooth()
        {
            // HostedApp finds elements by their printed text, so the checks below match fragments
            // such as "Hall:3 " and "Booth:b3-300".
            var hosted = new HostedApp(app);
            hosted.Tap(BaseConfigAccess.Shared.StartPageButtonExhibitorsAndProductsTitle["en"]);
            // The plan is shown a few seconds after the page appears.
            var watch = Stopwatch.StartNew();
            // Polls every 100 ms for at most 20 seconds for hall 3 to appear. The loop only bounds
            // the wait; the steps after it decide the outcome.
            while (!hosted.Print().Contains("Hall:3 ") && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Thread.Sleep(100);
            }

            // A tapped hall is shown alone, and the lists keep what is in it.
            hosted.Tap("Hall:3 ");
            var screen = hosted.Print();
            // Once a hall is open, no hall entries remain. The picker follows the tapped hall, and
            // the first exhibitor, which is not in hall 3, leaves the list.
            Assert.DoesNotContain("Hall:", screen);
            Assert.Contains("picker: 3", screen);
            Assert.DoesNotContain("Acme Microsystems", screen);

            // The booth of the found exhibitor takes the primary colour.
            hosted.Type("entry:", "logic");
            Assert.Contains("Booth:b3-300 \"3-300\" (highlighted)", hosted.Print());
            hosted.Type("entry:", "");

            // The booth is shared: a tap lists its exhibitors.
            hosted.Tap("Booth:b3-300");
            // Booth b3-300 holds more than one exhibitor, so the tap opens an exhibitor list
            // rather than a detail page.
            Assert.Equal(NavigationTarget.ExhibitorList, hosted.Frame.CurrentPage.Target);
            Assert.Contains("Delta Example Sensors", hosted.Print());

            // Back to the compound, where a booth of one exhibitor opens it.
            hosted.Tap("button: <");
            hosted.Tap("button: <");
            hosted.Tap("Hall:2 ");
            hosted.Tap("Booth:b2-200");
            Assert.Equal(NavigationTarget.ExhibitorDetail, hosted.Frame.CurrentPage.Target);
            Assert.Contains("Beta Example Software", hosted.Print());
        }

        /// <summary>
        /// Fetches the view model of the single FairMainItemsListFragment on the page. The cast
        /// expects its ViewModelBase to be a FairMainItemsListVM.
        /// </summary>
        private static FairMainItemsListVM PlanListPageFragmentVM(PseudoPageFrame frame)
        {
            return (FairMainItemsListVM)Descendants(frame.Detail).OfType<FairMainItemsListFragment>().Single().ViewModelBase;
        }

        /// <summary>
        /// Starts the platform and a new App as MainActivity does, and opens the plan page from the start page
        /// </summary>
        private PseudoPageFrame OpenPlan()
        {
            var frame = app.StartApp();
            Tap(frame.Detail, BaseConfigAccess.Shared.StartPageButtonExhibitorsAndProductsTitle["en"]);
            Assert.IsType<PlanListPage>(frame.CurrentPage);
            return frame;
        }

        /// <summary>
        /// The n-th list of the page shown: exhibitors, products and events on the plan page
        /// </summary>
        private static CustomListView List(PseudoPageFrame frame, int n)
        {
            // Descendants walks the visual tree in order, so n counts list views by their position
            // on the page.
            return Descendants(frame.Detail).OfType<CustomListView>().ElementAt(n);
        }

        private static IList Items(PseudoPageFrame frame, int n)
        {
            // Casting to IList allows rows to be indexed by position. Rows instead enumerates
            // every item and casts it to ExhibitorProductItemVM.
            return (IList)List(frame, n).ItemsSource;
        }

        /// <summary>
        /// Taps a row of the n-th list, as the platform's list does
        /// </summary>
        private static void TapRow(PseudoPageFrame frame, int n, int row)
        {
            ((IListViewController)List(frame, n)).NotifyRowTapped(row, null);
        }

        private static List<string> Rows(PseudoPageFrame frame, int n)
        {
            return List(frame, n).ItemsSource.Cast<ExhibitorProductItemVM>().Select(i => i.MainText).ToList();
        }

    }
}
