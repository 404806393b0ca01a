/*
 * Buffers document edits and deletions for one Lucene IndexWriter and applies them in batches.
 * Edits go into changedDocs and deletions into deletedDocs. Flush pushes them to the writer and
 * reopens a near-real-time reader, so later lookups and searches see them before a commit. Commit
 * flushes, writes commit user data only if something changed, then completes the transaction. The
 * writer holds the index's writer lock from creation until Dispose releases it, and a shared lock
 * object serializes the mutating calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Oblanor.Storage.Index.Api;
using Lucene.Net.Analysis;
using Lucene.Net.Index;
using Lucene.Net.Documents;

namespace Oblanor.Storage.Index.Provider
{
   internal class LuceneIndexWriter : ILuceneIndexWriter, IDocumentProvider
   {
      private const int INITIAL_CACHE_SIZE = 1000;

      private readonly LuceneIndex index;
      private readonly IndexWriter writer;
      /// <summary>
      /// Loaded from the last commit and stamped with a new modified time when the writer is
      /// created, so that time goes into every commit this writer makes.
      /// </summary>
      private readonly IDictionary<string, string> userData;
      private readonly SemaphoreSlim indexWriterLock;

      private IndexReader reader;
      private bool hasChanges;
      private bool disposed;
      /// <summary>
      /// Number of Search enumerations in progress. While it is nonzero, automatic flushes are
      /// skipped because a flush disposes the reader those enumerations are reading.
      /// </summary>
      private int activeSearches;

      private readonly Dictionary<LuceneTerm, LuceneWriterDocument> changedDocs
         = new Dictionary<LuceneTerm, LuceneWriterDocument>();
      private readonly HashSet<LuceneTerm> deletedDocs
         = new HashSet<LuceneTerm>();
      private readonly object lockObject = new object();
      private readonly LuceneTransaction transaction = new LuceneTransaction();

      public int CacheSize
      {
         get;
         set;
      } = INITIAL_CACHE_SIZE;

      internal LuceneIndexWriter(LuceneIndex index, SemaphoreSlim indexWriterLock)
      {
         this.index = index;

         // Starts a new index only when none exists in the directory; otherwise the existing one
         // is opened and added to.
         var create = !index.IndexExists;
         this.writer = new IndexWriter(
            index.Directory, index.CreateAnalyzer(), create, IndexWriter.MaxFieldLength.UNLIMITED);
         // Reader over the writer's current state, including flushed but uncommitted changes, used
         // by SearchById, Search and GetDocument.
         this.reader = writer.GetReader();

         var userData = IndexReader.GetCommitUserData(writer.Directory);
         if (userData == null)
         {
            userData = new Dictionary<string, string>();
         }
         this.userData = userData;
         this.userData[LuceneIndex.USER_DATA_MODIFIED] = LuceneIndex.CreateTimeStamp();
         this.indexWriterLock = indexWriterLock;
      }

      ~LuceneIndexWriter()
      {
         Dispose(false);
      }

      public IDictionary<string, string> UserData
      {
         get { return userData; }
      }

      private Document CreateDocument(LuceneTerm id)
      {
         var doc = new Document();
         var field = new Field(id.FieldName, id.Value, Field.Store.YES, Field.Index.NOT_ANALYZED_NO_NORMS);
         doc.Add(field);
         return doc;
      }

      public ILuceneIndex Index
      {
         get { return index; }
      }

      private static Term CreateTerm(LuceneTerm id)
      {
         return new Term(id.FieldName, id.Value);
      }

      /// <summary>
      /// Returns the stored document with this id from the writer's reader, or null if there is
      /// none, and throws when the id matches two documents.
      /// </summary>
      private Document SearchById(LuceneTerm id)
      {
         var term = CreateTerm(id);
         using (var termDocs = reader.TermDocs(term))
         {
            if (termDocs.Next())
            {
               var docId = termDocs.Doc;
               if (termDocs.Next())
               {
                  throw new Exception("More than one document with id=" + id);
               }
               return reader[docId];
            }
            else
            {
               return null;
            }
         }
      }

      public ILuceneWriterDocument CreateOrUpdate(LuceneTerm id)
      {
         CheckUnDisposed();
         lock (lockObject)
         {
            transaction.OpenTransaction();

            // The batch is flushed once pending changes plus deletions reach CacheSize, unless a
            // Search enumeration is running. For example, with the default of 1000, 600 changes
            // plus 400 deletions trigger a flush before the next entry.
            if (changedDocs.Count + deletedDocs.Count >= this.CacheSize && Volatile.Read(ref activeSearches) == 0)
            {
               Flush();
            }

            LuceneWriterDocument doc = null;
            // A cached entry is returned as it is, so repeated calls for the same id between
            // flushes edit one document object. Otherwise the stored document is loaded into the
            // batch, or a new one holding only the id field is made.
            if (!changedDocs.TryGetValue(id, out doc))
            {
               var luceneDoc = SearchById(id);
               var isExisting = (luceneDoc != null);
               if (luceneDoc == null)
               {
                  luceneDoc = CreateDocument(id);
               }
               doc = new LuceneWriterDocument(isExisting, luceneDoc);
               this.changedDocs[id] = doc;
            }
            return doc;
         }
      }

      public void DeleteDocument(LuceneTerm id)
      {
         CheckUnDisposed();
         lock (lockObject)
         {
            transaction.OpenTransaction();

            if (changedDocs.Count + deletedDocs.Count >= this.CacheSize && Volatile.Read(ref activeSearches) == 0)
            {
               Flush();
            }

            this.deletedDocs.Add(id);
         }
      }

      /// <summary>
      /// The iterator body runs only when enumeration starts, so the disposed check and the search
      /// counter take effect on the first MoveNext. The counter drops when the enumeration ends or
      /// is disposed. Documents are loaded lazily through GetDocument.
      /// </summary>
      public IEnumerable<ILuceneReaderDocument> Search(LuceneTerm term)
      {
         CheckUnDisposed();
         Interlocked.Increment(ref activeSearches);
         try
         {
            var searchTerm = CreateTerm(term);
            var docs = reader.TermDocs(searchTerm);
            while (docs.Next())
            {
               yield return new LuceneReaderDocument(this, docs.Doc);
            }
         }
         finally
         {
            Interlocked.Decrement(ref activeSearches);
         }
      }

      internal async Task WaitForCommitAsync(TimeSpan timeout)
      {
         if (!disposed)
         {
            await transaction.WaitForCommitAsync(timeout);
         }
      }

      /// <summary>
      /// Updates are applied before deletions, so an id that was both edited and deleted in the
      /// same batch ends up deleted. UpdateDocument deletes by the id term and then adds the
      /// document. The old reader is replaced so later lookups see the applied changes.
      /// </summary>
      private void Flush()
      {
         if (changedDocs.Count > 0 || deletedDocs.Count > 0)
         {
            foreach (var kvp in changedDocs)
            {
               var id = kvp.Key;
               var doc = kvp.Value.Document;
               // Remove existing document
               var term = CreateTerm(id);
               // Add new document
               writer.UpdateDocument(term, doc);
            }
            changedDocs.Clear();

            foreach (var id in deletedDocs)
            {
               var term = CreateTerm(id);
               writer.DeleteDocuments(term);
            }
            deletedDocs.Clear();

            reader.Dispose();
            reader = writer.GetReader();
            hasChanges = true;
         }
      }

      public void Commit(long? changeTrackingVersion)
      {
         CheckUnDisposed();
         lock (lockObject)
         {
            Flush();
            // When this flush had nothing to apply and no earlier flush is pending, no Lucene
            // commit happens, but the transaction is still completed.
            if (hasChanges)
            {
               if (changeTrackingVersion.HasValue)
               {
                  userData[LuceneIndex.USER_DATA_CHANGE_TRACKING_VERSION] = changeTrackingVersion.Value.ToString();
               }
               else
               {
                  // An empty value means no version and reads back as null through
                  // GetChangeTrackingVersion.
                  userData[LuceneIndex.USER_DATA_CHANGE_TRACKING_VERSION] = "";
               }
               writer.Commit(userData);
               hasChanges = false;
               index.OnIndexModified();
            }

            transaction.CommitTransaction();
         }
      }

      private void CheckUnDisposed()
      {
         if (disposed)
         {
            throw new ObjectDisposedException("LuceneIndexWriter");
         }
      }

      public Document GetDocument(int id)
      {
         return reader.Document(id);
      }

      public bool IsDisposed
      {
         get
         {
            return disposed;
         }
      }

      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Disposing rolls back everything since the last commit and closes the reader and writer.
      /// From the finalizer only the writer lock is released, so a later CreateIndexWriter can
      /// succeed.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (!disposed)
         {
            disposed = true;
            if (disposing)
            {
               changedDocs.Clear();
               deletedDocs.Clear();
               writer.Rollback();
               reader.Dispose();
               writer.Dispose();
            }
            indexWriterLock.Release();
         }
      }
   }
}
