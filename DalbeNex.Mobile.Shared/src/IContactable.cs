/*
 * Contract for models that expose a Contact and its JSON string form.
 */
using Newtonsoft.Json;

namespace DalbeNex.Mobile.Shared.Models
{
	public interface IContactable
    {
        [JsonIgnore]
        Contact Contact {get; }

        string ContactJsonString {get;}
    }

        
}
