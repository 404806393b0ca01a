/*
 * Reads product data from the Lucene index and wraps it in business models: products,
 * product-to-category links and product files. Each method uses its own reader for one model type
 * and reads every record into an array. The single shared instance is created in the static
 * constructor and holds no state.
 */
using System.Linq;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
	internal class ProductAccess
	{
        public static ProductAccess Shared{get;private set;}

	    static ProductAccess()
	    {
            Shared=new ProductAccess();
	    }

		internal ProductBM[] GetProducts()
		{
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.Product)))
			{
				// ToArray runs inside the using block so that all records are read before the
				// reader is disposed.
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.Product>(reader)
				.Select(
					(e) =>
					{
						return new ProductBM(e);
					}
					)
				.ToArray();
			}
		}
		
		internal Product2CategoryBM[] GetProduct2Categories()
		{
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.ProductCategory)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.ProductCategory>(reader)
				.Select(
					(e) =>
					{
						return new Product2CategoryBM(e);
					}
					)
				.ToArray();
			}
		}
		
		internal ProductFileBM[] GetProductFiles()
		{
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.ProductFile)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.ProductFile>(reader)
				.Select(
					(e) =>
					{
						return new ProductFileBM(e);
					}
					)
				.ToArray();
			}
		}
	}
}
