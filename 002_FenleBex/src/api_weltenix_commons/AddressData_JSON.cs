/*
 * Holds a postal address as plain strings, read and written by Newtonsoft.Json under its
 * snake_case property names.
 */
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    public class AddressData_JSON
    {
        /// <summary>
        /// JsonProperty makes Newtonsoft.Json include each internal property, which it would
        /// otherwise skip.
        /// </summary>
        [JsonProperty]
        internal string street_1 { get; set; }
        
        [JsonProperty]
        internal string street_2 { get; set; }

        [JsonProperty]
        internal string city { get; set; }

        [JsonProperty]
        internal string region { get; set; }

        [JsonProperty]
        internal string country { get; set; }
        
        [JsonProperty]
        internal string postal_code { get; set; }
    }
}
