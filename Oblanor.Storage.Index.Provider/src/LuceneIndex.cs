/*
 * Owns one Lucene directory and hands out readers and writers over it. A single cached
 * LuceneIndexReader is shared and replaced when it is stale, and each caller gets a wrapper around
 * it. The index itself holds one reference on that reader and gives it up when it swaps or
 * disposes the reader. Writers are exclusive: a one-slot semaphore is taken when a writer is
 * created and is released by the writer when it is disposed. Commit user data on the directory
 * carries the modified, optimized and change-tracking values that the Get methods read back.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Globalization;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Documents;
using Version = Lucene.Net.Util.Version;
using Oblanor.Storage.Index.Api;

namespace Oblanor.Storage.Index.Provider
{
   internal sealed class LuceneIndex : ILuceneIndex
   {
      /// <summary>
      /// Keys in the commit user data map; the writer and Optimize store values under them and the
      /// Read helpers fetch them back.
      /// </summary>
      public const string USER_DATA_MODIFIED = "modified";
      public const string USER_DATA_OPTIMIZED = "optimized";
      public const string USER_DATA_CHANGE_TRACKING_VERSION = "change_tracking_version";
      public const Version LUCENE_VERSION = Version.LUCENE_30;

      /// <summary>
      /// Serializes the check-and-replace of the cached reader so two callers cannot both create a
      /// replacement.
      /// </summary>
      private readonly SemaphoreSlim indexReaderLock = new SemaphoreSlim(1);
      /// <summary>
      /// Held for as long as a writer exists; it is passed into LuceneIndexWriter, which releases
      /// it on dispose.
      /// </summary>
      private readonly SemaphoreSlim indexWriterLock = new SemaphoreSlim(1);
      /// <summary>
      /// Per-field access counts kept across reader generations, so a new reader can preload the
      /// fields used most.
      /// </summary>
      private readonly ConcurrentDictionary<string, int> fieldCacheAccessStatistics;
      private readonly Directory directory;

      private bool disposed;
      private static readonly TimeSpan WATCHING_TIMESPAN = TimeSpan.FromSeconds(2);

      private LuceneIndexReader reader;
      private LuceneIndexWriter writer;

      public event IndexModifiedEventHandler IndexModified;

      internal LuceneIndex(Directory directory)
      {
         this.directory = directory;
         this.fieldCacheAccessStatistics = new ConcurrentDictionary<string, int>();
         this.reader = null;
      }

      public bool IndexExists
      {
         get { return IndexReader.IndexExists(Directory); }
      }

      public bool IsLocked
      {
         get { return IndexWriter.IsLocked(directory); }
      }

      internal ConcurrentDictionary<string, int> StringIndexAccessStatistics
      {
         get
         {
            return fieldCacheAccessStatistics;
         }
      }

      public Directory Directory
      {
         get
         {
            return directory;
         }
      }

      public Analyzer CreateAnalyzer()
      {
         return new StandardAnalyzer(LUCENE_VERSION);
      }

      internal void OnIndexModified()
      {
         var handler = IndexModified;
         if (handler != null)
         {
            handler.Invoke(this, new IndexModifiedEventArgs());
         }
      }

      public ILuceneIndexReader CreateIndexReader(int maxAge = 0)
      {
         indexReaderLock.Wait();
         try
         {
            return CreateIndexReaderInternal(maxAge);
         }
         finally
         {
            indexReaderLock.Release();
         }
      }

      public async Task<ILuceneIndexReader> CreateIndexReaderAsync(int maxAge = 0)
      {
         await indexReaderLock.WaitAsync();
         try
         {
            return CreateIndexReaderInternal(maxAge);
         }
         finally
         {
            indexReaderLock.Release();
         }
      }

      /// <summary>
      /// maxAge is in milliseconds. Zero keeps the reader only while Lucene reports it current. A
      /// positive value keeps it until it is older than maxAge, even if newer commits exist.
      /// Example: a reader created 3 seconds ago is replaced with maxAge 2000 and kept with maxAge
      /// 5000.
      /// </summary>
      private ILuceneIndexReader CreateIndexReaderInternal(int maxAge = 0)
      {
         if (maxAge < 0)
         {
            throw new ArgumentException("Age must be >= 0", "maxAge");
         }

         CheckUnDisposed();

         // Check age
         bool createNew = false;
         if (reader == null || reader.IsDisposed())
         {
            createNew = true;
         }
         else if (maxAge == 0)
         {
            if (!reader.IsCurrent())
            {
               createNew = true;
            }
         }
         else
         {
            var now = DateTime.UtcNow;
            createNew = reader.Created.AddMilliseconds(maxAge) < now;
         }

         // Create new reader
         if (createNew)
         {
            if (reader != null)
            {
               // Drops the index's own reference to the old reader; the reader is closed only when
               // its counter reaches zero.
               reader.DecrementReferences();
            }
            // Preload false makes the new reader warm its field caches on a background task
            // instead of blocking this call.
            reader = LuceneIndexReader.Create(this, false);
         }

         // Return current reader instance
         return new LuceneIndexReaderWrapper(reader);
      }

      public async Task<ILuceneIndexWriter> CreateIndexWriterAsync()
      {
         // A zero timeout tries the lock once without waiting, so a second writer request fails at
         // once.
         return await CreateIndexWriterAsync(TimeSpan.Zero);
      }

      public async Task<ILuceneIndexWriter> CreateIndexWriterAsync(TimeSpan timeout)
      {
         CheckUnDisposed();
         var locked = await indexWriterLock.WaitAsync(timeout);
         return CreateIndexWriterInternal(locked, timeout);
      }

      public ILuceneIndexWriter CreateIndexWriter()
      {
         return CreateIndexWriter(TimeSpan.Zero);
      }

      public ILuceneIndexWriter CreateIndexWriter(TimeSpan timeout)
      {
         CheckUnDisposed();
         var locked = indexWriterLock.Wait(timeout);
         return CreateIndexWriterInternal(locked, timeout);
      }

      /// <summary>
      /// If the lock was not obtained, a positive timeout gives a TimeoutException and a zero
      /// timeout reports that a writer still exists. Once the lock is held, any failure here
      /// releases it again so the slot is not lost. On success the new writer owns the lock.
      /// </summary>
      private ILuceneIndexWriter CreateIndexWriterInternal(bool locked, TimeSpan timeout)
      {
         CheckUnDisposed();

         if (!locked)
         {
            if (timeout > TimeSpan.Zero)
            {
               throw new TimeoutException("Timeout waiting for an index writer");
            }
            else
            {
               throw new Exception("An index writer still exists");
            }
         }

         try
         {
            if (writer != null && !writer.IsDisposed)
            {
               throw new Exception("An index writer still exists");
            }
            writer = new LuceneIndexWriter(this, indexWriterLock);
            return writer;
         }
         catch
         {
            indexWriterLock.Release();
            throw;
         }
      }

      /// <summary>
      ///    Creates a new time stamp as string for the current time.
      /// </summary>
      /// <returns>
      ///    The time stamp.
      /// </returns>
      internal static string CreateTimeStamp()
      {
         // Round-trip format of UTC time, which ReadTimeStamp parses back with the invariant
         // culture.
         var now = DateTime.UtcNow;
         return now.ToString("o");
      }

      /// <summary>
      /// Returns null when no index exists, no user data was committed or the key is absent.
      /// </summary>
      private string ReadUserData(string key)
      {
         string value = null;
         if (IndexReader.IndexExists(Directory))
         {
            var userData = IndexReader.GetCommitUserData(directory);
            if (userData != null)
            {
               userData.TryGetValue(key, out value);
            }
         }
         return value;
      }

      /// <summary>
      /// Returns DateTime.MinValue when the key is missing, empty or not a parseable date;
      /// AssumeUniversal plus ToUniversalTime keeps the result in UTC.
      /// </summary>
      private DateTime ReadTimeStamp(string key)
      {
         var result = DateTime.MinValue;
         var value = ReadUserData(key);
         if (!string.IsNullOrEmpty(value) && DateTime.TryParse(
            value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out result))
         {
            result = result.ToUniversalTime();
         }

         return result;
      }

      /// <summary>
      /// Returns null for a missing, empty or non-numeric value. The writer stores an empty string
      /// when it commits without a version, and that reads back as null here.
      /// </summary>
      private long? ReadLong(string key)
      {
         long? result = null;
         var value = ReadUserData(key);
         if (!string.IsNullOrEmpty(value))
         {
            var l = 0L;
            if (long.TryParse(value, out l))
            {
               result = l;
            }
         }

         return result;
      }

      public DateTime GetLastModified()
      {
         return ReadTimeStamp(USER_DATA_MODIFIED);
      }

      public DateTime GetLastOptimized()
      {
         return ReadTimeStamp(USER_DATA_OPTIMIZED);
      }

      public long? GetChangeTrackingVersion()
      {
         return ReadLong(USER_DATA_CHANGE_TRACKING_VERSION);
      }

      /// <summary>
      /// Opens its own IndexWriter on the existing index, merges segments and commits. The current
      /// user data is carried forward with only the optimized stamp changed, so the modified time
      /// and change tracking version survive.
      /// </summary>
      public void Optimize()
      {
         CheckUnDisposed();
         using (var analyzer = CreateAnalyzer())
         {
            // Use "create = false" keeps the index
            using (var writer = new IndexWriter(Directory, analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED))
            {
               // Update commit user data
               var userData = IndexReader.GetCommitUserData(Directory);
               if (userData == null)
               {
                  userData = new Dictionary<string, string>();
               }
               var now = CreateTimeStamp();
               userData[USER_DATA_OPTIMIZED] = now;

               // Optimize
               writer.Optimize();
               writer.Commit(userData);
            }
         }
      }

      public async Task OptimizeAsync()
      {
         await Task.Run(() => Optimize());
      }

      private void CheckUnDisposed()
      {
         if (disposed)
         {
            throw new ObjectDisposedException("LuceneIndex");
         }
      }

      public bool IsDisposed
      {
         get
         {
            return disposed;
         }
      }

      /// <summary>
      /// Sets the flag first so later calls through CheckUnDisposed fail. It then disposes the
      /// writer, which also releases the writer lock, gives up the index's reference on the cached
      /// reader and disposes the directory. Repeated calls do nothing.
      /// </summary>
      public void Dispose()
      {
         if (!disposed)
         {
            disposed = true;
            if (writer != null)
            {
               writer.Dispose();
            }
            if (reader != null)
            {
               reader.DecrementReferences();
            }
            if (directory != null)
            {
               directory.Dispose();
            }
         }
      }
   }
}
