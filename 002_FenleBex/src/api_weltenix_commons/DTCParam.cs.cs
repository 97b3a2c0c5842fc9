/*
 * Holds one child parameter of a DTC record, identified only by its string key map, which starts
 * empty.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;


namespace api_weltenix_commons
{
    public class DTCParam_JSON : System.IEquatable<DTCParam_JSON>
    {
        [JsonProperty]
        internal Dictionary<string, string> unique_id { get; set; }


        public DTCParam_JSON()
        {
            this.unique_id = new Dictionary<string, string>();
        }

        internal Dictionary<string, string> GetUniqueId()
        {
            return this.unique_id;
        }

        public bool Equals(DTCParam_JSON other)
        {
            // Equal when each key here appears in other with the same value. Other may add keys,
            // so {a:1} equals {a:1,b:2} but not conversely, and an empty map equals anything.
            for (int i = 0; i < unique_id.ToList().Count; i++)
            {
                if (other.unique_id.ContainsKey(unique_id.ToList()[i].Key))
                {
                    if (other.unique_id[unique_id.ToList()[i].Key].Equals(unique_id.ToList()[i].Value))
                    {
                        continue;
                    }
                }
                return false;
            }
            return true;
        }
    }
}
