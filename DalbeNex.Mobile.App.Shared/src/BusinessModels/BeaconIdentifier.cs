/*
 * Identifies a beacon by UUID, Major and Minor, and turns these into the string key the beacon
 * cache is indexed by.
 */
using System;
using DalbeNex.Mobile.App.Shared.Configuration;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class BeaconIdentifier
    {
        private const string C_separator = "_|_";
        private string uuid;

        public string Uuid
        {
            get
            {
                return uuid;
            }
            set
            {
                // Lowercasing on set makes keys built from differently cased UUIDs equal; null
                // stays null.
                uuid = value == null ? null : value.ToLower();
            }
        }

        public int Major { get; set; }

        public int Minor { get; set; }

        public string ToCacheKey()
        {
            // For Uuid "abc", Major 5 and Minor 7 the key is "abc_|_5_|_7".
            return Uuid + C_separator + Major.ToString() + C_separator + Minor.ToString();
        }

        /// <summary>
        /// Creates the beacon identifier from a beacon business model.
        /// </summary>
        /// <returns>The beacon identifier.</returns>
        /// <param name="beacon">Beacon.</param>
        public static BeaconIdentifier CreateFrom(BeaconBM beacon)
        {
            // The UUID always comes from StaticConfig, not from the beacon, and passes through the
            // lowercasing setter.
            return new BeaconIdentifier()
            {
                Uuid = StaticConfig.UuidOblanor,
                Major = beacon.Model.Major,
                Minor = beacon.Model.Minor
            };
        }
    }
}
