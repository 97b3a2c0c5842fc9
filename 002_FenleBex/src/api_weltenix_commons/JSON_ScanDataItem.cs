/*
 * Scan report that adds arrays of DTC containers, components and parameters to the header
 * inherited from JSON_DataItem.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    public class JSON_ScanDataItem : JSON_DataItem
    {
        [JsonProperty]
        internal DTCContainer_JSON[] dtcs = new DTCContainer_JSON[0];

        [JsonProperty]
        internal object[] components = new object[0];

        [JsonProperty]
        internal object[] parameters = new object[0];

        /// <summary>
        /// Left null unless it is assigned, so it serialises as null.
        /// </summary>
        [JsonProperty]
        internal object messages;

        public JSON_ScanDataItem()
        {
            // Runs after the base constructor, so replacing the dictionary drops the inherited
            // test_count entry.
            this.header = new Dictionary<string, object>();
            this.dtcs = new DTCContainer_JSON[0];
            this.components = new object[0];
            this.parameters = new object[0];
        }

        // Thin wrapper to add header values:
        internal void SetHeader(string key, object value)
        {
            // Removing and then re-adding gives overwrite behaviour; a null key throws
            // ArgumentNullException.
            if (!header.ContainsKey(key))
            {
                header.Add(key, value);
            }
            else
            {
                header.Remove(key);
                header.Add(key, value);
            }
        }
    }
}
