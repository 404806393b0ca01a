namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.Properties;
    using DalbeNex.Mobile.App.Frontend.PseudoPages;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using DalbeNex.Mobile.Shared;
    using DalbeNex.Mobile.Shared.Models;
    using Xamarin.Forms;

    /// <summary>
    /// The detail of an exhibitor or a product: name, image, star and note, the exhibitor's
    /// contact, the products, the categories, and the exhibitor's booth in the window onto the plan
    /// </summary>
    public abstract class ExhibitorProductDetailVM : ViewModelBase
    {
        private readonly WatchListItemType type;
        private readonly string id;
        private PageOrientation currentOrientation;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExhibitorProductDetailVM"/> class
        /// </summary>
        /// <param name="type">Exhibitor or Product</param>
        /// <param name="id">The item's id</param>
        /// <param name="edbId">The item's EDB id, which the watch list keeps</param>
        /// <param name="name">The item's name</param>
        /// <param name="exhibitor">The exhibitor, or the product's exhibitor if known</param>
        protected ExhibitorProductDetailVM(WatchListItemType type, string id, string edbId, string name, ExhibitorBM exhibitor)
        {
            this.type = type;
            this.id = id;
            Name = name;
            Exhibitor = exhibitor;
            var booth = exhibitor?.FirstBooth;
            BoothName = booth?.HallName;
            BoothId = booth?.Model.BoothID;
            var contact = exhibitor?.ExhibitorContact?.Model;
            Address = exhibitor?.Model.Country;
            ContactDetails = contact == null ? null : $"{contact.Firstname} {contact.Lastname}\n{contact.Email}".Trim();
            Website = exhibitor == null ? null : CacheManager.Shared.Companies.GetAll().FirstOrDefault(c => c.Model.Exhibitor_ID == exhibitor.Model.ID)?.Model.WebsiteUrl;
            IsContactAvailable = !string.IsNullOrEmpty(contact?.Email);
            var description = exhibitor?.Model.Description;
            IsExhibitorDescriptionAvailable = !string.IsNullOrWhiteSpace(description);
            ExhibitorDescription = new HtmlWebViewSource { Html = description };
            CategoriesListItems = new ExhibitorCategoryBM[0];

            ToggleIsWatchedCommand = new Command(() =>
            {
                ExhibitorProductItemVM.ToggleIsWatched(type, id, edbId);
                OnPropertyChanged(nameof(IsWatched));
                OnPropertyChanged(nameof(FavouriteIconSource));
                OnPropertyChanged(nameof(NoteIconSource));
            });
            AddNoteCommand = new Command(async () =>
            {
                var note = await Application.Current.MainPage.DisplayPromptAsync(Name, null, initialValue: WatchListAccess.Shared.GetNote(type, id));
                if (note != null && WatchListAccess.Shared.UpdateNote(type, id, note))
                {
                    OnPropertyChanged(nameof(NoteIconSource));
                }
            });
            OnWebsiteTapped = new Command(() => Device.OpenUri(new Uri(Website)), () => Uri.IsWellFormedUriString(Website, UriKind.Absolute));
            SheduleApointmentCommand = new Command(() => Device.OpenUri(new Uri("mailto:" + contact.Email)), () => IsContactAvailable);
            OnProductExhibitorTapped = new Command(() => Open(SyncTypes.ExhibitorDetail, exhibitor.Model.ID), () => exhibitor != null);
            ItemTappedCommand = new Command<ExhibitorProductItemVM>(item => Open(SyncTypes.ProductDetail, item.Id));
            CategoryTappedCommand = new Command<ExhibitorCategoryBM>(category =>
            {
                // The plan page lists the exhibitors and products of the category.
                var filterCollection = FilterCollectionVM.Get(FilterCollectionTarget.ExhibitorsProducts);
                filterCollection.CategoryIds.Clear();
                filterCollection.CategoryIds.Add(category.Model.ID);
                PseudoPageFrame.ChangeAppState(NavigationTarget.Floorplan, new AppStateInformation()
                    .Add(NavInfoKey.PlanListMode, PlanListMode.Default)
                    .Add(NavInfoKey.FilterCollection, filterCollection));
            });
            OpenFloorplanCommand = new Command(() => PseudoPageFrame.ChangeAppState(NavigationTarget.Floorplan, new AppStateInformation()
                .Add(NavInfoKey.SyncType, type == WatchListItemType.Exhibitor ? SyncTypes.ExhibitorDetail : SyncTypes.ProductDetail)
                .Add(NavInfoKey.SyncObjectId, id)));
        }

        /// <summary>
        /// Gets the exhibitor, or the product's exhibitor
        /// </summary>
        public ExhibitorBM Exhibitor { get; }

        public string Name { get; }

        public bool IsWatched => WatchListAccess.Shared.IsWatched(type, id);

        public string FavouriteIconSource => EventListItemVM.FavouriteIcon(type, id);

        public ICommand ToggleIsWatchedCommand { get; }

        public string NoteIconSource => WatchListAccess.Shared.HasNote(type, id) ? "IconCustom_NoteActive.png" : "IconDark_Note.png";

        /// <summary>
        /// Gets the command that asks for the note on the watched item
        /// </summary>
        public ICommand AddNoteCommand { get; }

        public string MainImageSource { get; protected set; }

        public bool IsExhibitorProfileFlagAvailable => !string.IsNullOrEmpty(ExhibitorProfileFlag);

        public string ExhibitorProfileFlag { get; protected set; }

        public bool IsContactDetailsVisible => !string.IsNullOrEmpty(Address) || !string.IsNullOrEmpty(ContactDetails) || !string.IsNullOrEmpty(Website);

        public string Address { get; }

        public string ContactDetails { get; }

        public string Website { get; }

        public ICommand OnWebsiteTapped { get; }

        public bool IsContactAvailable { get; }

        /// <summary>
        /// Gets the command that writes an e-mail to the exhibitor's contact
        /// </summary>
        public ICommand SheduleApointmentCommand { get; }

        public bool IsProductDescriptionAvailable => ProductDescription != null;

        public string ProductDescriptionTitle { get; protected set; }

        public WebViewSource ProductDescription { get; protected set; }

        public bool IsListItemsAvailable => ListItems.Count > 0;

        public string ProductListTitle { get; protected set; }

        /// <summary>
        /// Gets the exhibitor's products, or the product's exhibitor's other products
        /// </summary>
        public List<ExhibitorProductItemVM> ListItems { get; protected set; }

        public ICommand ItemTappedCommand { get; }

        public bool IsExhibitorDetailsAvailable => IsExhibitorAvailable || IsExhibitorDescriptionAvailable;

        public string ExhibitorDescriptionTitle { get; protected set; }

        public bool IsExhibitorAvailable { get; protected set; }

        public ICommand OnProductExhibitorTapped { get; }

        public string ExhibitorName => Exhibitor?.Model.Name;

        public WebViewSource ExhibitorDescription { get; }

        public bool IsExhibitorDescriptionAvailable { get; }

        public bool IsCategoriesAvailable => CategoriesListItems.Length > 0;

        public ExhibitorCategoryBM[] CategoriesListItems { get; protected set; }

        /// <summary>
        /// Gets the command that lists the exhibitors and products of a category on the plan page
        /// </summary>
        public ICommand CategoryTappedCommand { get; }

        /// <summary>
        /// Gets the command that shows the booth on the plan page
        /// </summary>
        public ICommand OpenFloorplanCommand { get; }

        /// <summary>
        /// Gets the hall of the exhibitor's booth
        /// </summary>
        public string BoothName { get; }

        /// <summary>
        /// Gets the number of the exhibitor's booth, which the plan shows in the window
        /// </summary>
        public string BoothId { get; }

        /// <summary>
        /// Gets or sets the orientation: in landscape the booth's labels run in a line above the
        /// window onto the plan, in portrait they stand beside it
        /// </summary>
        public PageOrientation CurrentOrientation
        {
            get => currentOrientation;
            set
            {
                if (SetProperty(ref currentOrientation, value))
                {
                    // Every layout value follows the orientation.
                    OnPropertyChanged(string.Empty);
                }
            }
        }

        public bool IsLandscapeOrientation => CurrentOrientation == PageOrientation.Landscape;

        public int FloorPlanWindowRowNo => IsLandscapeOrientation ? 1 : 0;

        public int FloorPlanWindowColumnNo => 0;

        public int FloorPlanWindowColumnSpan => IsLandscapeOrientation ? 2 : 1;

        public int FloorPlanWindowRowSpan => IsLandscapeOrientation ? 1 : 2;

        public int BoothNumberRowNo => 0;

        public int BoothNumberColumnNo => IsLandscapeOrientation ? 0 : 1;

        public int BoothNumberColumnSpan => IsLandscapeOrientation ? 2 : 1;

        public int BoothNumberRowSpan => IsLandscapeOrientation ? 1 : 2;

        public Thickness BoothLabelsPadding => new Thickness(10, 5);

        public StackOrientation BoothDetailStackLayoutOrientation => IsLandscapeOrientation ? StackOrientation.Horizontal : StackOrientation.Vertical;

        public Style BoothHallLayoutStyle => (Style)Application.Current.Resources[IsLandscapeOrientation ? "EpBoothNumber" : "ContentText"];

        /// <summary>
        /// Opens the detail of an exhibitor or a product
        /// </summary>
        protected static void Open(SyncTypes syncType, string id)
        {
            PseudoPageFrame.ChangeAppState(new AppStateInformation().Add(NavInfoKey.SyncType, syncType).Add(NavInfoKey.SyncItemId, id));
        }
    }

    /// <summary>
    /// The detail of an exhibitor, with its products
    /// </summary>
    public class ExhibitorDetailVM : ExhibitorProductDetailVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExhibitorDetailVM"/> class
        /// </summary>
        /// <param name="exhibitor">The exhibitor</param>
        public ExhibitorDetailVM(ExhibitorBM exhibitor)
            : base(WatchListItemType.Exhibitor, exhibitor.Model.ID, exhibitor.Model.ID, exhibitor.Model.Name, exhibitor)
        {
            MainImageSource = exhibitor.ExhibitorFile?.FilePath ?? "NoImage.png";
            ExhibitorProfileFlag = CacheManager.Shared.Exhibitor2FlagByExhibitorId.Get(exhibitor.Model.ID).Item?.ExhibitorFlag.Text;
            ProductListTitle = Localization.Products;
            ListItems = (exhibitor.Products ?? new ProductBM[0]).Select(p => new ExhibitorProductItemVM(p)).ToList();
            ExhibitorDescriptionTitle = Localization.Description;
            CategoriesListItems = exhibitor.Categories ?? CategoriesListItems;
        }
    }

    /// <summary>
    /// The detail of a product, with its exhibitor and the exhibitor's other products
    /// </summary>
    public class ProductDetailVM : ExhibitorProductDetailVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductDetailVM"/> class
        /// </summary>
        /// <param name="product">The product</param>
        public ProductDetailVM(ProductBM product)
            : base(WatchListItemType.Product, product.Model.ID, product.Model.EdbID, product.Model.Name, product.Exhibitor)
        {
            MainImageSource = product.ProductMainFile?.FilePath ?? "NoImage.png";
            ProductDescriptionTitle = Localization.Description;
            ProductDescription = string.IsNullOrWhiteSpace(product.Model.Description) ? null : new HtmlWebViewSource { Html = product.Model.Description };
            ProductListTitle = Localization.FurtherProducts;
            ListItems = product.FurtherProducts.Select(p => new ExhibitorProductItemVM(p)).ToList();
            ExhibitorDescriptionTitle = Localization.Exhibitor;
            IsExhibitorAvailable = Exhibitor != null;
            CategoriesListItems = product.Categories ?? CategoriesListItems;
        }
    }
}
