/*
 * Launches the Android head the way the host does, then feeds it push messages, beacon scans and a
 * compass reading, and checks the recorded device notifications, the hub registrations, the page
 * factories and the printed screen. Each test launches its own MainActivity through HostedApp on
 * the shared fixture's data. The constructor puts a real NotificationHandler in place for the
 * test. Dispose registers the fixture's notification handler and beacon manager again, so later
 * tests in the App collection find them. Tests that change shared registries undo their changes in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Hardware;
using DalbeNex.Mobile.App.App_Android;
using DalbeNex.Mobile.App.App_Android.PlatformSpecificCode;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.PseudoPages;
using DalbeNex.Mobile.App.Shared.Configuration;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Tests.Shared;
using Firebase.Messaging;
using JavaSide;
using WindowsAzure.Messaging;
using Xamarin.Forms;
using Xunit;
using static DalbeNex.Tests.Shared.Screens;
using FrontApp = DalbeNex.Mobile.App.Frontend.App;
using TagHandler = DalbeNex.Mobile.App.Shared.Notifications.TagHandler;

namespace DalbeNex.Tests.Start
{
    /// <summary>
    /// The Android head started as the host starts it (MainActivity with the launch intent, then
    /// resumed), with its own notification handler and beacon manager, on the App fixture's data.
    /// </summary>
    [Collection("App")]
    public class StartTests : IDisposable
    {
        private readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
            // Registered by type, so DependencyService builds the handler itself instead of
            // handing out the fixture's; xUnit makes a new instance per test, so this runs before
            // every test.
            DependencyService.Register<I_NotificationHandler, NotificationHandler>();
        }

        public void Dispose()
        {
            DependencyService.RegisterSingleton<I_NotificationHandler>(app.Notifications);
            DependencyService.RegisterSingleton<I_BeaconManager>(app.BeaconManager);
        }

        [Fact]
        public void MainActivityShowsTheStartPageOnAPortraitScreen()
        {
            var activity = Launch();
            Assert.IsType<StartPage>(((PseudoPageFrame)Xamarin.Forms.Application.Current.MainPage).CurrentPage);
            Assert.Equal(ScreenOrientation.Portrait, activity.RequestedOrientation);
            Assert.Equal(360, FrontApp.DisplayScreenWidth);
        }

        [Fact]
        public void TheStartRegistersANewPushTokenAtTheHubWithTheCurrentTags()
        {
            // Earlier launches may already have left registrations in the hub's list, so this
            // count marks where new ones begin.
            var before = NotificationHub.Registrations.Count;
            Launch();
            // The count is polled for up to ten seconds rather than checked when Launch returns;
            // SpinUntil returns false on timeout, which fails the assert.
            Assert.True(SpinWait.SpinUntil(() => NotificationHub.Registrations.Count > before, TimeSpan.FromSeconds(10)));
            var registration = NotificationHub.Registrations.Last();
            Assert.Equal(BaseConfigAccess.Shared.NotificationHubPath, registration.NotificationHubPath);
            Assert.False(string.IsNullOrEmpty(registration.PNSHandle));
            Assert.Equal(TagHandler.ResolveCurrentTags(), registration.Tags);
        }

        [Fact]
        public void APushMessageIsPostedAndItsTapOpensTheObject()
        {
            AppStateInformation opened = null;
            // TryGetValue leaves factory null when no ExhibitorDetail factory exists, and the
            // finally block relies on that to choose between restoring and only removing.
            PseudoPageFrame.PageFactories.TryGetValue(NavigationTarget.ExhibitorDetail, out var factory);
            // The replacement records the navigation info it is asked to open and returns null
            // instead of building a page.
            PseudoPageFrame.PageFactories[NavigationTarget.ExhibitorDetail] = info =>
            {
                opened = info;
                return null;
            };
            try
            {
                Launch();
                FirebaseMessagingService.Deliver(new RemoteMessage(new Dictionary<string, string>
                {
                    { "message", "Meet us at booth 1-100" },
                    { "custom", "{\"notification-type\":\"custom\",\"object-type\":\"exhibitor\",\"object-id\":\"1001\"}" },
                }));
                var posted = DeviceRecorder.Notifications.Last().Notification;
                Assert.Equal("Meet us at booth 1-100", posted.Extras.GetString(Android.App.Notification.ExtraText));

                // Sending the content intent acts as the user's tap; it reaches the swapped
                // factory with object type exhibitor mapped to SyncTypes.Exhibitor and id 1001
                // under SyncObjectId.
                posted.ContentIntent.Send();
                Assert.Equal(SyncTypes.Exhibitor, opened.SyncType);
                Assert.Equal("1001", opened.GetValue<string>(NavInfoKey.SyncObjectId));
            }
            finally
            {
                // Removing first and writing back only a saved factory leaves the dictionary as it
                // was before the test, whether or not an entry existed.
                PseudoPageFrame.PageFactories.Remove(NavigationTarget.ExhibitorDetail);
                if (factory != null)
                {
                    PseudoPageFrame.PageFactories[NavigationTarget.ExhibitorDetail] = factory;
                }
            }
        }

        [Fact]
        public async Task AChangeMessageIsShownAndSyncedOnlyForAWatchedObject()
        {
            Launch();
            // From here on the fixture's recording handler serves I_NotificationHandler, so the
            // change messages below land in its Sent list.
            DependencyService.RegisterSingleton<I_NotificationHandler>(app.Notifications);
            // RunContinuationsAsynchronously keeps the awaiting test code from running inline on
            // the thread that raises OnNewDataAvailable.
            var synced = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Added after the App's handler, this one runs once the App has taken in the sync's data.
            SyncManager.NewDataAvailableHandler onData = (s, e) => synced.TrySetResult(true);
            SyncManager.Shared.OnNewDataAvailable += onData;
            // Only e1 is watched, so of the two change messages below only e1's should be shown.
            WatchListAccess.Shared.Add(WatchListItemType.Event, "e1", null, null);
            // Sent may still hold messages from earlier tests; counting first lets the assert skip
            // them.
            var before = app.Notifications.Sent.Count;
            try
            {
                foreach (var id in new[] { "e2", "e1" })
                {
                    FirebaseMessagingService.Deliver(new RemoteMessage(new Dictionary<string, string>
                    {
                        { "custom", "{\"notification-type\":\"automatic\",\"object-type\":\"event\",\"object-id\":\"" + id + "\",\"change-type\":\"change\",\"change-element\":\"location\"}" },
                    }));
                }
                Assert.Equal(new[] { "e1" }, app.Notifications.Sent.Skip(before).Select(n => n.ObjectId));
                // The e1 change also starts a sync; WaitAsync throws TimeoutException if no new
                // data is reported within thirty seconds.
                await synced.Task.WaitAsync(TimeSpan.FromSeconds(30));
            }
            finally
            {
                SyncManager.Shared.OnNewDataAvailable -= onData;
                WatchListAccess.Shared.Remove(WatchListItemType.Event, "e1");
            }
        }

        [Fact]
        public void ARegionEnteredOverTheBeaconBindingPostsItsMessage()
        {
            // The app's own BeaconManager replaces the fixture's for this launch; Dispose
            // registers the fixture's one again.
            DependencyService.Register<I_BeaconManager, BeaconManager>();
            var activity = Launch();
            // The answer to the location request restarts the region monitoring.
            activity.OnRequestPermissionsResult((int)PermissionRequestCodes.LocationRequestForRegionBeacons,
                new[] { Manifest.Permission.AccessFineLocation }, new[] { Permission.Granted });

            // One scan cycle reports a single beacon with the configured UUID; its region posts
            // the welcome message read below.
            AltBeaconLibrary.ScanCycle(new[] { (StaticConfig.UuidOblanor, 1, 2, -70) });
            var posted = DeviceRecorder.Notifications.Last().Notification;
            Assert.Equal("Welcome to hall 1!", posted.Extras.GetString(Android.App.Notification.ExtraText));
            // A cycle with no beacons leaves the scan with nothing in range when the test ends.
            AltBeaconLibrary.ScanCycle(new (string, int, int, int)[0]);
        }

        [Fact]
        public void ACompassReadingTurnsTheArrowOnThePlan()
        {
            // The compass is one for the process: an app of an earlier test may still poll it.
            DependencyService.Get<I_CompassManager>().EndPoll();
            // HostedApp prints the screen after each act, so Tap finds the start page button by
            // its English title.
            var host = new HostedApp(app);
            host.Tap(BaseConfigAccess.Shared.StartPageButtonExhibitorsAndProductsTitle["en"]);
            Assert.DoesNotContain("turned", host.Print());

            var sensors = (SensorManager)host.Activity.GetSystemService(Context.SensorService);
            // A 90 degree orientation reading, injected into the activity's sensor manager, turns
            // the plan's view direction icon, which the next print shows.
            sensors.InjectSensorData(sensors.GetDefaultSensor(SensorType.Orientation), new[] { 90f });
            Assert.Contains("image: IconDark_ViewDirectionMap.png (turned 90°)", host.Print());
        }

        private MainActivity Launch()
        {
            // Only the activity is kept; HostedApp's constructor has already registered the
            // fixture's folder resolver and started MainActivity with the launch intent.
            return new HostedApp(app).Activity;
        }

    }
}
