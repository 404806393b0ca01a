/*
 * Integration tests of the app's shared layer on the running App fixture. They cover index folders
 * and settings storage, syncing new and deleted data, the watch list and its server merge, and
 * profile actions. They also cover CMS pages, beacon regions and ranging, notification texts and
 * tags, link analysis and car-finder photos. Most tests change shared singletons such as the
 * caches, settings and profile manager, whose state persists across the collection. For that
 * reason, event handlers are removed in finally blocks. Asynchronous results are awaited through
 * handlers that complete a TaskCompletionSource, with a timeout.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DalbeNex.Mobile.App;
using DalbeNex.Mobile.App.Shared.Beacons;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.Configuration;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Events;
using DalbeNex.Mobile.App.Shared.LinkHandling;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.App.Shared.Notifications;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Shared.Properties;
using DalbeNex.Mobile.Sync.JSONSync;
using Newtonsoft.Json;
using Oblanor.Storage.Index.Api;
using Xamarin.Forms;
using Xunit;
using LinkAction = DalbeNex.Mobile.App.Shared.LinkHandling.Action;
using SyncStatus = DalbeNex.Mobile.App.Shared.DataAccess.SyncProcessStatusChangedEventArgs.SyncStatus;
using WatchListItem = DalbeNex.Mobile.Shared.Models.WatchList.WatchListItem;

namespace DalbeNex.Tests.Shared
{
    [Collection("App")]
    public class AppSharedTests
    {
        private readonly AppFixture app;

        public AppSharedTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void StartupOpensTheIndexesAndSettingsLoadAndSave()
        {
            // The index folder name joins the index kind, fixed numbers, the fair and the language
            // with underscores.
            Assert.Equal("syncdataindex_1_1_embwld20_en", LuceneDataManager.IndexFolderName(LuceneIndexConfigId.SyncDataIndex, "en"));
            foreach (var id in new[] { LuceneIndexConfigId.SyncDataIndex, LuceneIndexConfigId.WatchListDataIndex, LuceneIndexConfigId.UserDataIndex })
                Assert.True(Directory.Exists(LuceneDataManager.IndexFolderPath(id, AppFixture.Language, app.UserDir)));

            var offered = new DateTime(2027, 3, 1, 8, 0, 0, DateTimeKind.Utc);
            var settings = AppSettingsAccess.Shared;
            settings.LastSyncOfferedDate = offered;
            AppSettingsAccess.Save(settings);
            // Saving and then reloading must return the same instant.
            Assert.Equal(offered, AppSettingsAccess.Reload().LastSyncOfferedDate);

            var user = UserSettingsAccess.Shared;
            // A device ID exists before any save.
            Assert.False(string.IsNullOrEmpty(user.DeviceID));
            user.CarFinderDescriptionText = "Level 2, row F";
            UserSettingsAccess.Save(user);
            // Reads the user index directly, outside the settings access, to check the stored
            // form: one document keyed UserSettings|default whose json field holds the serialised
            // settings.
            using (var index = new LuceneIndexFactoryResolver().LuceneIndexFactory().CreateDirectoryIndex(LuceneDataManager.IndexFolderPath(LuceneIndexConfigId.UserDataIndex, AppFixture.Language, app.UserDir)))
            using (var reader = index.CreateIndexReader())
            {
                var stored = reader.QueryDocuments(new QueryCompareClause("uniqueIdentifier", QueryCompareOperator.Equal, "UserSettings|default")).Single();
                var loaded = JsonConvert.DeserializeObject<UserSettings>(stored.GetValue("json"));
                Assert.Equal((user.DeviceID, "Level 2, row F"), (loaded.DeviceID, loaded.CarFinderDescriptionText));
            }
        }

        [Fact]
        public async Task SyncStoresNewDataDeletesRemovedEntriesAndKeepsTheSequenceIds()
        {
            var caches = CacheManager.Shared;
            // These values come from the sample data of the fixture's first sync. The product's
            // exhibitor is resolved through the cache, and hall 1 has two booths.
            Assert.Equal("Acme Microsystems", caches.Products.Get("2001").Item.Exhibitor.Model.Name);
            Assert.Equal("Keynote: Trust from the first instruction", caches.Events.Get("e1").Item.Model.Title);
            Assert.Equal("hall1", caches.HallsByHallId.Get("1").Item.Model.ID);
            Assert.Equal(2, caches.BoothsByHallId.Get("1").Item.Length);
            Assert.Equal("sp1", caches.Teasers.Get("t1").Item.Model.ReferenceId);
            Assert.True(caches.EventRows.Get("er2").ItemFound);
            // Both sequence IDs are taken before the new entries are synced.
            var before = (AppSettingsAccess.Reload().LastSyncedTablesSequenceID, AppSettingsAccess.Shared.LastSyncedBinariesSequenceID);

            // One new exhibitor and one deletion of event row er2, given by its key with IsDeleted
            // set, plus one binary file for the new exhibitor.
            app.AppendTables(
                "{\"Type\":\"Exhibitor\",\"Data\":{\"ID\":\"1005\",\"Name\":\"Echo Devices\",\"Country\":\"France\"}}",
                "{\"Type\":\"Events\",\"Key\":\"er2\",\"IsDeleted\":true}");
            app.AppendBinaries("{\"ID\":\"exhibitor_image1005\",\"ContentType\":\"image/png\",\"File\":\"blank.png\"}");
            var (info, status) = await app.CheckAndSync();

            Assert.True(info.ContainsNewTableData && info.ContainsNewBinaryData);
            Assert.Equal(SyncStatus.SyncFinished, status);
            Assert.Equal("Echo Devices", caches.Exhibitors.Get("1005").Item.Model.Name);
            Assert.False(caches.EventRows.Get("er2").ItemFound);
            Assert.True(File.Exists(BinariesManager.Shared.ResolveBinaryFilePath("exhibitor_image1005")));
            var after = AppSettingsAccess.Reload();
            // Each synced entry advances its sequence: two table entries add 2 to the tables ID
            // and one binary adds 1. For example, tables 40 and binaries 7 become 42 and 8.
            Assert.Equal((before.Item1 + 2, before.Item2 + 1), (after.LastSyncedTablesSequenceID, after.LastSyncedBinariesSequenceID));
            // A second check right after finds nothing new, so the stored sequence IDs cover
            // everything just synced.
            Assert.False((await app.CheckAndSync()).Info.ContainsNewData);
        }

        [Fact]
        public async Task WatchListKeepsItemsAndMergesWithTheServerAfterLogin()
        {
            var list = WatchListAccess.Shared;
            // While logged off, the list works locally only.
            ProfileManager.Shared.LogOff();
            Assert.True(list.Add(WatchListItemType.Exhibitor, "1001", "1001", null));
            // Adding an item that is already watched returns false.
            Assert.False(list.Add(WatchListItemType.Exhibitor, "1001", "1001", "again"));
            Assert.True(list.UpdateNote(WatchListItemType.Exhibitor, "1001", "Booth 1-100"));
            Assert.True(list.Add(WatchListItemType.Event, "e1", null, null));
            Assert.Equal("Booth 1-100", list.GetNote(WatchListItemType.Exhibitor, "1001"));
            // Only the exhibitor and the event are listed, each by its ID, before e1 is removed
            // again.
            Assert.Equal(new[] { "1001" }, list.LoadWatchedExhibitors().Select(e => e.Model.ID));
            Assert.Equal(new[] { "e1" }, list.LoadWatchedEvents().Select(e => e.ID));
            Assert.True(list.Remove(WatchListItemType.Event, "e1"));
            Assert.False(list.IsWatched(WatchListItemType.Event, "e1"));

            // The same user watches a product on another device.
            const string email = "watcher@example.com", password = "pw";
            // Acts as the same user on another device directly against the server, so the server
            // holds a product this device has never seen.
            var web = new ProfileSyncManager(app.ServerUri);
            await web.Register(email, password, "embwld20", "en");
            var token = (await web.Login(email, password, "embwld20", "other", "other")).AccessToken;
            var remote = new WatchList();
            remote.Items.Add(new WatchListItem { Id = Guid.NewGuid(), EMail = email, ForeignId = "2002", EdbId = "2002", ItemType = WatchListItemType.Product, Created = DateTime.UtcNow, LastModified = DateTime.UtcNow });
            await web.SyncWatchList(token, remote);

            var synced = new TaskCompletionSource<WatchListAccess.WatchListSyncFinishedEventArgs>();
            WatchListAccess.WatchListSyncFinishedHandler onSynced = (s, e) => synced.TrySetResult(e);
            list.OnWatchListSyncFinished += onSynced;
            // Logging in and forcing a sync starts the merge. The handler is attached first, so
            // the finished event cannot be missed.
            await ProfileManager.Shared.LoginAsync(email, password);
            list.ForceSync();
            var result = await synced.Task.WaitAsync(TimeSpan.FromSeconds(30));
            list.OnWatchListSyncFinished -= onSynced;

            Assert.Equal(WatchListAccess.WatchListSyncFinishedEventArgs.WatchListSyncEventStatus.Success, result.Status);
            Assert.True(list.IsWatched(WatchListItemType.Product, "2002"));
            Assert.True(list.IsWatched(WatchListItemType.Exhibitor, "1001"));
            // Syncing an empty list returns the server's merged list, which must now hold the
            // local exhibitor together with its note.
            var onServer = await web.SyncWatchList(token, new WatchList());
            Assert.Contains(onServer.Items, i => i.ForeignId == "1001" && i.Note == "Booth 1-100");
            ProfileManager.Shared.LogOff();
            // After log-off, the product that came from the server is no longer watched locally.
            Assert.False(list.IsWatched(WatchListItemType.Product, "2002"));
        }

        [Fact]
        public async Task ProfileRegistersLogsInRequestsAPasswordAndLogsOff()
        {
            const string email = "visitor@example.com";
            var profile = ProfileManager.Shared;
            // Each handler keeps the latest event arguments, so every assertion reads the result
            // of the call just before it.
            RegisterEventArgs registered = null;
            LoginEventArgs login = null;
            RequestPasswordEventArgs requested = null;
            var loggedOff = false;
            ProfileManager.RegisterHandler onRegister = (s, e) => registered = e;
            ProfileManager.LoginHandler onLogin = (s, e) => login = e;
            ProfileManager.RequestPasswordHandler onRequest = (s, e) => requested = e;
            ProfileManager.LogoffHandler onLogoff = (s, e) => loggedOff = true;
            profile.OnRegister += onRegister;
            profile.OnLogin += onLogin;
            profile.OnRequestPassword += onRequest;
            profile.OnLogoff += onLogoff;
            try
            {
                await profile.RegisterAsync(email, "secret", "en");
                Assert.Equal(RegisterEventArgs.RegisterEventStatus.Success, registered.Status);
                // Registering the same address twice fails as already in use.
                await profile.RegisterAsync(email, "secret", "en");
                Assert.Equal(RegisterEventArgs.RegisterEventStatus.Failed_EmailAlreadyInUse, registered.Status);

                await profile.LoginAsync(email, "wrong");
                Assert.Equal(LoginEventArgs.LoginEventStatus.Failed_WrongCredentials, login.Status);
                Assert.False(UserSettingsAccess.Shared.IsLoggedIn);
                // Counted before the successful login, which must register for notifications at
                // least once more.
                var registrations = app.Notifications.Registrations;
                await profile.LoginAsync(email, "secret");
                Assert.Equal(LoginEventArgs.LoginEventStatus.Success, login.Status);
                Assert.True(UserSettingsAccess.Shared.IsLoggedIn);
                Assert.Equal(email, UserSettingsAccess.Shared.Email);
                Assert.True(app.Notifications.Registrations > registrations);

                await profile.RequestPassword(email, "en");
                Assert.Equal((RequestPasswordEventArgs.RequestPasswordEventStatus.Success, email), (requested.Status, requested.Email));

                profile.LogOff();
                Assert.True(loggedOff);
                Assert.False(UserSettingsAccess.Shared.IsLoggedIn);
            }
            finally
            {
                // The profile manager is a shared singleton; handlers left attached would keep
                // capturing events in later tests.
                profile.OnRegister -= onRegister;
                profile.OnLogin -= onLogin;
                profile.OnRequestPassword -= onRequest;
                profile.OnLogoff -= onLogoff;
            }
        }

        [Fact]
        public void CmsPageOfAStaticPageIdIsThisFairsPage()
        {
            // The static page table maps the imprint entry to a CMS page id, and that id resolves
            // to this fair's imprint page.
            Assert.Equal("Imprint", CmsPageAccess.Shared.GetPage(StaticConfig.StaticCmsPageIds[StaticCmsPage.Imprint]).Caption);
            // Only another fair has a sponsors page.
            Assert.Null(CmsPageAccess.Shared.GetPage("sponsors"));
        }

        [Fact]
        public void EnteringARegionSendsItsMessagesRecordsTheVisitAndRangingFindsTheHall()
        {
            // Location beacons were switched on in the fixture's config, so start-up monitors the
            // sample data's region breg1.
            Assert.Equal(new[] { "breg1" }, app.BeaconManager.Monitored);
            var region = CacheManager.Shared.BeaconRegionsById.Get("breg1").Item;
            // The message's region is the same instance that the region cache holds.
            Assert.Same(region, CacheManager.Shared.BeaconMessages.Get("bm1").Item.Region);

            // Cleared under the same lock the fake uses, since earlier tests may have left
            // notifications in it.
            lock (app.Notifications.Sent) app.Notifications.Sent.Clear();
            BeaconHandler.DidEnterRegion(region);
            BeaconHandler.DidLeaveRegion(region);
            // Entering and leaving once sends only the first-visit message and records one visit
            // for today.
            Assert.Equal(new[] { "Welcome to hall 1!" }, app.Notifications.Sent.Select(NotificationHandler.ResolveMessage));
            Assert.Single(BeaconHistoryAccess.Shared.GetVisitHistory(DateTime.Today, "breg1"));
            // The second visit also gets the message meant for returning visitors.
            BeaconHandler.DidEnterRegion(region);
            // The second entry sends the general message and the returning-visitor message added
            // by the fixture. They are sorted so the check does not depend on their order.
            Assert.Equal(new[] { "Welcome back!", "Welcome to hall 1!" }, app.Notifications.Sent.Skip(1).Select(n => n.Message).OrderBy(m => m));
            // The first message sent refers to an exhibitor.
            Assert.Equal(SyncTypes.Exhibitor, app.Notifications.Sent[0].ObjectType);

            BeaconHandler.StartRangingBeacons(false);
            Assert.True(app.BeaconManager.Ranging);
            var beacon = CacheManager.Shared.Beacons.GetAll().Single(b => b.Model.ID == "bc1");
            // A single detection of beacon bc1 at a signal strength of -50 places the user in hall
            // 1.
            BeaconHandler.DidRangeBeacons(new[] { new BeaconDetectionBM(beacon, -50) });
            Assert.Equal("1", LocationHandler.Shared.CurrentHallId);
            BeaconHandler.StopRangingBeacons(false);
            // Stopping ranging also clears the current hall to an empty string.
            Assert.Equal((false, string.Empty), (app.BeaconManager.Ranging, LocationHandler.Shared.CurrentHallId));
        }

        [Fact]
        public void NotificationTextsNameTheObjectAndTagsFollowTheUserSettings()
        {
            // Each message is the localized template filled with the object's title, looked up by
            // id and sync type. A change of date and location uses the location-and-date-time
            // template.
            Assert.Equal(string.Format(Localization.Notification_Event_Changed_DateTime, "Keynote: Trust from the first instruction"),
                NotificationHandler.ResolveMessage(Notification.CreateChangeNotification("e1", SyncTypes.Event, NotificationChangeElement.DateTime)));
            Assert.Equal(string.Format(Localization.Notification_Event_Changed_LocationAndDateTime, "Panel: Sensors at the edge"),
                NotificationHandler.ResolveMessage(Notification.CreateChangeNotification("se1", SyncTypes.SingleEvent, NotificationChangeElement.DateTimeAndLocation)));
            Assert.Equal(string.Format(Localization.Notification_Exhibitor_Changed_Location, "Beta Example Software"),
                NotificationHandler.ResolveMessage(Notification.CreateChangeNotification("1002", SyncTypes.Exhibitor, NotificationChangeElement.Location)));
            Assert.Equal(string.Format(Localization.Notification_Event_Deleted, "Key storage in small devices"),
                NotificationHandler.ResolveMessage(Notification.CreateDeleteNotification("e2", SyncTypes.Event)));
            Assert.Equal(string.Format(Localization.Notification_Exhibitor_Deleted, "Circuit Labs"),
                NotificationHandler.ResolveMessage(Notification.CreateDeleteNotification("1003", SyncTypes.Exhibitor)));
            Assert.Equal(string.Format(Localization.Notification_Product_Deleted, "LP-2 logic probe"),
                NotificationHandler.ResolveMessage(Notification.CreateDeleteNotification("2003", SyncTypes.Product)));

            // Event and product notifications are on and exhibitor notifications off; the kind
            // tags appear only while an access token is present.
            var user = UserSettingsAccess.Shared;
            user.ReceiveEventNotifications = user.ReceiveProductNotifications = true;
            user.ReceiveExhibitorNotifications = false;
            user.AccessToken = "token";
            try
            {
                // The fair tag comes first, then one tag per enabled notification kind; exhibitors
                // are missing because that kind is off.
                Assert.Equal(new[] { "embwld20", "events", "products" }, TagHandler.ResolveCurrentTags());
            }
            finally
            {
                // Only the token is reset; the notification flags stay as set above.
                user.AccessToken = null;
            }
            // Without a token, only the fair tag remains whatever the notification settings are.
            Assert.Equal(new[] { "embwld20" }, TagHandler.ResolveCurrentTags());
        }

        [Fact]
        public void LinksToExhibitorsProductsAndEventsOfThisFairOpenInTheApp()
        {
            const string fair = "https://www.fair-site.example/embwld20/";
            // Links to this fair's exhibitor, product and event paths become direct in-app links
            // carrying the id and sync type. The event id comes back lower-cased, E1 as e1.
            var exhibitor = LinkAnalyzer.DetermineLinkAction(fair + "exhibitor/1001");
            var product = LinkAnalyzer.DetermineLinkAction(fair + "product/2001");
            var talk = LinkAnalyzer.DetermineLinkAction(fair + "event/E1");
            Assert.Equal((LinkAction.DirectLinkExhibitor, "1001", (SyncTypes?)SyncTypes.Exhibitor), (exhibitor.Action, exhibitor.Id, exhibitor.SyncType));
            Assert.Equal((LinkAction.DirectLinkProduct, "2001", (SyncTypes?)SyncTypes.Product), (product.Action, product.Id, product.SyncType));
            Assert.Equal((LinkAction.DirectLinkEvent, "e1", (SyncTypes?)SyncTypes.Event), (talk.Action, talk.Id, talk.SyncType));

            // Other hosts and mail links are passed on to the system.
            Assert.Equal(LinkAction.PassToSystem, LinkAnalyzer.DetermineLinkAction("https://www.elsewhere.example/news").Action);
            Assert.Equal(LinkAction.PassToSystem, LinkAnalyzer.DetermineLinkAction("mailto:info@fair-site.example").Action);
            // Another fair's exhibitor and an exhibitor not in the data open in the web view.
            Assert.Equal(LinkAction.OpenInWebView, LinkAnalyzer.DetermineLinkAction("https://www.fair-site.example/otherfair/exhibitor/1001").Action);
            Assert.Equal(LinkAction.OpenInWebView, LinkAnalyzer.DetermineLinkAction(fair + "exhibitor/9999").Action);
        }

        [Fact]
        public void CarFinderPhotosAreStoredListedLoadedAndDeleted()
        {
            // Photos live in a pictures folder under the fixture's Root, so they are removed with
            // it.
            CarFinderPhotoManager.Initialize(Path.Combine(app.Root, "pictures"));
            var photos = CarFinderPhotoManager.Shared;
            Assert.False(photos.AnyPhotoExists());
            // The camera app writes the photo to the path it is given.
            File.WriteAllBytes(photos.PhotoFilePath(1), new byte[] { 1, 2, 3 });
            // Only slot 1 has a file, so some photo exists, slot 0 is missing and slot 1 exists.
            Assert.Equal((true, false, true), (photos.AnyPhotoExists(), photos.PhotoFileExists(0), photos.PhotoFileExists(1)));
            // A stored photo loads as a file image source pointing at its path, and a missing one
            // loads as null.
            Assert.Equal(photos.PhotoFilePath(1), ((FileImageSource)photos.LoadPhoto(1)).File);
            Assert.Null(photos.LoadPhoto(0));
            photos.DeleteAllPhotos();
            Assert.False(photos.AnyPhotoExists());
        }
    }
}
