using System;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	/// <summary>
	/// Info about new data availability
	/// </summary>
	public class NewDataAvailableEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DalbeNex.Mobile.App.Shared.DataAccess.NewDataAvailableEventArgs"/> class.
		/// </summary>
		public NewDataAvailableEventArgs()
		{

		}


	}

	/// <summary>
	/// Info about a new sync update
	/// </summary>
	public class SyncUpdateAvailableEventArgs : EventArgs
	{
		public SyncManager.NewSyncUpdateInfo UpdateInfo {get; private set;}

		public SyncUpdateAvailableEventArgs(SyncManager.NewSyncUpdateInfo updateInfo)
			: base()
		{
			this.UpdateInfo = updateInfo;
		}
	}

	/// <summary>
	/// Info about a status change in the sync progess.
	/// </summary>
	public class SyncProcessStatusChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The status that the sync process has just moved into.
		/// </summary>
		public SyncStatus NewStatus { get; private set; }

		public SyncProcessStatusChangedEventArgs(SyncStatus newStatus)
			: base()
		{
			this.NewStatus = newStatus;
		}

		/// <summary>
		/// Apart from NotSyncing and SyncStarted, every value describes how the last run ended.
		/// There are three abort reasons, which let listeners tell a user cancellation apart from
		/// connection and unknown errors.
		/// </summary>
		public enum SyncStatus
		{
			/// <summary>
			/// The sync is not running
			/// </summary>
			NotSyncing,
			/// <summary>
			/// The last sync process was just started
			/// </summary>
			SyncStarted,
			/// <summary>
			/// The last sync process was ended.
			/// </summary>
			SyncFinished,
			/// <summary>
			/// The last sync was aborted by user.
			/// </summary>
			SyncAbortedByUser,
			/// <summary>
			/// The last sync was aborted due to connection error.
			/// </summary>
			SyncAbortedWithConnectionError,
			/// <summary>
			/// The last sync was aborted due to unknown error.
			/// </summary>
			SyncAbortedWithUnknownError
		}
	}

	/// <summary>
	/// Information about running sync-process
	/// </summary>
	public class SyncProgressChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the total size: The complete size of the synced data in-total.
		/// </summary>
		/// <value>
		/// Total size of synced data
		/// </value>
		public long TotalSize { get; private set; }

		/// <summary>
		/// Gets the size synced: The size of synced data up to now
		/// </summary>
		/// <value>
		/// Size synced.
		/// </value>
		public long SizeSynced { get; private set; }

		/// <summary>
		/// No relationship between the two values is checked. A progress ratio is SizeSynced /
		/// TotalSize, for example 250 of 1000 gives 25 %, so callers must guard against a TotalSize
		/// of zero.
		/// </summary>
		public SyncProgressChangedEventArgs(long totalSize, long sizeSynced)
			: base()
		{
			this.TotalSize = totalSize;
			this.SizeSynced = sizeSynced;
		}

	}
}
