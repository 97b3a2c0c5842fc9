/*
 * Describes a dealer's contact details and nests an AddressData_JSON object under the address key.
 */
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    public class ShopData_JSON
    {
        [JsonProperty]
        internal string dealer_name { get; set; }

        [JsonProperty]
        internal string phone { get; set; }

        [JsonProperty]
        internal string email { get; set; }

        /// <summary>
        /// Null unless assigned or read from input.
        /// </summary>
        [JsonProperty]
        internal AddressData_JSON address { get; set; }
    }    
}
