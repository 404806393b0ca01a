/*
 * A field index for fields with many terms that maps each document to the lookup slots of all its
 * terms. order[doc] holds the slot of one term, or 0 for no value. When a document has more terms,
 * the others sit in overflow slots past MaxDoc, chained through next and ended by a 0. CountValues
 * and the iterator both walk a document's chain, and the iterator's func and forAll decide whether
 * any one slot or every slot must pass.
 */
using System;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Util;

namespace Oblanor.Storage.Index.Provider
{
    internal sealed class LuceneFieldIndex_LinkedList : LuceneFieldIndex, IFieldIndex
    {
        private readonly int[] order;
        private readonly int[] next;
        private readonly int maxDocs;

        private LuceneFieldIndex_LinkedList(
            int[] order,
            int[] next,
            int maxDocs,
            string[] lookup)
            : base(lookup)
        {
            this.order = order;
            this.next = next;
            this.maxDocs = maxDocs;
        }

        public static IFieldIndex CreateFieldIndex(IndexReader reader, string fieldName)
        {
            fieldName = StringHelper.Intern(fieldName);

            int[] order = new int[reader.MaxDoc];
            int[] next = null;

            string[] lookup = new string[64];
            int index = 1;
            int emptySlot = 0;

            using (TermDocs term_docs = reader.TermDocs())
            using (TermEnum enumerator = reader.Terms(new Term(fieldName)))
            {
                do
                {
                    Term term = enumerator.Term;
                    if (term == null)
                        break;

                    if (term.Field != fieldName)
                        break;

                    // Lookup starts at 64 slots and doubles when full, and slot 0 stays null for
                    // documents without a value.
                    if (index >= lookup.Length)
                        Array.Resize(ref lookup, lookup.Length * 2);
                    lookup[index] = term.Text;

                    term_docs.Seek(enumerator);
                    while (term_docs.Next())
                    {
                        int doc = term_docs.Doc;
                        // This is a document met a second time. Its current head is copied to a
                        // fresh overflow slot linked in front of the old chain, and then the head
                        // takes the new term. Example for doc 3 with slots 1, 2 and 5 and MaxDoc
                        // M: order[3] ends at 5, next[3] is M+1 holding 2, next[M+1] is M holding
                        // 1, and next[M] is 0.
                        if (order[doc] != 0)
                        {
                            if (next == null)
                            {
                                // On the first overflow, both arrays become twice MaxDoc long and
                                // free slots start at MaxDoc. Any link into them is therefore
                                // positive, so 0 can end a chain.
                                emptySlot = order.Length;
                                next = new int[reader.MaxDoc * 2];
                                Array.Resize(ref order, next.Length);
                            }
                            // When the overflow area is full, both arrays grow by another MaxDoc.
                            if (emptySlot == order.Length)
                            {
                                int newLength = order.Length + reader.MaxDoc;
                                Array.Resize(ref order, newLength);
                                Array.Resize(ref next, newLength);
                            }

                            order[emptySlot] = order[doc];
                            next[emptySlot] = next[doc];
                            next[doc] = emptySlot;
                            emptySlot++;
                        }

                        order[doc] = index;
                    }
                    index++;
                }
                while (enumerator.Next());

            }

            // Trims lookup to the slots in use, because its length sets the size of the counts
            // array and the range searched by BinarySearchLookup.
            if (index == 1)
                lookup = new string[1];
            // shrink array to save memory
            else if (index < lookup.Length)
                Array.Resize(ref lookup, index);

            return new LuceneFieldIndex_LinkedList(order, next, reader.MaxDoc, lookup);
        }

        /// <summary>
        /// Adds one to the slot of every term of each non-deleted document, following the chain
        /// when next exists. counts[0] gets the documents with no value.
        /// </summary>
        public int[] CountValues(IndexReader reader, int[] documents)
        {
            string[] lookup = Lookup;
            int[] order = this.order;
            int[] next = this.next;
            int[] counts = new int[lookup.Length];

            for (int ii = documents.Length - 1; ii >= 0; ii--)
            {
                int docNr = documents[ii];
                if (reader.IsDeleted(docNr))
                    continue;

                int index = order[docNr];
                counts[index]++;

                if (next != null)
                {
                    docNr = next[docNr];
                    while (docNr > 0)
                    {
                        index = order[docNr];
                        counts[index]++;
                        docNr = next[docNr];
                    }
                }
            }

            return counts;
        }        

        public DocIdSetIterator CreateDocIdSetIterator(IndexReader reader, bool equals, string value)
        {
            int index = BinarySearchLookup(value);
            // With equals true, a document matches if any of its slots equals index. With equals
            // false, forAll makes it match only if none does. An unknown value gives a negative
            // index that no slot equals, and null gives 0, the no-value slot.
            Func<int, bool> func = (idx) => equals == (idx == index);
            return new FunctionDocIdSetIterator(order, next, maxDocs, !equals, func);
        }

        public DocIdSetIterator CreateDocIdSetIterator(IndexReader reader, bool isIn, System.Collections.Generic.IList<string> values)
        {
            // Marks the slots of the listed values, with null as slot 0, while unknown values mark
            // nothing. An empty or all-unknown list therefore matches no document with isIn true
            // and every document with isIn false.
            System.Collections.BitArray indexes = new System.Collections.BitArray(Lookup.Length);
            foreach (string value in values)
            {
                int index = BinarySearchLookup(value);
                if (index >= 0)
                    indexes.Set(index, true);
            }

            Func<int, bool> func = (idx) => isIn == indexes.Get(idx);
            return new FunctionDocIdSetIterator(order, next, maxDocs, !isIn, func);
        }

        private class FunctionDocIdSetIterator : DocIdSetIterator
        {
            private readonly int[] order;
            private readonly int[] next;
            private readonly int maxDoc;
            private readonly bool forAll;
            private readonly Func<int, bool> func;
            private int current = -1;

            public FunctionDocIdSetIterator(int[] order, int[] next, int maxDoc, bool forAll, Func<int, bool> func)
            {
                this.order = order;
                this.next = next;
                this.maxDoc = maxDoc;
                this.forAll = forAll;
                this.func = func;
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

            private int NextDoc(int target)
            {
                while (target >= 0 && target < maxDoc)
                {
                    int index = order[target];
                    bool matched = func(index);

                    if (next != null)
                    {
                        int i = next[target];
                        // Walks the chain only while the outcome is still open. With forAll false
                        // it stops at the first passing slot, and with forAll true at the first
                        // failing one.
                        while (i > 0 && forAll == matched)
                        {
                            index = order[i];
                            matched = func(index);
                            i = next[i];
                        }
                    }

                    if (matched)
                        return target;

                    target++;
                }

                return DocIdSetIterator.NO_MORE_DOCS;
            }
        }
    }
}
