/*
 * Exposes a stored document by number and does not load it until a field is read. The document is
 * fetched through the provider once and then kept in the struct.
 */
using System;
using System.Collections.Generic;
using Oblanor.Storage.Index.Api;
using Lucene.Net.Index;
using Lucene.Net.Documents;

namespace Oblanor.Storage.Index.Provider
{
   internal struct LuceneReaderDocument : ILuceneReaderDocument
   {
      private readonly IDocumentProvider documentProvider;
      private readonly int id;
      private Document document;

      internal LuceneReaderDocument(IDocumentProvider documentProvider, int id)
      {
         this.id = id;
         this.documentProvider = documentProvider;
         this.document = null;
      }

      private Document Document
      {
         get
         {
            // Loaded on first access; the provider's current reader decides which document the
            // stored number refers to.
            if (document == null)
            {
               document = documentProvider.GetDocument(id);
            }
            return document;
         }
      }

      public string GetValue(string fieldName)
      {
         return Document.GetStringValue(fieldName);
      }

      public IEnumerable<string> GetValues(string fieldName)
      {
         return Document.GetStringValues(fieldName);
      }

      public IEnumerable<string> GetFieldNames()
      {
         return Document.GetFieldNames();
      }
   }
}
