/*
 * Bundles a found flag with the looked-up item of reference type S, both fixed at construction.
 */
namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	public class CacheResult<S> where S : class
	{

		public CacheResult(bool found, S item)
		{
			ItemFound = found;
			Item = item;
		}

		public bool ItemFound { get; private set; }

		public S Item { get; private set; }

	}
}
