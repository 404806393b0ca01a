// Stand-in for Lucene.Net 3.0.3 Lucene.Net.Documents (Document, Field, IFieldable, FieldSelector,
// FieldSelectorResult): the members that Oblanor.Storage.Index.Provider calls, built on Lucene.Net 4.8.
extern alias L48;
using System.Collections.Generic;
using L48Doc = L48::Lucene.Net.Documents;
using L48Index = L48::Lucene.Net.Index;

namespace Lucene.Net.Documents
{
    /// <summary>A field of a document.</summary>
    public interface IFieldable
    {
        string Name { get; }
        string StringValue { get; }
        bool IsBinary { get; }
    }

    /// <summary>A field with 3.0 store, index and term vector modes; wraps a Lucene 4.8 field.</summary>
    public sealed class Field : IFieldable
    {
        /// <summary>Whether the value is stored (3.0 order: YES = 0).</summary>
        public enum Store { YES, NO }

        /// <summary>Whether and how the value is indexed.</summary>
        public enum Index { NO, ANALYZED, NOT_ANALYZED, NOT_ANALYZED_NO_NORMS, ANALYZED_NO_NORMS }

        /// <summary>Whether term vectors are kept.</summary>
        public enum TermVector { NO, YES, WITH_POSITIONS, WITH_OFFSETS, WITH_POSITIONS_OFFSETS }

        internal readonly L48Index.IIndexableField Inner;

        public Field(string name, string value, Store store, Index index)
            : this(name, true, value, store, index, TermVector.NO)
        {
        }

        /// <summary>internName is ignored: field names are compared by value.</summary>
        public Field(string name, bool internName, string value, Store store, Index index, TermVector termVector)
        {
            // The 4.8 constructor checks the combination: neither indexed nor stored, or term vectors
            // without indexing, throw ArgumentException.
            Inner = new L48Doc.Field(name, value,
                store == Store.YES ? L48Doc.Field.Store.YES : L48Doc.Field.Store.NO,
                (L48Doc.Field.Index)(int)index, (L48Doc.Field.TermVector)(int)termVector);
        }

        public string Name
        {
            get { return Inner.Name; }
        }

        public string StringValue
        {
            get { return Inner.GetStringValue(); }
        }

        public bool IsBinary
        {
            get { return Inner.GetBinaryValue() != null; }
        }
    }

    /// <summary>A document: an ordered list of fields.</summary>
    public sealed class Document
    {
        private readonly List<IFieldable> fields = new List<IFieldable>();

        public void Add(IFieldable field)
        {
            fields.Add(field);
        }

        public void RemoveFields(string name)
        {
            fields.RemoveAll(f => f.Name == name);
        }

        public IList<IFieldable> GetFields()
        {
            return fields;
        }

        internal L48Doc.Document ToL48()
        {
            var doc = new L48Doc.Document();
            foreach (var field in fields)
            {
                doc.Add(((Field)field).Inner);
            }
            return doc;
        }
    }

    /// <summary>Chooses the stored fields to load.</summary>
    public interface FieldSelector
    {
        FieldSelectorResult Accept(string fieldName);
    }

    /// <summary>What to do with a stored field.</summary>
    public enum FieldSelectorResult
    {
        LOAD,
        NO_LOAD
    }

    /// <summary>
    /// Loads stored fields into a 3.0 document. Like 3.0, each field gets back its index mode from
    /// the field infos, so a loaded document that is written again stays findable by its indexed
    /// fields. Tokenization is not recorded in 4.8: an indexed field comes back not analyzed.
    /// </summary>
    internal sealed class DocumentLoader : L48Index.StoredFieldVisitor
    {
        private readonly FieldSelector selector;

        internal DocumentLoader(FieldSelector selector)
        {
            this.selector = selector;
        }

        internal Document Document { get; } = new Document();

        public override Status NeedsField(L48Index.FieldInfo fieldInfo)
        {
            return selector == null || selector.Accept(fieldInfo.Name) == FieldSelectorResult.LOAD ? Status.YES : Status.NO;
        }

        public override void StringField(L48Index.FieldInfo fieldInfo, string value)
        {
            var index = !fieldInfo.IsIndexed ? Field.Index.NO
                : fieldInfo.OmitsNorms ? Field.Index.NOT_ANALYZED_NO_NORMS : Field.Index.NOT_ANALYZED;
            var vector = fieldInfo.HasVectors ? Field.TermVector.YES : Field.TermVector.NO;
            Document.Add(new Field(fieldInfo.Name, true, value, Field.Store.YES, index, vector));
        }
    }
}
