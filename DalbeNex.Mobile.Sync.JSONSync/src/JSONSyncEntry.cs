/*
 * A row of JSON-synced data: fields that identify the row, plus the object itself stored as a JSON
 * string. SetElement and GetElement convert between a model object and that string.
 */
using System;
using Newtonsoft.Json;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.Sync.JSONSync
{
	public class JSONSyncEntry
	{
        /// <summary>
        /// Properties equal to their type's default, such as null strings, 0 or false, are left out
        /// of the JSON that SetElement writes.
        /// </summary>
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            DefaultValueHandling = DefaultValueHandling.Ignore
        };

		public int ID { get; set; } // row number

		public int SequenceID { get; set; } // timestamp

		public string Type { get; set; } // object type (ex: Event, Hall, ..)

		public string Key { get; set; } // sync key

		public string Area { get; set; } // sync area (ex: Messe, Volksfest)

        public string Language { get; set; } // language ("de", "en")

        public int DataVersion { get; set; } // data model version 1,2,..
        
		public DateTime LastModified { get; set; } // last DB modification date (server time)

		public string JSON { get; set; } // JSON data
   
        public bool IsDeleted { get; set; }

        public JSONSyncEntry() { }

        /// <summary>
        /// Both constructors stamp LastModified with the current UTC time; this one leaves JSON
        /// null until SetElement is called.
        /// </summary>
        public JSONSyncEntry(string syncKey, string syncArea, string type, string language, int dataversion)
        {
            Area = syncArea;
            Key = syncKey;
            Type = type;
            Language = language;
            DataVersion = dataversion;
            LastModified = DateTime.UtcNow;
        }

		public JSONSyncEntry(string syncKey, string syncArea, string type, string language, int dataversion, string json)
		{
			Area = syncArea;
			Key = syncKey;
			Type = type;
            Language = language;
            DataVersion = dataversion;
            LastModified = DateTime.UtcNow;
            JSON = json;
		}

		/// <summary>
		/// Copies LastModified into the model before serializing, so the stored JSON carries the
		/// entry's timestamp. A null obj leaves JSON unchanged.
		/// </summary>
		public void SetElement<T>(T obj) where T : ISyncModel
		{
            if (obj != null)
            {
                obj.LastModifiedDateTime = LastModified;
                JSON = JsonConvert.SerializeObject(obj, Formatting.None, settings);
            }
		}

		/// <summary>
		/// Reads with default settings, so fields left out on write come back as their defaults. A
		/// null JSON gives null instead of throwing.
		/// </summary>
		public T GetElement<T>() where T : class
		{
            if (JSON != null)
            {
                return JsonConvert.DeserializeObject<T>(JSON);
            }
            else
            {
                return null;
            }
		}
	}
}
