/*
 * A field index for fields with fewer than 32 distinct terms that stores, for each document, a bit
 * mask of the terms it holds. CreateFieldIndex walks the field's terms once, giving term i lookup
 * slot i+1 and bit i, with slot 0 standing for documents that have no value. CountValues turns the
 * masks of a result set into per-slot counts. The two CreateDocIdSetIterator overloads turn one
 * value or a list into a mask that BitsDocIdSetIterator tests against each document.
 */
using System;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Util;

namespace Oblanor.Storage.Index.Provider
{
    internal sealed class LuceneFieldIndex_BitSet : LuceneFieldIndex, IFieldIndex
    {
        private const int HIGH_BIT = unchecked((int)0x80000000);
        private readonly IDocumentBitSet bitSet;

        private LuceneFieldIndex_BitSet(IDocumentBitSet bitSet, string[] lookup)
            : base(lookup)
        {
            this.bitSet = bitSet;
        }

        /// <summary>
        /// Picks the narrowest width with room for one bit per term. It rejects 32 or more terms,
        /// which is why LuceneFieldIndex.Create sends those fields to the linked-list index.
        /// </summary>
        private static IDocumentBitSet CreateBitSet(int maxDocs, int termCount)
        {
            if (termCount < 8)
                return new DocumentBitSetByte(maxDocs);
            if (termCount < 16)
                return new DocumentBitSetShort(maxDocs);
            if (termCount < 32)
                return new DocumentBitSetInt(maxDocs);
            throw new ArgumentException(string.Format("{0} must not contain >= 32 bits", "IDocumentBitSet"));
        }

        public static IFieldIndex CreateFieldIndex(IndexReader reader, string fieldName, int termCount)
        {
            fieldName = StringHelper.Intern(fieldName);
            string[] lookup = new string[termCount + 1];

            IDocumentBitSet bitSet = CreateBitSet(reader.MaxDoc, termCount);

            int index = 0;
            using (TermDocs term_docs = reader.TermDocs())
            using (TermEnum enumerator = reader.Terms(new Term(fieldName)))
            {
                // Terms starts at the first term of this field. The loop stops at the end of the
                // terms or at the first term of another field.
                do
                {
                    Term term = enumerator.Term;
                    if (term == null)
                        break;
                    if (term.Field != fieldName)
                        break;

                    // Slot 0 stays null for documents without a value, so term index i lives in
                    // slot i+1.
                    lookup[index + 1] = term.Text;
                    term_docs.Seek(enumerator);
                    // Each document holding this term gets bit index set, and documents with
                    // several terms keep several bits.
                    while (term_docs.Next())
                        bitSet.SetBit(term_docs.Doc, index);
                    index++;
                }
                while (enumerator.Next());
            }

            return new LuceneFieldIndex_BitSet(bitSet, lookup);
        }

        /// <summary>
        /// Counts how many of the given documents hold each term, skipping deleted ones, with
        /// counts[0] taking those with no bits. Example: a mask of 5 (binary 101) adds one to
        /// counts[1] and one to counts[3].
        /// </summary>
        public int[] CountValues(IndexReader reader, int[] documents)
        {
            string[] lookup = Lookup;

            var bits = this.bitSet;
            int[] counts = new int[lookup.Length];

            for (int ii = documents.Length - 1; ii >= 0; ii--)
            {
                int docNr = documents[ii];
                if (reader.IsDeleted(docNr))
                    continue;

                int b = bits.GetBits(docNr);
                if (b == 0)
                {
                    counts[0]++;
                }
                else
                {
                    int index = 1;
                    while (b > 0)
                    {
                        if ((b & 1) != 0)
                        {
                            counts[index]++;
                        }
                        b >>= 1;
                        index++;
                    }
                }
            }

            return counts;
        }

        public DocIdSetIterator CreateDocIdSetIterator(IndexReader reader, bool equals, string value)
        {
            int index = BinarySearchLookup(value);
            int lookup = 0;
            // BinarySearchLookup gives a slot for a known value, which selects its bit. An unknown
            // value sets only the high bit, which no stored mask has, so lookup is non-zero yet
            // matches nothing. Null leaves lookup at 0, which the iterator reads as matching
            // documents without a value.
            if (index > 0)
                lookup |= 1 << (index - 1);
            else if (index < 0)
                lookup |= HIGH_BIT;

            return new BitsDocIdSetIterator(bitSet, equals, lookup, false);
        }

        public DocIdSetIterator CreateDocIdSetIterator(IndexReader reader, bool isIn, System.Collections.Generic.IList<string> values)
        {
            int lookup = 0;
            bool hasNull = false;
            for (int ii = 0; ii < values.Count; ii++)
            {
                int index = BinarySearchLookup(values[ii]);
                if (index > 0)
                    lookup |= 1 << (index - 1);
                else if (index < 0)
                    lookup |= HIGH_BIT;
                else
                    hasNull = true;
            }

            // An empty list matches no document; null in the list also matches documents without
            // a value.
            if (lookup == 0 && !hasNull)
                lookup = HIGH_BIT;

            // hasNull becomes orEmpty. With values "a" and null, and "a" in slot 2, lookup is
            // binary 10, so documents with bit 1 set or with no bits match. A list holding only
            // null leaves lookup at 0 and takes the no-value case.
            return new BitsDocIdSetIterator(bitSet, isIn, lookup, hasNull);
        }

        private class BitsDocIdSetIterator : DocIdSetIterator
        {
            private readonly IDocumentBitSet bitSet;
            private readonly int maxDoc;
            private readonly bool equals;
            private readonly int lookup;
            private readonly bool orEmpty;
            private int current = -1;

            public BitsDocIdSetIterator(IDocumentBitSet bitSet, bool equals, int lookup, bool orEmpty)
            {
                this.bitSet = bitSet;
                this.maxDoc = bitSet.MaxDocs;
                this.equals = equals;
                this.lookup = lookup;
                this.orEmpty = orEmpty;
            }

            public override int Advance(int target)
            {
                this.current = NextDoc(target);
                return this.current;
            }

            public override int DocID()
            {
                return this.current;
            }

            public override int NextDoc()
            {
                this.current = NextDoc(this.current + 1);
                return this.current;
            }

            /// <summary>
            /// Scans linearly from target. With equals false the test is inverted, so the documents
            /// that would not match are the ones returned.
            /// </summary>
            private int NextDoc(int target)
            {
                // The target >= 0 test ends the scan once current is NO_MORE_DOCS, because
                // int.MaxValue + 1 wraps to a negative number in unchecked arithmetic.
                while (target >= 0 && target < maxDoc)
                {
                    int bits = bitSet.GetBits(target);
                    if (this.lookup == 0)
                    {
                        if ((bits == 0) == this.equals)
                            return target;
                    }
                    else if (((bits & this.lookup) > 0 || (this.orEmpty && bits == 0)) == this.equals)
                        return target;

                    target++;
                }

                return DocIdSetIterator.NO_MORE_DOCS;
            }
        }
    }
}
