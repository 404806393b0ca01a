// Stand-in for Lucene.Net 3.0.3 Lucene.Net.Search (IndexSearcher, Collector, Scorer, Filter, DocIdSet,
// DocIdSetIterator): the 3.0 shapes that Oblanor.Storage.Index.Provider calls and derives from, with
// adapters that hand them to the Lucene.Net 4.8 searcher.
extern alias L48;
using System;
using Lucene.Net.Index;
using L48Index = L48::Lucene.Net.Index;
using L48Search = L48::Lucene.Net.Search;
using L48Util = L48::Lucene.Net.Util;

namespace Lucene.Net.Search
{
    /// <summary>Searches a reader segment by segment, as 3.0 did.</summary>
    public class IndexSearcher : IDisposable
    {
        private readonly L48Search.IndexSearcher inner;

        public IndexSearcher(IndexReader r)
        {
            inner = new L48Search.IndexSearcher(r.Inner);
        }

        public virtual void Search(Query query, Collector results)
        {
            inner.Search(query.Inner, new CollectorAdapter(results));
        }

        /// <summary>Like 3.0, leaves the reader open.</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>Receives the hits of a search, segment by segment, with segment-relative doc ids.</summary>
    public abstract class Collector
    {
        public abstract void SetScorer(Scorer scorer);

        public abstract void Collect(int doc);

        public abstract void SetNextReader(IndexReader reader, int docBase);

        public abstract bool AcceptsDocsOutOfOrder { get; }
    }

    /// <summary>Gives the score of the current hit.</summary>
    public class Scorer
    {
        private readonly L48Search.Scorer inner;

        internal Scorer(L48Search.Scorer inner)
        {
            this.inner = inner;
        }

        public float Score()
        {
            return inner.GetScore();
        }
    }

    /// <summary>Selects documents of one segment reader.</summary>
    public abstract class Filter
    {
        public abstract DocIdSet GetDocIdSet(IndexReader reader);
    }

    /// <summary>A set of segment-relative doc ids.</summary>
    public abstract class DocIdSet
    {
        public abstract DocIdSetIterator Iterator();
    }

    /// <summary>Iterates doc ids in increasing order; DocID is -1 before the first NextDoc.</summary>
    public abstract class DocIdSetIterator
    {
        public static readonly int NO_MORE_DOCS = int.MaxValue;

        public abstract int DocID();

        public abstract int NextDoc();

        public abstract int Advance(int target);
    }

    internal sealed class CollectorAdapter : L48Search.ICollector
    {
        private readonly Collector collector;

        internal CollectorAdapter(Collector collector)
        {
            this.collector = collector;
        }

        public bool AcceptsDocsOutOfOrder
        {
            get { return collector.AcceptsDocsOutOfOrder; }
        }

        public void Collect(int doc)
        {
            collector.Collect(doc);
        }

        public void SetNextReader(L48Index.AtomicReaderContext context)
        {
            collector.SetNextReader(IndexReader.Wrap(context.AtomicReader), context.DocBase);
        }

        public void SetScorer(L48Search.Scorer scorer)
        {
            collector.SetScorer(new Scorer(scorer));
        }
    }

    /// <summary>Hands each segment to the 3.0 filter and drops deleted documents from its set.</summary>
    internal sealed class FilterAdapter : L48Search.Filter
    {
        private readonly Filter filter;

        internal FilterAdapter(Filter filter)
        {
            this.filter = filter;
        }

        public override L48Search.DocIdSet GetDocIdSet(L48Index.AtomicReaderContext context, L48Util.IBits acceptDocs)
        {
            var reader = context.AtomicReader;
            var set = filter.GetDocIdSet(IndexReader.Wrap(reader));
            return set == null ? null : L48Search.BitsFilteredDocIdSet.Wrap(new DocIdSetAdapter(set, reader.MaxDoc), acceptDocs);
        }

        private sealed class DocIdSetAdapter : L48Search.DocIdSet
        {
            private readonly DocIdSet set;
            private readonly int maxDoc;

            internal DocIdSetAdapter(DocIdSet set, int maxDoc)
            {
                this.set = set;
                this.maxDoc = maxDoc;
            }

            public override L48Search.DocIdSetIterator GetIterator()
            {
                var iterator = set.Iterator();
                return iterator == null ? null : new IteratorAdapter(iterator, maxDoc);
            }
        }

        private sealed class IteratorAdapter : L48Search.DocIdSetIterator
        {
            private readonly DocIdSetIterator iterator;
            private readonly int maxDoc;

            internal IteratorAdapter(DocIdSetIterator iterator, int maxDoc)
            {
                this.iterator = iterator;
                this.maxDoc = maxDoc;
            }

            public override int DocID
            {
                get { return iterator.DocID(); }
            }

            public override int NextDoc()
            {
                return iterator.NextDoc();
            }

            public override int Advance(int target)
            {
                return iterator.Advance(target);
            }

            public override long GetCost()
            {
                return maxDoc;
            }
        }
    }
}
