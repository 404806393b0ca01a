/*
 * Counts how often each value of one field occurs in a fixed set of documents, computing the
 * counts only when first asked. EnsureData fetches the field index from the reader and keeps its
 * lookup together with the counts, where slot 0 holds documents without a value. The enumerator
 * then reports every other slot with a positive count.
 */
using System.Collections;
using System.Collections.Generic;
using Oblanor.Storage.Index.Api;

namespace Oblanor.Storage.Index.Provider
{
    internal class LuceneOccurrences : ILuceneOccurrences
    {
        private readonly object lockObject = new object();
        private readonly LuceneIndexReader reader;
        private readonly string fieldName;
        private readonly int[] documents;

        private string[] lookup;
        private int[] counters;

        internal LuceneOccurrences(LuceneIndexReader reader, string fieldName, int[] documents)
        {
            this.reader = reader;
            this.fieldName = fieldName;
            this.documents = documents;
        }

        public string FieldName
        {
            get { return this.fieldName; }
        }

        public int NullOccurrences
        {
            get 
            {
                this.EnsureData();
                return this.counters[0];
            }
        }

        private void EnsureData()
        {
            if (this.counters == null)
            {
                // The outer test skips the lock once the counts exist. The inner test keeps two
                // threads that both saw null from counting twice.
                lock (this.lockObject)
                {
                    if (this.counters == null)
                    {
                        var index = this.reader.GetStringIndex(this.fieldName);
                        this.lookup = index.Lookup;
                        this.counters = index.CountValues(this.reader.IndexReader, this.documents);
                    }
                }
            }
        }

        public IEnumerator<LuceneOccurrence> GetEnumerator()
        {
            // An empty document set yields one entry with a null value and count 0 rather than
            // nothing.
            if (this.documents.Length == 0)
                yield return new LuceneOccurrence(null, 0);
            else
            {
                this.EnsureData();

                // If no document has a value, nothing is reported, and the number of such
                // documents is read through NullOccurrences instead.
                if (this.counters[0] == this.documents.Length)
                    yield break;

                for (int lookupIdx = 1; lookupIdx < counters.Length; lookupIdx++)
                {
                    int count = this.counters[lookupIdx];
                    if (count <= 0)
                        continue;

                    string lookup = this.lookup[lookupIdx];
                    yield return new LuceneOccurrence(lookup, count);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
