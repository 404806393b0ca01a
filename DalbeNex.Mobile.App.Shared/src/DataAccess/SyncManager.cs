/*
 * Keeps the device's local data in step with a server, first by checking for updates on a timer
 * and then by running a full sync on a worker thread. The timer (StartCheckForUpdates,
 * ForceCheckForUpdate, StopCheckForUpdates) drives CheckForUpdatesAsync, which asks the server
 * what changed since the persisted sequence IDs and publishes a NewSyncUpdateInfo. The caller
 * passes that info to StartSync, and Sync streams table and binary entries through the two Handle
 * callbacks into SyncInsertAccess. Committed progress is tracked in a SyncStatusInfo that exists
 * only while a sync runs. When the run ends, the sequence IDs are saved back to AppSettingsAccess,
 * so the next check and sync resume from there.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using DalbeNex.Mobile.App.Shared.Configuration;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	/// <summary>
	/// Process-wide singleton, reached through Shared; the constructor is private, so the static
	/// constructor makes the only instance.
	/// </summary>
	public class SyncManager
	{
		private static SyncManager S_shared;
		public static SyncManager Shared
		{
			get
			{
				return SyncManager.S_shared;
			}
		}
		static SyncManager()
		{
			S_shared = new SyncManager();
		}

		public event SyncUpdateAvailableHandler OnSyncUpdateAvailable;
		public event SyncProcessStatusChangedHandler OnSyncProcessStatusChanged;
		public event SyncProgressChangedHandler OnSyncProgressChanged;
		public event NewDataAvailableHandler OnNewDataAvailable;


		/// <summary>
		/// Result of one update check: whether tables or binaries changed and their expected
		/// download sizes, or the exception that ended the check.
		/// </summary>
		public class NewSyncUpdateInfo
		{


			/// <summary>
			/// Set to the UTC time the instance was built in either factory, not the time the
			/// server answered.
			/// </summary>
			public DateTime UpdateInfoReceivedDate { get; private set; }

			public bool ContainsNewData
			{
				get
				{
					return this.ContainsNewBinaryData || this.ContainsNewTableData;
				}
			}

			public bool ContainsNewTableData { get; private set; }

			public bool ContainsNewBinaryData { get; private set; }

			public bool AbortedWithError
			{
				get
				{
					return this.Exception != null;
				}
			}

			public Exception Exception { get; private set; }

			/// <summary>
			/// True when no earlier check had reported new data, so listeners can tell a first
			/// notice apart from a repeated one.
			/// </summary>
			public bool IsFirstUpdateAfterSync { get; private set; }

			public string Language { get; private set; }

			public long ExpectedTablesSize { get; set; }
			public long ExpectedBinarySize { get; set; }

			public long ExpectedTotalSize
			{
				get
				{
					return this.ExpectedTablesSize + this.ExpectedBinarySize;
				}
			}

			/// <summary>
			/// Chosen by the caller of StartSync and written onto this instance just before the
			/// worker thread reads it.
			/// </summary>
			internal bool ShouldSyncBinaries { get; set; }
			public static SyncManager.NewSyncUpdateInfo New(bool containsNewTableData, bool containsNewBinaryData, bool isFirstUpdateAfterSync, string language, long expectedTablesSize, long expectedBinariesSize)
			{
				return new SyncManager.NewSyncUpdateInfo(containsNewTableData, containsNewBinaryData, null, isFirstUpdateAfterSync, language, expectedTablesSize, expectedBinariesSize);
			}
			/// <summary>
			/// An error result reports no new data, has a null language and zero expected sizes,
			/// and is marked AbortedWithError by the non-null exception.
			/// </summary>
			public static SyncManager.NewSyncUpdateInfo NewAbortedWithError(Exception exception)
			{
				return new SyncManager.NewSyncUpdateInfo(false, false, exception, false, null, 0L, 0L);
			}
			private NewSyncUpdateInfo(bool containsNewTableData, bool containsNewBinaryData, Exception exception, bool isFirstUpdateAfterSync, string language, long expectedTablesSize, long expectedBinariesSize)
			{
				this.UpdateInfoReceivedDate = DateTime.UtcNow;
				this.ContainsNewTableData = containsNewTableData;
				this.ContainsNewBinaryData = containsNewBinaryData;
				this.Exception = exception;
				this.IsFirstUpdateAfterSync = isFirstUpdateAfterSync;
				this.Language = language;
				this.ExpectedTablesSize = expectedTablesSize;
				this.ExpectedBinarySize = expectedBinariesSize;
			}
		}

		public delegate void NewDataAvailableHandler(object sender, NewDataAvailableEventArgs e);
		public delegate void SyncUpdateAvailableHandler(object sender, SyncUpdateAvailableEventArgs e);
		public delegate void SyncProcessStatusChangedHandler(object sender, SyncProcessStatusChangedEventArgs e);
		public delegate void SyncProgressChangedHandler(object sender, SyncProgressChangedEventArgs e);

		/// <summary>
		/// Mutable state of the one running sync: counts of uncommitted rows, bytes received
		/// against expected totals, sequence IDs reached, and the cancellation source passed to
		/// both download tasks.
		/// </summary>
		private class SyncStatusInfo
		{
			/// <summary>
			/// Number of rows inserted or deleted since the last Commit; skipped entries that
			/// failed to deserialize are not counted.
			/// </summary>
			public int ItemsCount { get; private set; }

			/// <summary>
			/// Sequence ID of the last table entry received, committed or not; -1 means no table
			/// entry has arrived in this run.
			/// </summary>
			public int LastAddedTablesSequenceID { get; private set; }

			public long TableItemsSizeSynced { get; private set; }
			public long BinaryItemsSizeSynced { get; private set; }

			public long TotalSizeOfTableItems { get; private set; }
			public long TotalSizeOfBinaryItems { get; private set; }

			public long TotalSize
			{
				get { return this.TotalSizeOfTableItems + this.TotalSizeOfBinaryItems; }
			}

			public long TotalSizeSynced
			{
				get { return this.TableItemsSizeSynced + this.BinaryItemsSizeSynced; }
			}

			public SyncProcessStatusChangedEventArgs.SyncStatus Status { get; set; }

			/// <summary>
			/// Start from the persisted values and are written back to settings when Sync ends, so
			/// they mark where the next run resumes.
			/// </summary>
			public int LastSyncedBinarySequenceID { get; set; }
			public int LastSyncedTablesSequenceID { get; set; }

			public CancellationTokenSource CancellationTokenSource { get; private set; }

			/// <summary>
			/// Totals start as the sizes estimated by the update check and are later overwritten by
			/// the totals the download callbacks report.
			/// </summary>
			internal SyncStatusInfo(SyncManager.NewSyncUpdateInfo syncUpdateInfo)
			{
				this.ItemsCount = 0;
				this.LastAddedTablesSequenceID = -1;
				this.TableItemsSizeSynced = 0;
				this.BinaryItemsSizeSynced = 0;
				this.TotalSizeOfTableItems = syncUpdateInfo.ExpectedTablesSize;
				this.TotalSizeOfBinaryItems = syncUpdateInfo.ExpectedBinarySize;
				this.CancellationTokenSource = new CancellationTokenSource();
				this.Status = SyncProcessStatusChangedEventArgs.SyncStatus.NotSyncing;
				this.LastSyncedTablesSequenceID = AppSettingsAccess.Shared.LastSyncedTablesSequenceID;
				this.LastSyncedBinarySequenceID = AppSettingsAccess.Shared.LastSyncedBinariesSequenceID;
			}

			/// <summary>
			/// The total is replaced rather than added, while the synced byte count accumulates
			/// across calls.
			/// </summary>
			public void AddTablesSyncProgress(long totalSize, int tableItemsSize, int sequenceID)
			{
				this.TotalSizeOfTableItems = totalSize;
				this.TableItemsSizeSynced += tableItemsSize;
				this.LastAddedTablesSequenceID = sequenceID;
			}


			public void AddBinariesSyncProgress(long totalSize, int binariesItemsSize)
			{
				this.TotalSizeOfBinaryItems = totalSize;
				this.BinaryItemsSizeSynced += binariesItemsSize;
			}

			public void RaiseCounter()
			{
				this.ItemsCount++;
			}

			public void ResetCounter()
			{
				this.ItemsCount = 0;
			}

			public void AbortSync()
			{
				this.CancellationTokenSource.Cancel();
			}

		}

		/// <summary>
		/// Threading abstraction resolved from Xamarin.Forms DependencyService; it creates the
		/// check timer and the sync thread.
		/// </summary>
		private DalbeNex.Mobile.App.Shared.Interfaces.I_AppThreading appThreading;
		private DalbeNex.Mobile.Sync.JSONSync.SyncManager webSyncManager;
		private DalbeNex.Mobile.App.Shared.Interfaces.TimerToken timerToken;
		private object checkForUpdatesTimerLock = new object();
		/// <summary>
		/// Starts signalled, so the first check may run; WaitOne(0) then closes it until the
		/// check's finally block opens it again.
		/// </summary>
		private AutoResetEvent checkForUpdatesGate = new AutoResetEvent(true);

		/// <summary>
		/// Non-null only while a sync runs; StartSync uses that as its "already running" test, and
		/// it is set and cleared under syncLock.
		/// </summary>
		private SyncManager.SyncStatusInfo syncStatusInfo;
		private object syncLock = new object();

		/// <summary>
		/// Moved forward after each sync run ends, whether it finished or aborted;
		/// IsNewDataAvailableSince compares against it.
		/// </summary>
		private DateTime newDataArrived = DateTime.UtcNow;

		private SyncManager()
		{
			this.appThreading = DependencyService.Get<DalbeNex.Mobile.App.Shared.Interfaces.I_AppThreading>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance);
			webSyncManager = new DalbeNex.Mobile.Sync.JSONSync.SyncManager(StaticConfig.ServerBaseUri, StaticConfig.SyncRequestTimeout);
		}



		public SyncManager.NewSyncUpdateInfo SyncUpdateInfo { get; private set; }

		public bool HasSyncUpdateWithNewData
		{
			get { return this.SyncUpdateInfo != null && this.SyncUpdateInfo.ContainsNewData; }
		}

		/// <summary>
		/// Starting twice is harmless: the timer is created only when none exists, first after the
		/// initial delay and then at the configured interval.
		/// </summary>
		public void StartCheckForUpdates()
		{
			lock (this.checkForUpdatesTimerLock)
			{
				if (this.timerToken == null)
				{
					this.timerToken = this.appThreading.NewTimer(new DalbeNex.Mobile.App.Shared.Interfaces.TimerStart(this.CheckForUpdates), null, (int)StaticConfig.CheckForSyncUpdatesInitialDelay.TotalMilliseconds, (int)StaticConfig.CheckForSyncUpdatesInterval.TotalMilliseconds);
				}
			}
		}

		/// <summary>
		/// Clearing SyncUpdateInfo here drops any pending update notice; nothing changes when no
		/// timer is running.
		/// </summary>
		public void StopCheckForUpdates()
		{
			lock (this.checkForUpdatesTimerLock)
			{
				if (this.timerToken != null)
				{
					this.appThreading.Dispose(this.timerToken);
					this.timerToken = null;
					this.SyncUpdateInfo = null;
				}
			}
		}

		/// <summary>
		/// A due time of 0 makes the timer fire right away while keeping the regular interval; does
		/// nothing if checking was never started.
		/// </summary>
		public void ForceCheckForUpdate()
		{
			lock (this.checkForUpdatesTimerLock)
			{
				if (this.timerToken != null)
				{
					this.appThreading.Change(this.timerToken, 0, (int)(DalbeNex.Mobile.App.Shared.Configuration.StaticConfig.CheckForSyncUpdatesInterval.TotalMilliseconds));
				}
			}
		}

		/// <summary>
		/// Timer callback; it blocks the timer's thread until the asynchronous check completes.
		/// </summary>
		private void CheckForUpdates(object state)
		{
			this.CheckForUpdatesAsync().Wait();
		}

		private async Task CheckForUpdatesAsync()
		{
			// A zero timeout makes this a non-blocking try, so a tick that arrives while a check
			// is still running is skipped rather than queued.
			if (this.checkForUpdatesGate.WaitOne(0))
			{
				try
				{
					var settings = AppSettingsAccess.Shared;
					var deviceAccess = DependencyService.Get<I_DeviceAccess>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance);
					// With no connection the check is skipped quietly and SyncUpdateInfo keeps its
					// previous value.
					if (deviceAccess.ResolveCurrentConnectionType() != ConnectionType.None)
					{
						var currentLanguageCode = LuceneDataManager.Shared.Language;
						var syncResult = await this.webSyncManager.Check(
							area: BaseConfigAccess.SyncArea,
							language: currentLanguageCode,
							dataVersion: BaseConfigAccess.SyncDataVersion,
							tableSeqID: settings.LastSyncedTablesSequenceID,
							binarySeqID: settings.LastSyncedBinariesSequenceID);

						var containsNewTableData = syncResult.TableCount > 0;
						var containsNewBinaryData = syncResult.BinaryCount > 0;
						// Example: a previous result with new tables makes this false; a null
						// previous result, or one with no new data, makes it true.
						var isFirstUpdateAfterSync = this.SyncUpdateInfo == null || (!this.SyncUpdateInfo.ContainsNewTableData && !this.SyncUpdateInfo.ContainsNewBinaryData);
						// Table size is scaled by the zip ratio, so with a ratio of 0.5 a
						// TableSize of 1,000,000 becomes 500,000; the cast drops any fraction.
						// Binary size is used as reported.
						this.SyncUpdateInfo = NewSyncUpdateInfo.New(containsNewTableData, containsNewBinaryData, isFirstUpdateAfterSync, currentLanguageCode, (long)(syncResult.TableSize * StaticConfig.EstimatedZipRatio), syncResult.BinarySize);


						var handler = this.OnSyncUpdateAvailable;
						if (handler != null)
						{
							handler(this, new SyncUpdateAvailableEventArgs(this.SyncUpdateInfo));
						}
					}
                }
				catch (Exception ex)
				{
					this.SyncUpdateInfo = NewSyncUpdateInfo.NewAbortedWithError(ex);
					DebugWriter.WriteError("CheckForUpdates failed: {0}", ex.ToString());

					// The test compares exact types, so only these two exceptions count as
					// connection errors; they raise a status change, while every other failure
					// raises an update notice carrying the error.
					if (ex.GetType() == typeof(System.Net.Http.HttpRequestException) || ex.GetType() == typeof(System.Net.WebException))
					{
						var handler = this.OnSyncProcessStatusChanged;
						if (handler != null)
						{
							handler(this, new SyncProcessStatusChangedEventArgs(SyncProcessStatusChangedEventArgs.SyncStatus.SyncAbortedWithConnectionError));
						}
					}
					else
					{
						var handler = this.OnSyncUpdateAvailable;
						if (handler != null)
						{
							handler(this, new SyncUpdateAvailableEventArgs(this.SyncUpdateInfo));
						}
					}
				}
				finally
				{
					// Reopens the gate in every case, including failures, so later ticks can check
					// again.
					this.checkForUpdatesGate.Set();
				}
			}
		}

		public bool IsNewDataAvailableSince(DateTime dateTime)
		{
			return (newDataArrived > dateTime);
		}

		/// <summary>
		/// Calls are ignored while a sync is running or when no update info is given. The status
		/// object is created under the lock before the thread starts, so a second concurrent call
		/// sees it and returns.
		/// </summary>
		public void StartSync(SyncManager.NewSyncUpdateInfo syncUpdateInfo, bool shouldSyncBinaries)
		{
			lock (this.syncLock)
			{
				if (this.syncStatusInfo != null)
				{
					return;
				}

				if (syncUpdateInfo == null)
				{
					return;
				}

				this.syncStatusInfo = new SyncStatusInfo(syncUpdateInfo);
			}

			syncUpdateInfo.ShouldSyncBinaries = shouldSyncBinaries;

			var appThreading = DependencyService.Get<I_AppThreading>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance);
			var threadToken = appThreading.NewThread(new ParameterizedAppThreadStart(this.Sync));
			appThreading.Start(threadToken, syncUpdateInfo);
		}

		/// <summary>
		/// Only requests cancellation; Sync notices it through the token or in its final check and
		/// reports SyncAbortedByUser.
		/// </summary>
		public void AbortCurrentSync()
		{
			lock (this.syncLock)
			{
				if (this.syncStatusInfo != null)
				{
					this.syncStatusInfo.AbortSync();
				}
			}
		}

		/// <summary>
		/// Runs on the thread started by StartSync with the NewSyncUpdateInfo as its argument; it
		/// relies on syncStatusInfo having been set there.
		/// </summary>
		private void Sync(object syncUpdateInfoObject)
		{
			var statusHandler = this.OnSyncProcessStatusChanged;
			if (statusHandler != null)
			{
				statusHandler(this, new SyncProcessStatusChangedEventArgs(SyncProcessStatusChangedEventArgs.SyncStatus.SyncStarted));
			}

			var syncInsertStarted = false;
			try
			{
				var syncUpdateInfo = (NewSyncUpdateInfo)syncUpdateInfoObject;
				// StartSyncInsert is paired with EndSyncInsert in finally, so the insert session
				// ends even when an exception is thrown after it started.
				SyncInsertAccess.Shared.StartSyncInsert();
				syncInsertStarted = true;

				// Table download starts at once and reports each entry to HandleNewTableSyncEntry
				// on whatever thread the sync library uses.
				this.syncStatusInfo.Status = SyncProcessStatusChangedEventArgs.SyncStatus.SyncStarted;
				var tablesSynchro = this.webSyncManager.Tables(
					area: BaseConfigAccess.SyncArea,
					language: syncUpdateInfo.Language,
					dataVersion: BaseConfigAccess.SyncDataVersion,
					sequenceID: this.syncStatusInfo.LastSyncedTablesSequenceID,
					callback: this.HandleNewTableSyncEntry,
					cancellationToken: this.syncStatusInfo.CancellationTokenSource.Token);

				Task imagesSyncTask = null;
				if (syncUpdateInfo.ShouldSyncBinaries)
				{
					// The binary download starts when tables finish or when the configured delay
					// passes, whichever comes first, so both downloads may then run at the same
					// time.
					Task.WaitAny(tablesSynchro, Task.Delay(StaticConfig.StartBinarySyncDelay));
					imagesSyncTask = this.webSyncManager.Binaries(
						area: BaseConfigAccess.SyncArea,
						dataVersion: BaseConfigAccess.SyncDataVersion,
						sequenceID: this.syncStatusInfo.LastSyncedBinarySequenceID,
						batchCount: StaticConfig.ImagesBatchCount,
						callback: this.HandleNewBinarySyncEntry,
						getStream: this.StreamForBinary,
						cancellationToken: this.syncStatusInfo.CancellationTokenSource.Token);

				}

				// Task.Wait and WaitAll wrap faults and cancellations in an AggregateException,
				// handled by the first catch below.
				if (syncUpdateInfo.ShouldSyncBinaries)
					Task.WaitAll(tablesSynchro, imagesSyncTask);
				else
					tablesSynchro.Wait();

				// Commits the rows left below the bulk threshold after the last batch.
				if (this.syncStatusInfo.ItemsCount > 0)
				{
					SyncInsertAccess.Shared.Commit();
					this.syncStatusInfo.ResetCounter();
				}

				// The table sequence ID advances only after a commit, here and in
				// HandleNewTableSyncEntry, so on failure the saved ID points at the last committed
				// batch and those rows are fetched again.
				if (this.syncStatusInfo.LastAddedTablesSequenceID != -1)
				{
					this.syncStatusInfo.LastSyncedTablesSequenceID = this.syncStatusInfo.LastAddedTablesSequenceID;
				}

				if (this.syncStatusInfo.CancellationTokenSource.IsCancellationRequested)
				{
					this.syncStatusInfo.Status = SyncProcessStatusChangedEventArgs.SyncStatus.SyncAbortedByUser;
				}
				else
				{
					this.syncStatusInfo.Status = SyncProcessStatusChangedEventArgs.SyncStatus.SyncFinished;
				}

			}

			catch (AggregateException exceptions)
			{
				// Each inner exception sets the status in turn, so the last one wins; for example
				// a cancellation followed by a WebException ends as a connection error.
				var innerExceptions = exceptions.Flatten().InnerExceptions;

				foreach (var innerException in innerExceptions)
				{
					if (innerException is OperationCanceledException)
					{
						this.syncStatusInfo.Status = SyncProcessStatusChangedEventArgs.SyncStatus.SyncAbortedByUser;
					}
					else if (innerException is System.Net.WebException)
					{
						this.syncStatusInfo.Status = SyncProcessStatusChangedEventArgs.SyncStatus.SyncAbortedWithConnectionError;
						DebugWriter.WriteError("Error in sync-process: {0}", exceptions.ToString());
					}
					else
					{
						this.syncStatusInfo.Status = SyncProcessStatusChangedEventArgs.SyncStatus.SyncAbortedWithUnknownError;
						DebugWriter.WriteError("Error in sync-process: {0}", exceptions.ToString());
					}
				}
			}
			catch (OperationCanceledException)
			{
				this.syncStatusInfo.Status = SyncProcessStatusChangedEventArgs.SyncStatus.SyncAbortedByUser;
			}
			catch (System.Net.WebException ex)
			{
				this.syncStatusInfo.Status = SyncProcessStatusChangedEventArgs.SyncStatus.SyncAbortedWithConnectionError;
				DebugWriter.WriteError("Error in sync-process: {0}", ex.ToString());
			}
			catch (Exception ex)
			{
				this.syncStatusInfo.Status = SyncProcessStatusChangedEventArgs.SyncStatus.SyncAbortedWithUnknownError;
				DebugWriter.WriteError("Error in sync-process: {0}", ex.ToString());
			}
			finally
			{
				// Captured before cleanup, because syncStatusInfo is set to null further down.
				SyncProcessStatusChangedEventArgs eventArgs = new SyncProcessStatusChangedEventArgs(this.syncStatusInfo.Status);

				if (syncInsertStarted)
					SyncInsertAccess.Shared.EndSyncInsert();

				// Saving the sequence IDs and clearing syncStatusInfo under the same lock means a
				// StartSync that gets through sees the saved IDs.
				lock (this.syncLock)
				{
					var settings = AppSettingsAccess.Shared;
					settings.LastSyncedTablesSequenceID = this.syncStatusInfo.LastSyncedTablesSequenceID;
					settings.LastSyncedBinariesSequenceID = this.syncStatusInfo.LastSyncedBinarySequenceID;
					AppSettingsAccess.Save(settings);

					this.syncStatusInfo = null;
				}

				// Clears the consumed update notice, so HasSyncUpdateWithNewData is false until
				// the next check.
				this.SyncUpdateInfo = null;

				if (statusHandler != null)
				{
					statusHandler(this, eventArgs);
				}

				// Listeners are told about new data after every run, including aborted ones, since
				// batches committed earlier remain stored.
				this.TransmitNewDataAvailable();
				this.newDataArrived = DateTime.UtcNow;
			}
		}

		public void TransmitNewDataAvailable()
		{
			if (this.OnNewDataAvailable != null)
				this.OnNewDataAvailable(this, new NewDataAvailableEventArgs());
		}

		/// <summary>
		/// Called for each binary; unlike table entries, its sequence ID advances right away and a
		/// progress event fires for every item.
		/// </summary>
		private void HandleNewBinarySyncEntry(DalbeNex.Mobile.Sync.JSONSync.JSONSyncBinary binary, int count, int size)
		{
			if (binary.Data != null)
				throw new Exception();

			// A deleted binary is removed locally by its ID; progress and its sequence ID are
			// still recorded below.
			if (binary.IsDeleted)
			{
				BinariesManager.Shared.DeleteBinary(binary.ID.ToString());
			}


			// The size argument replaces the expected binary total, while ContentLength adds to
			// the bytes received.
			this.syncStatusInfo.AddBinariesSyncProgress(size, binary.ContentLength);
			this.syncStatusInfo.LastSyncedBinarySequenceID = binary.SequenceID;

			var handler = this.OnSyncProgressChanged;
			if (handler != null)
			{
				handler(this, new SyncProgressChangedEventArgs(this.syncStatusInfo.TotalSize, this.syncStatusInfo.TotalSizeSynced));
			}
		}

		/// <summary>
		/// Gives the sync library the stream into which the binary with this ID is written.
		/// </summary>
		private System.IO.Stream StreamForBinary(DalbeNex.Mobile.Sync.JSONSync.JSONSyncBinary binary)
		{
			return BinariesManager.Shared.RequestBinaryWriter(binary.ID.ToString());
		}

		/// <summary>
		/// Called for each table entry. Deletes and inserts are staged in SyncInsertAccess and
		/// counted, and they become durable only at the threshold commit or the final commit in
		/// Sync.
		/// </summary>
		private void HandleNewTableSyncEntry(DalbeNex.Mobile.Sync.JSONSync.JSONSyncEntry entry, int count, int size)
		{
			if (entry.IsDeleted)
			{
				// Rows are stored under their model's type name, which is not always the server's
				// type name (Events holds EventRow), so the name comes from the model the type maps to.
				var typeName = entry.Type;
				// Enum.Parse throws ArgumentException for an unknown type name, as does the
				// default case of DeserializeJSONEntry; either way the raw server type name is
				// kept.
				try
				{
					typeName = this.DeserializeJSONEntry(new DalbeNex.Mobile.Sync.JSONSync.JSONSyncEntry { Type = entry.Type, JSON = "{}" }).GetType().Name;
				}
				catch (ArgumentException)
				{
				}
				SyncInsertAccess.Shared.Delete(typeName, entry.Key);
				this.syncStatusInfo.RaiseCounter();
			}
			else
			{
				object deserializedEntry = null;

				// An entry that fails to deserialize is logged and skipped, yet its sequence ID is
				// still recorded below, so it is not fetched again once the batch commits.
				try
				{
					deserializedEntry = this.DeserializeJSONEntry(entry);
				}
				catch (Exception ex)
				{
					DebugWriter.WriteError("Error while trying to deserialize entry '{0}' of type '{1}': {2}", entry.Key, entry.Type, ex.ToString());
				}

				if (deserializedEntry != null)
				{

					SyncInsertAccess.Shared.InsertOrReplace(deserializedEntry, entry.JSON);
					this.syncStatusInfo.RaiseCounter();
				}
			}

			// Progress counts the JSON text length, or 0 when the JSON is null.
			this.syncStatusInfo.AddTablesSyncProgress(size, entry.JSON?.Length ?? 0, entry.SequenceID);

			// With a threshold of 100, the 100th counted row triggers a commit, moves the
			// resumable sequence ID forward, restarts the count and raises a progress event; table
			// progress is reported only at these commits.
			if (this.syncStatusInfo.ItemsCount >= StaticConfig.BulkInsertThreshold)
			{
				SyncInsertAccess.Shared.Commit();
				this.syncStatusInfo.LastSyncedTablesSequenceID = this.syncStatusInfo.LastAddedTablesSequenceID;
				this.syncStatusInfo.ResetCounter();

				var handler = this.OnSyncProgressChanged;
				if (handler != null)
				{
					handler(this, new SyncProgressChangedEventArgs(this.syncStatusInfo.TotalSize, this.syncStatusInfo.TotalSizeSynced));
				}
			}
		}

		/// <summary>
		/// Maps the server's type name, matched case-insensitively against SyncTypes, to the model
		/// class and deserializes the JSON into it. Some names differ from their class (Events
		/// gives EventRow, ExhibitorFlags gives ExhibitorFlag).
		/// </summary>
		private object DeserializeJSONEntry(DalbeNex.Mobile.Sync.JSONSync.JSONSyncEntry entry)
		{

			object deserializedEntry = null;

			DalbeNex.Mobile.Shared.SyncTypes syncType = (DalbeNex.Mobile.Shared.SyncTypes)Enum.Parse(typeof(DalbeNex.Mobile.Shared.SyncTypes), entry.Type, true);
			switch (syncType)
			{
				case DalbeNex.Mobile.Shared.SyncTypes.Beacon:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Beacon>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.BeaconRegion:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.BeaconRegion>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.BeaconMessage:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.BeaconMessage>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Referee:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Referee>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Events:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.EventRow>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.SingleEvent:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.SingleEvent>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.EventGroup:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.EventGroup>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Event:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Event>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.SpecialEvent:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.SpecialEvent>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.BreakEvent:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.BreakEvent>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Company:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Company>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Location:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Location>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.EventReferee:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.EventReferee>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.EventCompany:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.EventCompany>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.EventCategory:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.EventCategory>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.EventDownload:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.EventDownload>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.CongressDataCategory:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.CongressDataCategory>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ExhibitorDataCategory:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ExhibitorDataCategory>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Exhibitor:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Exhibitor>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ExhibitorCategory:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ExhibitorCategory>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ExhibitorContact:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ExhibitorContact>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ExhibitorFile:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ExhibitorFile>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ExhibitionSubject:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ExhibitionSubject>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ExhibitionSubjectCategory:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ExhibitionSubjectCategory>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ExhibitorFlagsExhibitor:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ExhibitorData.ExhibitorFlagsExhibitor>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ExhibitorFlags:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ExhibitorData.ExhibitorFlag>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Product:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Product>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ProductCategory:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ProductCategory>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.ProductFile:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.ProductFile>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Hall:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Hall>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.HallCase:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.HallCase>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.HallBooth:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.HallBooth>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.HallGroup:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.HallGroup>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Booth:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Booth>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Poi:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Poi>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Page:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Page>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Teaser:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Teaser>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.EventplannerConfig:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Configuration.EventplannerConfiguration>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.Transition:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Transition>();
						break;
					}
				case DalbeNex.Mobile.Shared.SyncTypes.PopupAdvertisment:
					{
						deserializedEntry = entry.GetElement<DalbeNex.Mobile.Shared.Models.Advertisment.PopupAdvertisement>();
						break;
					}
				// Reached by SyncTypes values that have no case here; callers depend on this being
				// an ArgumentException.
				default:
					{
						throw new ArgumentException(String.Format("Encountered unexpected value '{0}' for enumeration type 'SyncTypes'.", syncType.ToString()));
					}
			}


			return deserializedEntry;
		}

	}



}
