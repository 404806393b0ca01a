using Lucene.Net.Documents;

namespace Oblanor.Storage.Index.Provider
{
	/// <summary>
	///     Maps Document ID to actual Document instance.
	/// </summary>
	internal interface IDocumentProvider
	{
		/// <summary>
		/// Resolves a Lucene document id to its document.
		/// </summary>
		Document GetDocument(int id);
	}
}
