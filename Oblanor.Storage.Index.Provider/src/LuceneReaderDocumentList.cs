/*
 * A read-only list over a fixed array of document numbers that loads nothing up front. Each index
 * access builds a new LuceneReaderDocument from one number and this list, which acts as the
 * IDocumentProvider whose GetDocument reads the stored document through the shared reader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lucene.Net.Documents;
using Oblanor.Storage.Index.Api;

namespace Oblanor.Storage.Index.Provider
{
    internal class LuceneReaderDocumentList : IReadOnlyList<ILuceneReaderDocument>, IDocumentProvider
    {
        private readonly LuceneIndexReader reader;
        private readonly int[] documents;
        private readonly LuceneFieldSelector fieldSelector;

        internal LuceneReaderDocumentList(LuceneIndexReader reader, int[] documents, IEnumerable<string> preloadedFields)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            if (documents == null)
                throw new ArgumentNullException("documents");

            this.reader = reader;
            this.documents = documents;
            // Without preloaded fields the selector stays null and is passed to Document as such.
            // With them, only the named fields are loaded.
            if (preloadedFields != null)
                this.fieldSelector = new LuceneFieldSelector(preloadedFields);
            else
                this.fieldSelector = null;
        }

        public Document GetDocument(int id)
        {
            return this.reader.IndexReader.Document(id, this.fieldSelector);
        }

        #region IReadOnlyList<ILuceneReaderDocument> Members

        private ILuceneReaderDocument Get(int index)
        {
            // Each call creates a new object, so two reads of one index give distinct instances.
            // An index outside 0..Count-1 throws IndexOutOfRangeException from the array.
            return new LuceneReaderDocument(this, documents[index]);
        }

        public ILuceneReaderDocument this[int index]
        {
            get { return this.Get(index); }
        }

        #endregion

        #region IReadOnlyCollection<ILuceneReaderDocument> Members

        public int Count
        {
            get { return this.documents.Length; }
        }

        #endregion

        #region IEnumerable<ILuceneReaderDocument> Members

        public IEnumerator<ILuceneReaderDocument> GetEnumerator()
        {
            for (int index = 0; index < this.documents.Length; index++)
                yield return this.Get(index);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
