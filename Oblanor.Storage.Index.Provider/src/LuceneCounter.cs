/*
 * A Lucene collector that only counts hits: every Collect call adds one, and the reader and scorer
 * are ignored. Since order does not matter, it accepts documents out of order, and Count is read
 * after the search ends.
 */
using System;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;


namespace Oblanor.Storage.Index.Provider
{
    internal sealed class LuceneCounter : Collector
    {
        private int count;

        public sealed override bool AcceptsDocsOutOfOrder
        {
            get 
            { 
                return true;
            }
        }

        public sealed override void Collect(int doc)
        {
            this.count++;
        }

        public override void SetNextReader(IndexReader reader, int docBase)
        {
        }

        public override void SetScorer(Scorer scorer)
        {
        }

        public int Count
        {
            get
            {
                return this.count;
            }
        }
    }
}
