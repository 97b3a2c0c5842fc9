using System;
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    // Container for the file format version:

    public class Format_JSON
    {
        [JsonProperty]
        internal string version;

        [JsonProperty]
        internal string date;

        /// <summary>
        /// Fixed values; every instance serialises the same version and date.
        /// </summary>
        public Format_JSON()
        {
            // Version of the file format
            version = "1.0";

            // Creation date
            date = "2018/01/30";
        }
    }
}
