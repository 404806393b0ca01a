/*
 * Keeps the signed-in user's watch list of products, exhibitors, events and single events in
 * memory and in a Lucene index, and keeps both in step with a profile server. Every change is
 * recorded on the item as a pending SyncAction (Add, Update, Delete or Unmodified) and written to
 * the index at once. A timer, started on login, sends the user's stored items to the server and
 * then writes back the results. A dictionary keyed by type and then by foreign id serves the read
 * queries and is rebuilt from the index after login, logoff, cache refreshes and syncs. One
 * reader-writer lock guards that dictionary and orders index writes, and OnWatchListDataChanged
 * tells listeners when the data may have changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.Configuration;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.Shared.Models;
using System.Collections;
using Oblanor.Storage.Index.Api;
using DalbeNex.Mobile.Sync.JSONSync;
using DalbeNex.Mobile.App.Shared.Events;

using SyncTypes = DalbeNex.Mobile.Shared.SyncTypes;
using WatchListItem = DalbeNex.Mobile.Shared.Models.WatchList.WatchListItem;
using SyncAction = DalbeNex.Mobile.Shared.Models.WatchList.SyncAction;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    /// <summary>
    /// Process-wide watch list store, reached through Shared and built once by the static
    /// constructor.
    /// </summary>
    public class WatchListAccess
    {
        public static WatchListAccess Shared { get; private set; }

        static WatchListAccess()
        {
            Shared = new WatchListAccess();
        }

        /// <summary>
        /// Raised at the start of each sync run, before the stored email and access token are
        /// checked.
        /// </summary>
        public event WatchListSyncStartedHandler OnWatchListSyncStarted;
        /// <summary>
        /// Raised with the outcome of a sync run; a failed run reports a failure status and no
        /// items.
        /// </summary>
        public event WatchListSyncFinishedHandler OnWatchListSyncFinished;
        /// <summary>
        /// Raised after any change to the watch list data, once the write lock has been released.
        /// </summary>
        public event WatchListDataChangedHandler OnWatchListDataChanged;

        private readonly I_AppThreading appThreading;
        /// <summary>
        /// Recursion is allowed because some methods take the lock again while already holding it.
        /// For example, IsWatchingProductFromExhibitor holds the read lock and calls IsWatched,
        /// which enters the read lock again.
        /// </summary>
        private readonly ReaderWriterLockSlim watchListLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private readonly ProfileSyncManager webProfileManager;
        /// <summary>
        /// Holds items by type and then by foreign id, including Delete tombstones that wait to be
        /// synced. Readers hide those tombstones. It is replaced as a whole by Load and changed in
        /// place by Add and Remove, always under the write lock.
        /// </summary>
        private Dictionary<WatchListItemType, Dictionary<string, WatchListItem>> watchListDict = new Dictionary<WatchListItemType, Dictionary<string, WatchListItem>>();

        /// <summary>
        /// Handle of the running sync timer, or null when none is running; read and written only
        /// under watchListSyncTimerLock.
        /// </summary>
        private TimerToken timerToken;
        private readonly object watchListSyncTimerLock = new object();

        /// <summary>
        /// Subscribes to cache, login and logoff events so the dictionary is rebuilt when they
        /// fire. If the index is already set up, it also loads the current user's items right away.
        /// </summary>
        private WatchListAccess()
        {
            appThreading = Xamarin.Forms.DependencyService.Get<I_AppThreading>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance);

            webProfileManager = new ProfileSyncManager(StaticConfig.ProfileBaseUri);

            CacheManager.Shared.OnNewDataAvailable += HandleNewDataAvailable;
            ProfileManager.Shared.OnLogin += HandleLogin;
            ProfileManager.Shared.OnLogoff += HandleLogoff;

            if (LuceneDataManager.IsInitialized)
            {
                watchListLock.EnterWriteLock();
                try
                {
                    watchListDict = Load(UserSettingsAccess.Shared.Email);
                }
                finally
                {
                    watchListLock.ExitWriteLock();

                    OnWatchListDataChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Moves items stored without an email, meaning items added while logged off, to the user
        /// who is now logged in. It does this by writing them back with that user's email and
        /// committing once. It does nothing if the user has no email or access token.
        /// </summary>
        public void MergeWatchListItems()
        {
            watchListLock.EnterUpgradeableReadLock();
            try
            {
                var email = UserSettingsAccess.Shared.Email;
                var accessToken = UserSettingsAccess.Shared.AccessToken;

                if (email == null || accessToken == null)
                {
                    return;
                }

                WatchList watchList = new WatchList();

                using (ILuceneIndexReader reader = LuceneDataManager.Shared.GetReader(typeof(WatchListItem)))
                {
                    // A null email matches items saved while nobody was logged in, since Add
                    // stamps the current email, which may be null.
                    watchList.Items.AddRange(LuceneDataAccess.Get<WatchListItem>(reader,
                        new QueryCompareClause("EMail", QueryCompareOperator.Equal, (string)null)));
                }

                // Upgrades the held upgradeable read lock to the write lock before any index
                // write, so readers see either none or all of the reassigned items.
                watchListLock.EnterWriteLock();
                using (ILuceneIndexWriter writer = LuceneDataManager.Shared.GetWriter(typeof(WatchListItem)))
                {
                    foreach (var item in watchList.Items)
                    {
                        item.EMail = email;
                        // The last argument is autoCommit, as named calls elsewhere in this class
                        // show; it is false here so the single Commit below writes the whole
                        // batch.
                        LuceneDataAccess.InsertOrReplace(writer, item, false);
                    }
                    writer.Commit();
                }
            }
            catch (Exception ex)
            {
                DebugWriter.WriteError("Error while merging WatchListItems " + ex.Message);
            }
            finally
            {
                watchListLock.ExitUpgradeableReadLock();
                if (watchListLock.IsWriteLockHeld)
                {
                    watchListLock.ExitWriteLock();
                }
            }
        }

        #region items

        /// <summary>
        /// Maps a sync type to a watch list type. Only Product, Exhibitor, Event and SingleEvent
        /// map. For any other type it returns false and sets the out value to Event only because an
        /// out parameter must be assigned.
        /// </summary>
        public static bool TryGetWatchListItemTypeFrom(SyncTypes syncType, out WatchListItemType watchListItemType)
        {
            switch (syncType)
            {
                case SyncTypes.Product:
                    watchListItemType = WatchListItemType.Product;
                    return true;
                case SyncTypes.Exhibitor:
                    watchListItemType = WatchListItemType.Exhibitor;
                    return true;
                case SyncTypes.Event:
                    watchListItemType = WatchListItemType.Event;
                    return true;
                case SyncTypes.SingleEvent:
                    watchListItemType = WatchListItemType.SingleEvent;
                    return true;
                default:
                    watchListItemType = WatchListItemType.Event;
                    return false;
            }
        }

        /// <summary>
        /// Throwing form of TryGetWatchListItemTypeFrom, for callers that treat an unmapped sync
        /// type as an error.
        /// </summary>
        public static WatchListItemType WatchListItemTypeFrom(SyncTypes syncType)
        {
            WatchListItemType watchListItemType;
            if (TryGetWatchListItemTypeFrom(syncType, out watchListItemType))
            {
                return watchListItemType;
            }
            else
            {
                throw new ArgumentException($"There is no {nameof(WatchListItemType)} for SyncType '{syncType.ToString()}'");
            }
        }

        /// <summary>
        /// Parses the name case-insensitively, so "product" gives Product. Like any Enum.TryParse
        /// call, it also accepts numeric strings, including numbers that match no defined member.
        /// </summary>
        public static WatchListItemType WatchListItemTypeFrom(string stringType)
        {
            WatchListItemType watchItemType;
            if (Enum.TryParse(stringType, true, out watchItemType))
            {
                return watchItemType;
            }
            throw new ArgumentException($"String value '{stringType}' cannot be parsed as {nameof(WatchListItemType)}.");
        }

        /// <summary>
        /// Returns the active (non-deleted) watched product entries. The next three methods do the
        /// same for the other types.
        /// </summary>
        public WatchListItem[] ResolveWatchedProducts()
        {
            return ResolveWatchListItems(WatchListItemType.Product);
        }

        public WatchListItem[] ResolveWatchedExhibitors()
        {
            return ResolveWatchListItems(WatchListItemType.Exhibitor);
        }

        public WatchListItem[] ResolveWatchedEvents()
        {
            return ResolveWatchListItems(WatchListItemType.Event);
        }

        public WatchListItem[] ResolveWatchedSingleEvents()
        {
            return ResolveWatchListItems(WatchListItemType.SingleEvent);
        }

        /// <summary>
        /// Looks up each watched product in the product cache and drops entries the cache does not
        /// hold. The result is sorted by SortName. The read lock is held only while the entries are
        /// copied, not during the cache lookups.
        /// </summary>
        public IEnumerable<ProductBM> LoadWatchedProducts()
        {
            var ids = ResolveWatchedProducts();
            var result = new List<ProductBM>();

            foreach (var i in ids)
            {
                ProductBM p;
                if ((p = CacheManager.Shared.Products.Get(i.ForeignId).Item) != null)
                {
                    result.Add(p);
                }
            }

            return result.OrderBy(p => p.SortName);
        }

        public IEnumerable<ExhibitorBM> LoadWatchedExhibitors()
        {
            var wi = ResolveWatchedExhibitors();
            var result = new List<ExhibitorBM>();

            foreach (var i in wi)
            {
                ExhibitorBM e;
                if ((e = CacheManager.Shared.Exhibitors.Get(i.ForeignId).Item) != null)
                {
                    result.Add(e);
                }
            }

            return result.OrderBy(e => e.SortName);
        }

        /// <summary>
        /// Combines watched events and single events into one list ordered by Begin. Entries not
        /// found in their cache are skipped.
        /// </summary>
        public IEnumerable<TimedEvent> LoadWatchedEvents()
        {
            var events = ResolveWatchedEvents();
            var singleEvents = ResolveWatchedSingleEvents();
            var watchedEvents = new List<TimedEvent>();

            foreach (var e in events)
            {
                var eventResult = CacheManager.Shared.Events.Get(e.ForeignId);
                if (eventResult.ItemFound)
                {
                    watchedEvents.Add(eventResult.Item.Model as Event);
                }
            }

            foreach (var e in singleEvents)
            {
                var eventResult = CacheManager.Shared.SingleEvents.Get(e.ForeignId);
                if (eventResult.ItemFound)
                {
                    watchedEvents.Add(eventResult.Item.Model as SingleEvent);
                }
            }

            return watchedEvents.OrderBy(e => e.Begin);
        }

        /// <summary>
        /// Returns true only when an entry exists and is not a Delete tombstone. An unknown type or
        /// id gives false.
        /// </summary>
        public bool IsWatched(WatchListItemType type, string id)
        {
            watchListLock.EnterReadLock();
            try
            {
                Dictionary<string, WatchListItem> itemDict;

                if (watchListDict.TryGetValue(type, out itemDict))
                {
                    WatchListItem item;
                    return itemDict.TryGetValue(id, out item) && item.Action != SyncAction.Delete;
                }
                return false;
            }
            finally
            {
                watchListLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns false when the cache has no product list for the exhibitor. Otherwise it returns
        /// true if any of that exhibitor's products is actively watched. The outer read lock keeps
        /// the dictionary from being replaced between the per-product checks.
        /// </summary>
        public bool IsWatchingProductFromExhibitor(string id)
        {
            bool result;

            var products = CacheManager.Shared.ProductsByExhibitor.Get(id);

            if (products.ItemFound)
            {
                watchListLock.EnterReadLock();
                try
                {
                    result = products.Item.Any(p => IsWatched(WatchListItemType.Product, p.Model.ID));
                }
                finally
                {
                    watchListLock.ExitReadLock();
                }
            }
            else
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Goes through the cache-backed watched exhibitors, so an exhibitor missing from the cache
        /// or without a primary booth never matches.
        /// </summary>
        public bool IsWatchingExhibitorFromHall(string hallId)
        {
            return LoadWatchedExhibitors().Any(e => e.PrimaryBooth != null && e.PrimaryBooth.Model.HallID == hallId);
        }

        /// <summary>
        /// Same as the exhibitor check, but follows each watched product to its exhibitor's primary
        /// booth.
        /// </summary>
        public bool IsWatchingProductFromHall(string hallId)
        {
            return LoadWatchedProducts().Any(p => p.Exhibitor.PrimaryBooth != null && p.Exhibitor.PrimaryBooth.Model.HallID == hallId);
        }

        /// <summary>
        /// An empty note counts as no note, the same as a missing entry or a tombstoned one.
        /// </summary>
        public bool HasNote(WatchListItemType type, string id)
        {
            return !string.IsNullOrEmpty(GetNote(type, id));
        }

        /// <summary>
        /// Returns null when the type, the id or an active entry is missing, so callers cannot tell
        /// a missing entry from a null note.
        /// </summary>
        public string GetNote(WatchListItemType type, string id)
        {
            watchListLock.EnterReadLock();
            try
            {
                Dictionary<string, WatchListItem> itemDict;

                if (watchListDict.TryGetValue(type, out itemDict))
                {
                    WatchListItem item;
                    if (itemDict.TryGetValue(id, out item) && item.Action != SyncAction.Delete)
                    {
                        return item.Note;
                    }
                    return null;
                }
                return null;
            }
            finally
            {
                watchListLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Watches an item and writes it to the index at once. It returns true only when something
        /// changed. Products and exhibitors must have a non-empty edbId or the call fails. Events
        /// and single events have any given edbId replaced by null. A new id gets a fresh item with
        /// action Add. A tombstoned id is brought back as Update so the server keeps the same item.
        /// An id that is already active is left alone and gives false.
        /// </summary>
        public bool Add(WatchListItemType type, string id, string edbId, string note)
        {
            bool infoChange = false;

            watchListLock.EnterWriteLock();
            try
            {
                switch (type)
                {
                    case WatchListItemType.Product:
                        if (string.IsNullOrEmpty(edbId))
                        {
                            DebugWriter.WriteError("Expected edbid for Events and SingleEvents on WatchList: 'null'. Actual value: '{0}'.", edbId);
                            return false;
                        }
                        break;
                    case WatchListItemType.Exhibitor:
                        if (string.IsNullOrEmpty(edbId))
                        {
                            DebugWriter.WriteError("Expected edbid for Events and SingleEvents on WatchList: 'null'. Actual value: '{0}'.", edbId);
                            return false;
                        }
                        break;
                    case WatchListItemType.Event:
                        if (edbId != null)
                        {
                            DebugWriter.WriteError("Expected edbid for Events and SingleEvents on WatchList: 'null'. Actual value: '{0}'.", edbId);
                            edbId = null;
                        }
                        break;
                    case WatchListItemType.SingleEvent:
                        if (edbId != null)
                        {
                            DebugWriter.WriteError("Expected edbid for Events and SingleEvents on WatchList: 'null'. Actual value: '{0}'.", edbId);
                            edbId = null;
                        }
                        break;
                    default:
                        // Any enum value other than the four handled types is an error; the write
                        // lock is still released by the finally block.
                        throw new ArgumentException($"Encountered unexpected value '{type.ToString()}' for enumeration type '{nameof(WatchListItemType)}'.");
                }

                Dictionary<string, WatchListItem> itemDict;
                if (!watchListDict.TryGetValue(type, out itemDict))
                {
                    itemDict = new Dictionary<string, WatchListItem>();
                    watchListDict.Add(type, itemDict);
                }

                WatchListItem item;
                if (itemDict.TryGetValue(id, out item))
                {
                    // A Delete tombstone still exists on the server, so it is changed to Update
                    // and keeps its Id instead of getting a new item.
                    if (item.Action == SyncAction.Delete)
                    {
                        item.Action = SyncAction.Update;
                        item.EdbId = edbId;
                        item.LastModified = DateTime.UtcNow;
                        item.Note = note;
                    }
                    else
                    {
                        // An id that is already watched: setting item to null makes the code below
                        // skip the write and return false.
                        item = null;
                    }
                }
                else
                {
                    var now = DateTime.UtcNow;
                    // EMail is the current user, or null when logged off. MergeWatchListItems
                    // later moves such null-email items to the user who logs in.
                    item = new WatchListItem
                    {
                        Action = SyncAction.Add,
                        Created = now,
                        EdbId = edbId,
                        EMail = UserSettingsAccess.Shared.Email,
                        ForeignId = id,
                        Id = Guid.NewGuid(),
                        LastModified = now,
                        Note = note,
                        ItemType = type
                    };
                    itemDict.Add(id, item);
                }

                if (item != null)
                {
                    using (ILuceneIndexWriter writer = LuceneDataManager.Shared.GetWriter(typeof(WatchListItem)))
                    {
                        LuceneDataAccess.InsertOrReplace(writer, item, true);
                    }
                    infoChange = true;
                    return true;
                }

                return false;
            }
            finally
            {
                watchListLock.ExitWriteLock();
                // The change event fires only after a successful write and outside the lock, so
                // handlers run without holding the write lock.
                if (infoChange && OnWatchListDataChanged != null) { OnWatchListDataChanged(this, new EventArgs()); }
            }
        }

        /// <summary>
        /// Changes the note of an existing entry and writes it to the index. It returns false for a
        /// missing entry or a tombstone. The pending action moves as follows: Add stays Add because
        /// the server has not seen the item yet, Unmodified becomes Update, Update stays Update,
        /// and Delete is left untouched.
        /// </summary>
        public bool UpdateNote(WatchListItemType type, string id, string note)
        {
            bool infoChange = false;

            watchListLock.EnterWriteLock();
            try
            {
                Dictionary<string, WatchListItem> itemDict;
                if (watchListDict.TryGetValue(type, out itemDict))
                {
                    WatchListItem item;
                    if (itemDict.TryGetValue(id, out item))
                    {
                        switch (item.Action)
                        {
                            case SyncAction.Add:
                                item.LastModified = DateTime.UtcNow;
                                item.Note = note;
                                break;
                            case SyncAction.Delete:
                                item = null;
                                break;
                            case SyncAction.Unmodified:
                                item.Action = SyncAction.Update;
                                item.LastModified = DateTime.UtcNow;
                                item.Note = note;
                                break;
                            case SyncAction.Update:
                                item.LastModified = DateTime.UtcNow;
                                item.Note = note;
                                break;
                            default:
                                throw new ArgumentException($"Encountered unexpected value '{item.Action.ToString()}' for enumeration type WatchList.SyncAction.");
                        }

                        if (item != null)
                        {
                            using (ILuceneIndexWriter writer = LuceneDataManager.Shared.GetWriter(typeof(WatchListItem)))
                            {
                                LuceneDataAccess.InsertOrReplace(writer, item, true);
                                infoChange = true;
                                return true;
                            }
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }
            finally
            {
                watchListLock.ExitWriteLock();
                if (infoChange)
                {
                    if (OnWatchListDataChanged != null) { OnWatchListDataChanged(this, new EventArgs()); }
                }
            }
        }

        /// <summary>
        /// Stops watching an item. An item still pending Add was never synced, so it is removed
        /// from both the dictionary and the index. Unmodified and Update items become Delete
        /// tombstones, which stay in place until the next sync tells the server. A tombstone gives
        /// false.
        /// </summary>
        public bool Remove(WatchListItemType type, string id)
        {
            bool infoChange = false;

            watchListLock.EnterWriteLock();
            try
            {
                Dictionary<string, WatchListItem> itemDict;
                if (watchListDict.TryGetValue(type, out itemDict))
                {
                    WatchListItem item;
                    if (itemDict.TryGetValue(id, out item))
                    {
                        bool removeFromCacheDict = false;
                        switch (item.Action)
                        {
                            case SyncAction.Add:
                                removeFromCacheDict = true;
                                break;
                            case SyncAction.Delete:
                                item = null;
                                break;
                            case SyncAction.Unmodified:
                                item.Action = SyncAction.Delete;
                                item.LastModified = DateTime.UtcNow;
                                break;
                            case SyncAction.Update:
                                item.Action = SyncAction.Delete;
                                item.LastModified = DateTime.UtcNow;
                                break;
                            default:
                                throw new ArgumentException($"Encountered unexpected value '{item.Action.ToString()}' for enumeration type WatchList.SyncAction.");
                        }

                        if (item != null)
                        {
                            using (ILuceneIndexWriter writer = LuceneDataManager.Shared.GetWriter(typeof(WatchListItem)))
                            {
                                if (!removeFromCacheDict)
                                {
                                    LuceneDataAccess.InsertOrReplace(writer, item, true);
                                }
                                else
                                {
                                    itemDict.Remove(id);
                                    // Deletes by the item's Guid Id, not by its foreign id, since
                                    // the index entry is identified by Id.
                                    LuceneDataAccess.Delete(writer, item.GetType(), item.Id.ToString(), true);
                                }
                            }
                            infoChange = true;
                            return true;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }
            finally
            {
                watchListLock.ExitWriteLock();
                if (infoChange)
                {
                    if (OnWatchListDataChanged != null) { OnWatchListDataChanged(this, new EventArgs()); }
                }
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// A cache refresh reloads the dictionary from the index for the current email and then
        /// notifies listeners.
        /// </summary>
        private void HandleNewDataAvailable(object sender, EventArgs e)
        {
            watchListLock.EnterWriteLock();
            try
            {
                watchListDict = Load(UserSettingsAccess.Shared.Email);
            }
            finally
            {
                watchListLock.ExitWriteLock();
                if (OnWatchListDataChanged != null) { OnWatchListDataChanged(this, new EventArgs()); }
            }
        }

        /// <summary>
        /// On a successful login it does three things in order. It claims items stored without an
        /// email, starts the sync timer, and then rebuilds the dictionary for the email given in
        /// the login event. Merging first makes the rebuild include the claimed items.
        /// </summary>
        private void HandleLogin(object sender, LoginEventArgs e)
        {
            if (e.Status == LoginEventArgs.LoginEventStatus.Success)
            {
                MergeWatchListItems();
                StartWatchListSyncTimer();
                watchListLock.EnterWriteLock();
                try
                {
                    watchListDict = Load(e.Email);
                }
                finally
                {
                    watchListLock.ExitWriteLock();
                    OnWatchListDataChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// After logoff the dictionary shows only items stored without an email, which is what Add
        /// creates while nobody is logged in.
        /// </summary>
        private void HandleLogoff(object sender, EventArgs e)
        {
            watchListLock.EnterWriteLock();
            try
            {
                watchListDict = Load(null);
            }
            finally
            {
                watchListLock.ExitWriteLock();
                if (OnWatchListDataChanged != null) { OnWatchListDataChanged(this, new EventArgs()); }
            }
        }

        /// <summary>
        /// Builds a fresh two-level dictionary from all index items whose EMail equals email; null
        /// selects items without an email. When two items share a type and foreign id, the first
        /// one read is kept and the next is only logged. For example, two Product rows with foreign
        /// id "42" leave one entry and write one error.
        /// </summary>
        private Dictionary<WatchListItemType, Dictionary<string, WatchListItem>> Load(string email)
        {
            IEnumerable<WatchListItem> watchListItems;
            using (ILuceneIndexReader reader = LuceneDataManager.Shared.GetReader(typeof(WatchListItem)))
            {
                watchListItems = LuceneDataAccess.GetAll<WatchListItem>(reader)
                    .Where(i => i.EMail == email);
            }

            var result = new Dictionary<WatchListItemType, Dictionary<string, WatchListItem>>();
            foreach (var i in watchListItems)
            {
                Dictionary<string, WatchListItem> itemDict;
                if (!result.TryGetValue(i.ItemType, out itemDict))
                {
                    itemDict = new Dictionary<string, WatchListItem>();
                    result.Add(i.ItemType, itemDict);
                }
                if (itemDict.ContainsKey(i.ForeignId))
                {
                    DebugWriter.WriteError("WatchList data in DB contains multiple elements with type '{0}' and foreign id '{1}'.", i.Type, i.ForeignId);
                }
                else
                {
                    itemDict.Add(i.ForeignId, i);
                }
            }

            return result;
        }

        /// <summary>
        /// Takes the read lock and returns a snapshot array of the active entries, so callers can
        /// use it after the lock is released.
        /// </summary>
        private WatchListItem[] ResolveWatchListItems(WatchListItemType type)
        {
            watchListLock.EnterReadLock();
            try
            {
                return ResolveWatchListItems(type, true);
            }
            finally
            {
                watchListLock.ExitReadLock();
            }
        }

        /// <summary>
        /// The caller must already hold the lock. If onlyActiveItems is false, Delete tombstones
        /// are included. An unknown type gives an empty array, never null.
        /// </summary>
        private WatchListItem[] ResolveWatchListItems(WatchListItemType type, bool onlyActiveItems)
        {
            Dictionary<string, WatchListItem> itemDict;
            if (watchListDict.TryGetValue(type, out itemDict))
            {
                if (!onlyActiveItems)
                {
                    return itemDict.Values.ToArray();
                }
                return itemDict.Values.Where(i => i.Action != SyncAction.Delete).ToArray();
            }
            return new List<WatchListItem>().ToArray();
        }

        #endregion

        #region Sync

        /// <summary>
        /// Outcome of one sync run. WatchListItems is the server items that were applied on
        /// success, and null on failure.
        /// </summary>
        public class WatchListSyncFinishedEventArgs : EventArgs
        {
            public enum WatchListSyncEventStatus
            {
                Success,
                Failed_WrongCredentials,
                Failed_ConnectionProblems,
                Failed_UnknownProblem
            }

            public WatchListSyncEventStatus Status { get; private set; }
            public WatchListItem[] WatchListItems { get; private set; }

            public bool ContainsUpdates
            {
                // The status check comes first, so a failed run with null WatchListItems gives
                // false without ever reading Length.
                get { return Status == WatchListSyncEventStatus.Success && WatchListItems.Length > 0; }
            }

            public WatchListSyncFinishedEventArgs(WatchListSyncEventStatus status, IEnumerable<WatchListItem> watchListItems)
            {
                Status = status;
                WatchListItems = watchListItems?.ToArray();
            }
        }

        /// <summary>
        /// Creates the repeating sync timer only when none exists and the user is logged in. It
        /// returns true only when it created one. The first run waits SyncWatchListInitialDelay,
        /// and later runs repeat every SyncWatchListInterval.
        /// </summary>
        public bool StartWatchListSyncTimer()
        {
            var isLoggedIn = UserSettingsAccess.Shared.IsLoggedIn;
            lock (watchListSyncTimerLock)
            {
                if (timerToken == null && isLoggedIn)
                {
                    timerToken = appThreading.NewTimer(
                        SyncWatchList,
                        null,
                        (int)StaticConfig.SyncWatchListInitialDelay.TotalMilliseconds,
                        (int)StaticConfig.SyncWatchListInterval.TotalMilliseconds);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Disposes the timer if one exists. Clearing the token allows StartWatchListSyncTimer to
        /// create a new one.
        /// </summary>
        public void StopWatchListSyncTimer()
        {
            lock (watchListSyncTimerLock)
            {
                if (timerToken != null)
                {
                    appThreading.Dispose(timerToken);
                    timerToken = null;
                }
            }
        }

        /// <summary>
        /// Moves the next timer run to now. It has no effect while no timer is running, for example
        /// before login.
        /// </summary>
        public void ForceSync()
        {
            StartSyncAfter(0);
        }

        public void ForceSyncWithDelay()
        {
            StartSyncAfter((int)StaticConfig.StartWatchListSyncAfterCallDelay.TotalMilliseconds);
        }

        /// <summary>
        /// Reschedules the existing timer to fire after delay milliseconds and then keeps the
        /// normal interval. It does nothing if the timer is not running.
        /// </summary>
        private void StartSyncAfter(int delay)
        {
            lock (watchListSyncTimerLock)
            {
                if (timerToken != null)
                {
                    appThreading.Change(timerToken,
                        delay,
                        (int)StaticConfig.SyncWatchListInterval.TotalMilliseconds);
                }
            }
        }

        /// <summary>
        /// Timer callback form; the state argument is ignored.
        /// </summary>
        private void SyncWatchList(object state)
        {
            SyncWatchList();
        }

        /// <summary>
        /// One sync run. It sends every stored item of the current user to the server, blocks for
        /// the reply, and then applies both sides to the index in one commit. The upgradeable read
        /// lock is held for the whole run, so only one run can hold it at a time, while plain
        /// readers can still go on until the write step. If the email or token is missing, the run
        /// returns after the started event without raising a finished event.
        /// </summary>
        private void SyncWatchList()
        {
            watchListLock.EnterUpgradeableReadLock();
            OnWatchListSyncStarted?.Invoke(this, new EventArgs());

            try
            {
                var email = UserSettingsAccess.Shared.Email;
                var accessToken = UserSettingsAccess.Shared.AccessToken;

                if (email == null || accessToken == null)
                {
                    return;
                }

                WatchList watchList = new WatchList();

                using (ILuceneIndexReader reader = LuceneDataManager.Shared.GetReader(typeof(WatchListItem)))
                {
                    watchList.Items.AddRange(LuceneDataAccess.Get<WatchListItem>(reader,
                        new QueryCompareClause("EMail", QueryCompareOperator.Equal, email)));
                }

                // Result blocks the timer thread. If the task faults, its exceptions arrive
                // wrapped in an AggregateException, which the first catch block handles.
                var result = webProfileManager.SyncWatchList(accessToken, watchList).Result;

                bool containsUnknownTypes = result.Items.Any(i => !i.IsTypeValid);
                if (containsUnknownTypes) { DebugWriter.WriteError("WatchList contains unexpected types."); }

                bool containsItemsWithActionUnmodified = result.Items.Any(i => i.Action == SyncAction.Unmodified);
                if (containsItemsWithActionUnmodified) { DebugWriter.WriteError("WatchList contains items with action 'Unmodified'."); }

                // This check compares a trimmed, lower-cased server email for logging only. The
                // filter below keeps only items whose EMail equals the stored email exactly.
                bool containsItemsWithDifferentEmail = result.Items.Any(i => i.EMail.Trim().ToLower() != email);
                if (containsItemsWithDifferentEmail) { DebugWriter.WriteError("WatchList contains items with email different to passed email '{0}'.", email); }

                // Only items of a known type, with a pending action and for this user, are
                // applied. The other items were only logged above.
                var itemsToUpdate = result.Items.Where(i => i.IsTypeValid && i.Action != SyncAction.Unmodified && i.EMail == email).ToArray();

                watchListLock.EnterWriteLock();
                try
                {
                    using (var luceneWriter = LuceneDataManager.Shared.GetWriter(typeof(WatchListItem)))
                    {
                        try
                        {
                            // Local items whose changes have now been sent are settled. Delete
                            // tombstones are removed from the index, and Add and Update items are
                            // marked Unmodified and rewritten. The array is built before the loop
                            // changes any Action value.
                            var oldItems = watchList.Items.Where((i) => i.Action != SyncAction.Unmodified).ToArray();
                            foreach (var i in oldItems)
                            {
                                if (i.Action == SyncAction.Delete)
                                {
                                    LuceneDataAccess.Delete(luceneWriter, i.GetType().Name, i.Id.ToString(), autoCommit: false);
                                }
                                else
                                {
                                    i.Action = SyncAction.Unmodified;
                                }
                            }

                            foreach (var i in oldItems.Where(i => i.Action != SyncAction.Delete))
                            {
                                LuceneDataAccess.InsertOrReplace(luceneWriter, i, autoCommit: false);
                            }

                            // Server items are applied after the local ones. Where both touch the
                            // same entry, the server's result is written last. Server deletions
                            // remove entries, and every other item is stored as Unmodified.
                            foreach (var i in itemsToUpdate)
                            {
                                if (i.Action == SyncAction.Delete)
                                {
                                    LuceneDataAccess.Delete(luceneWriter, i.GetType().Name, i.Id.ToString(), autoCommit: false);
                                }
                                else
                                {
                                    i.Action = SyncAction.Unmodified;
                                }
                            }

                            foreach (var i in itemsToUpdate.Where(i => i.Action != SyncAction.Delete))
                            {
                                LuceneDataAccess.InsertOrReplace(luceneWriter, i, autoCommit: false);
                            }
                        }
                        finally
                        {
                            // Commit runs in a finally block, so writes made before an exception
                            // in the loops are still committed.
                            luceneWriter.Commit();
                        }
                    }

                    // The in-memory dictionary is reloaded whenever local or server items were
                    // processed, so its items match the index rows written above.
                    if (itemsToUpdate.Length > 0 || watchList.Items.Any())
                    {
                        watchListDict = Load(email);
                    }
                }
                finally
                {
                    watchListLock.ExitWriteLock();
                    // Success reports the applied server items, so ContainsUpdates is true only if
                    // the server sent at least one usable change.
                    OnWatchListSyncFinished?.Invoke(this, new WatchListSyncFinishedEventArgs(WatchListSyncFinishedEventArgs.WatchListSyncEventStatus.Success, itemsToUpdate));
                    OnWatchListDataChanged?.Invoke(this, new EventArgs());
                }
            }
            catch (AggregateException ex)
            {
                // Each inner exception raises its own finished event. A flattened aggregate
                // holding both an auth error and a network error therefore raises two events with
                // different statuses.
                foreach (var exception in ex.Flatten().InnerExceptions)
                {
                    if (exception is UnauthorizedAccessException)
                    {
                        OnWatchListSyncFinished?.Invoke(this, new WatchListSyncFinishedEventArgs(WatchListSyncFinishedEventArgs.WatchListSyncEventStatus.Failed_WrongCredentials, null));
                    }
                    else if (exception is WebException)
                    {
                        DebugWriter.WriteError("Connection problem while trying to sync WatchList: {0}", exception.ToString());
                        OnWatchListSyncFinished?.Invoke(this, new WatchListSyncFinishedEventArgs(WatchListSyncFinishedEventArgs.WatchListSyncEventStatus.Failed_ConnectionProblems, null));
                    }
                    else
                    {
                        DebugWriter.WriteError("Unknown problem while trying to sync WatchList: {0}", exception.ToString());
                        OnWatchListSyncFinished?.Invoke(this, new WatchListSyncFinishedEventArgs(WatchListSyncFinishedEventArgs.WatchListSyncEventStatus.Failed_UnknownProblem, null));
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                OnWatchListSyncFinished?.Invoke(this, new WatchListSyncFinishedEventArgs(WatchListSyncFinishedEventArgs.WatchListSyncEventStatus.Failed_WrongCredentials, null));
            }
            catch (WebException ex)
            {
                DebugWriter.WriteError("Connection problem while trying to sync WatchList: {0}", ex.ToString());
                OnWatchListSyncFinished?.Invoke(this, new WatchListSyncFinishedEventArgs(WatchListSyncFinishedEventArgs.WatchListSyncEventStatus.Failed_ConnectionProblems, null));
            }
            catch (Exception ex)
            {
                DebugWriter.WriteError("Unknown problem while trying to sync WatchList: {0}", ex.ToString());
                OnWatchListSyncFinished?.Invoke(this, new WatchListSyncFinishedEventArgs(WatchListSyncFinishedEventArgs.WatchListSyncEventStatus.Failed_UnknownProblem, null));
            }
            finally
            {
                // Releases the upgradeable lock on every path, including the early return for a
                // missing email or token.
                watchListLock.ExitUpgradeableReadLock();
            }
        }

        #endregion

        /// <summary>
        /// Handler type for OnWatchListSyncStarted.
        /// </summary>
        public delegate void WatchListSyncStartedHandler(object sender, EventArgs e);

        /// <summary>
        /// Handler type for OnWatchListSyncFinished, which carries the sync status and the applied
        /// items.
        /// </summary>
        public delegate void WatchListSyncFinishedHandler(object sender, WatchListSyncFinishedEventArgs e);

        /// <summary>
        /// Handler type for OnWatchListDataChanged.
        /// </summary>
        public delegate void WatchListDataChangedHandler(object sender, EventArgs e);
    }
}
