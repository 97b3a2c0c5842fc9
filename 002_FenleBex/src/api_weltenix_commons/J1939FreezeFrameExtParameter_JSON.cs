using Newtonsoft.Json;

namespace api_weltenix_commons
{
    // Class to represent the container for the FreezeFrameExt parameters within the message_specific data.
    //  used to deserialize the JSON file.
    public class J1939FreezeFrameExtParameter_JSON
    {

        /// <summary>
        /// Values are kept as strings exactly as they appear in the JSON; nothing here parses them.
        /// </summary>
        [JsonProperty]
        internal string fault_type { get; set; }

        [JsonProperty]
        internal string fault_num { get; set; }

        [JsonProperty]
        internal string val { get; set; }
    }

}
