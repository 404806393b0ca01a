/*
 * Returns a new Lucene index factory from the Oblanor provider on every call.
 */
using DalbeNex.Mobile.App.Shared.Interfaces;
using Oblanor.Storage.Index.Api;
using Oblanor.Storage.Index.Provider;

namespace DalbeNex.Mobile.App
{
	public class LuceneIndexFactoryResolver : I_LuceneIndexFactoryResolver
	{
		public ILuceneIndexFactory LuceneIndexFactory()
		{
			return new Oblanor.Storage.Index.Provider.LuceneIndexFactory ();
		}
	}
}
