using System.Collections.Generic;

namespace Oblanor.Storage.Index.Api
{
   /// <summary>
   /// A condition on documents.
   /// </summary>
   public abstract class QueryClause
   {
      /// <summary>
      /// Weight of the clause in the score.
      /// </summary>
      public float Boost { get; set; } = 1.0f;
   }

   /// <summary>
   /// Compares a field with a value; a null value compares with "no value".
   /// </summary>
   public class QueryCompareClause : QueryClause
   {
      public QueryCompareClause(string field, QueryCompareOperator op, string value)
      {
         Field = field;
         Operator = op;
         Value = value;
      }

      public string Field { get; }

      public QueryCompareOperator Operator { get; }

      public string Value { get; }
   }

   /// <summary>
   /// Like takes * and ? wildcards; Contains matches values holding the given text.
   /// </summary>
   public enum QueryCompareOperator
   {
      Equal,
      Equals = Equal,
      NotEquals,
      Like,
      Greater,
      GreaterEqual,
      Less,
      LessEqual,
      Contains
   }

   /// <summary>
   /// Combines clauses; an empty group matches all documents.
   /// </summary>
   public class QueryGroupClause : QueryClause
   {
      /// <summary>
      /// All clauses must match.
      /// </summary>
      public QueryGroupClause()
         : this(QueryGroupOperator.And)
      {
      }

      public QueryGroupClause(QueryGroupOperator op)
      {
         Operator = op;
      }

      public QueryGroupOperator Operator { get; }

      public IList<QueryClause> Clauses { get; } = new List<QueryClause>();
   }

   /// <summary>
   /// Not takes a single clause and matches the documents it does not match.
   /// </summary>
   public enum QueryGroupOperator
   {
      And,
      Or,
      Not
   }

   /// <summary>
   /// Matches documents whose value is (or, with isNotIn, is not) one of the values; a null
   /// value stands for "no value".
   /// </summary>
   public class QuerySetClause : QueryClause
   {
      public QuerySetClause(string field, IEnumerable<string> values, bool isNotIn = false)
      {
         Field = field;
         Values = values == null ? null : new List<string>(values);
         IsNotIn = isNotIn;
      }

      public string Field { get; }

      public IList<string> Values { get; }

      public bool IsNotIn { get; }
   }

   /// <summary>
   /// A query in Lucene syntax; field is the default field.
   /// </summary>
   public class QueryExpressionClause : QueryClause
   {
      public QueryExpressionClause(string field, string value)
      {
         Field = field;
         Value = value;
      }

      public string Field { get; }

      public string Value { get; }
   }
}
