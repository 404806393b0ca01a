/*
 * Turns a tree of query clauses into Lucene queries. Create dispatches on the clause's runtime
 * type, recursing through group clauses, and stamps each clause's boost on the query it produced.
 * Compare clauses become term, wildcard or range queries, or constant-score exists filters. Set
 * clauses become constant-score contains filters. Expression clauses go through Lucene's query
 * parser. The one reader passed to the constructor is shared by every call: it supplies the
 * analyzer and is asked for a string index before filters are built.
 */
using System;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Oblanor.Storage.Index.Api;
using Lucene.Net.Util;

namespace Oblanor.Storage.Index.Provider
{
	/// <summary>
	/// Creates Lucene query instances out of query clauses.
	/// </summary>
	internal class LuceneQueryBuilder
	{
		private readonly LuceneIndexReader reader;

		public LuceneQueryBuilder(LuceneIndexReader reader)
		{
			this.reader = reader;
		}

		public Query Create(QueryClause clause)
		{
			if (clause == null)
			{
				throw new ArgumentNullException("clause");
			}

			Query result;

			if (clause is QueryCompareClause)
			{
				result = this.CreateCompare((QueryCompareClause)clause);
			}
			else if (clause is QuerySetClause)
			{
				result = this.CreateSetClause((QuerySetClause)clause);
			}
			else if (clause is QueryGroupClause)
			{
				result = this.CreateGroup((QueryGroupClause)clause);
			}
			else if (clause is QueryExpressionClause)
			{
				result = this.CreateExpression((QueryExpressionClause)clause);
			}
			else
			{
				throw new Exception("Unknown clause type: " + clause.GetType().FullName);
			}

			// Set after the subquery is built, so the outer clause's boost wins. A one-clause
			// group returns its child's query, and that query's own boost is then overwritten by
			// the group's.
			result.Boost = clause.Boost;
			return result;
		}

		private Query CreateGroup(QueryGroupClause clause)
		{
			// A missing or empty group adds no restriction, so it matches every document.
			if (clause.Clauses == null || clause.Clauses.Count == 0)
			{
				return new MatchAllDocsQuery();
			}

			if (clause.Operator == QueryGroupOperator.Not)
			{
				// NOT takes exactly one operand; it becomes all documents except the operand's, since
				// a Boolean query whose only clause is MUST_NOT matches nothing.
				if (clause.Clauses.Count > 1)
				{
					throw new Exception("Query clause error: more than a single clause with NOT");
				}

				var nq = new BooleanQuery();
				nq.Add(new MatchAllDocsQuery(), Occur.MUST);
				nq.Add(this.Create(clause.Clauses[0]), Occur.MUST_NOT);
				return nq;
			}

			if (clause.Clauses.Count == 1)
			{
				return this.Create(clause.Clauses[0]);
			}

			// Any operator other than And reaches here as SHOULD. A BooleanQuery holding only
			// SHOULD clauses matches documents satisfying at least one of them.
			var occur = clause.Operator == QueryGroupOperator.And ? Occur.MUST : Occur.SHOULD;
			var bq = new BooleanQuery();

			foreach (var op in clause.Clauses)
			{
				var q = this.Create(op);
				bq.Add(q, occur);
			}

			return bq;
		}

		private Query CreateSetClause(QuerySetClause clause)
		{
			if (clause.Values == null)
			{
				throw new Exception("Collection must not be empty for operator " + (clause.IsNotIn ? "NOT IN" : "IN"));
			}

			this.reader.GetStringIndex(clause.Field);
			var values = clause.Values;
			return new ConstantScoreQuery(new LuceneContainsFilter(clause.Field, !clause.IsNotIn, values));
		}

		private Query CreateExpression(QueryExpressionClause clause)
		{
			// The clause field is the default field for unqualified terms. Without
			// AllowLeadingWildcard, an expression such as "*abc" would make Parse throw.
			var queryParser = new QueryParser(Lucene.Net.Util.Version.LUCENE_30, clause.Field, this.reader.Analyzer)
			{
				AllowLeadingWildcard = true
			};
			return queryParser.Parse(clause.Value);
		}

		private Query CreateCompare(QueryCompareClause clause)
		{
			var value = clause.Value;

			// With a null value, only Equals and NotEquals are accepted. They map to true and
			// false respectively for the exists filter's flag.
			if (value == null)
			{
				bool exists;
				switch (clause.Operator)
				{
					case QueryCompareOperator.Equals: exists = true; break;
					case QueryCompareOperator.NotEquals: exists = false; break;
					default: throw new Exception("Compare operator not supported for NULLs: " + clause.Operator);
				}

				reader.GetStringIndex(clause.Field);
				return new ConstantScoreQuery(new LuceneExistsFilter(clause.Field, exists, value));
			}
			else
			{
				switch (clause.Operator)
				{
					case QueryCompareOperator.Equals: return new TermQuery(new Term(clause.Field, value));
					case QueryCompareOperator.NotEquals:
						{
							reader.GetStringIndex(clause.Field);
							return new ConstantScoreQuery(new LuceneExistsFilter(clause.Field, false, value));
						}
					case QueryCompareOperator.Like: return new WildcardQuery(new Term(clause.Field, value));
					// The value is wrapped in wildcards on both sides, so "abc" becomes "*abc*"
					// and matches terms containing it anywhere.
					case QueryCompareOperator.Contains: return new WildcardQuery(new Term(clause.Field, "*" + value + "*"));
					// A null bound leaves that side of the range open. Terms compare as strings,
					// so with GreaterEqual "5", the term "10" is excluded but "9" matches.
					case QueryCompareOperator.GreaterEqual: return new TermRangeQuery(clause.Field, value, null, true, true);
					case QueryCompareOperator.Greater: return new TermRangeQuery(clause.Field, value, null, false, true);
					case QueryCompareOperator.LessEqual: return new TermRangeQuery(clause.Field, null, value, true, true);
					// The lower bound is open. Only the upper bound's exclusivity matters, so a
					// term equal to the value is excluded.
					case QueryCompareOperator.Less: return new TermRangeQuery(clause.Field, null, value, true, false);
					default: throw new Exception("Compare operator not supported for strings: " + clause.Operator);
				}
			}
		}

	}
}
