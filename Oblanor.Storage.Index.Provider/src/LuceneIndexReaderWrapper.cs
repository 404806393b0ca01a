/*
 * Wraps a LuceneIndexReader so that each holder keeps it alive: construction adds a reference and
 * Dispose gives it back. Every query call first checks that the wrapper is still open, then
 * forwards unchanged to the reader.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Lucene.Net.Documents;
using Oblanor.Storage.Index.Api;

namespace Oblanor.Storage.Index.Provider
{
    internal class LuceneIndexReaderWrapper : ILuceneIndexReader
    {
        private LuceneIndexReader reader;

        public LuceneIndexReaderWrapper(LuceneIndexReader reader)
        {
            this.reader = reader;
            // Each wrapper owns exactly one reference, which Dispose releases.
            reader.IncrementReferences();
        }

        private void CheckUnDisposed()
        {
            // Once Dispose has run, every query method throws ObjectDisposedException instead of
            // reaching a reader whose reference was already returned.
            if (reader == null)
                throw new ObjectDisposedException("LuceneIndexReaderWrapper");
        }

        #region ILuceneIndexReader Members

        public int QueryCount(QueryClause clause)
        {
            CheckUnDisposed();
            return reader.QueryCount(clause);
        }

        public async Task<int> QueryCountAsync(QueryClause clause)
        {
            // The check runs before the await, so it covers only the start of the call.
            CheckUnDisposed();
            return await reader.QueryCountAsync(clause);
        }
        
        /// <summary>
        /// preloadedFields, scoreOrder and maxCount are passed on as given, and their defaults of
        /// null, false and 0 leave the choice to the reader.
        /// </summary>
        public IReadOnlyList<ILuceneReaderDocument> QueryDocuments(
            QueryClause clause,
            IEnumerable<string> preloadedFields = null,
            bool scoreOrder = false,
            int maxCount = 0)
        {
            CheckUnDisposed();
            return reader.QueryDocuments(clause, preloadedFields, scoreOrder, maxCount);
        }

        public async Task<IReadOnlyList<ILuceneReaderDocument>> QueryDocumentsAsync(
            QueryClause clause,
            IEnumerable<string> preloadedFields = null,
            bool scoreOrder = false,
            int maxCount = 0)
        {
            CheckUnDisposed();
            return await reader.QueryDocumentsAsync(clause, preloadedFields, scoreOrder, maxCount);
        }

        public ILuceneOccurrences[] QueryOccurrences(
            QueryClause clause,
            string[] fields)
        {
            CheckUnDisposed();
            return reader.QueryOccurrences(clause, fields);
        }

        public async Task<ILuceneOccurrences[]> QueryOccurrencesAsync(
            QueryClause clause,
            string[] fields)
        {
            CheckUnDisposed();
            return await reader.QueryOccurrencesAsync(clause, fields);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Clearing the field before releasing makes a second Dispose do nothing, so the
            // reference is returned only once.
            LuceneIndexReader reader = this.reader;
            this.reader = null;
            if (reader != null)
                reader.DecrementReferences();
        }

        #endregion
    }
}
