using Newtonsoft.Json;
using System.Collections.Generic;

namespace api_weltenix_commons
{
    /// <summary>
    /// One fault of a DTC container: its unique id (SPN, RAW_CODE, DTC, ...), its failure id
    /// (FMI or FTB) and its occurrence count. Equality is DTCParam_JSON's, by unique_id.
    /// </summary>
    public class FMIParam_JSON : DTCParam_JSON
    {
        [JsonProperty]
        internal string occurrence_count { get; set; }

        [JsonProperty]
        internal Dictionary<string, string> failure_id { get; set; }

        public FMIParam_JSON()
        {
            this.failure_id = new Dictionary<string, string>();
        }
    }
}
