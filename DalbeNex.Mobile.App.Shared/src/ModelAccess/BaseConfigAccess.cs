/*
 * Provides the app's BaseConfig and a few fixed constants. Shared loads the record stored under
 * "default" once and caches it in a static field, and Reload forces a new load. When storage is
 * not ready, has no record or throws, a built-in configuration from CreateDefaultConfig is used
 * instead. That configuration is the complete fallback: a stored record replaces it whole, and no
 * field is merged from the defaults. Localized values are dictionaries keyed by language code,
 * using the same "de" and "en" keys listed in SupportedLanguages.
 */
using System;
using System.Collections.Generic;
using Oblanor.Storage.Index.Api;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.App.Shared.DataAccess;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    public class BaseConfigAccess
    {
        static BaseConfig S_baseConfig;

        /// <summary>
        /// SyncArea and FairAffinity are fixed in code and return the same string as the default
        /// LoginEdbId; TagHandler puts SyncArea first in every notification tag list.
        /// </summary>
        public static string SyncArea
        {
            get { return "embwld20"; }
        }

        public static string FairAffinity
        {
            get { return "embwld20"; }
        }

        /// <summary>
        /// Both data versions are constants set to 1 and are not part of the stored BaseConfig, so
        /// a stored record cannot change them.
        /// </summary>
        public static int GlobalDataVersion
        {
            get { return 1; }
        }

        public static int SyncDataVersion
        {
            get { return 1; } 
        }

        /// <summary>
        /// Builds a new BaseConfig on each call, so callers can change the result without touching
        /// any other instance.
        /// </summary>
        static BaseConfig CreateDefaultConfig()
        {
            BaseConfig config = new BaseConfig();
            config.LoginEdbId = "embwld20";
            // Every localized dictionary below has exactly these two keys, so adding a language
            // here means adding an entry to each dictionary.
            config.SupportedLanguages = new string[] { "en", "de" };
            config.ExhibitionName = new Dictionary<string, string>
            {
                { "de", "embedded world" },
                { "en", "embedded world" },
            };
            config.ExhibitionDateString = new Dictionary<string, string>
            {
                { "de", "25.02. - 27.02.2020 // Nürnberg, Germany" },
                { "en", "25 - 27.02.2020 // Nuremberg, Germany" },
            };
            // Region beacons are on but limited to the welcome region, and location beacons and
            // fake beacons are off.
            config.ActivateRegionBeacons = true;
            config.ActivateOnlyWelcomeRegionBeacons = true;
            config.ActivateLocationBeacons = false;
            config.UseFakeBeacons = false;
            config.NotificationHubConnectionString = "Endpoint=sb://notification-hub.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<SHARED_ACCESS_KEY>";
            config.NotificationHubPath = "<NOTIFICATION_HUB_PATH>";
            config.AndroidAppCenterSecret = "<ANDROID_APP_CENTER_SECRET>";
            config.iOSAppCenterSecret = "<IOS_APP_CENTER_SECRET>";
            config.DataProtectionLinks = new Dictionary<string, string>()
            {
                { "de", "https://www.fair-site.example/de/datenschutz/" },
                { "en", "https://www.fair-site.example/en/data-protection/" }
            };
            config.FairSpecificLinkDomain = "www.fair-site.example";
            config.StartPageButtonExhibitorsAndProductsTitle = new Dictionary<string, string>
            {
                { "de", "Aussteller & Produkte" },
                { "en", "Exhibitors & products" }
            };
            config.StartPageButtonExhibitorsAndProductsSubtitle = new Dictionary<string, string>
            {
                { "de", "Hier finden Sie alle Aussteller und Produkte sowie detaillierte Hallenpläne der embedded world." },
                { "en", "Here you can find all exhibitors and products as well as detailed hall plans of embedded world." }
            };
            config.StartPageButtonEventsTitle = new Dictionary<string, string>
            {
                { "de", "Programm" },
                { "en", "Programme" }
            };
            config.StartPageButtonEventsSubtitle = new Dictionary<string, string>
            {
                { "de", "Verschaffen Sie sich eine Übersicht über alle Vorträge und Events." },
                { "en", "Get an overview of all the presentations and events." }
            };
            config.StartPageButtonCarfinderTitle = new Dictionary<string, string>
            {
                { "de", "Carfinder" },
                { "en", "Car finder" }
            };
            config.StartPageButtonCarfinderSubtitle = new Dictionary<string, string>
            {
                { "de", "Einfaches Merken Ihrer Parkposition mithilfe von Karte, Notizen oder Fotos." },
                { "en", "Easily remember your car's position by using a map, taking notes or photos." }
            };
            config.StartPageButtonNewProductsTitle = new Dictionary<string, string>
            {
                { "de", "Produktneuheiten" },
                { "en", "New products" }
            };
            config.HighlightsNavbarTitle = new Dictionary<string, string>
            {
                { "de", "Highlights" },
                { "en", "Highlights" }
            };
            config.EventsViewNavbarTitle = new Dictionary<string, string>
            {
                { "de", "Vorträge & Events" },
                { "en", "Overview" }
            };
            // Each banner dictionary maps a language code to the banner id shown for that language
            // on the start page, the exhibitor and product lists, the event planner list or CMS
            // pages.
            config.ShowAdView = true;
            config.FullScreenAdInterval = 1;
            config.StartBannerId = new Dictionary<string, string>(){
                { "de", "4021437" },
                { "en", "4021441" }
            };
            config.ExhibitorProductListsBannerId = new Dictionary<string, string>(){
                { "de", "4021434" },
                { "en", "4021438" }
            };
            config.EventPlannerListBannerId = new Dictionary<string, string>(){
                { "de", "4021436" },
                { "en", "4021440" }
            };
            config.CMSPageBannerId = new Dictionary<string, string>(){
                { "de", "4021435" },
                { "en", "4021439" }
            };
            // Colors are given as hex strings in #rrggbb form.
            config.PrimaryColor = "#c4182f";
            config.SecondaryColor = "#333d99";
            config.PrimaryHighlightColor = "#c4182f";
            config.SecondaryHighlightColor = "#bfbee0";
            // Among the static CMS page switches, only the beacons page is turned off.
            config.ShowStaticCmsPageAfterwork = true;
            config.ShowStaticCmsPageBeacons = false;
            config.ShowStaticCmsPageContact = true;
            config.ShowStaticCmsPageFacts = true;
            config.ShowStaticCmsPageImprint = true;
            config.ShowStaticCmsPagePrivacy = true;
            config.ShowStaticCmsPageSocialMedia = true;
            config.ShowStaticCmsPageTravel = true;
            config.ShowDynamicEventPlanner = true;
            config.ShowReferees = true;
            return config;
        }

        /// <summary>
        /// The first read triggers Load and the result is kept until Reload clears it.
        /// </summary>
        public static BaseConfig Shared
        {
            get
            {
                if (S_baseConfig == null)
                {
                    S_baseConfig = Load();
                }
                return S_baseConfig;
            }
        }

        public static BaseConfig Reload()
        {
            S_baseConfig = null;
            return Shared;
        }

        BaseConfigAccess() { }

        static BaseConfig Load()
        {
            BaseConfig baseConfig = null;
            try
            {
                // Without an initialized data manager, no read is tried and the defaults are used
                // and cached.
                if (LuceneDataManager.IsInitialized)
                {
                    using (var reader = LuceneDataManager.Shared.GetReader(typeof(BaseConfig)))
                    {
                        baseConfig = reader.Get<BaseConfig>("default");
                    }
                }
            }
            catch (Exception ex)
            {
                DebugWriter.WriteError("Could not read settings data! {0}", ex.ToString());
                baseConfig = null;
            }

            // This fallback covers both an exception during the read and a missing "default"
            // record.
            if (baseConfig == null)
            {
                baseConfig = CreateDefaultConfig();
            }

            return baseConfig;
        }

        public static void Save(AppSettings settings)
        {
            using (var writer = LuceneDataManager.Shared.GetWriter(typeof(AppSettings)))
            {
                writer.InsertOrReplace(settings);
            }
        }
    }
}
