/*
 * Carries one JSON message entry: its order number, type, meta text and hex string.
 */
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    public class Message_JSON
    {
        [JsonProperty]
        internal int order { get; set; }

        [JsonProperty]
        internal string type { get; set; }

        [JsonProperty]
        internal string meta { get; set; }

        [JsonProperty]
        internal string hex { get; set; }
    }
}
