/*
 * Base of the two field indexes and the factory that chooses between them. Create counts a field's
 * terms, stopping at 32, and builds the bit-set index below that count and the linked-list index
 * otherwise. For example, 5 terms give a byte mask per document, while 40 stop the count at 32 and
 * give the linked list. Both indexes share the lookup array and its search.
 */
using System;
using System.Diagnostics;
using Lucene.Net.Index;
using Lucene.Net.Util;

namespace Oblanor.Storage.Index.Provider
{
    internal abstract class LuceneFieldIndex
    {
        private readonly string[] lookup;

        protected LuceneFieldIndex(string[] lookup)
        {
            this.lookup = lookup;
        }

        public string[] Lookup
        {
            get
            {
                return this.lookup;
            }
        }

        /// <summary>
        /// Returns 0 for null, the slot of a found key, or a negative number for a missing one.
        /// Slot 0 is left out of the ordinal search, so lookup must be sorted from slot 1 on.
        /// </summary>
        protected int BinarySearchLookup(string key)
        {
            if (key == null)
                return 0;

            var lookup = Lookup;
            return Array.BinarySearch(lookup, 1, lookup.Length - 1, key, StringComparer.Ordinal);
        }

        private static int GetTermCount(
            IndexReader reader, string fieldName,
            int limit)
        {
            Stopwatch sw = Stopwatch.StartNew();
            int termCount = 0;

            using (TermEnum enumerator = reader.Terms(new Term(fieldName)))
            {
                do
                {
                    Term term = enumerator.Term;
                    if (termCount >= limit || term == null)
                        break;

                    if (term.Field != fieldName)
                        break;

                    termCount++;
                }
                while (enumerator.Next());

            }

            sw.Stop();
            // Prints the count and the elapsed time to the console on every call.
            Console.WriteLine("Found {0} term in {1:0.000} ms", termCount, sw.Elapsed.TotalMilliseconds);
            return termCount;
        }

        public static IFieldIndex Create(IndexReader reader, string fieldName)
        {
            fieldName = StringHelper.Intern(fieldName);

            int termCount = GetTermCount(reader, fieldName, 32);
            if (termCount < 32)
                return LuceneFieldIndex_BitSet.CreateFieldIndex(reader, fieldName, termCount);

            return LuceneFieldIndex_LinkedList.CreateFieldIndex(reader, fieldName);
        }
    }
}
