using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Oblanor.Storage.Index.Api
{
   /// <summary>
   /// Queries one snapshot of an index. A null clause stands for all documents.
   /// </summary>
   public interface ILuceneIndexReader : IDisposable
   {
      int QueryCount(QueryClause clause);

      Task<int> QueryCountAsync(QueryClause clause);

      /// <summary>
      /// The matching documents, loaded when read. preloadedFields limits the fields loaded,
      /// scoreOrder puts the best hits first, and maxCount 0 or less means no limit.
      /// </summary>
      IReadOnlyList<ILuceneReaderDocument> QueryDocuments(QueryClause clause,
         IEnumerable<string> preloadedFields = null, bool scoreOrder = false, int maxCount = 0);

      Task<IReadOnlyList<ILuceneReaderDocument>> QueryDocumentsAsync(QueryClause clause,
         IEnumerable<string> preloadedFields = null, bool scoreOrder = false, int maxCount = 0);

      /// <summary>
      /// For each field, how often each value occurs in the matching documents.
      /// </summary>
      ILuceneOccurrences[] QueryOccurrences(QueryClause clause, string[] fields);

      Task<ILuceneOccurrences[]> QueryOccurrencesAsync(QueryClause clause, string[] fields);
   }

   /// <summary>
   /// Read access to the stored values of a document.
   /// </summary>
   public interface ILuceneReaderDocument
   {
      /// <summary>
      /// The first value of the field, null if it has none.
      /// </summary>
      string GetValue(string fieldName);

      IEnumerable<string> GetValues(string fieldName);

      IEnumerable<string> GetFieldNames();
   }

   /// <summary>
   /// The values of one field in the matching documents, one entry per value.
   /// </summary>
   public interface ILuceneOccurrences : IEnumerable<LuceneOccurrence>
   {
      string FieldName { get; }

      /// <summary>
      /// Number of matching documents without a value.
      /// </summary>
      int NullOccurrences { get; }
   }

   /// <summary>
   /// A value and the number of documents holding it.
   /// </summary>
   public struct LuceneOccurrence
   {
      public LuceneOccurrence(string value, int count)
      {
         Value = value;
         Count = count;
      }

      public string Value { get; }

      public int Count { get; }
   }
}
