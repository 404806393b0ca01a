/*
 * Finds or builds the field tables for an index reader. A static set holds one entry per reader,
 * pairing a weak reference to that reader with a per-reader instance that maps field names to
 * built tables. Each GetIndex call takes a global lock and scans the whole set. The scan drops
 * entries whose reader was collected and picks the entry whose reader has the same FieldCacheKey.
 * Only after that lock is released is the table fetched or built through LuceneFieldIndex.Create.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Lucene.Net.Index;

namespace Oblanor.Storage.Index.Provider
{
    /// <summary>
    /// Keeps one field table set per open reader; entries whose reader has been collected are
    /// removed on the next lookup.
    /// </summary>
    internal sealed class LuceneFieldIndexCache
    {
        /// <summary>
        /// Shared by all readers and changed only under lockObject.
        /// </summary>
        private static readonly HashSet<CacheItem> caches = new HashSet<CacheItem>();
        private static readonly object lockObject = new object();
        /// <summary>
        /// Keyed by field name within one reader's entry, so another reader builds the same field
        /// again.
        /// </summary>
        private readonly ConcurrentDictionary<string, IFieldIndex> indexes = 
            new ConcurrentDictionary<string, IFieldIndex>();

        private LuceneFieldIndexCache()
        {

        }

        private IFieldIndex GetIndexInternal(IndexReader reader, string fieldName)
        {
            // GetOrAdd may run the factory more than once under concurrent calls; only one result
            // is stored.
            return indexes.GetOrAdd(fieldName, (name) => LuceneFieldIndex.Create(reader, fieldName));
        }

        public static IFieldIndex GetIndex(IndexReader reader, string fieldName)
        {
            // The lock is released before GetIndexInternal, so a slow table build does not block
            // other readers' lookups.
            return GetCache(reader).GetIndexInternal(reader, fieldName);
        }

        private static LuceneFieldIndexCache GetCache(IndexReader reader)
        {
            lock (lockObject)
            {
                CacheItem item = null;
                List<CacheItem> deadRows = null;

                foreach (var row in caches)
                {
                    IndexReader target;
                    if (!row.Reader.TryGetTarget(out target))
                    {
                        if (deadRows == null)
                            deadRows = new List<CacheItem>();
                        deadRows.Add(row);
                    }
                    else if (ReferenceEquals(target.FieldCacheKey, reader.FieldCacheKey))
                        item = row;
                }

                // Removal waits until after the foreach, because changing a HashSet during
                // enumeration throws.
                if (deadRows != null)
                {
                    for (int ii = 0; ii < deadRows.Count; ii++)
                        caches.Remove(deadRows[ii]);
                }

                // If the weakly held reader was collected while another reader with the same
                // FieldCacheKey lives, its entry was just pruned and a new, empty entry is made
                // here.
                if (item == null)
                {
                    item = new CacheItem(reader);
                    caches.Add(item);
                }

                return item.Cache;
            }
        }

        private class CacheItem
        {
            public CacheItem(IndexReader reader)
            {
                // Held weakly so the cache does not keep closed readers alive.
                Reader = new WeakReference<IndexReader>(reader);
                Cache = new LuceneFieldIndexCache();
            }

            public WeakReference<IndexReader> Reader { get; private set; }

            public LuceneFieldIndexCache Cache { get; private set; }
        }
    }
}
