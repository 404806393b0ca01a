/*
 * Wraps a Lucene Document that is being edited in a writer batch and records whether it came from
 * the index or was newly created. Field flags are unpacked into Lucene's store, index and term
 * vector settings. The Set methods replace every existing field of that name, while AddValue
 * appends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Documents;
using Oblanor.Storage.Index.Api;

namespace Oblanor.Storage.Index.Provider
{
   internal class LuceneWriterDocument : ILuceneWriterDocument
   {
      private readonly Document document;
      private readonly bool isExisting;

      public LuceneWriterDocument(bool isExisting, Document document)
      {
         if (document == null)
         {
            throw new ArgumentNullException("document");
         }

         this.isExisting = isExisting;
         this.document = document;
      }

      public bool IsExisting
      {
         get
         {
            return isExisting;
         }
      }

      public Document Document
      {
         get
         {
            return document;
         }
      }

      public string GetValue(string fieldName)
      {
         return document.GetStringValue(fieldName);
      }

      public IEnumerable<string> GetValues(string fieldName)
      {
         return document.GetStringValues(fieldName);
      }

      public IEnumerable<string> GetFieldNames()
      {
         return document.GetFieldNames();
      }

      /// <summary>
      /// Bit 0 gives the store setting, bits 1 to 3 the index setting, and the remaining high bits
      /// the term vector setting. Example: flags 19 give store 1, index (19 &gt;&gt; 1) &amp; 7 = 1
      /// and term vector 19 &gt;&gt; 4 = 1. The true argument asks Lucene to intern the field name.
      /// </summary>
      private IFieldable CreateField(
         LuceneFieldFlags flags, string fieldName, string value)
      {
         var intFlags = (uint)flags;
         var store = (Field.Store)(intFlags & 1);
         var index = (Field.Index)((intFlags >> 1) & 7);
         var vector = (Field.TermVector)(intFlags >> 4);

         return new Field(fieldName, true, value, store, index, vector);
      }

      public void AddValue(LuceneFieldFlags flags, string fieldName, string value)
      {
         var field = CreateField(flags, fieldName, value);
         document.Add(field);
      }

      public void SetValue(LuceneFieldFlags flags, string fieldName, string value)
      {
         var field = CreateField(flags, fieldName, value);
         document.RemoveFields(fieldName);
         document.Add(field);
      }

      public void SetValues(LuceneFieldFlags flags, string fieldName, IEnumerable<string> values)
      {
         // Removes the old fields before the loop, so an empty sequence leaves the field absent.
         document.RemoveFields(fieldName);
         foreach (var value in values)
         {
            var field = CreateField(flags, fieldName, value);
            document.Add(field);
         }
      }

      public void RemoveField(string fieldName)
      {
         document.RemoveFields(fieldName);
      }
   }
}
