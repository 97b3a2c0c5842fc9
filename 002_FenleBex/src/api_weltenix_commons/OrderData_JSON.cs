/*
 * Holds order, unit and technician identifiers for JSON exchange through Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    public class OrderData_JSON
    {
        /// <summary>
        /// The empty-string defaults mean unset fields are written as "" rather than null.
        /// </summary>
        [JsonProperty]
        internal string order_num { get; set; } = "";

        [JsonProperty]
        internal string unit_num { get; set; } = "";

        [JsonProperty]
        internal string tech_name { get; set; } = "";

        [JsonProperty]
        internal string tech_num { get; set; } = "";
    }
}
