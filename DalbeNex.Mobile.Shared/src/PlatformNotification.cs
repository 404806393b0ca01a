/*
 * Base of the platform push payloads; GeneratePayload serializes the concrete subclass to compact
 * JSON.
 */
using Newtonsoft.Json;

namespace DalbeNex.Mobile.Shared.Models
{
    abstract class PlatformNotification
    {
        /// <summary>
        /// Members holding their type's default (null, 0, false) are left out of the JSON.
        /// </summary>
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore };

        public string GeneratePayload()
        {
            return JsonConvert.SerializeObject(this, Formatting.None, settings);
        }
    }
}
