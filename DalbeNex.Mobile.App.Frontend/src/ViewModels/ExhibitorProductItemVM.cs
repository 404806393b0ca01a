namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using DalbeNex.Mobile.Shared.Models;
    using Xamarin.Forms;

    /// <summary>
    /// An exhibitor or a product in a list: its image, name, a line below it, the profile flag and
    /// the watch-list star
    /// </summary>
    public class ExhibitorProductItemVM : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExhibitorProductItemVM"/> class for an exhibitor, with its booth below the name
        /// </summary>
        /// <param name="exhibitor">The exhibitor</param>
        public ExhibitorProductItemVM(ExhibitorBM exhibitor)
            : this(WatchListItemType.Exhibitor, exhibitor.Model.ID, exhibitor.Model.ID, exhibitor.Model.Name, exhibitor.FirstBooth?.Caption, exhibitor.ExhibitorFile?.FilePath)
        {
            IsExhibitorProfileFlagAvailable = CacheManager.Shared.Exhibitor2FlagByExhibitorId.Get(exhibitor.Model.ID).ItemFound;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExhibitorProductItemVM"/> class for a product, with its exhibitor below the name
        /// </summary>
        /// <param name="product">The product</param>
        public ExhibitorProductItemVM(ProductBM product)
            : this(WatchListItemType.Product, product.Model.ID, product.Model.EdbID, product.Model.Name, product.Exhibitor?.Model.Name, product.ProductMainFile?.FilePath)
        {
        }

        private ExhibitorProductItemVM(WatchListItemType type, string id, string edbId, string mainText, string descriptionText, string imagePath)
        {
            Type = type;
            Id = id;
            MainText = mainText;
            DescriptionText = descriptionText;
            MainImageSource = imagePath ?? "NoImage.png";
            ToggleIsWatchedCommand = new Command(() =>
            {
                ToggleIsWatched(type, id, edbId);
                OnPropertyChanged(nameof(FavouriteIconSource));
            });
        }

        /// <summary>
        /// Gets whether this is an exhibitor or a product
        /// </summary>
        public WatchListItemType Type { get; }

        /// <summary>
        /// Gets the exhibitor's or the product's id
        /// </summary>
        public string Id { get; }

        public string MainText { get; }

        public string DescriptionText { get; }

        public string MainImageSource { get; }

        public bool IsExhibitorProfileFlagAvailable { get; }

        public ICommand ToggleIsWatchedCommand { get; }

        public string FavouriteIconSource => EventListItemVM.FavouriteIcon(Type, Id);

        /// <summary>
        /// Puts an exhibitor or a product on the watch list, which keeps their EDB id, or takes it off
        /// </summary>
        internal static void ToggleIsWatched(WatchListItemType type, string id, string edbId)
        {
            if (WatchListAccess.Shared.IsWatched(type, id))
            {
                WatchListAccess.Shared.Remove(type, id);
            }
            else
            {
                WatchListAccess.Shared.Add(type, id, edbId, null);
            }
        }
    }
}
