/*
 * Gives typed access to the frontend's localized texts. Every static property looks up its own key
 * through one shared ResourceManager, which is created the first time any text is read. Each
 * lookup passes Culture, and when Culture is null, ResourceManager falls back to the thread's
 * current UI culture. Nothing is cached per text, so setting Culture changes the language of every
 * property from its next read onward.
 */
namespace DalbeNex.Mobile.App.Frontend.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The frontend texts (Localization.resx, German in Localization.de.resx), looked up in the
    /// current UI culture.
    /// </summary>
    public class Localization
    {
        /// <summary>
        /// Stays null until ResourceManager is first read. From then on it holds the manager that
        /// every text lookup goes through.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// All members are static, so no instance is needed to read a text. Being internal, the
        /// constructor cannot be called from outside this assembly.
        /// </summary>
        internal Localization()
        {
        }

        /// <summary>
        /// The resource manager of these texts, created on first use.
        /// </summary>
        public static ResourceManager ResourceManager => resourceMan ??= new ResourceManager("DalbeNex.Mobile.App.Frontend.Properties.Localization", typeof(Localization).Assembly);

        /// <summary>
        /// Overrides the current UI culture for these texts when set.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// This property and each one below fetch their key anew on every read. When a culture such
        /// as German lacks a key, ResourceManager falls back to the neutral resources. When no
        /// resource has the key, GetString returns null rather than throwing.
        /// </summary>
        public static string All_Events => ResourceManager.GetString("All_Events", Culture);
        public static string All_Halls => ResourceManager.GetString("All_Halls", Culture);
        public static string All_Highlights => ResourceManager.GetString("All_Highlights", Culture);
        public static string Calendar_AddEvent_Button => ResourceManager.GetString("Calendar_AddEvent_Button", Culture);
        public static string CarFinderMapPage_AddNotePhotos => ResourceManager.GetString("CarFinderMapPage_AddNotePhotos", Culture);
        public static string CarFinderMapPage_Button_SetLocationTitle => ResourceManager.GetString("CarFinderMapPage_Button_SetLocationTitle", Culture);
        public static string CarFinderMapPage_Car_Subtitle => ResourceManager.GetString("CarFinderMapPage_Car_Subtitle", Culture);
        public static string CarFinderMapPage_Car_Title => ResourceManager.GetString("CarFinderMapPage_Car_Title", Culture);
        public static string CarFinderMapPage_DeleteNotePhotosQuestion => ResourceManager.GetString("CarFinderMapPage_DeleteNotePhotosQuestion", Culture);
        public static string CarFinderMapPage_NoLocationWarning => ResourceManager.GetString("CarFinderMapPage_NoLocationWarning", Culture);
        public static string CarFinderMapPage_ShowNotePhotos => ResourceManager.GetString("CarFinderMapPage_ShowNotePhotos", Culture);
        public static string CarFinderPhotoPage_Label_Note => ResourceManager.GetString("CarFinderPhotoPage_Label_Note", Culture);
        public static string CarFinderPhotoPage_Label_Photos => ResourceManager.GetString("CarFinderPhotoPage_Label_Photos", Culture);
        public static string CarFinderPhotoPage_NotePlaceholder => ResourceManager.GetString("CarFinderPhotoPage_NotePlaceholder", Culture);
        public static string DetailPage_Contact_EnquiryButton_Text => ResourceManager.GetString("DetailPage_Contact_EnquiryButton_Text", Culture);
        public static string DetailPage_Contact_Title => ResourceManager.GetString("DetailPage_Contact_Title", Culture);
        public static string Description => ResourceManager.GetString("Description", Culture);
        public static string Details_CategorieText => ResourceManager.GetString("Details_CategorieText", Culture);
        public static string EmptyList_Message => ResourceManager.GetString("EmptyList_Message", Culture);
        public static string Exhibitor => ResourceManager.GetString("Exhibitor", Culture);
        public static string ExhibitorProductDetail_Button_Contact => ResourceManager.GetString("ExhibitorProductDetail_Button_Contact", Culture);
        public static string FurtherProducts => ResourceManager.GetString("FurtherProducts", Culture);
        public static string Highlights => ResourceManager.GetString("Highlights", Culture);
        public static string No => ResourceManager.GetString("No", Culture);
        public static string Ok => ResourceManager.GetString("Ok", Culture);
        public static string PageTitle_Favourites => ResourceManager.GetString("PageTitle_Favourites", Culture);
        public static string PageTitle_RefereeList => ResourceManager.GetString("PageTitle_RefereeList", Culture);
        public static string PageTitle_Start => ResourceManager.GetString("PageTitle_Start", Culture);
        public static string PageTitle_WatchListEvents => ResourceManager.GetString("PageTitle_WatchListEvents", Culture);
        public static string PageTitle_WatchListExhibitors => ResourceManager.GetString("PageTitle_WatchListExhibitors", Culture);
        public static string Products => ResourceManager.GetString("Products", Culture);
        public static string Partner => ResourceManager.GetString("Partner", Culture);
        /// <summary>
        /// Both toggle texts are read separately on each access. A switch that shows them picks up
        /// a Culture change the next time it reads them.
        /// </summary>
        public static string ToggleSwitch_Off => ResourceManager.GetString("ToggleSwitch_Off", Culture);
        public static string ToggleSwitch_On => ResourceManager.GetString("ToggleSwitch_On", Culture);
        public static string Yes => ResourceManager.GetString("Yes", Culture);
    }
}
