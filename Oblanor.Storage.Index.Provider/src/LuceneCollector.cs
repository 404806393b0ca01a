/*
 * Collectors that gather the document numbers of a Lucene search, either with their scores for
 * ranking or plain in arrival order. Lucene calls SetNextReader before each segment and SetScorer
 * before scoring, then Collect once per hit. The base class turns the segment-relative number into
 * an index-wide one and hands it to CollectInternal. GetDocuments is read after the search and
 * returns the final list.
 */
using System;
using System.Collections.Generic;
using Lucene.Net.Index;
using Lucene.Net.Search;

namespace Oblanor.Storage.Index.Provider
{
    //
    // Note:
    //
    // Don't use PriorityQueue<T>. It's an heap, and getting the first X entries isn't as easy as one
    // might think about: it's not as simple as getting the first X from the underlying array (which
    // in fact isn't sorted).
    //
    // See (http://blogs.msdn.com/b/ericlippert/archive/2010/01/29/in-search-of-an-optimal-dequeue.aspx)
    // for a description on how dequeuing works for a heap.
    //

    internal abstract class LuceneCollector : Collector
    {
        private Scorer scorer;
        private IndexReader reader;
        private int docBase;

        protected Scorer Scorer
        {
            get
            {
                return scorer;
            }
        }

        public sealed override bool AcceptsDocsOutOfOrder
        {
            get
            {
                return true;
            }
        }

        public sealed override void Collect(int doc)
        {
            // Lucene passes numbers relative to the current segment. Adding the docBase from
            // SetNextReader gives the number in the whole index, which is what GetDocuments
            // returns.
            doc = doc + docBase;
            CollectInternal(doc);
        }

        public sealed override void SetNextReader(IndexReader reader, int docBase)
        {
            this.reader = reader;
            this.docBase = docBase;
        }

        /// <summary>
        /// Kept so the sorted subclass can read the score of the document being collected.
        /// </summary>
        public sealed override void SetScorer(Scorer scorer)
        {
            this.scorer = scorer;
        }

        /// <summary>
        /// max caps the length of the result, and zero or less means no cap.
        /// </summary>
        public static LuceneCollector Create(bool sorted, int max)
        {
            if (sorted)
                return new LuceneCollectorSorted(max);
            return new LuceneCollectorUnsorted(max);
        }

        public abstract int Count { get; }

        public abstract void CollectInternal(int doc);

        public abstract int[] GetDocuments();
    }

    internal sealed class LuceneCollectorSorted : LuceneCollector
    {
        private readonly int max;
        private readonly List<int> documents = new List<int>();
        private readonly List<float> scores = new List<float>();

        public LuceneCollectorSorted(int max)
        {
            this.max = max;
        }

        /// <summary>
        /// Counts every collected hit, even beyond max, since the cap is applied only in
        /// GetDocuments.
        /// </summary>
        public override int Count
        {
            get 
            {
                return documents.Count;
            }
        }

        public override void CollectInternal(int doc)
        {
            documents.Add(doc);
            // The scorer is positioned on the current hit only during Collect, so its score must
            // be read here.
            scores.Add(Scorer.Score());
        }

        public override int[] GetDocuments()
        {
            int[] result = documents.ToArray();
            float[] array = scores.ToArray();

            // Sorts the scores ascending and moves each document along with its score. Example:
            // docs 10, 11, 12 with scores 0.2, 0.9, 0.5 and max 2 become 10, 12, 11. The last two,
            // 12 and 11, are kept and then reversed to 11, 12, highest score first.
            Array.Sort(array, result);
            if (max > 0 && max < result.Length)
            {
                int[] resultNew = new int[max];
                Array.Copy(result, result.Length - max, resultNew, 0, max);
                result = resultNew;
            }

            Array.Reverse(result);

            return result;
        }
    }

    internal sealed class LuceneCollectorUnsorted : LuceneCollector
    {
        private readonly int max;
        private readonly List<int> documents = new List<int>();
        
        public LuceneCollectorUnsorted(int max)
        {
            this.max = max;
        }

        public int Max
        {
            get
            {
                return max;
            }
        }

        public override void CollectInternal(int doc)
        {
            // Hits after the first max are dropped, and since documents may arrive out of order,
            // which ones survive depends on arrival order.
            if (max <= 0 || documents.Count < max)
                documents.Add(doc);
        }

        public override int Count
        {
            get
            {
                return this.documents.Count;
            }
        }

        public override int[] GetDocuments()
        {
            return documents.ToArray();
        }
    }
}
