/*
 * Declares the three Lucene index configurations and which settings each index's folder name
 * depends on. A static constructor registers them into Configs by id, and the private constructor
 * keeps any other instances from being created. LuceneDataManager builds its folder names from
 * these flags.
 */
using System.Collections.Generic;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	public class LuceneIndexConfig
	{
		static LuceneIndexConfig()
		{
			// UserDataIndex depends on no setting, so it survives language, area and sync version
			// changes; only a global data version change replaces it.
			AddConfig(LuceneIndexConfigId.SyncDataIndex, true, true, true);
			AddConfig(LuceneIndexConfigId.WatchListDataIndex, false, true, false);
			AddConfig(LuceneIndexConfigId.UserDataIndex, false, false, false);
		}

		/// <summary>
		/// Configs is created on the first call; Add throws on a repeated id.
		/// </summary>
		private static void AddConfig(LuceneIndexConfigId id, bool dependsOnLanguage, bool dependsOnSyncArea, bool dependsOnSyncDataVersion)
		{
			if (Configs == null)
				Configs = new Dictionary<LuceneIndexConfigId, LuceneIndexConfig>();
			Configs.Add(id, new LuceneIndexConfig() { Id = id, DependsOnLanguage = dependsOnLanguage, DependsOnSyncArea = dependsOnSyncArea, DependsOnSyncDataVersion = dependsOnSyncDataVersion });
		}

		internal static Dictionary<LuceneIndexConfigId, LuceneIndexConfig> Configs { get; private set; }

		private LuceneIndexConfig()
		{

		}

		internal LuceneIndexConfigId Id { get; private set; }

		internal bool DependsOnLanguage { get; private set; }

		internal bool DependsOnSyncArea { get; private set; }

		internal bool DependsOnSyncDataVersion { get; private set; }
	}
}
