/*
 * Holds fixed app settings: server addresses, sync timeouts and intervals, batch sizes, the beacon
 * UUID, CMS page identifiers and UI delays. Most values are read-only properties that build a new
 * value on each read, so one caller cannot alter them for another. EventAnnouncerConfiguration is
 * the only public field, and it can be reassigned at run time.
 */
using System;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared.Models;
using System.Collections.Generic;

namespace DalbeNex.Mobile.App.Shared.Configuration
{
    public static class StaticConfig
    {
        /// <summary>
        /// Parsed once when the type is initialized; "00:01:00" is one minute.
        /// </summary>
        private static TimeSpan recheckInSyncDialogThreshold = TimeSpan.Parse("00:01:00");

        /// <summary>
        /// The environment variable DALBENEX_SERVER, when set, points both servers at another
        /// address, for example http://127.0.0.1:5000/.
        /// </summary>
        public static Uri ServerBaseUri {
            // The environment variable is read on each access, so changing it takes effect on the
            // next read.
            get{ return new Uri(Environment.GetEnvironmentVariable("DALBENEX_SERVER") ?? "https://mobilesync.tradefair.example/"); }
        }

        public static Uri ProfileBaseUri {
            // The same variable overrides this address too, so when it is set both base URIs are
            // equal.
            get{ return new Uri(Environment.GetEnvironmentVariable("DALBENEX_SERVER") ?? "https://profil.tradefair.example"); }
        }

        public static TimeSpan SyncRequestTimeout {
            // "00:00:30" parses to 30 seconds; a new TimeSpan is parsed on every read.
            get{ return TimeSpan.Parse("00:00:30"); }
        }

        public static TimeSpan CheckForSyncUpdatesInterval {
            // Parses to ten minutes.
            get{ return TimeSpan.Parse("00:10:00"); }
        }

        public static TimeSpan CheckForSyncUpdatesInitialDelay {
            // Parses to one second.
            get{ return TimeSpan.Parse("00:00:01"); }
        }

        public static TimeSpan StartBinarySyncDelay {
            // Parses to five seconds.
            get{ return TimeSpan.Parse("00:00:05"); }
        }

        public static int ImagesBatchCount {
            get{ return 150; }
        }

        public static int BulkInsertThreshold {
            get{ return 1000; }
        }

        public static double EstimatedZipRatio {
            get{ return 0.12; }
        }

        /// <summary>
        /// Builds ten seconds directly with FromSeconds instead of parsing a string.
        /// </summary>
        public static TimeSpan LuceneIndexWriterTimeout {
            get{ return TimeSpan.FromSeconds(10); }
        }

        /// <summary>
        /// A mutable public field, unlike the read-only properties around it.
        /// </summary>
        public static EventAnnouncerMode EventAnnouncerConfiguration = EventAnnouncerMode.NotAvailable;

        /* for the new internal watchlist sync */
        public static TimeSpan SyncWatchListInterval {
            // Parses to three minutes.
            get{ return TimeSpan.Parse("00:03:00"); }
        }

        public static TimeSpan StartWatchListSyncAfterCallDelay{
            // Parses to four seconds.
            get{ return TimeSpan.Parse ("00:00:04"); }
        }

        public static TimeSpan SyncWatchListInitialDelay{
            // Parses to a zero delay.
            get{ return TimeSpan.Parse ("00:00:00"); }
        }

        //beacon UUID
        public static string UuidOblanor {
            // BeaconIdentifier.CreateFrom lowercases this value when it builds cache keys.
            get{ return "20CAE8A0-A9CF-11E3-A5E2-0800200C9A66"; }
        }

        public static bool InitializeCaches {
            get{ return false; }
        }

        public static int[] EntryExitRegions {
            // Builds a new array on every read, holding the single value 1.
            get{ return new int[]{ 1 }; }
        }

        public static TimeSpan RecheckInSyncDialogThreshold {
            get {
                return recheckInSyncDialogThreshold;
            }
        }

        public static int BeginSearchDelay {
            get { return 800; }
        }

        public static int TapLockDuration {
            get { return 500; }
        }

        public static int AdWidthAspectMultiplier {
            get { return 7; }
        }

        public static Dictionary<StaticCmsPage, string> StaticCmsPageIds {
            get {
                // Builds a new dictionary with nine entries on every read, so a caller that
                // changes it affects only its own copy.
                Dictionary<StaticCmsPage, string> cmsPageIds = new Dictionary<StaticCmsPage, string>();
                cmsPageIds.Add (StaticCmsPage.Afterwork, "afterwork");
                cmsPageIds.Add (StaticCmsPage.Beacon, "beacon");
                cmsPageIds.Add (StaticCmsPage.Contact, "contact");
                cmsPageIds.Add (StaticCmsPage.Facts, "facts");
                cmsPageIds.Add (StaticCmsPage.Imprint, "imprint");
                cmsPageIds.Add (StaticCmsPage.Privacy, "privacy");
                cmsPageIds.Add (StaticCmsPage.SocialMedia, "socialmedia");
                cmsPageIds.Add (StaticCmsPage.Travel, "travel");
                cmsPageIds.Add (StaticCmsPage.Program, "program");
                return cmsPageIds;
            }
        }
    }
}
