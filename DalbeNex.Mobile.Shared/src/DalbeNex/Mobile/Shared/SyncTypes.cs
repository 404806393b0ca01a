/*
 * Numbers the data kinds that sync can deliver. The last three members are for navigation only.
 * Every member has an explicit value, running without gaps from 0 to 49. These numbers stay fixed
 * even if members are moved in the source. Add new kinds with fresh numbers rather than
 * renumbering. Renumbering would mismatch any value already stored or sent.
 */
namespace DalbeNex.Mobile.Shared
{
    public enum SyncTypes
    {

        /// <summary>
        /// Manifest is 0, which is also default(SyncTypes); an uninitialised value reads as
        /// Manifest.
        /// </summary>
        Manifest = 0,

        Beacon = 1,
        BeaconRegion = 2,
        BeaconMessage = 3,

        Referee = 4,

        EventRow = 5,
        SingleEvent = 6,
        EventGroup = 7,
        Event = 8,
        SpecialEvent = 9,
        BreakEvent = 10,
        Company = 11,
        Location = 12,
        EventReferee = 13,
        EventCompany = 14,
        EventCategory = 15,
        EventDownload = 16,

        CongressDataCategory = 17,
        Teaser = 18,

        ExhibitorDataCategory = 19,
        Exhibitor = 20,
        ExhibitorCategory = 21,
        ExhibitorFile = 22,

        Product = 23,
        ProductCategory = 24,
        ProductFile = 25,

        ExhibitorContact = 26,

        ExhibitionSubject = 27,
        ExhibitionSubjectCategory = 28,

        ExhibitorFlags = 29,
        ExhibitorFlagsExhibitor = 30,

        Hall = 31,
        HallCase = 32,
        HallBooth = 33,
        HallGroup = 34,
        Booth = 35,
        Line = 36,
        Poi = 37,
        Transition = 38,

        Page = 39,

        Events = 40,
        HallInfo = 41,

        appSitemap = 42,
        appPage = 43,
        appArticle = 44, 

        EventplannerConfig = 45,

        /// <summary>
        /// The member name keeps this spelling; code that parses names must match it exactly.
        /// </summary>
        PopupAdvertisment = 46,

        /// <summary>
        /// Navigation requests only, never sent by the server: the plan's hall, exhibitor and
        /// product views.
        /// </summary>
        HallDetail = 47,
        ExhibitorDetail = 48,
        ProductDetail = 49,

    }
}
