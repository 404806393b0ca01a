using System;
using System.Threading.Tasks;

namespace Oblanor.Storage.Index.Api
{
   /// <summary>
   /// Creates indexes stored in a folder or in memory.
   /// </summary>
   public interface ILuceneIndexFactory
   {
      /// <summary>
      /// Opens the index in the folder, creating the folder if needed.
      /// </summary>
      ILuceneIndex CreateDirectoryIndex(string indexDirectory);

      /// <summary>
      /// Creates an empty index held in memory.
      /// </summary>
      ILuceneIndex CreateMemoryIndex();
   }

   /// <summary>
   /// One index: readers share a snapshot, and at most one writer exists at a time.
   /// </summary>
   public interface ILuceneIndex : IDisposable
   {
      /// <summary>
      /// Raised after a commit that wrote changes.
      /// </summary>
      event IndexModifiedEventHandler IndexModified;

      /// <summary>
      /// True once the index has a commit.
      /// </summary>
      bool IndexExists { get; }

      /// <summary>
      /// True while the index's write lock is held.
      /// </summary>
      bool IsLocked { get; }

      bool IsDisposed { get; }

      /// <summary>
      /// maxAge in milliseconds: 0 reuses the shared reader while it is current, more reuses it
      /// while it is younger than that.
      /// </summary>
      ILuceneIndexReader CreateIndexReader(int maxAge = 0);

      Task<ILuceneIndexReader> CreateIndexReaderAsync(int maxAge = 0);

      /// <summary>
      /// Fails at once if another writer exists.
      /// </summary>
      ILuceneIndexWriter CreateIndexWriter();

      /// <summary>
      /// Waits up to timeout for the writer slot.
      /// </summary>
      ILuceneIndexWriter CreateIndexWriter(TimeSpan timeout);

      Task<ILuceneIndexWriter> CreateIndexWriterAsync();

      Task<ILuceneIndexWriter> CreateIndexWriterAsync(TimeSpan timeout);

      /// <summary>
      /// UTC time of the last commit of changes, MinValue if unknown.
      /// </summary>
      DateTime GetLastModified();

      /// <summary>
      /// UTC time of the last Optimize, MinValue if unknown.
      /// </summary>
      DateTime GetLastOptimized();

      /// <summary>
      /// The change-tracking version given to the last commit of changes, null if none.
      /// </summary>
      long? GetChangeTrackingVersion();

      /// <summary>
      /// Merges the index into one segment; no writer may be open.
      /// </summary>
      void Optimize();

      Task OptimizeAsync();
   }

   public delegate void IndexModifiedEventHandler(object sender, IndexModifiedEventArgs e);

   public class IndexModifiedEventArgs : EventArgs
   {
   }
}
