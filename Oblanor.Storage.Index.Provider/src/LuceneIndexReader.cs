/*
 * Wraps one read-only Lucene IndexReader snapshot with its searcher and analyzer, and answers
 * document, occurrence and count queries against it. Queries with a clause go through
 * LuceneQueryBuilder and a collector, while a null clause means all documents. A reference counter
 * that starts at one controls lifetime: the searcher, reader and analyzer are disposed when it
 * drops to zero. Field-index lookups are counted in the owning LuceneIndex so that a freshly
 * created reader can warm the fields used most.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Analysis;
using Oblanor.Storage.Index.Api;

namespace Oblanor.Storage.Index.Provider
{
   internal class LuceneIndexReader
   {
      /// <summary>
      /// Upper bound on how many field indexes a new reader warms, taken in descending order of
      /// access count.
      /// </summary>
      private const int MAX_PRELOADED = 24;

      private readonly DateTime created;

      private readonly LuceneIndex index;
      private readonly IndexReader reader;
      private readonly IndexSearcher searcher;
      private readonly Analyzer analyzer;
      private readonly LuceneQueryBuilder querybuilder;
      private int referenceCounter;

      private LuceneIndexReader(LuceneIndex index)
      {
         this.created = DateTime.UtcNow;
         this.index = index;
         // Opened read-only, so this snapshot never sees later commits; LuceneIndex checks
         // IsCurrent to decide when to replace it.
         reader = IndexReader.Open(index.Directory, true);
         searcher = new IndexSearcher(reader);
         analyzer = index.CreateAnalyzer();
         querybuilder = new LuceneQueryBuilder(this);
         referenceCounter = 1;
      }

      /// <summary>
      /// True once the counter has dropped to zero or below, which is when the Lucene objects are
      /// closed.
      /// </summary>
      public bool IsDisposed()
      {
         return referenceCounter <= 0;
      }

      public DateTime Created
      {
         get { return created; }
      }

      public static LuceneIndexReader Create(LuceneIndex index, bool preload)
      {
         var result = new LuceneIndexReader(index);
         if (preload)
         {
            result.PreloadStringIndex();
         }
         else
         {
            // The task is started and not awaited, so Create returns immediately and warming runs
            // alongside the first queries.
            new Task(result.PreloadStringIndex).Start();
         }
         return result;
      }

      private void PreloadStringIndex()
      {
         var fieldNames = this.Index.StringIndexAccessStatistics
            .OrderByDescending(i => i.Value).Select(j => j.Key).ToArray();
         for (int i = 0; i < fieldNames.Length && i < MAX_PRELOADED; i++)
         {
            var fieldName = fieldNames[i];
            GetStringIndex(fieldName);
         }
      }

      public LuceneIndex Index
      {
         get { return index; }
      }

      public void IncrementReferences()
      {
         Interlocked.Increment(ref referenceCounter);
      }

      public void DecrementReferences()
      {
         // Only the call that brings the counter exactly to zero closes the resources, so they are
         // disposed once.
         if (Interlocked.Decrement(ref referenceCounter) == 0)
         {
            // Close searcher
            searcher.Dispose();

            // Close reader
            reader.Dispose();

            // Close analyzer
            analyzer.Dispose();
         }
      }

      internal IndexReader IndexReader
      {
         get { return reader; }
      }

      internal Analyzer Analyzer
      {
         get { return analyzer; }
      }

      internal IFieldIndex GetStringIndex(string field)
      {
         var accessStatistics = this.Index.StringIndexAccessStatistics;
         // Counts this lookup per field. If the count wraps past int.MaxValue to a negative
         // number, the whole table is cleared and counting starts again.
         var count = accessStatistics.AddOrUpdate(field, 1, (key, c) => c + 1);
         if (count < 0)
         {
            accessStatistics.Clear();
         }
         return LuceneFieldIndexCache.GetIndex(reader, field);
      }

      /// <summary>
      /// A maxCount of zero or less means no limit. Without a clause, the reader's term docs for a
      /// null term list every non-deleted document in id order. With a clause, the collector
      /// decides the order (by score when scoreOrder is set) and the truncation.
      /// </summary>
      private int[] QueryDocumentsInternal(
         QueryClause clause, bool scoreOrder, int maxCount)
      {
         int[] docIds = null;
         if (clause == null)
         {
            var docs = new List<int>();
            using (TermDocs termDocs = reader.TermDocs((Term)null))
            {
               while ((maxCount <= 0 || docs.Count < maxCount) && termDocs.Next())
               {
                  docs.Add(termDocs.Doc);
               }
            }

            docIds = docs.ToArray();
         }
         else
         {
            var query = querybuilder.Create(clause);
            var collector = LuceneCollector.Create(scoreOrder, maxCount);
            searcher.Search(query, collector);
            docIds = collector.GetDocuments();
         }
         return docIds;
      }

      public IReadOnlyList<ILuceneReaderDocument> QueryDocuments(QueryClause clause,
         IEnumerable<string> preloadedFields = null,
         bool scoreOrder = false, int maxCount = 0)
      {
         var docIds = QueryDocumentsInternal(clause, scoreOrder, maxCount);
         return new LuceneReaderDocumentList(this, docIds, preloadedFields);
      }

      public async Task<IReadOnlyList<ILuceneReaderDocument>> QueryDocumentsAsync(QueryClause clause,
         IEnumerable<string> preloadedFields = null,
         bool scoreOrder = false, int maxCount = 0)
      {
         var task = Task.Run(() => QueryDocuments(clause, preloadedFields, scoreOrder, maxCount));
         return await task;
      }

      public ILuceneOccurrences[] QueryOccurrences(QueryClause clause, string[] fields)
      {
         if (fields == null) throw new ArgumentNullException("fields");

         // Matches are neither limited in number nor ordered by score here; each field's
         // occurrences are built from the same id array.
         var docIds = QueryDocumentsInternal(clause, false, 0);

         var result = new ILuceneOccurrences[fields.Length];
         for (int i = 0; i < result.Length; i++)
         {
            result[i] = new LuceneOccurrences(this, fields[i], docIds);
         }
         return result;
      }

      public async Task<ILuceneOccurrences[]> QueryOccurrencesAsync(QueryClause clause, string[] fields)
      {
         var task = Task.Run(() => QueryOccurrences(clause, fields));
         return await task;
      }

      public int QueryCount(QueryClause clause)
      {
         if (clause == null)
         {
            // NumDocs excludes deleted documents, which matches what a null clause returns from
            // QueryDocuments.
            return reader.NumDocs();
         }

         var query = querybuilder.Create(clause);
         var collector = new LuceneCounter();
         searcher.Search(query, collector);
         return collector.Count;
      }

      public async Task<int> QueryCountAsync(QueryClause clause)
      {
         var task = Task.Run(() => QueryCount(clause));
         return await task;
      }

      internal bool IsCurrent()
      {
         return reader.IsCurrent();
      }
   }
}
