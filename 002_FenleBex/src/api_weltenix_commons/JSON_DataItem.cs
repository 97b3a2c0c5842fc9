/*
 * Base report type whose header dictionary is serialised as a JSON object under the key "header".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    public class JSON_DataItem
    {
        [JsonProperty]
        internal Dictionary<string, object> header;

        public JSON_DataItem()
        {
            // The default header has a single entry, test_count "1"; subclasses replace the whole
            // dictionary.
            this.header = new Dictionary<string, object>()
            {
                            { "test_count", "1" }
            };
        }
    }
}
