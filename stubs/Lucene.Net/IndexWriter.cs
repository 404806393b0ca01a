// Stand-in for Lucene.Net 3.0.3 Lucene.Net.Index.IndexWriter: the members that
// Oblanor.Storage.Index.Provider calls, handed on to a Lucene.Net 4.8 IndexWriter.
extern alias L48;
using System;
using System.Collections.Generic;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using L48Index = L48::Lucene.Net.Index;

namespace Lucene.Net.Index
{
    /// <summary>Adds, updates and deletes documents of one directory.</summary>
    public class IndexWriter : IDisposable
    {
        /// <summary>3.0 limit of terms per field; 4.8 has none, so it is only a token.</summary>
        public sealed class MaxFieldLength
        {
            public static readonly MaxFieldLength UNLIMITED = new MaxFieldLength();

            private MaxFieldLength()
            {
            }
        }

        private readonly L48Index.IndexWriter inner;
        private readonly Lucene.Net.Store.Directory directory;

        /// <summary>
        /// With create the index is emptied and, as in 3.0, that empty index is committed at once, so
        /// readers and commit user data work before the first commit of changes.
        /// </summary>
        public IndexWriter(Lucene.Net.Store.Directory d, Analyzer a, bool create, MaxFieldLength mfl)
        {
            directory = d;
            var config = new L48Index.IndexWriterConfig(L48::Lucene.Net.Util.LuceneVersion.LUCENE_48, a.Inner)
            {
                OpenMode = create ? L48Index.OpenMode.CREATE : L48Index.OpenMode.APPEND
            };
            inner = new L48Index.IndexWriter(d.Inner, config);
            if (create)
            {
                inner.Commit();
            }
        }

        public static bool IsLocked(Lucene.Net.Store.Directory directory)
        {
            return L48Index.IndexWriter.IsLocked(directory.Inner);
        }

        public virtual Lucene.Net.Store.Directory Directory
        {
            get { return directory; }
        }

        /// <summary>A near-real-time reader that sees flushed changes, with deletes applied.</summary>
        public virtual IndexReader GetReader()
        {
            return IndexReader.Wrap(L48Index.DirectoryReader.Open(inner, true));
        }

        public virtual void UpdateDocument(Term term, Document doc)
        {
            inner.UpdateDocument(term.ToL48(), doc.ToL48());
        }

        public virtual void DeleteDocuments(Term term)
        {
            inner.DeleteDocuments(term.ToL48());
        }

        /// <summary>Merges the index down to one segment.</summary>
        public virtual void Optimize()
        {
            inner.ForceMerge(1);
        }

        /// <summary>Commits with the given user data, which replaces that of the last commit.</summary>
        public void Commit(IDictionary<string, string> commitUserData)
        {
            inner.SetCommitData(new Dictionary<string, string>(commitUserData));
            inner.Commit();
        }

        /// <summary>Drops all changes since the last commit and closes the writer.</summary>
        public virtual void Rollback()
        {
            inner.Rollback();
        }

        /// <summary>Commits pending changes and closes the writer.</summary>
        public virtual void Dispose()
        {
            inner.Dispose();
        }
    }
}
