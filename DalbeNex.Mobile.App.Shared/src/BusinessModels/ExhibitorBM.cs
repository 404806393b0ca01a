/*
 * Exposes an exhibitor model with values derived from the shared cache: sort and group names,
 * categories, products, file, contact and booths, plus a search text and an HTML-free description.
 * Every booth property reads one cached list of exhibitor-to-booth links, filtered by the
 * PrimaryBooth and IsMain flags and by whether the link's Booth resolved. Several values are
 * computed on first read and kept in fields, so a later change in the cache does not reach an
 * instance that has already read them. The rest, such as Products, ExhibitorFile and
 * ExhibitorContact, query the cache on every read.
 */
using System;
using System.Linq;
using ICSharpCode.SharpZipLib.Core;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class ExhibitorBM : BusinessModelBase<Exhibitor>
    {
        internal ExhibitorBM(Exhibitor e)
            : base(e)
        {
        }

        string sortName;
        public string SortName
        {
            get
            {
                // A null field means not yet computed, so if CreateSortName returns null the work
                // is redone on each read. The model's SortName is used unless it is null, empty or
                // whitespace, in which case Name is used.
                if (sortName == null)
                {
                    sortName = this.CreateSortName(!string.IsNullOrWhiteSpace(this.Model.SortName) ? this.Model.SortName : this.Model.Name);
                }
                return sortName;
            }
        }

        string groupName;
        public string GroupName
        {
            get
            {
                if (groupName == null)
                {
                    // Derived from SortName, so the first read also fills that cache.
                    groupName = this.CreateGroupName(this.SortName);
                }
                return groupName;
            }
        }

        /// <summary>
        /// Not cached: each read queries the shared cache again and returns its Item whether or not
        /// it was found.
        /// </summary>
        public ProductBM[] Products => CacheManager.Shared.ProductsByExhibitor.Get(this.Model.ID).Item;

		/// <summary>
		/// Assigned only after a successful lookup, so it also marks categories as computed; while
		/// the exhibitor has no category links it stays null and every read of Categories repeats
		/// the lookup.
		/// </summary>
		CacheResult<Exhibitor2CategoryBM[]> exhibitor2categoriesResult;
        ExhibitorCategoryBM[] categories;

        public ExhibitorCategoryBM[] Categories
        {
            get
            {
                if (exhibitor2categoriesResult == null)
                {
                    var e2c = CacheManager.Shared.Exhibitor2CategoriesByExhibitorId.Get(this.Model.ID);

                    if (e2c.ItemFound)
                    {
                        // Links whose category is missing from the cache are dropped and the rest
                        // are sorted by name; e.g. links to Tools, an unknown ID and Paint give
                        // [Paint, Tools].
                        this.categories = e2c.Item.Select(e2c2 => CacheManager.Shared.ExhibitorCategories.Get(e2c2.Model.CategoryID))
                            .Where(cacheresult => cacheresult.ItemFound)
                            .Select(cacheresult => cacheresult.Item)
                            .OrderBy(cat => cat.Model.Name)
                            .ToArray ();
                        exhibitor2categoriesResult = e2c;
                    }
                }
                // Null, not an empty array, when the exhibitor has no category links.
                return this.categories;
            }
        }

        public ExhibitorFileBM ExhibitorFile => CacheManager.Shared.ExhibitorFileByExhibitorId.Get(this.Model.ID).Item;

        public ExhibitorContactBM ExhibitorContact => CacheManager.Shared.ExhibitorContactByExhibitorId.Get(this.Model.ID).Item;

		/// <summary>
		/// Stored whether or not the lookup found links, so every booth property below shares a
		/// single lookup per instance.
		/// </summary>
		CacheResult<Exhibitor2BoothBM[]> exhibitor2BoothCacheResult;

	    internal  CacheResult<Exhibitor2BoothBM[]> Exhibitor2Booths
	    {
		    get
		    {
			    if (exhibitor2BoothCacheResult == null)
			    {
					exhibitor2BoothCacheResult = CacheManager.Shared.Exhibitor2BoothsByExhibitorId.Get(this.Model.ID);
				}
			    return exhibitor2BoothCacheResult;
		    }
	    }

	    BoothBM[] booths;

	    public BoothBM[]  Booths
	    {
		    get
		    {
			    if (booths == null)
			    {
				    if (this.Exhibitor2Booths.ItemFound)
				    {
					    // Links whose Booth did not resolve are skipped; unlike the booth lists
					    // below, this yields an empty array instead of null and is kept in a
					    // field.
					    this.booths = this.Exhibitor2Booths.Item.Where(hb => hb.Booth != null).Select(hb => hb.Booth).ToArray();
				    }
				    else
				    {
						this.booths = new BoothBM[0];
					}
				}
			    return this.booths;
		    }
	    }

	    public BoothBM PrimaryBooth
	    {
		    get
		    {
			    if (this.Exhibitor2Booths.ItemFound)
			    {
				    // Takes the first link flagged PrimaryBooth; its Booth can itself be null when
				    // that booth did not resolve.
				    var primaryBoothLink = this.Exhibitor2Booths.Item.FirstOrDefault(hb => hb.Model.PrimaryBooth);

				    if (primaryBoothLink != null)
				    {
					    return primaryBoothLink.Booth;
				    }
			    }
			    return null;
		    }
	    }

	    public BoothBM[] FurtherBooths
	    {
		    get
		    {
			    if (this.Exhibitor2Booths.ItemFound)
			    {
				    // Non-primary booths; an empty result becomes null, so callers must test for
				    // null, not length. FurtherMainBooths and SubexhibitorBooths split this same
				    // set by IsMain.
				    var furtherBooths = this.Exhibitor2Booths.Item.Where(hb => (!hb.Model.PrimaryBooth && hb.Booth != null)).Select(hb => hb.Booth).ToArray();

					if (furtherBooths.Length == 0)
						return null;

					return furtherBooths;
				}
			    return null;
		    }
	    }

		public BoothBM[] FurtherMainBooths
	    {
		    get
		    {
			    if (this.Exhibitor2Booths.ItemFound)
			    {
				    var furtherMainBooths = this.Exhibitor2Booths.Item.Where(hb => (!hb.Model.PrimaryBooth && hb.Model.IsMain && hb.Booth != null)).Select(hb => hb.Booth).ToArray();

				    if (furtherMainBooths.Length == 0)
					    return null;

				    return furtherMainBooths;
			    }
			    return null;
		    }
	    }

        public BoothBM[] SubexhibitorBooths
	    {
		    get
		    {
			    if (this.Exhibitor2Booths.ItemFound)
			    {
				    var subexhibitorBooths = this.Exhibitor2Booths.Item.Where(hb => (!hb.Model.PrimaryBooth && !hb.Model.IsMain && hb.Booth != null)).Select(hb => hb.Booth).ToArray();

				    if (subexhibitorBooths.Length == 0)
					    return null;

				    return subexhibitorBooths;
			    }
			    return null;
		    }
	    }

        public BoothBM[] MainBooths
        {
	        get
	        {
		        if (this.Exhibitor2Booths.ItemFound)
		        {
			        // Unlike FurtherMainBooths, this also includes the primary booth when its link
			        // is flagged IsMain.
			        var mainBooths = this.Exhibitor2Booths.Item.Where(hb => (hb.Model.IsMain && hb.Booth != null)).Select(hb => hb.Booth).ToArray();

			        if (mainBooths.Length == 0)
				        return null;

			        return mainBooths;
		        }
		        return null;
	        }
        }

        public BoothBM FirstBooth
        {
            get
            {
                BoothBM bm = null;

                // Falls back from the primary booth to the first further booth, then to null. A
                // primary link whose booth did not resolve counts as no primary, so links [primary
                // → unresolved, other → B7] yield B7.
                if (this.PrimaryBooth != null)
                {
					//  1. wenn Exhibitor2Booth eine PrimaryBooth enthält so hat diese die Priorität 
                    bm = this.PrimaryBooth;
                }
                else if (this.FurtherBooths != null)
                {   
					//2. alle anderen Exhibitor2Booth (FurtherBooth)
                    bm = this.FurtherBooths.FirstOrDefault();
				}

                return bm;
            }
        }

        /// <summary>
        /// Recomputed from the model's HTML description on every read.
        /// </summary>
        public string PlainDescription => this.RemoveHTMLTag(this.Model.Description);

        string searchInText;

	    public string SearchInText
	    {
		    get
		    {
			    if (this.searchInText == null)
			    {
				    var e2c = CacheManager.Shared.Exhibitor2CategoriesByExhibitorId.Get(this.Model.ID);
				    var categoriesString = string.Empty;

				    if (e2c.ItemFound)
				    {
					    foreach (var exhibitor2CategoryBM in e2c.Item)
					    {
						    var cat = CacheManager.Shared.ExhibitorCategories.Get(exhibitor2CategoryBM.Model.CategoryID);
						    var catName = cat.ItemFound ? cat.Item?.Model?.Name ?? string.Empty : string.Empty;
						    categoriesString = categoriesString + " " + catName;
					    }
				    }

					// Built once as lowercase name, category names in link order and description;
					// each category adds a leading space, so Name "Acme", categories Tools and
					// Paint and no description give "acme  tools paint ". Unresolved categories
					// add an empty name.
					this.searchInText = $"{this.Model.Name ?? string.Empty} {categoriesString} {this.Model.Description ?? string.Empty}".ToLower();
			    }
			    return this.searchInText;
		    }
	    }
    }
}
