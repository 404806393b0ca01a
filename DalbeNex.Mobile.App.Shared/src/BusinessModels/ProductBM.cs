/*
 * Exposes a product model with values derived from the shared cache: sort and group names, its
 * exhibitor, its main file, the exhibitor's other products, its categories and a lowercase search
 * text. Sort name, group name, further products, categories and search text are computed on first
 * read and kept in fields. The exhibitor and the main file are looked up again on every read.
 */
using System;
using System.Linq;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
	public class ProductBM : BusinessModelBase<Product>
	{
		internal ProductBM(Product p)
            : base(p)
		{
		}

        string sortName;
        public string SortName
        {
            get
            {
                if (this.sortName == null)
                {
                    // Unlike an exhibitor, a product always sorts by its Name; GroupName is
                    // derived from this value.
                    this.sortName = this.CreateSortName(this.Model.Name);
                }
                return this.sortName;
            }
        }

        string groupName;
        public string GroupName
        {
            get
            {
                if (this.groupName == null)
                {
                    this.groupName = this.CreateGroupName(this.SortName);
                }
                return this.groupName;
            }
        }

        public ExhibitorBM Exhibitor => CacheManager.Shared.Exhibitors.Get(this.Model.ExhibitorID).Item;

        public ProductFileBM ProductMainFile
        {
            get
            {
                var productFiles = CacheManager.Shared.ProductFilesByProductId.Get(this.Model.ID);

                if (productFiles.ItemFound)
                {
                    // Returns the first file flagged IsMain; null when no file is flagged or the
                    // product has no files.
                    return productFiles.Item.FirstOrDefault(pf => pf.Model.IsMain);
                }
                return null;
            }
        }

        ProductBM[] furtherProducts;
        public ProductBM[] FurtherProducts
        {
            get
            {
                if (furtherProducts == null)
                {
                    var p = CacheManager.Shared.ProductsByExhibitor.Get(this.Model.ExhibitorID);
                    if (p.ItemFound)
                    {
                        // Except removes entries equal to this product under the type's equality
                        // and also drops duplicates; the rest are sorted by SortName. An exhibitor
                        // with no products in the cache gives an empty array, and either result is
                        // stored.
                        this.furtherProducts = p.Item.Except(new[] { this })
                                                .OrderBy(p2 => p2.SortName)
                                                .ToArray();
                    }
                    else
                    {
                        this.furtherProducts = new ProductBM[0];
                    }
                }
                return furtherProducts;
            }
        }

        CacheResult<Product2CategoryBM[]> product2categoriesResult;
        ExhibitorCategoryBM[] categories;
        public ExhibitorCategoryBM[] Categories
        {
            get
            {
                // The link list is stored only when it was found, so a product without links
                // returns null and repeats the lookup on every read.
                if (product2categoriesResult == null)
                {
                    var p2c = CacheManager.Shared.Product2CategoriesByProductId.Get(this.Model.ID);

                    if (p2c.ItemFound)
                    {
	                    this.categories = p2c.Item.Select(p2c2 => CacheManager.Shared.ExhibitorCategories.Get(p2c2.Model.CategoryID))
		                    .Where(cacheresult => cacheresult.ItemFound)
		                    .Select(cacheresult => cacheresult.Item)
		                    .OrderBy(cat => cat.Model.Name)
		                    .ToArray();
								product2categoriesResult = p2c;
                    }
                }
                return categories;
            }
        }

        public string PlainDescription => this.RemoveHTMLTag(this.Model.Description);

        string searchInText;
        public string SearchInText
        {
            get
            {
                if (this.searchInText == null)
                {
                    var p2c = CacheManager.Shared.Product2CategoriesByProductId.Get(this.Model.ID);
                    var categoriesString = string.Empty;

                    if (p2c.ItemFound)
                    {
                        foreach (var product2CategoryBM in p2c.Item)
                        {
							// Each read of Category performs its own cache lookup; an unresolved
							// category adds an empty name and leaves a double space.
							var catName = product2CategoryBM.Category?.Model?.Name ?? string.Empty;
							categoriesString = categoriesString + " " + catName;
                        }
                    }

                    this.searchInText = $"{this.Model.Name ?? string.Empty} {categoriesString} {this.Model.Description ?? string.Empty}".ToLower();
                }
                return this.searchInText;
            }
        }
    }
}
