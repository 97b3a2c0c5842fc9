/*
 * Holds one DTC record for JSON: protocol, module number, identifying keys, lamp statuses and
 * child parameters. Every collection starts empty so that a field left out of the JSON stays
 * non-null. Equals ignores lamp statuses and children.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace api_weltenix_commons
{
    public class DTCContainer_JSON : System.IEquatable<DTCContainer_JSON>
    {
        [JsonProperty]
        internal string protocol_name {get; set;}

        [JsonProperty]
        internal string module_num { get; set; }

        [JsonProperty]
        internal Dictionary<string, string> unique_id { get; set; }

        [JsonProperty]
        internal Dictionary<string, string> lamp_statuses { get; set; }


        [JsonProperty]
        internal List<DTCParam_JSON> child_parameters { get; set; }


        public DTCContainer_JSON()
        {
            this.unique_id = new Dictionary<string, string>();
            this.lamp_statuses = new Dictionary<string, string>();
            this.child_parameters = new List<DTCParam_JSON>();
        }

        /// <summary>
        /// Returns the live map, not a copy, so a caller's changes alter this record and its
        /// equality.
        /// </summary>
        internal Dictionary<string, string> GetUniqueId()
        {
            return this.unique_id;
        }

        public bool Equals(DTCContainer_JSON other)
        {

            if (!this.protocol_name.Equals(other.protocol_name))
            {
                return false;
            }

            if (!this.module_num.Equals(other.module_num))
            {
                return false;
            }

            // Every key here must exist in other with an equal value, while other may hold extra
            // keys. So {a:1} equals {a:1,b:2} but not the reverse, and an empty map passes.
            for (int i = 0; i < this.unique_id.ToList().Count; i++)
            {
                if (other.unique_id.ContainsKey(this.unique_id.ToList()[i].Key))
                {
                    if (other.unique_id[this.unique_id.ToList()[i].Key].Equals(this.unique_id.ToList()[i].Value))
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
