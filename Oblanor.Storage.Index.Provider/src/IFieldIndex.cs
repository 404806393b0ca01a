using System.Collections.Generic;
using Lucene.Net.Index;
using Lucene.Net.Search;

namespace Oblanor.Storage.Index.Provider
{
	/// <summary>
	/// Provides a range of values given a DocID, as well as
	/// the reverse: a list of DocIDs should exist for a given value.
	/// This is similar to <code>Lucene.Net.Search.FieldCache</code> Implementations:
	/// a) <code>Lucene.Net.Search.FieldCache.StringIndex</code>
	/// b) <code>Oblanor.Storage.Index.Provider.OblanorNumberIndex</code>
	/// </summary>
	internal interface IFieldIndex
	{
		/// <summary>
		/// Distinct field values; CountValues returns per-value counts for the given documents.
		/// </summary>
		string[] Lookup { get; }
		int[] CountValues(IndexReader reader, int[] documents);
		/// <summary>
		/// Iterates documents whose value equals, or, when equals is false, differs from the given
		/// value.
		/// </summary>
		DocIdSetIterator CreateDocIdSetIterator(IndexReader reader, bool equals, string value);
		DocIdSetIterator CreateDocIdSetIterator(IndexReader reader, bool isIn, IList<string> values);
	}
}
