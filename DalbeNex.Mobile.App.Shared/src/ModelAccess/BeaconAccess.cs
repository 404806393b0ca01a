/*
 * Supplies beacon regions, beacons and beacon messages as arrays of business-model wrappers,
 * through one shared instance created by the static constructor. Each getter reads
 * BaseConfigAccess.Shared.UseFakeBeacons on every call. When the flag is off, the getter opens a
 * reader for its stored model type from LuceneDataManager, reads every record and wraps each one.
 * When the flag is on, it builds fixed sample data in memory instead. The sample sets refer to
 * each other by value: messages name "Region1" and "Region2", and the sample beacons have Major
 * values 1 and 2, the same as the two sample regions.
 */
using ICSharpCode.SharpZipLib.Zip;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;
using Oblanor.Storage.Index.Api;
using System;
using System.Linq;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    /// <summary>
    /// Provides access to available Regions and Beacons 
    /// </summary>
    internal class BeaconAccess
    {
        /// <summary>
        /// The shared instance of the BeaconAccess class
        /// </summary>
        public static BeaconAccess Shared { get; private set; }

        /// <summary>
        /// Runs once, before the first use of the type, so Shared is already set whenever it is
        /// read.
        /// </summary>
        static BeaconAccess()
        {
            Shared = new BeaconAccess();
        }

        /// <summary>
        /// Get all available Regions
        /// </summary>
        /// <returns>All available Regions</returns>
        internal BeaconRegionBM[] GetRegions()
        {
            //return all items from the database
            BeaconRegionBM[] beaconRegions;
            // The flag is read again on every call rather than cached, so a change to it applies
            // from the next call on.
            if (!BaseConfigAccess.Shared.UseFakeBeacons)
            {
                // Retrieve Region list from local cached file.
                using (var reader = LuceneDataManager.Shared.GetReader(typeof(BeaconRegion)))
                {
                    // Select is lazy, so ToArray runs the projection inside the using block, while
                    // the reader is still open. If materialization were moved after the block, the
                    // records would be enumerated through a disposed reader.
                    beaconRegions = LuceneDataAccess.GetAll<BeaconRegion>(reader).Select(e => new BeaconRegionBM(e)).ToArray();
                }
            }
            else
            {
                // test data that does not require any backend connection.
                beaconRegions = new BeaconRegionBM[] { new BeaconRegionBM(new BeaconRegion() { ID = "Region1", Major = 1, Name = "Region1" }), new BeaconRegionBM(new BeaconRegion() { ID = "Region2", Major = 2, Name = "Region2", EventAnnouncerLocationId = "5692e536-da30-40c2-bce8-21aba0193784", EventAnnouncerMessage = "Willkommen zu [name] um [time]" }) };
            }
            // The result comes either from storage or from the samples, never from both. When
            // GetAll yields no records, ToArray gives an empty array.
            return beaconRegions;
        }

        /// <summary>
        /// Get all Beacons
        /// </summary>
        /// <returns>All available Beacons</returns>
        internal BeaconBM[] GetBeacons()
        {
            //return all items from the database
            BeaconBM[] beacons;
            // Uses the same flag as GetRegions, so regions, beacons and messages always come from
            // the same source within one setting.
            if (!BaseConfigAccess.Shared.UseFakeBeacons)
            {
                using (var reader = LuceneDataManager.Shared.GetReader(typeof(Beacon)))
                {
                    // Same pattern as the region read: the array is built before the reader is
                    // disposed.
                    beacons = LuceneDataAccess.GetAll<Beacon>(reader).Select(e => new BeaconBM(e)).ToArray();
                }
            }
            else
            {
                // test data that does not require any backend connection.
                beacons = new BeaconBM[] { new BeaconBM(new Beacon { ID = "beacon1", Major = 1, Minor = 1 }), new BeaconBM(new Beacon { ID = "beacon2", Major = 2, Minor = 1 }) };
            }
            return beacons;
        }

        /// <summary>
        /// Get all Beacon messages
        /// </summary>
        /// <returns>All available Beacon messages</returns>
        internal BeaconMessageBM[] GetMessages()
        {
            //return all items from the database
            BeaconMessageBM[] messages;
            // In the sample branch, Begin and End are computed from DateTime.UtcNow on each call,
            // so every call returns a fresh window. For example, a call at some instant T gives
            // Begin equal to T in milliseconds since 1970, and End equal to Begin plus 86,400,000
            // (one day).
            if (!BaseConfigAccess.Shared.UseFakeBeacons)
            {
                using (var reader = LuceneDataManager.Shared.GetReader(typeof(BeaconMessage)))
                {
                    // The messages are wrapped one-to-one in BeaconMessageBM and materialized
                    // while the reader is open.
                    messages = LuceneDataAccess.GetAll<BeaconMessage>(reader).Select(e => new BeaconMessageBM(e)).ToArray();
                }
            }
            else
            {
                // test data that does not require any backend connection.
                messages = new BeaconMessageBM[]{
                    new BeaconMessageBM (
                        new BeaconMessage
                        {
                            ID = "message1",
                            BeaconRegionId = "Region1",
                            Begin = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow),
                            End = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow.AddDays(1)),
                            Message = "Region 1 Message",
                            ObjectType = "eventrow",
                            ObjectId = "86458a58-da87-4586-aa8c-0a51f2dc1e85"
                        }),
                    new BeaconMessageBM (
                        new BeaconMessage
                        {
                            ID = "message2",
                            BeaconRegionId = "Region1",
                            Begin = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow),
                            End = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow.AddDays(1)),
                            VisitNumber = 2,
                            Message = "Region 1, Visit #2 Message"
                        }),
                    new BeaconMessageBM (
                        new BeaconMessage
                        {
                            ID = "message3",
                            BeaconRegionId = "Region2",
                            Begin = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow),
                            End = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow.AddDays(1)),
                            Message = "Region 2 Message"
                        }),
                    new BeaconMessageBM (
                        new BeaconMessage
                        {
                            ID = "message4",
                            BeaconRegionId = "Region2",
                            Begin = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow),
                            End = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow.AddDays(1)),
                            VisitNumber = 2,
                            SecondsSinceLastVisit = 120,
                            Message = "Region 2, Visit #2, 120s Message"
                        }),
                    new BeaconMessageBM (
                        new BeaconMessage
                        {
                            ID = "message5",
                            BeaconRegionId = "Region2",
                            Begin = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow),
                            End = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow.AddDays(1)),
                            VisitNumber = 4,
                            SecondsSinceLastVisit = 120,
                            Message = "Region 2, Visit #4, 120s Message"
                        }),
                    new BeaconMessageBM (
                        new BeaconMessage
                        {
                            ID = "message6",
                            BeaconRegionId = "Region2",
                            Begin = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow),
                            End = DateTimeHelper.GetMillisecondsFrom1970(DateTime.UtcNow.AddDays(1)),
                            VisitNumber = 6,
                            SecondsSinceLastVisit = 120,
                            Message = "Region 2, Visit #6, 120s Message"
                        })
                };
            }

            // The sample set has two messages for Region1, one without a VisitNumber and one with
            // VisitNumber 2. It has four for Region2: one without a VisitNumber, and three with
            // VisitNumber 2, 4 and 6, each with SecondsSinceLastVisit set to 120.
            return messages;
        }
    }
}
