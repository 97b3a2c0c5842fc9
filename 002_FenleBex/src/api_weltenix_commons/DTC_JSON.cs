/*
 * Carries one fault record as a flat set of string fields, each mapped to a JSON key of the same
 * name by Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    public class DTC_JSON
    {
        /// <summary>
        /// Every field, including count and the lamp values, is typed string, so any numeric or
        /// flag meaning must be parsed by the code that reads it.
        /// </summary>
        [JsonProperty]
        internal string protocol { get; set; }

        [JsonProperty]
        internal string status { get; set; }

        [JsonProperty]
        internal string channel { get; set; }

        [JsonProperty]
        internal string module_type { get; set; }

        [JsonProperty]
        internal string module_num { get; set; }

        [JsonProperty]
        internal string fault_type { get; set; }

        [JsonProperty]
        internal string fault_num { get; set; }

        [JsonProperty]
        internal string sub_type { get; set; }

        [JsonProperty]
        internal string sub_num { get; set; }

        [JsonProperty]
        internal string count { get; set; }

        [JsonProperty]
        internal string lamp_mil { get; set; }

        [JsonProperty]
        internal string lamp_rsl { get; set; }

        [JsonProperty]
        internal string lamp_awl { get; set; }

        [JsonProperty]
        internal string lamp_pl { get; set; }
    }
}
