// Stand-in for Lucene.Net 3.0.3 Lucene.Net.Index.IndexReader: the members that
// Oblanor.Storage.Index.Provider calls, handed on to a Lucene.Net 4.8 reader (composite or segment).
extern alias L48;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Lucene.Net.Documents;
using L48Index = L48::Lucene.Net.Index;
using L48Util = L48::Lucene.Net.Util;

namespace Lucene.Net.Index
{
    /// <summary>
    /// A read-only view of an index or of one segment. Each 4.8 reader has exactly one wrapper, which
    /// lives as long as the 4.8 reader, so caches keyed by wrapper or FieldCacheKey stay valid.
    /// </summary>
    public class IndexReader : IDisposable
    {
        private static readonly ConditionalWeakTable<L48Index.IndexReader, IndexReader> wrappers =
            new ConditionalWeakTable<L48Index.IndexReader, IndexReader>();

        internal readonly L48Index.IndexReader Inner;
        private L48Util.IBits liveDocs;
        private bool liveDocsRead;

        private IndexReader(L48Index.IndexReader inner)
        {
            Inner = inner;
        }

        internal static IndexReader Wrap(L48Index.IndexReader inner)
        {
            return wrappers.GetValue(inner, r => new IndexReader(r));
        }

        /// <summary>Opens the last commit; 4.8 readers are always read-only.</summary>
        public static IndexReader Open(Lucene.Net.Store.Directory directory, bool readOnly)
        {
            return Wrap(L48Index.DirectoryReader.Open(directory.Inner));
        }

        public static bool IndexExists(Lucene.Net.Store.Directory directory)
        {
            return L48Index.DirectoryReader.IndexExists(directory.Inner);
        }

        /// <summary>The user data of the last commit, as a new dictionary the caller may change.</summary>
        public static IDictionary<string, string> GetCommitUserData(Lucene.Net.Store.Directory directory)
        {
            var infos = new L48Index.SegmentInfos();
            infos.Read(directory.Inner);
            return new Dictionary<string, string>(infos.UserData);
        }

        public virtual bool IsCurrent()
        {
            return ((L48Index.DirectoryReader)Inner).IsCurrent();
        }

        public int NumDocs()
        {
            return Inner.NumDocs;
        }

        public int MaxDoc
        {
            get { return Inner.MaxDoc; }
        }

        /// <summary>Identifies the reader's data: the reader itself, or the core of a segment.</summary>
        public virtual object FieldCacheKey
        {
            get { return Inner.CoreCacheKey; }
        }

        private L48Util.IBits LiveDocs
        {
            get
            {
                if (!liveDocsRead)
                {
                    liveDocs = L48Index.MultiFields.GetLiveDocs(Inner);
                    liveDocsRead = true;
                }
                return liveDocs;
            }
        }

        public bool IsDeleted(int n)
        {
            return LiveDocs != null && !LiveDocs.Get(n);
        }

        public Document this[int doc]
        {
            get { return Document(doc); }
        }

        public virtual Document Document(int n)
        {
            return Document(n, null);
        }

        /// <summary>Loads the stored fields; a null selector loads all of them.</summary>
        public Document Document(int n, FieldSelector fieldSelector)
        {
            var loader = new DocumentLoader(fieldSelector);
            Inner.Document(n, loader);
            return loader.Document;
        }

        /// <summary>The terms of the field of t, from the first term not below t on.</summary>
        public TermEnum Terms(Term t)
        {
            return new TermEnum(Inner, t);
        }

        /// <summary>All live documents until Seek is called.</summary>
        public TermDocs TermDocs()
        {
            return new LuceneTermDocs(Inner, LiveDocs, null, true);
        }

        /// <summary>The live documents holding the term; a null term gives all live documents.</summary>
        public virtual TermDocs TermDocs(Term term)
        {
            if (term == null)
            {
                return TermDocs();
            }
            var docs = L48Index.MultiFields.GetTermDocsEnum(
                Inner, LiveDocs, term.Field, new L48Util.BytesRef(term.Text), L48Index.DocsFlags.NONE);
            return new LuceneTermDocs(Inner, LiveDocs, docs, false);
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}
