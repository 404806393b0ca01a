using System;
using Oblanor.Storage.Index.Api;
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	/// <summary>
	/// Provides support for batch insert operations used for data synchronization.
	/// </summary>
	public class SyncInsertAccess
	{
		private static SyncInsertAccess S_shared;

		private ILuceneIndexWriter luceneIndexWriter;

		static SyncInsertAccess()
		{
			S_shared = new SyncInsertAccess();
		}

		public static SyncInsertAccess Shared
		{
			get { return S_shared; }
		}

		/// <summary>
		/// A single lock guards the writer field, so starting, ending and reading the current
		/// writer cannot interleave.
		/// </summary>
		private object syncInsertLock = new object();

		private SyncInsertAccess()
		{
		}

		/// <summary>
		/// Starts the sync insert.
		/// </summary>
		public void StartSyncInsert()
		{
			lock (syncInsertLock)
			{
				if (luceneIndexWriter == null)
				{
					this.luceneIndexWriter = LuceneDataManager.Shared.GetWriter(LuceneIndexConfigId.SyncDataIndex);
				}
				else
				{
					throw new InvalidOperationException("Another sync-insert-operation has already started."); 
				}
			}
		}

		/// <summary>
		/// Ends the sync insert.
		/// </summary>
		public void EndSyncInsert()
		{
			lock (syncInsertLock)
			{
				if (luceneIndexWriter != null)
				{
					luceneIndexWriter.Dispose();
					luceneIndexWriter = null;
				}
				else
				{
					throw new InvalidOperationException("There is no open sync-insert-operation that could be disposed.");
				}
			}
		}

		/// <summary>
		/// Inserts or replaces an object in the lucene index.
		/// </summary>
		/// <param name="item">The object to insert or replace</param>
		/// <param name="json">JSON of item</param>
		public void InsertOrReplace(object item, string json)
		{
			ILuceneIndexWriter tempWriter;

			lock (syncInsertLock)
			{
				if (this.luceneIndexWriter != null)
				{
					tempWriter = this.luceneIndexWriter;
				}
				else
				{
					throw new InvalidOperationException("You must start a sync-insert-operation before you can use this method.");
				}
			}

			// The false argument is passed the same way in Delete, so inserts and deletes within a
			// batch are handled alike and persisted by Commit.
			LuceneDataAccess.InsertOrReplace(tempWriter, item, false, json);
		}

		/// <summary>
		/// Deletes an item by type name and unique identifier.
		/// </summary>
		/// <param name="itemTypeName">The item type name.</param>
		/// <param name="uniqueIdentifier">The unique identifier.</param>
		public void Delete(string itemTypeName, string uniqueIdentifier)
		{
			ILuceneIndexWriter tempWriter;

			lock (syncInsertLock)
			{
				if (this.luceneIndexWriter != null)
				{
					tempWriter = this.luceneIndexWriter;
				}
				else
				{
					throw new InvalidOperationException("You must start a sync-insert-operation before you can use this method.");
				}
			}

			LuceneDataAccess.Delete(tempWriter, itemTypeName, uniqueIdentifier, false);
		}

		/// <summary>
		/// Commit this instance.
		/// </summary>
		public void Commit()
		{
			ILuceneIndexWriter tempWriter;

			lock (syncInsertLock)
			{
				if (this.luceneIndexWriter != null)
				{
					tempWriter = this.luceneIndexWriter;
				}
				else
				{
					throw new InvalidOperationException("You must start a sync-insert-operation before you can use this method.");
				}
			}

			tempWriter.Commit();
		}

		/// <summary>
		/// A type is valid only when it carries a LuceneIndexConfigRef that points at the
		/// SyncDataIndex, which is the same index the writer is opened on.
		/// </summary>
		private bool IsTypeValid(Type type)
		{
			var refAttribute = DependencyService.Get<DalbeNex.Mobile.App.Shared.Interfaces.I_Reflection>().GetAttribute<LuceneIndexConfigRef>(type);

			return refAttribute != null && refAttribute.LuceneIndexConfigId == LuceneIndexConfigId.SyncDataIndex;
		}
	}
}
