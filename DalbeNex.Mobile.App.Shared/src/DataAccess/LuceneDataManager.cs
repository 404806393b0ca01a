/*
 * Owns the app's Lucene indices: one directory index per LuceneIndexConfig, held in a singleton
 * created by Initialize. Initialize can first unpack a pre-built SyncData index from the app
 * assets. It then opens or creates every configured index under userDir/indices, optimizes them
 * and deletes folders that no current configuration names. Setting the singleton raises
 * OnIndicesInitialized and notifies SyncManager. After that, model types are mapped to an index
 * through their LuceneIndexConfigRef attribute, and each GetReader or GetWriter call opens a new
 * reader or writer on that index.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Oblanor.Storage.Index.Api;
using DalbeNex.Mobile.App.Shared.Helper;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Shared.Configuration;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	public class LuceneDataManager
	{
		private static LuceneDataManager S_shared;

		private static object initializationLock = new object();

		public delegate void IndicesInitializedHandler(object sender, EventArgs e);

		public static event IndicesInitializedHandler OnIndicesInitialized;

		public static string IndexStorageFolderPath(string userDir)
		{
			return Path.Combine(userDir, "indices");
		}

		public static bool IsInitialized
		{
			get
			{
				return S_shared != null;
			}
		}

		internal static LuceneDataManager Shared
		{
			get
			{
				if (S_shared == null)
				{
					throw new InvalidOperationException("You must first call static method 'Initialize' before 'Shared' is accessible.");
				}
				return S_shared;
			}
			// Rejects null and any second assignment, then notifies listeners and the sync manager
			// only after the instance is in place.
			private set
			{
				if (value == null)
				{
					throw new InvalidOperationException("Setter should only be called with non-null value.");
				}
				if (S_shared != null)
				{
					throw new InvalidOperationException("LuceneDataManager must only be initialized once!");
				}
				S_shared = value;
				OnIndicesInitialized?.Invoke(S_shared, new EventArgs());
				SyncManager.Shared.TransmitNewDataAvailable();
			}
		}

		/// <summary>
		/// Double-checked locking: the outer check avoids the lock once set, and the inner one
		/// stops a second thread that waited on the lock from building the indices again.
		/// </summary>
		public static void Initialize(string language, string userDir, bool preInitSyncDataIndex = true, bool skipCleanup = false)
		{
			if (!IsInitialized)
			{
				lock (initializationLock)
				{
					if (IsInitialized)
						return;
					var indices = CreateOrOpenIndices(LuceneDataManager.IndexStorageFolderPath(userDir), language, preInitSyncDataIndex, skipCleanup);
					// sets the singleton
					Shared = new LuceneDataManager(language, indices);
				}
			}
		}

		/// <summary>
		/// Optimizes every existing index and clears the singleton so Initialize can run again. It
		/// throws InvalidOperationException if nothing was initialized, because it reads Shared.
		/// </summary>
		public static void ShutDown()
		{
			OptimizeIndices(Shared.Indices.Values);
			S_shared = null;
		}

		/// <summary>
		/// Name parts are the id, the global data version, and optionally the sync data version,
		/// sync area and language. For example, SyncData with versions 3 and 5, area "x" and
		/// language "DE" gives "syncdataindex_3_5_x_de". A version change yields a new folder, and
		/// cleanup then removes the old one.
		/// </summary>
		private static string ResolveIndexFolderName(LuceneIndexConfig config, string language)
		{
			// Versions use the invariant culture, so the folder name does not change with the
			// device locale.
			return config.Id.ToString().ToLower() +
				"_" + BaseConfigAccess.GlobalDataVersion.ToString(CultureInfo.InvariantCulture) +
					(config.DependsOnSyncDataVersion ? "_" + BaseConfigAccess.SyncDataVersion.ToString(CultureInfo.InvariantCulture) : string.Empty) +
					(config.DependsOnSyncArea ? "_" + BaseConfigAccess.SyncArea : string.Empty) +
						(config.DependsOnLanguage ? "_" + language.ToLower() : string.Empty);
		}

		private static Dictionary<LuceneIndexConfigId, ILuceneIndex> CreateOrOpenIndices(string indexStorageFolderPath, string language, bool preInitSyncDataIndex, bool skipCleanup)
		{
			var io = DependencyService.Get<I_IO>();
			if (!io.DirectoryExists(indexStorageFolderPath))
			{
				io.CreateDirectory(indexStorageFolderPath, true);
			}

			// The asset is used only when the SyncData folder does not exist yet, so an index
			// already on disk is never overwritten by it.
			if (preInitSyncDataIndex)
			{
				try
				{
					var indexFolderName = ResolveIndexFolderName(LuceneIndexConfig.Configs[LuceneIndexConfigId.SyncDataIndex], language);
					var indexFolderPath = Path.Combine(indexStorageFolderPath, indexFolderName);
					if (!io.DirectoryExists(indexFolderPath))
					{
						// The asset "DBInit/<folder name>.zip" is buffered in memory and extracted
						// into the index folder. The final true makes the extractor own and close
						// the buffer.
						using (var dbStream = new MemoryStream())
						{
							var indexFileName = indexFolderName + ".zip";
							using (var preinitializedDbStream = io.ReadAsset("DBInit/" + indexFileName))
							{
								preinitializedDbStream.CopyTo(dbStream);
							}
							var fz = new ICSharpCode.SharpZipLib.Zip.FastZip();
							fz.ExtractZip(
								dbStream,
								indexFolderPath,
								FastZip.Overwrite.Always,
								null,
								null,
								null,
								false, true);
						}
					}
				}
				catch (Exception ex)
				{
					DebugWriter.WriteError("Unable to unzip pre-initialized sync index: {0}", ex.ToString());
				}
			}

			var indexFolderNamesInUse = new List<string>();
			var indices = new Dictionary<LuceneIndexConfigId, ILuceneIndex>();
			var indexFactory = DependencyService.Get<I_LuceneIndexFactoryResolver>().LuceneIndexFactory();
			foreach (var config in LuceneIndexConfig.Configs.Values)
			{
				var indexFolderName = ResolveIndexFolderName(config, language);
				indexFolderNamesInUse.Add(indexFolderName);
				var index = indexFactory.CreateDirectoryIndex(Path.Combine(indexStorageFolderPath, indexFolderName));
				// Opening and disposing a writer creates an empty index, so later readers have
				// something to open.
				if (!index.IndexExists)
				{
					using (index.CreateIndexWriter())
					{
					}
				}
				indices.Add(config.Id, index);
			}

			OptimizeIndices(indices.Values);

			if (!skipCleanup)
			{
				// Any folder whose path does not end with a current folder name is deleted. For
				// example, after SyncDataVersion moves from 5 to 6, "syncdataindex_3_5_x_de" is
				// removed while "syncdataindex_3_6_x_de" stays.
				var obsoleteFolderPaths = io.GetFoldersInDirectory(indexStorageFolderPath).Where(indexFolderPath => !indexFolderNamesInUse.Any(indexInUseFolderName => indexFolderPath.EndsWith(indexInUseFolderName)));
				foreach (var path in obsoleteFolderPaths)
				{
					io.DeleteDirectory(path);
				}
			}

			return indices;
		}

		private static void OptimizeIndices(IEnumerable<ILuceneIndex> indices)
		{
			foreach (var ind in indices)
			{
				if (ind.IndexExists)
				{
					ind.Optimize();
				}
			}
		}

		/// <summary>
		/// Guards TypeIndexDict, a plain Dictionary that can be filled by concurrent callers.
		/// </summary>
		private object indexCacheLock = new object();


		private LuceneDataManager(string language, Dictionary<LuceneIndexConfigId, ILuceneIndex> indices)
		{
			Language = language;
			Indices = indices;
			TypeIndexDict = new Dictionary<System.Type, ILuceneIndex>();
		}

		public string Language { get; private set; }

		private Dictionary<LuceneIndexConfigId, ILuceneIndex> Indices { get; set; }

		private Dictionary<System.Type, ILuceneIndex> TypeIndexDict { get; set; }

		/// <summary>
		/// Looks up the LuceneIndexConfigRef attribute once per type and caches the result. It
		/// throws if the type lacks the attribute or names an id with no opened index.
		/// </summary>
		private ILuceneIndex ResolveIndex(System.Type type)
		{
			ILuceneIndex index;
			lock (indexCacheLock)
			{
				if (!TypeIndexDict.TryGetValue(type, out index))
				{
					var luceneIndexConfigRefAttr = DependencyService.Get<I_Reflection>().GetAttribute<LuceneIndexConfigRef>(type);
					if (luceneIndexConfigRefAttr == null)
						throw new InvalidOperationException(string.Format("The passed Type '{0}' does not have a LuceneIndexConfigRef-Attribute.", type.Name));
					if (!Indices.TryGetValue(luceneIndexConfigRefAttr.LuceneIndexConfigId, out index))
						throw new InvalidOperationException(string.Format("There is no index resolved Index-ID '{0}'.", luceneIndexConfigRefAttr.LuceneIndexConfigId.ToString()));
					TypeIndexDict.Add(type, index);
				}
			}
			return index;
		}

		/// <summary>
		/// Needs no lock because Indices is only read after construction.
		/// </summary>
		private ILuceneIndex ResolveIndex(LuceneIndexConfigId indexConfigId)
		{
			ILuceneIndex index;
			if (!Indices.TryGetValue(indexConfigId, out index))
				throw new InvalidOperationException(string.Format("There is no index resolved Index-ID '{0}'.", indexConfigId.ToString()));
			return index;
		}

		internal ILuceneIndexReader GetReader(System.Type type)
		{
			return ResolveIndex(type).CreateIndexReader();
		}

		/// <summary>
		/// Writers wait at most StaticConfig.LuceneIndexWriterTimeout to open.
		/// </summary>
		internal ILuceneIndexWriter GetWriter(LuceneIndexConfigId indexConfigId)
		{
			return ResolveIndex(indexConfigId).CreateIndexWriter(StaticConfig.LuceneIndexWriterTimeout);
		}

		internal ILuceneIndexWriter GetWriter(System.Type type)
		{
			return ResolveIndex(type).CreateIndexWriter(StaticConfig.LuceneIndexWriterTimeout);
		}

		/// <summary>
		/// Gives the same folder name Initialize uses, without needing an initialized instance.
		/// </summary>
		public static string IndexFolderName(LuceneIndexConfigId indexConfigId, string language)
		{
			return ResolveIndexFolderName(LuceneIndexConfig.Configs[indexConfigId], language);
		}

		public static string IndexFolderPath(LuceneIndexConfigId indexConfigId, string language, string userDir)
		{
			return Path.Combine(IndexStorageFolderPath(userDir), IndexFolderName(indexConfigId, language));
		}
	}
}
