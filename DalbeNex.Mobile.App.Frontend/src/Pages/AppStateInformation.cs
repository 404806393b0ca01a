/*
 * Stores navigation values by key and reads them back by type, giving a default when a key is
 * missing or holds another type.
 */
namespace DalbeNex.Mobile.App.Frontend.Pages
{
	using System.Collections.Generic;
	using DalbeNex.Mobile.Shared;

	public class AppStateInformation
	{
		Dictionary<NavInfoKey, object> Bundle { get; set; }

		public AppStateInformation()
		{
			Bundle = new Dictionary<NavInfoKey, object>();
		}

		public AppStateInformation Add(NavInfoKey key, object o)
		{
			if (Bundle == null)
				Bundle = new Dictionary<NavInfoKey, object>();

			// The indexer overwrites a duplicate key instead of throwing, and returning this lets
			// Add calls chain.
			Bundle[key] = o;

			return this;
		}


		public T GetValue<T>(NavInfoKey key)
		{
			if (Bundle.TryGetValue(key, out object o) && o is T)
				return (T)o;

			return default(T);
		}

		public bool ContainsKey<T>(NavInfoKey key)
		{
			if (Bundle.ContainsKey(key) && Bundle[key] is T)
				return true;

			return false;
		}

		public SyncTypes? SyncType {
			get {
				// A missing or mistyped entry gives null rather than a default SyncTypes value.
				return ContainsKey<SyncTypes>(NavInfoKey.SyncType) ? GetValue<SyncTypes>(NavInfoKey.SyncType) : default(SyncTypes?);
			}
		}
	}
}
