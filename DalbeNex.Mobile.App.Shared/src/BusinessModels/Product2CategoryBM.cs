/*
 * Wraps a ProductCategory link and resolves both its product and its category from the shared
 * cache on every read, without storing either.
 */
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
	public class Product2CategoryBM : BusinessModelBase<ProductCategory>
	{
        internal Product2CategoryBM(ProductCategory product2Category) : base(product2Category)
		{
		}

        public ProductBM Product => CacheManager.Shared.Products.Get(this.Model.ProductID).Item;

        public ExhibitorCategoryBM Category => CacheManager.Shared.ExhibitorCategories.Get(this.Model.CategoryID).Item;
    }
}
