// Stand-in for Lucene.Net 3.0.3 queries (Query, BooleanQuery, Occur, MatchAllDocsQuery, ConstantScoreQuery,
// TermQuery, WildcardQuery, TermRangeQuery) and Lucene.Net.QueryParsers.QueryParser: each wraps the
// Lucene.Net 4.8 query of the same meaning.
extern alias L48;
using Lucene.Net.Analysis;
using Lucene.Net.Index;
using Lucene.Net.Util;
using L48Search = L48::Lucene.Net.Search;

namespace Lucene.Net.Search
{
    /// <summary>How a clause takes part in a boolean query.</summary>
    public enum Occur
    {
        MUST,
        SHOULD,
        MUST_NOT
    }

    /// <summary>A query; wraps a Lucene 4.8 query.</summary>
    public class Query
    {
        internal readonly L48Search.Query Inner;

        internal Query(L48Search.Query inner)
        {
            Inner = inner;
        }

        public virtual float Boost
        {
            get { return Inner.Boost; }
            set { Inner.Boost = value; }
        }
    }

    public class BooleanQuery : Query
    {
        public BooleanQuery()
            : base(new L48Search.BooleanQuery())
        {
        }

        public virtual void Add(Query query, Occur occur)
        {
            ((L48Search.BooleanQuery)Inner).Add(query.Inner, (L48Search.Occur)(int)occur);
        }
    }

    public class MatchAllDocsQuery : Query
    {
        public MatchAllDocsQuery()
            : base(new L48Search.MatchAllDocsQuery())
        {
        }
    }

    /// <summary>Matches the documents of a filter, each with the same score; deleted documents are left out.</summary>
    public class ConstantScoreQuery : Query
    {
        public ConstantScoreQuery(Filter filter)
            : base(new L48Search.ConstantScoreQuery(new FilterAdapter(filter)))
        {
        }
    }

    public class TermQuery : Query
    {
        public TermQuery(Term t)
            : base(new L48Search.TermQuery(t.ToL48()))
        {
        }
    }

    /// <summary>Matches terms against a pattern with * and ?.</summary>
    public class WildcardQuery : Query
    {
        public WildcardQuery(Term term)
            : base(new L48Search.WildcardQuery(term.ToL48()))
        {
        }
    }

    /// <summary>Matches terms between two bounds; a null bound is open.</summary>
    public class TermRangeQuery : Query
    {
        public TermRangeQuery(string field, string lowerTerm, string upperTerm, bool includeLower, bool includeUpper)
            : base(L48Search.TermRangeQuery.NewStringRange(field, lowerTerm, upperTerm, includeLower, includeUpper))
        {
        }
    }
}

namespace Lucene.Net.QueryParsers
{
    /// <summary>The classic query syntax parser.</summary>
    public class QueryParser
    {
        private readonly L48::Lucene.Net.QueryParsers.Classic.QueryParser inner;

        public QueryParser(Version matchVersion, string f, Analyzer a)
        {
            inner = new L48::Lucene.Net.QueryParsers.Classic.QueryParser(StringHelper.ToL48(matchVersion), f, a.Inner);
        }

        public virtual bool AllowLeadingWildcard
        {
            get { return inner.AllowLeadingWildcard; }
            set { inner.AllowLeadingWildcard = value; }
        }

        public virtual Lucene.Net.Search.Query Parse(string query)
        {
            return new Lucene.Net.Search.Query(inner.Parse(query));
        }
    }
}
