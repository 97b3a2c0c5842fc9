/*
 * Carries one component's protocol name, channel, module number and information map, and
 * JsonProperty lets Newtonsoft read and write these internal properties.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace api_weltenix_commons
{
    public class ComponentDataContainer_JSON : System.IEquatable<ComponentDataContainer_JSON>
    {
        [JsonProperty]
        internal string protocol_name { get; set; }

        [JsonProperty]
        internal string channel { get; set; }

        [JsonProperty]
        internal string module_num { get; set; }

        [JsonProperty]
        internal Dictionary<string, string> module_information { get; set; }

        public ComponentDataContainer_JSON()
        {
            // Initializing these on contruction since sometimes we won't get them while we need them regardless.
            this.module_information = new Dictionary<string, string>();
        }

        /// <summary>
        /// Compares only protocol name, channel and module number, so containers whose
        /// module_information maps differ still compare equal.
        /// </summary>
        public bool Equals(ComponentDataContainer_JSON other)
        {
            return this.protocol_name.Equals(other.protocol_name) && this.channel.Equals(other.channel) && this.module_num.Equals(other.module_num);
        }
    }
}
