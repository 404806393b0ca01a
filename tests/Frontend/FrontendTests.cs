/*
 * Checks the frontend App's start page, its app-state navigation, link handling, update bell and
 * language switch, each test starting the App through the shared fixture. The navigation tests
 * replace entries of the static PseudoPageFrame.PageFactories table with factories for TestPage
 * instances, which record every NotifyAppStateUpdate. In finally they put the saved table back
 * through Restore, so later tests get the real pages again. The sync test hooks SyncManager events
 * after the App has hooked its own and awaits them with timeouts. The language test drives a
 * HostedApp by printed text and switches back to English if it ends in another language.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Frontend.PseudoPages;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.LinkHandling;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using DalbeNex.Tests.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static DalbeNex.Tests.Shared.Screens;
using FrontApp = DalbeNex.Mobile.App.Frontend.App;
using LinkAction = DalbeNex.Mobile.App.Shared.LinkHandling.Action;

namespace DalbeNex.Tests.Frontend
{
    /// <summary>
    /// The frontend App started as MainActivity starts it, on the platform stand-in and the data of
    /// the App fixture.
    /// </summary>
    [Collection("App")]
    public class FrontendTests
    {
        private readonly AppFixture app;

        public FrontendTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void TheAppShowsTheStartPageWithTheBaseConfigTexts()
        {
            var frame = app.StartApp();
            Assert.IsType<StartPage>(frame.CurrentPage);
            var config = BaseConfigAccess.Shared;
            // Collects every label text on the start page. Each expected text must appear
            // somewhere among them, in any order.
            var texts = Descendants(frame.Detail).OfType<Label>().Select(l => l.Text).ToList();
            foreach (var text in new[]
            {
                Localization.PageTitle_Start, config.ExhibitionName["en"], config.ExhibitionDateString["en"],
                config.StartPageButtonExhibitorsAndProductsTitle["en"], config.StartPageButtonExhibitorsAndProductsSubtitle["en"],
                config.StartPageButtonEventsTitle["en"], config.StartPageButtonEventsSubtitle["en"],
                config.StartPageButtonCarfinderTitle["en"], config.StartPageButtonCarfinderSubtitle["en"],
                config.StartPageButtonNewProductsTitle["en"],
            })
            {
                Assert.Contains(text, texts);
            }
        }

        [Fact]
        public void ChangeAppStateNavigatesBroadcastsAndOpensDetails()
        {
            var frame = app.StartApp();
            var start = frame.CurrentPage;
            var events = new TestPage(NavigationTarget.Events, false);
            TestPage detail = null;
            // Copies the factory table before changing it, because PageFactories is static and
            // outlives this test.
            var saved = new Dictionary<NavigationTarget, Func<AppStateInformation, PseudoPageBase>>(PseudoPageFrame.PageFactories);
            // The events factory returns one fixed page so that it can be compared by reference.
            // The detail factory makes a grouped page and keeps the AppStateInformation it was
            // created with.
            PseudoPageFrame.PageFactories[NavigationTarget.Events] = info => events;
            PseudoPageFrame.PageFactories[NavigationTarget.ExhibitorDetail] = info => detail = new TestPage(NavigationTarget.ExhibitorDetail, true, info);
            try
            {
                PseudoPageFrame.ChangeAppState(NavigationTarget.Events, new AppStateInformation());
                Assert.Same(events, frame.CurrentPage);
                // Exactly one update was recorded, and it told the page that it became current.
                Assert.True(events.Updates.Single().Current);

                // A state change without target reaches the start page behind the current one.
                PseudoPageFrame.ChangeAppState(new AppStateInformation().Add(NavInfoKey.SyncServerHasNewData, true));
                Assert.Same(events, frame.CurrentPage);
                Assert.Equal(OptionalMenuTypes.Notification, start.NavigationBarConfiguration.OptionalMenuType);

                // A notification tap opens the object's detail over the current page.
                PseudoPageFrame.ChangeAppState(NavigationTarget.CurrentActivePage,
                    new AppStateInformation().Add(NavInfoKey.SyncType, SyncTypes.Exhibitor).Add(NavInfoKey.SyncItemId, "1001"));
                Assert.Same(detail, frame.CurrentPage);
                Assert.Equal("1001", detail.Created.GetValue<string>(NavInfoKey.SyncObjectId));

                // A top-level target closes the group.
                PseudoPageFrame.ChangeAppState(NavigationTarget.StartPage, null);
                Assert.Same(start, frame.CurrentPage);
                Assert.True(detail.Updates.Last().Removed);
                Assert.Equal(NavigationTarget.Events, detail.Updates.Last().CloseGroup);
            }
            finally
            {
                Restore(saved);
            }
        }

        [Fact]
        public void HandleLinkActsPerAction()
        {
            var frame = app.StartApp();
            TestPage detail = null;
            var saved = new Dictionary<NavigationTarget, Func<AppStateInformation, PseudoPageBase>>(PseudoPageFrame.PageFactories);
            PseudoPageFrame.PageFactories[NavigationTarget.ProductDetail] = info => detail = new TestPage(NavigationTarget.ProductDetail, true, info);
            try
            {
                var uri = new Uri("https://www.example.org/info");
                // HandleLink reports whether it handled the link. DoNothing and PassToSystem
                // return true and OpenInWebView returns false. PassToSystem hands the URI to the
                // platform services, which record it, and the start page stays current throughout.
                Assert.True(PseudoPageFrame.HandleLink(new LinkActionPackage(LinkAction.DoNothing, null, null, uri)));
                Assert.False(PseudoPageFrame.HandleLink(new LinkActionPackage(LinkAction.OpenInWebView, null, null, uri)));
                Assert.True(PseudoPageFrame.HandleLink(new LinkActionPackage(LinkAction.PassToSystem, null, null, uri)));
                Assert.Contains(uri, AndroidPlatformServices.OpenedUris);
                Assert.IsType<StartPage>(frame.CurrentPage);

                // A product direct link opens the product detail, passing the package's id on as
                // SyncObjectId.
                Assert.True(PseudoPageFrame.HandleLink(new LinkActionPackage(LinkAction.DirectLinkProduct, "2001", SyncTypes.Product, uri)));
                Assert.Same(detail, frame.CurrentPage);
                Assert.Equal("2001", detail.Created.GetValue<string>(NavInfoKey.SyncObjectId));
            }
            finally
            {
                Restore(saved);
            }
        }

        /// <summary>
        /// Refills the same static dictionary in place, so entries added by a test are dropped and
        /// the saved ones come back.
        /// </summary>
        static void Restore(Dictionary<NavigationTarget, Func<AppStateInformation, PseudoPageBase>> saved)
        {
            PseudoPageFrame.PageFactories.Clear();
            foreach (var entry in saved)
            {
                PseudoPageFrame.PageFactories[entry.Key] = entry.Value;
            }
        }

        [Fact]
        public async Task TheBellStartsTheSyncTheCheckOffered()
        {
            var frame = app.StartApp();
            var start = frame.CurrentPage;
            // Appends an exhibitor to the fixture's tables, so the next sync finds data that the
            // cache does not hold yet.
            app.AppendTables("{\"Type\":\"Exhibitor\",\"Data\":{\"ID\":\"1901\",\"Name\":\"Bell Labs\",\"SortName\":\"Bell Labs\",\"Country\":\"Germany\"}}");

            // The App's handlers were added first, so they have run when these fire.
            var checkDone = new TaskCompletionSource<bool>();
            var newData = new TaskCompletionSource<bool>();
            // TrySetResult tolerates an event firing more than once; only the first call completes
            // the task.
            SyncManager.SyncUpdateAvailableHandler onCheck = (s, e) => checkDone.TrySetResult(true);
            SyncManager.NewDataAvailableHandler onData = (s, e) => newData.TrySetResult(true);
            SyncManager.Shared.OnSyncUpdateAvailable += onCheck;
            try
            {
                // WaitAsync throws a TimeoutException and fails the test if no update is announced
                // within 30 seconds.
                SyncManager.Shared.ForceCheckForUpdate();
                await checkDone.Task.WaitAsync(TimeSpan.FromSeconds(30));
                Assert.Equal(OptionalMenuTypes.Notification, start.NavigationBarConfiguration.OptionalMenuType);

                // The data handler is added only now, so a data event fired before the bell tap
                // cannot complete the task. Tapping the optional icon starts the sync.
                SyncManager.Shared.OnNewDataAvailable += onData;
                Tap(OptionalIcon(frame));
                await newData.Task.WaitAsync(TimeSpan.FromSeconds(60));
                // After the sync, the new exhibitor is in the cache and the bell shows that
                // nothing is pending.
                Assert.True(CacheManager.Shared.Exhibitors.Get("1901").ItemFound);
                Assert.Equal(OptionalMenuTypes.NotificationEmpty, start.NavigationBarConfiguration.OptionalMenuType);
            }
            finally
            {
                SyncManager.Shared.OnSyncUpdateAvailable -= onCheck;
                SyncManager.Shared.OnNewDataAvailable -= onData;
            }
        }

        [Fact]
        public void TheLanguageSwitchShowsThePagesAndTheDataOfTheOtherLanguage()
        {
            var screen = new HostedApp(app);
            screen.Tap("Exhibitors & products");
            Assert.Contains("Acme Microsystems", screen.Print());
            try
            {
                // No German data are synced. The plan list opened again is the German one.
                screen.Tap("button: DE");
                // The menu button opens the flyout, whose titles are now German.
                screen.Tap("\u2630");
                screen.Tap("Aussteller & Produkte");
                Assert.Contains("\"Keine Einträge gefunden.\"", screen.Print());
                Assert.DoesNotContain("Acme Microsystems", screen.Print());

                screen.Tap("button: EN");
                Assert.Contains("Acme Microsystems", screen.Print());
            }
            finally
            {
                // If the test stopped while another language was active, tapping the optional icon
                // switches back so later tests see English.
                if (FrontApp.Shared.CurrentLanguage != "en")
                {
                    Tap(OptionalIcon(screen.Frame));
                }
            }
        }

        private static Button OptionalIcon(PseudoPageFrame frame)
        {
            // Takes the last Button in the first Grid of the page; the bell and language tests use
            // it as the optional icon.
            return Descendants(frame.Detail).OfType<Grid>().First().Children.OfType<Button>().Last();
        }

        /// <summary>
        /// A page of a screen to come; records the state updates it gets.
        /// </summary>
        private class TestPage : PseudoPageBase
        {
            /// <summary>
            /// One entry per NotifyAppStateUpdate call: whether the page became current, whether it
            /// was removed, and which group target was closed, if any.
            /// </summary>
            public readonly List<(bool Current, bool Removed, NavigationTarget? CloseGroup)> Updates = new List<(bool, bool, NavigationTarget?)>();
            private readonly bool grouped;

            public TestPage(NavigationTarget target, bool grouped, AppStateInformation created = null) : base(target)
            {
                this.grouped = grouped;
                Created = created;
            }

            public AppStateInformation Created { get; }

            /// <summary>
            /// The detail pages in these tests are grouped and the events page is not, which
            /// changes how the frame stacks and closes them.
            /// </summary>
            public override bool IsGrouped => grouped;

            public override void NotifyAppStateUpdate(NavigationTarget target, AppStateInformation information, bool becameCurrentPseudoPage,
                bool becameOnlyGroupedPseudoPage, bool gotRemoved, NavigationTarget? closeGroupNavigationTarget)
            {
                // Calls the base first, then records only three of the flags it was given.
                base.NotifyAppStateUpdate(target, information, becameCurrentPseudoPage, becameOnlyGroupedPseudoPage, gotRemoved, closeGroupNavigationTarget);
                Updates.Add((becameCurrentPseudoPage, gotRemoved, closeGroupNavigationTarget));
            }
        }
    }
}
