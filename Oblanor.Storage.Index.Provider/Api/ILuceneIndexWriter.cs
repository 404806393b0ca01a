using System;
using System.Collections.Generic;

namespace Oblanor.Storage.Index.Api
{
   /// <summary>
   /// Collects changes to documents keyed by an id term; Commit writes them, Dispose drops what
   /// was not committed.
   /// </summary>
   public interface ILuceneIndexWriter : IDisposable
   {
      /// <summary>
      /// Number of pending changes and deletions after which they are flushed.
      /// </summary>
      int CacheSize { get; set; }

      /// <summary>
      /// The user data the next commit writes.
      /// </summary>
      IDictionary<string, string> UserData { get; }

      ILuceneIndex Index { get; }

      bool IsDisposed { get; }

      /// <summary>
      /// The document with the id, loaded if it exists, else new; repeated calls give the same
      /// document until it is flushed.
      /// </summary>
      ILuceneWriterDocument CreateOrUpdate(LuceneTerm id);

      void DeleteDocument(LuceneTerm id);

      /// <summary>
      /// The flushed documents holding the term.
      /// </summary>
      IEnumerable<ILuceneReaderDocument> Search(LuceneTerm term);

      /// <summary>
      /// Writes the changes, with the change-tracking version (null clears it).
      /// </summary>
      void Commit(long? changeTrackingVersion = null);
   }

   /// <summary>
   /// A document being written.
   /// </summary>
   public interface ILuceneWriterDocument : ILuceneReaderDocument
   {
      /// <summary>
      /// True if the document was loaded from the index.
      /// </summary>
      bool IsExisting { get; }

      void AddValue(LuceneFieldFlags flags, string fieldName, string value);

      /// <summary>
      /// Replaces all values of the field with one.
      /// </summary>
      void SetValue(LuceneFieldFlags flags, string fieldName, string value);

      void SetValues(LuceneFieldFlags flags, string fieldName, IEnumerable<string> values);

      void RemoveField(string fieldName);
   }

   /// <summary>
   /// How a value is kept: bit 0 store (0 = stored), bits 1-3 index mode (1 analyzed,
   /// 2 not analyzed, 3 not analyzed without norms, 4 analyzed without norms), bits 4 and up term
   /// vectors.
   /// </summary>
   [Flags]
   public enum LuceneFieldFlags : uint
   {
      Stored = 0,
      NotAnalyzedNoNorms = 3 << 1,
      AnalyzedNoNorms = 4 << 1
   }

   /// <summary>
   /// A field name and value; equal terms name the same document.
   /// </summary>
   public sealed class LuceneTerm : IEquatable<LuceneTerm>
   {
      public LuceneTerm(string fieldName, string value)
      {
         FieldName = fieldName;
         Value = value;
      }

      public string FieldName { get; }

      public string Value { get; }

      public bool Equals(LuceneTerm other)
      {
         return other != null && FieldName == other.FieldName && Value == other.Value;
      }

      public override bool Equals(object obj)
      {
         return Equals(obj as LuceneTerm);
      }

      public override int GetHashCode()
      {
         return (FieldName ?? "").GetHashCode() * 31 + (Value ?? "").GetHashCode();
      }

      public override string ToString()
      {
         return FieldName + ":" + Value;
      }
   }
}
