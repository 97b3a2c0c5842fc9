/*
 * Holds one parameter reading for JSON: protocol, module number, an identifying key map, and its
 * value and units as strings. Equals matches readings by protocol, module and identifying keys,
 * and ignores value and units.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace api_weltenix_commons
{
    public class Parameter_JSON : System.IEquatable<Parameter_JSON>
    {
        [JsonProperty]
        internal string  protocol_name  { get; set; }

       
        [JsonProperty]
        internal string  module_num     { get; set; }

       
        [JsonProperty]
        internal Dictionary<string, string>  unique_id  { get; set; }

       
        [JsonProperty]
        internal string  data_value     { get; set; }

       
        [JsonProperty]
        internal string  data_units     { get; set; }

        public Parameter_JSON()
        {
            this.unique_id = new Dictionary<string, string>();
        }

        /// <summary>
        /// Hands back the live map rather than a copy.
        /// </summary>
        internal Dictionary<string, string> GetUniqueId()
        {
            return this.unique_id;
        }

        public bool Equals(Parameter_JSON other)
        {
            if (!this.protocol_name.Equals(other.protocol_name))
            {
                return false;
            }

            if (!this.module_num.Equals(other.module_num))
            {
                return false;
            }

            // Subset test: each key here must be in other with an equal value. So {a:1} matches
            // {a:1,b:2} but not the reverse, and an empty map matches any.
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
