using System.Collections.Generic;
using Lucene.Net.Index;
using Lucene.Net.Search;

namespace Oblanor.Storage.Index.Provider
{
    /// <summary>
    /// A Lucene filter that keeps documents whose value in one field is among a list of strings, or
    /// with isIn false is not among them. For each reader it hands out a ContainsDocIdSet that
    /// defers the work until Iterator is called. At that point it fetches the reader's field index
    /// from LuceneFieldIndexCache and lets the index build the matching iterator.
    /// </summary>
    internal class LuceneContainsFilter : Filter
    {
        private readonly string field;
        private readonly bool isIn;
        private readonly IList<string> values;

        public LuceneContainsFilter(string field, bool isIn, IList<string> values)
        {
            this.field = field;
            this.isIn = isIn;            
            this.values = values;
        }

        public override DocIdSet GetDocIdSet(IndexReader reader)
        {
            return new ContainsDocIdSet(reader, field, isIn, values);
        }

        private class ContainsDocIdSet : DocIdSet
        {
            private readonly IndexReader reader;
            private readonly string field;
            private readonly bool isIn;
            private readonly IList<string> values;

            public ContainsDocIdSet(IndexReader reader, string field, bool isIn, IList<string> values)
            {
                this.reader = reader;                
                this.field = field;
                // The list is kept by reference and read only when an iterator is built, so
                // changes made to it before then take effect.
                this.values = values;
                this.isIn = isIn;
            }

            public override DocIdSetIterator Iterator()
            {
                var fieldIndex = LuceneFieldIndexCache.GetIndex(reader, field);
                return fieldIndex.CreateDocIdSetIterator(reader, isIn, values);
            }
        } 
    }
}
