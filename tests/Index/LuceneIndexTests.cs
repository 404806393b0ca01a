/*
 * Exercises the Lucene-based index through ILuceneIndex. A factory makes an in-memory or a
 * directory index. An index writer adds, replaces and deletes documents keyed by the
 * uniqueIdentifier field and commits them, optionally with a change-tracking version. Index
 * readers answer compare, set, group and expression clauses. Each test builds a fresh index,
 * writes through Write and reads back ordinally sorted ids through Ids, so results do not depend
 * on hit order. Numbers are stored as prefix-coded strings from NumericUtils, whose ordinal order
 * follows numeric order; the range operator checks rely on this.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Oblanor.Storage.Index.Api;
using Oblanor.Storage.Index.Provider;
using Xunit;

namespace DalbeNex.Tests.Index
{
    /// <summary>
    /// The index provider (002) through LuceneIndexFactory and the Api, as 004 drives it.
    /// </summary>
    public class LuceneIndexTests
    {
        /// <summary>
        /// Every document gets this field as its key; CreateOrUpdate, DeleteDocument and Search
        /// locate documents by it.
        /// </summary>
        private const string Id = "uniqueIdentifier";

        private static ILuceneIndex NewIndex()
        {
            return new LuceneIndexFactory().CreateMemoryIndex();
        }

        /// <summary>Writes one document per id with the given fields (name, value) and commits.</summary>
        private static void Write(ILuceneIndex index, long? version, params (string id, string field, string value)[] docs)
        {
            // Each tuple becomes one document: CreateOrUpdate by id, a stored json field "{id}" to
            // check what reads return, and the given field set with the not-analyzed flag so it
            // matches whole. All documents go into one commit, which carries the version.
            using (var writer = index.CreateIndexWriter())
            {
                foreach (var d in docs)
                {
                    var doc = writer.CreateOrUpdate(new LuceneTerm(Id, d.id));
                    doc.SetValue(LuceneFieldFlags.Stored, "json", "{" + d.id + "}");
                    doc.SetValue(LuceneFieldFlags.NotAnalyzedNoNorms, d.field, d.value);
                }
                writer.Commit(version);
            }
        }

        private static string[] Ids(ILuceneIndex index, QueryClause clause)
        {
            using (var reader = index.CreateIndexReader())
            {
                // Ordinal sorting gives a fixed order to compare against the expected arrays.
                return reader.QueryDocuments(clause).Select(d => d.GetValue(Id)).OrderBy(s => s, StringComparer.Ordinal).ToArray();
            }
        }

        [Fact]
        public void WriteCommitAndQuery()
        {
            using (var index = NewIndex())
            {
                var modified = 0;
                // Counts IndexModified events; a single commit of three documents raises it once.
                index.IndexModified += (s, e) => modified++;
                Write(index, 42, ("Booth|1", "type", "Booth"), ("Booth|2", "type", "Booth"), ("Hall|1", "type", "Hall"));

                using (var reader = index.CreateIndexReader())
                {
                    var docs = reader.QueryDocuments(new QueryCompareClause("type", QueryCompareOperator.Equal, "Booth"));
                    Assert.Equal(new[] { "{Booth|1}", "{Booth|2}" }, docs.Select(d => d.GetValue("json")).OrderBy(s => s));
                    // A null clause counts every document.
                    Assert.Equal(3, reader.QueryCount(null));
                    Assert.Equal(2, reader.QueryCount(new QueryCompareClause("type", QueryCompareOperator.Equals, "Booth")));
                }
                Assert.Equal(1, modified);
                // The version passed to Commit is read back as the change-tracking version.
                Assert.Equal(42, index.GetChangeTrackingVersion());
                Assert.True(index.GetLastModified() > DateTime.UtcNow.AddMinutes(-1));
            }
        }

        [Fact]
        public void EmptyWriterCreatesIndexAndUncommittedChangesRollBack()
        {
            using (var index = NewIndex())
            {
                // A fresh memory index does not exist yet. Opening and disposing a writer without
                // any change creates it.
                Assert.False(index.IndexExists);
                using (index.CreateIndexWriter())
                {
                    // While a writer is open the index is locked, and asking for a second writer
                    // throws.
                    Assert.True(index.IsLocked);
                    Assert.Throws<Exception>(() => index.CreateIndexWriter());
                }
                Assert.True(index.IndexExists);
                Assert.False(index.IsLocked);
                // A writer closed without Commit stores no version.
                Assert.Null(index.GetChangeTrackingVersion());

                // This writer sets a document but is disposed without Commit, so the change is
                // dropped and the index stays empty.
                using (var writer = index.CreateIndexWriter())
                {
                    writer.CreateOrUpdate(new LuceneTerm(Id, "a")).SetValue(LuceneFieldFlags.Stored, "json", "{}");
                }
                using (var reader = index.CreateIndexReader())
                {
                    Assert.Equal(0, reader.QueryCount(null));
                }
            }
        }

        [Fact]
        public void UpdateReplacesWithoutDuplicate()
        {
            using (var index = NewIndex())
            {
                Write(index, null, ("a", "type", "Old"), ("b", "type", "Old"));
                // Updates the same id twice, each time in a new writer, so the second pass checks
                // that a committed update is found again as existing.
                for (var i = 0; i < 2; i++)
                {
                    using (var writer = index.CreateIndexWriter())
                    {
                        var doc = writer.CreateOrUpdate(new LuceneTerm(Id, "a"));
                        Assert.True(doc.IsExisting);
                        // Asking for the same key twice in one batch returns the same pending
                        // document.
                        Assert.Same(doc, writer.CreateOrUpdate(new LuceneTerm(Id, "a")));
                        doc.SetValue(LuceneFieldFlags.NotAnalyzedNoNorms, "type", "New" + i);
                        // Removing the json field leaves only type and the id field on the stored
                        // document, as checked below.
                        doc.RemoveField("json");
                        writer.Commit();
                        // After Commit, Search still finds exactly one document for the id, not
                        // one per update.
                        Assert.Single(writer.Search(new LuceneTerm(Id, "a")));
                    }
                }
                // Only the last value, New1, remains; New0 was replaced, and b is untouched.
                Assert.Equal(new[] { "a" }, Ids(index, new QueryCompareClause("type", QueryCompareOperator.Equal, "New1")));
                Assert.Equal(new[] { "a", "b" }, Ids(index, null));
                using (var reader = index.CreateIndexReader())
                {
                    var doc = reader.QueryDocuments(new QueryCompareClause(Id, QueryCompareOperator.Equal, "a")).Single();
                    Assert.Null(doc.GetValue("json"));
                    Assert.Equal(new[] { "type", Id }, doc.GetFieldNames().OrderBy(s => s));
                }
            }
        }

        [Fact]
        public void DeletedDocumentIsGone()
        {
            using (var index = NewIndex())
            {
                Write(index, null, ("a", "type", "T"), ("b", "type", "T"), ("c", "other", "x"));
                using (var writer = index.CreateIndexWriter())
                {
                    // The delete wins over an update of the same id in the same batch.
                    writer.DeleteDocument(new LuceneTerm(Id, "a"));
                    writer.CreateOrUpdate(new LuceneTerm(Id, "a")).SetValue(LuceneFieldFlags.Stored, "json", "{}");
                    writer.DeleteDocument(new LuceneTerm(Id, "c"));
                    writer.Commit();
                }
                // Only b survives: a stays deleted despite the update, and c is deleted as well.
                Assert.Equal(new[] { "b" }, Ids(index, null));
                Assert.Empty(Ids(index, new QueryCompareClause(Id, QueryCompareOperator.Equal, "a")));
                // The filters leave deleted documents out too.
                Assert.Empty(Ids(index, new QueryCompareClause("type", QueryCompareOperator.Equal, null)));
                // Among the documents left only b has a type, and its type is not x.
                Assert.Equal(new[] { "b" }, Ids(index, new QueryCompareClause("type", QueryCompareOperator.NotEquals, "x")));
            }
        }

        [Theory]
        [InlineData(QueryCompareOperator.Equal, "0", "b")]
        [InlineData(QueryCompareOperator.NotEquals, "0", "a c d e")]
        [InlineData(QueryCompareOperator.Greater, "0", "c d")]
        [InlineData(QueryCompareOperator.GreaterEqual, "0", "b c d")]
        [InlineData(QueryCompareOperator.Less, "0", "a")]
        [InlineData(QueryCompareOperator.LessEqual, "0", "a b")]
        [InlineData(QueryCompareOperator.Equal, null, "e")]
        [InlineData(QueryCompareOperator.NotEquals, null, "a b c d")]
        public void CompareOperatorBounds(QueryCompareOperator op, string value, string expected)
        {
            using (var index = NewIndex())
            {
                Write(index, null,
                    ("a", "n", NumericUtils.LongToPrefixCoded(-5)), ("b", "n", NumericUtils.LongToPrefixCoded(0)),
                    ("c", "n", NumericUtils.LongToPrefixCoded(7)), ("d", "n", NumericUtils.LongToPrefixCoded(long.MaxValue)),
                    ("e", "other", "x"));
                // The comparison value is prefix-coded the same way as the stored values, so
                // ordinal comparison follows numeric order, including for long.MaxValue.
                var v = value == null ? null : NumericUtils.LongToPrefixCoded(long.Parse(value));
                // The expected ids are space-separated in sorted order, matching the output of
                // Ids.
                Assert.Equal(expected.Split(' '), Ids(index, new QueryCompareClause("n", op, v)));
            }
        }

        [Fact]
        public void LikeContainsAndNumericOrder()
        {
            using (var index = NewIndex())
            {
                Write(index, null, ("a", "s", "Enter"), ("b", "s", "ReEntered"), ("c", "s", "Exit"),
                    ("d", "f", NumericUtils.DoubleToPrefixCoded(-2.5)), ("e", "f", NumericUtils.DoubleToPrefixCoded(-0.5)),
                    ("g", "f", NumericUtils.DoubleToPrefixCoded(1.5)));
                // Contains matches a substring anywhere, so "nter" finds Enter and ReEntered but
                // not Exit. Like takes a wildcard pattern, and "E*" skips ReEntered, which starts
                // with R.
                Assert.Equal(new[] { "a", "b" }, Ids(index, new QueryCompareClause("s", QueryCompareOperator.Contains, "nter")));
                Assert.Equal(new[] { "a", "c" }, Ids(index, new QueryCompareClause("s", QueryCompareOperator.Like, "E*")));
                // Prefix-coded doubles keep numeric order for negative numbers too: above -1 are
                // -0.5 and 1.5, but not -2.5.
                Assert.Equal(new[] { "e", "g" }, Ids(index, new QueryCompareClause("f", QueryCompareOperator.Greater, NumericUtils.DoubleToPrefixCoded(-1))));
            }
            // The same ordering holds for ints and floats, where a smaller value's code sorts
            // first.
            Assert.True(string.CompareOrdinal(NumericUtils.IntToPrefixCoded(-1), NumericUtils.IntToPrefixCoded(1)) < 0);
            Assert.True(string.CompareOrdinal(NumericUtils.FloatToPrefixCoded(-1f), NumericUtils.FloatToPrefixCoded(-0.5f)) < 0);
        }

        [Fact]
        public void GroupsWithNot()
        {
            using (var index = NewIndex())
            {
                Write(index, null, ("a", "t", "x"), ("b", "t", "y"), ("c", "t", "z"));
                // A Not group negates its clause, leaving every document except a.
                var not = new QueryGroupClause(QueryGroupOperator.Not);
                not.Clauses.Add(new QueryCompareClause("t", QueryCompareOperator.Equal, "x"));
                Assert.Equal(new[] { "b", "c" }, Ids(index, not));

                // A group made without an operator requires all of its clauses, here not-x and
                // less-than-z, which leaves b. An empty group matches every document.
                var and = new QueryGroupClause();
                and.Clauses.Add(not);
                and.Clauses.Add(new QueryCompareClause("t", QueryCompareOperator.Less, "z"));
                Assert.Equal(new[] { "b" }, Ids(index, and));

                var or = new QueryGroupClause(QueryGroupOperator.Or);
                or.Clauses.Add(new QueryCompareClause("t", QueryCompareOperator.Equal, "x"));
                or.Clauses.Add(new QueryCompareClause("t", QueryCompareOperator.Equal, "z"));
                Assert.Equal(new[] { "a", "c" }, Ids(index, or));
                Assert.Equal(new[] { "a", "b", "c" }, Ids(index, new QueryGroupClause()));
            }
        }

        /// <summary>
        /// Set filters and occurrences over two segments, with fewer and with 32 or more values in the
        /// first (the two kinds of field index).
        /// </summary>
        [Theory]
        [InlineData(4)]
        [InlineData(80)]
        public void SetClauseAndOccurrencesAcrossSegments(int count)
        {
            using (var index = NewIndex())
            {
                // Writes count documents, d0 to d(count-1), using values v0 to v(count/2-1), so
                // each value appears twice: with count 4, d1 and d3 hold v1; with 80, d1 and d41.
                Write(index, null, Enumerable.Range(0, count).Select(i => ("d" + i, "v", "v" + (i % (count / 2)))).ToArray());
                // A second write makes a second segment, holding one document without the field v.
                Write(index, null, ("none", "w", "x"));
                var values = new[] { "v1", "missing" };
                // Set values that no document holds are ignored, so only the two v1 documents
                // match.
                Assert.Equal(new[] { "d1", "d" + (count / 2 + 1) }, Ids(index, new QuerySetClause("v", values)));
                // Negated, the set returns the other count-2 documents of the first segment plus
                // none, which lacks v.
                var notIn = Ids(index, new QuerySetClause("v", values, true));
                Assert.Equal(count - 1, notIn.Length);
                Assert.Contains("none", notIn);
                // A null in the set matches documents without the field; an empty set matches
                // nothing.
                Assert.Equal(new[] { "none" }, Ids(index, new QuerySetClause("v", new string[] { null })));
                Assert.Empty(Ids(index, new QuerySetClause("v", new string[0])));
                Assert.Equal(new[] { "d1", "d" + (count / 2 + 1), "none" }, Ids(index, new QuerySetClause("v", new[] { "v1", null })));

                using (var reader = index.CreateIndexReader())
                {
                    // Occurrences of v over all documents: one document lacks it, and count/2
                    // distinct values are each held by two documents.
                    var occ = reader.QueryOccurrences(null, new[] { "v" }).Single();
                    Assert.Equal(1, occ.NullOccurrences);
                    Assert.Equal(count / 2, occ.Count());
                    Assert.All(occ, o => Assert.Equal(2, o.Count));
                }
            }
        }

        [Fact]
        public void ScoreOrderMaxCountAndExpression()
        {
            using (var index = NewIndex())
            {
                using (var writer = index.CreateIndexWriter())
                {
                    foreach (var (id, text) in new[] { ("a", "red car"), ("b", "red red red"), ("c", "blue car") })
                    {
                        // The name field is analyzed, so expression clauses match single words
                        // within it.
                        writer.CreateOrUpdate(new LuceneTerm(Id, id)).SetValue(LuceneFieldFlags.AnalyzedNoNorms, "name", text);
                    }
                    writer.Commit();
                }
                using (var reader = index.CreateIndexReader())
                {
                    var clause = new QueryExpressionClause("name", "red OR car");
                    // In score order, a, which matches both terms, ranks above b, which only
                    // repeats red; maxCount 2 leaves out c. Only the id field is requested, so
                    // name comes back null.
                    var docs = reader.QueryDocuments(clause, new[] { Id }, scoreOrder: true, maxCount: 2);
                    Assert.Equal(new[] { "a", "b" }, docs.Select(d => d.GetValue(Id)));
                    Assert.Null(docs[0].GetValue("name"));
                    // maxCount also limits an unfiltered query.
                    Assert.Equal(2, reader.QueryDocuments(null, maxCount: 2).Count);
                    // A leading wildcard in the expression matches blue, which only c contains.
                    Assert.Equal(new[] { "c" }, reader.QueryDocuments(new QueryExpressionClause("name", "*lue")).Select(d => d.GetValue(Id)));
                }
            }
        }

        [Fact]
        public void ReopenedDirectoryIndexKeepsDocumentsAndCommitData()
        {
            // A new folder under the temp path is used for each run and is deleted in finally.
            var path = Path.Combine(Path.GetTempPath(), "index-" + Guid.NewGuid().ToString("N"));
            try
            {
                var factory = new LuceneIndexFactory();
                using (var index = factory.CreateDirectoryIndex(path))
                {
                    // Two commits, with versions 7 and 9. The index is then disposed and opened
                    // again from the same folder.
                    Write(index, 7, ("a", "t", "x"));
                    Write(index, 9, ("b", "t", "y"));
                }
                using (var index = factory.CreateDirectoryIndex(path))
                {
                    Assert.True(index.IndexExists);
                    // A reopened index that has never been optimized reports DateTime.MinValue
                    // until Optimize runs.
                    Assert.Equal(DateTime.MinValue, index.GetLastOptimized());
                    index.Optimize();
                    // The version of the last commit survives reopening and optimizing.
                    Assert.Equal(9, index.GetChangeTrackingVersion());
                    Assert.True(index.GetLastOptimized() > DateTime.UtcNow.AddMinutes(-1));
                    Assert.Equal(new[] { "a", "b" }, Ids(index, null));
                    // Documents from both commits remain after reopening, and NotEquals x leaves
                    // only b.
                    Assert.Equal(new[] { "b" }, Ids(index, new QueryCompareClause("t", QueryCompareOperator.NotEquals, "x")));
                }
            }
            finally
            {
                Directory.Delete(path, true);
            }
        }
    }
}
