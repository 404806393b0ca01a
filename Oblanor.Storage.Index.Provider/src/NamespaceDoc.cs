using System.Runtime.CompilerServices;

// Typedeclaration of namespace to add summary-documentation
namespace Oblanor.Storage.Index.Provider
{
	using System;

	/// <summary>
	/// The name space <tt>Oblanor.Storage.Index.Provider</tt> contains classes to build IIndexStore implementations using Lucene from Apache(r).
	/// This is the implementation of the persistence layer in Oblanor.
	/// </summary>
	[CompilerGenerated]
	class NamespaceDoc
	{
		// dummy-Class to get a typedeclaration for the namespace to add summary-documentation
	}
}
