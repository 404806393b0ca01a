/*
 * UI tests that drive the programme screens of the running app on the shared App fixture, by
 * tapping texts and images and then reading the printed screen, the visible list or the watch
 * list. Two styles are mixed: HostedApp taps by label and prints the screen, while the static
 * Screens helpers work on the PseudoPageFrame directly. Open reproduces a notification tap through
 * the app-state change, and TapRow reproduces a list tap through the list view's controller. Both
 * reach the same navigation code the platform would use. Because the fixture is shared, a test
 * that toggles state reads it first instead of assuming it.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Provider;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Frontend.PseudoPages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Tests.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static DalbeNex.Tests.Shared.Screens;

namespace DalbeNex.Tests.Programme
{
    /// <summary>
    /// The programme, its details, the highlights and the speakers, used from the start page as
    /// the App joins them, on the sample data of the App fixture.
    /// </summary>
    [Collection("App")]
    public class ProgrammeTests
    {
        /// <summary>
        /// Shared by every class in the App collection, so settings, the watch list and synced data
        /// carry over between tests.
        /// </summary>
        private readonly AppFixture app;

        public ProgrammeTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void StartLeadsThroughAGroupAndARowToAnEventWithItsRowAndItsSpeaker()
        {
            var host = new HostedApp(app);
            host.Tap("Programme");
            host.Tap("Embedded conference");
            host.Tap("Secure boot");
            host.Tap("Keynote: Trust from the first instruction");
            // The quotes are part of the expected text, so the assertion matches the whole label
            // in the printed screen and not a fragment of another one.
            Assert.Contains("\"Conference room A\"", host.Print());

            // The button labelled with the event's row leads to that row's detail. The back button
            // then returns to the event before its speaker is tapped.
            host.Tap("button: Secure boot");
            Assert.Contains("\"Session 1: Secure boot\"", host.Print());
            host.Tap("button: <");
            host.Tap("Dr. Anna Becker");
            Assert.IsType<RefereePseudoPage>(host.Frame.CurrentPage);
            // The speaker page is narrowed to a single referee, the one tapped in the event
            // detail.
            Assert.Equal("Becker", Assert.Single(List(host.Frame).ItemsSource.Cast<RefereeData>()).Referee.LastName);
        }

        [Fact]
        public void TheStarPutsAnEventOnTheWatchListAndTakesItOff()
        {
            var frame = app.StartApp();
            Open(SyncTypes.Event, "e2");
            // Reads the current state first, since an earlier test on the shared fixture may have
            // left e2 watched. The two taps must flip it and flip it back.
            var watched = WatchListAccess.Shared.IsWatched(WatchListItemType.Event, "e2");
            Tap(frame.Detail, e => e is Image image && ((FileImageSource)image.Source).File.Contains("Favourite"));
            Assert.NotEqual(watched, WatchListAccess.Shared.IsWatched(WatchListItemType.Event, "e2"));
            // The star's file follows the new state. If e2 was watched before the tap, it is now
            // off the list and shows the dark icon; otherwise it shows the active icon.
            Assert.Contains(Descendants(frame.Detail).OfType<Image>(), i => i.Source is FileImageSource f && f.File == (watched ? "IconDark_Favourite.png" : "IconCustom_FavouriteActive.png"));
            Tap(frame.Detail, e => e is Image image && ((FileImageSource)image.Source).File.Contains("Favourite"));
            Assert.Equal(watched, WatchListAccess.Shared.IsWatched(WatchListItemType.Event, "e2"));
        }

        [Fact]
        public void AddToCalendarHandsTheEventToTheCalendar()
        {
            var host = new HostedApp(app);
            host.Tap("Programme");
            host.Tap("Exhibitor forum");
            host.Tap("Panel: Sensors at the edge");
            host.Tap("Add to calendar");
            // The calendar hand-off is an Android insert intent. The device recorder keeps every
            // started intent, and the last one is this tap's.
            var intent = DeviceRecorder.StartedIntents.Last().Intent;
            Assert.Equal(Intent.ActionInsert, intent.Action);
            // The calendar title is the event title behind a fixed prefix, and the location is the
            // event's room.
            Assert.Equal("embedded world: Panel: Sensors at the edge", intent.GetStringExtra(CalendarContract.Events.InterfaceConsts.Title));
            Assert.Equal("Forum, hall 3", intent.GetStringExtra(CalendarContract.Events.InterfaceConsts.EventLocation));
        }

        [Fact]
        public void ContactAndWebsiteGoThroughTheLinks()
        {
            var frame = app.StartApp();
            Open(SyncTypes.EventRow, "er1");
            // The enquiry button opens an email URI for the row's contact through the platform
            // services, which record every opened URI.
            Tap(frame.Detail, Localization.DetailPage_Contact_EnquiryButton_Text);
            Assert.Contains(new Uri("mailto:office@conference.example"), AndroidPlatformServices.OpenedUris);

            // The row's group button, then the group's website.
            Tap(frame.Detail, "Conference");
            Tap(frame.Detail, "Conference website");
            Assert.Contains(new Uri("https://conference.example/"), AndroidPlatformServices.OpenedUris);
        }

        [Fact]
        public void TheListViewGroupsTheEventsByDay()
        {
            var frame = app.StartApp();
            Tap(frame.Detail, "Programme");
            // The list view is switched on through the toggle image, found by its exact file name.
            Tap(frame.Detail, e => e is Image image && ((FileImageSource)image.Source).File == "IconDark_BottomToggleList.png");

            var list = List(frame);
            var groups = list.ItemsSource.Cast<EventListGroup>().ToList();
            // Events are grouped by start day in order: e1 and e2 share the first day, and e3 and
            // the special event se1 share the second.
            Assert.Equal(new[] { "e1", "e2" }, groups[0].Select(i => i.Item.Model.ID));
            Assert.Equal(new[] { "e3", "se1" }, groups[1].Select(i => i.Item.Model.ID));
            // A day group's header is the formatted start date of its first event.
            Assert.Equal(((TimedEvent)groups[1][0].Item.Model).StartDateFormatted, groups[1].Header);

            // Special events follow, by group, with their own row.
            var special = groups.Single(g => g.Header == "Forum").Single();
            var selector = (DataTemplateSelector)list.ItemTemplate;
            // The selector picks a different template for a special event than for a regular one,
            // so the two kinds of row render differently.
            Assert.NotSame(selector.SelectTemplate(groups[0][0], list), selector.SelectTemplate(special, list));
            TapRow(frame, (EventListItemVM i) => i == special);
            Assert.Contains("Start-up pitch night", Texts(frame));
        }

        [Fact]
        public void AHighlightOpensItsEvent()
        {
            var frame = app.StartApp();
            Tap(frame.Detail, "Programme");
            Tap(frame.Detail, Localization.Highlights);
            Assert.Equal("Highlights", frame.CurrentPage.NavigationBarConfiguration.Title);

            // Teaser t2 links outside the app, so tapping it only hands its URI to the platform.
            // Teaser t3 refers to an event and opens that event's detail page.
            TapRow(frame, (Mobile.App.Shared.BusinessModels.TeaserBM t) => t.Model.ID == "t2");
            Assert.Contains(new Uri("https://www.fair-site.example/"), AndroidPlatformServices.OpenedUris);
            TapRow(frame, (Mobile.App.Shared.BusinessModels.TeaserBM t) => t.Model.ID == "t3");
            Assert.IsType<EventDetailPseudoPage>(frame.CurrentPage);
            Assert.Contains("Panel: Sensors at the edge", Texts(frame));
        }

        [Fact]
        public void ASpeakerTeaserOrASpeakerOfAnEventNarrowsTheSpeakersByTheSearchField()
        {
            var screen = new HostedApp(app);
            screen.Tap("Programme");
            screen.Tap("Highlights");
            screen.Tap("Meet the moderator");
            // Opening a speaker teaser fills the speaker search field with that speaker's last
            // name, which hides the other speaker.
            Assert.Contains("entry: Weber", screen.Print());
            Assert.DoesNotContain("Anna Becker", screen.Print());

            // Tapping this glyph gives access to the menu entries tapped next.
            screen.Tap("\u2630");
            screen.Tap("Programme");
            screen.Tap("All events");
            screen.Tap("Keynote: Trust from the first instruction");
            screen.Tap("Dr. Anna Becker");
            Assert.Contains("entry: Becker", screen.Print());
            Assert.DoesNotContain("Jonas Weber", screen.Print());

            // Cleared, the field lists everyone, also when the speakers are opened from the menu.
            screen.Type("entry: Becker", "");
            screen.Tap("\u2630");
            screen.Tap(Localization.PageTitle_RefereeList);
            Assert.Contains("Jonas Weber", screen.Print());
            Assert.Contains("Anna Becker", screen.Print());
        }

        [Fact]
        public async Task NewDataReachTheProgrammeAndUnknownEventsOpenNothing()
        {
            var frame = app.StartApp();
            Tap(frame.Detail, "Programme");
            // e9 is not in the data, so the state change leaves the events page in place instead
            // of opening a detail.
            Open(SyncTypes.Event, "e9");
            Assert.IsType<EventsPseudoPage>(frame.CurrentPage);

            // Added after the App's handler, this one runs once the App has passed the news on.
            var passedOn = new TaskCompletionSource<bool>();
            SyncManager.NewDataAvailableHandler onData = (s, e) => passedOn.TrySetResult(true);
            SyncManager.Shared.OnNewDataAvailable += onData;
            try
            {
                // A new event group is added on the server before syncing. It must appear among
                // the programme's texts once the news has been passed on.
                app.AppendTables("{\"Type\":\"EventGroup\",\"Data\":{\"ID\":\"eg9\",\"Title\":\"Late additions\"}}");
                await app.Sync();
                // Waits at most 30 seconds, so a missed event ends in a TimeoutException rather
                // than a hanging test.
                await passedOn.Task.WaitAsync(TimeSpan.FromSeconds(30));
                Assert.Contains("Late additions", Texts(frame));
            }
            finally
            {
                // The sync manager is a shared singleton, so the handler is removed even when an
                // assertion fails; otherwise it would keep firing in later tests.
                SyncManager.Shared.OnNewDataAvailable -= onData;
            }
        }

        /// <summary>
        /// Opens an object's detail as a notification tap does
        /// </summary>
        private static void Open(SyncTypes type, string id)
        {
            // Targets the currently active page with the object's sync type and id, the same
            // information a notification carries.
            PseudoPageFrame.ChangeAppState(NavigationTarget.CurrentActivePage, new AppStateInformation().Add(NavInfoKey.SyncType, type).Add(NavInfoKey.SyncItemId, id));
        }

        /// <summary>
        /// Taps the row of the shown list whose item matches, as the platform's list does
        /// </summary>
        private static void TapRow<T>(PseudoPageFrame frame, Func<T, bool> match)
        {
            var list = List(frame);
            var controller = (IListViewController)list;
            var items = list.ItemsSource.Cast<object>().ToList();
            // Without grouping, the row is addressed by its flat index, and FindIndex gives -1
            // when nothing matches. Every item must be castable to T.
            if (!list.IsGroupingEnabled)
            {
                controller.NotifyRowTapped(items.FindIndex(i => match((T)i)), null);
                return;
            }

            // With grouping, each group is itself a sequence of items. The first group holding a
            // match is found, then the match's index inside that group, and both indexes are
            // passed on. For example, a match that is the second item of the third group is tapped
            // as group 2, row 1.
            var group = items.FindIndex(g => ((IEnumerable)g).Cast<T>().Any(match));
            controller.NotifyRowTapped(group, ((IEnumerable)items[group]).Cast<T>().ToList().FindIndex(i => match(i)), null);
        }

        private static CustomListView List(PseudoPageFrame frame)
        {
            // Only the visible list view counts; Single throws when none or more than one is
            // visible.
            return Descendants(frame.Detail).OfType<CustomListView>().Single(l => l.IsVisible);
        }
    }
}
