/*
 * Supplies an ILuceneIndexFactory instance through a single method.
 */
using Oblanor.Storage.Index.Api;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public interface I_LuceneIndexFactoryResolver
	{
		ILuceneIndexFactory LuceneIndexFactory();
	}
}
