using System;
using System.Collections.Generic;
using Lucene.Net.Documents;
using Lucene.Net.Index;

namespace Oblanor.Storage.Index.Provider
{
    internal static class DocumentExtensions
    {
        /// <summary>
        /// Gibt den Wert des ersten Fields mit dem angegebenen Names <paramref name="fieldName"/> zurück.
        /// Es darf kein Field mit diesem Namen als Binär-Field markiert sein.
        /// </summary>
        /// <param name="document">Das Dokument.</param>
        /// <param name="fieldName">Der Name des Fields.</param>
        /// <returns>Den Stringwert des Fields.</returns>
        internal static string GetStringValue(this Document document, string fieldName)
        {
            if (fieldName == null)
                throw new ArgumentNullException("fieldName");

            // Returns the first matching text field in document order; null when none exists.
            foreach (var field in document.GetFields())
                if (field.Name.Equals(fieldName) && !field.IsBinary)
                    return field.StringValue;

            return null;
        }

        /// <summary>
        /// Liefert alle Werte für Fields mit den angegebenen Namen <paramref name="fieldName"/>. 
        /// </summary>
        /// <param name="document">Das Dokument.</param>
        /// <param name="fieldName">Der Name des Fields.</param>
        internal static IEnumerable<string> GetStringValues(this Document document, string fieldName)
        {
            if (fieldName == null)
                throw new ArgumentNullException("fieldName");

            // Yields every non-binary value in document order, including duplicates, so a
            // multi-valued field gives all its entries.
            foreach (var field in document.GetFields())
                if (field.Name.Equals(fieldName) && !field.IsBinary)
                    yield return field.StringValue;
        }

        /// <summary>
        /// Each name is yielded once, at its first non-binary occurrence, even if the field
        /// repeats.
        /// </summary>
        internal static IEnumerable<string> GetFieldNames(this Document document)
        {
            var names = new HashSet<string>();
            foreach (var field in document.GetFields())
            {
                if (field.IsBinary || names.Contains(field.Name))
                    continue;
                names.Add(field.Name);
                yield return field.Name;
            }
        }
    }
}
