// Stand-in for Lucene.Net 3.0.3 Lucene.Net.Index.Term, TermEnum and TermDocs, built on the Lucene.Net 4.8
// Terms/TermsEnum/DocsEnum API.
extern alias L48;
using System;
using L48Index = L48::Lucene.Net.Index;
using L48Util = L48::Lucene.Net.Util;

namespace Lucene.Net.Index
{
    /// <summary>A term: a field name and a text.</summary>
    public sealed class Term
    {
        public Term(string fld, string txt)
        {
            Field = fld;
            Text = txt;
        }

        public Term(string fld)
            : this(fld, "")
        {
        }

        public string Field { get; }

        public string Text { get; }

        internal L48Index.Term ToL48()
        {
            return new L48Index.Term(Field, Text);
        }
    }

    /// <summary>
    /// Enumerates the terms of one field from a start term on. Term is valid before the first Next and
    /// is null once the field has no more terms.
    /// </summary>
    public class TermEnum : IDisposable
    {
        private readonly string field;
        private readonly L48Index.TermsEnum terms;
        private Term term;

        internal TermEnum(L48Index.IndexReader reader, Term start)
        {
            field = start.Field;
            var fieldTerms = L48Index.MultiFields.GetTerms(reader, field);
            if (fieldTerms != null)
            {
                terms = fieldTerms.GetEnumerator();
                if (terms.SeekCeil(new L48Util.BytesRef(start.Text)) != L48Index.TermsEnum.SeekStatus.END)
                {
                    term = new Term(field, terms.Term.Utf8ToString());
                }
            }
        }

        public Term Term
        {
            get { return term; }
        }

        /// <summary>The 4.8 enum, positioned on Term.</summary>
        internal L48Index.TermsEnum Current
        {
            get { return term == null ? null : terms; }
        }

        public bool Next()
        {
            term = term != null && terms.MoveNext() ? new Term(field, terms.Term.Utf8ToString()) : null;
            return term != null;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Enumerates documents: of a term, or, before any Seek, all live documents.</summary>
    public interface TermDocs : IDisposable
    {
        int Doc { get; }
        bool Next();
        void Seek(TermEnum termEnum);
    }

    internal sealed class LuceneTermDocs : TermDocs
    {
        private readonly L48Util.IBits liveDocs;
        private readonly int maxDoc;
        private L48Index.DocsEnum docs;
        private bool allDocs;
        private int doc = -1;

        /// <summary>With allDocs and no docs enum, Next walks every document that is not deleted.</summary>
        internal LuceneTermDocs(L48Index.IndexReader reader, L48Util.IBits liveDocs, L48Index.DocsEnum docs, bool allDocs)
        {
            this.liveDocs = liveDocs;
            this.maxDoc = reader.MaxDoc;
            this.docs = docs;
            this.allDocs = allDocs;
        }

        public int Doc
        {
            get { return doc; }
        }

        public bool Next()
        {
            if (docs != null)
            {
                doc = docs.NextDoc();
                return doc != L48::Lucene.Net.Search.DocIdSetIterator.NO_MORE_DOCS;
            }
            while (allDocs && ++doc < maxDoc)
            {
                if (liveDocs == null || liveDocs.Get(doc))
                {
                    return true;
                }
            }
            return false;
        }

        public void Seek(TermEnum termEnum)
        {
            var current = termEnum.Current;
            allDocs = false;
            doc = -1;
            docs = current == null ? null : current.Docs(liveDocs, null, L48Index.DocsFlags.NONE);
        }

        public void Dispose()
        {
        }
    }
}
