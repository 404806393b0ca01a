using System;
using Newtonsoft.Json;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.Sync.JSONSync
{
    /// <summary>
    /// One binary file from the sync stream. Data is filled only when no target stream is supplied;
    /// otherwise the bytes go straight to that stream and Data stays null.
    /// </summary>
    public class JSONSyncBinary
    {
        /// <summary>
        /// A string here, unlike the int ID of JSONSyncEntry, because it is copied as text from the
        /// stream header.
        /// </summary>
        public string ID { get; set; }

        public int SequenceID { get; set; } // timestamp
        public string Type { get; set; } // object type (ex: Event, Hall, ..)
        public string Key { get; set; } // sync key
        public string Area { get; set; } // sync area (ex: Messe, Volksfest)
        public int DataModelVersion { get; set; } // data model version 1,2,..
        public DateTime LastModified { get; set; } // last DB modification date (server time)
        public int ContentLength { get; set; } // total size of binary
        public string ContentType { get; set; } // media content type

        public byte[] Data { get; set; }

        public bool IsDeleted { get; set; }

        public JSONSyncBinary() { }

        public JSONSyncBinary(string key, string area, string type, int dataversion, byte[] binary)
        {
            Area = area;
            Key = key;
            Type = type;
            DataModelVersion = dataversion;
            LastModified = DateTime.UtcNow;
            Data = binary;
        }
    }
}
