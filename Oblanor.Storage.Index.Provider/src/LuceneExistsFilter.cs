/*
 * Builds a Lucene filter whose matching documents come from a per-field index fetched from
 * LuceneFieldIndexCache. The filter only keeps the field, the equals flag and the value.
 * GetDocIdSet wraps them together with the reader it is given. The cache lookup and the iterator
 * are not made until Lucene asks the set for its iterator.
 */
using System;
using Lucene.Net.Util;
using Lucene.Net.Index;
using Lucene.Net.Search;

namespace Oblanor.Storage.Index.Provider
{
   internal class LuceneExistsFilter : Filter
   {
      private readonly string field;
      private readonly bool equals;
      private readonly string value;

      public LuceneExistsFilter(string field, bool equals, string value)
      {
         this.field = field;
         this.equals = equals;
         this.value = value;
      }

      public override DocIdSet GetDocIdSet(IndexReader reader)
      {
         // A new set is created for every reader passed in, so each reader gets its own cache
         // lookup.
         return new ExistsDocIdSet(reader, field, equals, value);
      }

      private class ExistsDocIdSet : DocIdSet
      {
         private readonly IndexReader reader;
         private readonly string field;
         private readonly bool equals;
         private readonly string value;

         public ExistsDocIdSet(IndexReader reader, string field, bool equals, string value)
         {
            this.reader = reader;
            this.field = field;
            this.equals = equals;
            this.value = value;
         }

         public override DocIdSetIterator Iterator()
         {
            var index = LuceneFieldIndexCache.GetIndex(reader, field);
            return index.CreateDocIdSetIterator(reader, equals, value);
         }
      }
   }
}
