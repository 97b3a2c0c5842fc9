using Newtonsoft.Json;

namespace api_weltenix_commons
{
    /// <summary>
    /// This class is used to decode the freeze frame data returned during a J1939 scan.
    /// </summary>
    public class J1939FreezeFrameStd_JSON
    {
        /// <summary>Accepted value: 1, 2, 3, 4, 5, 6, 7 OR 8</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "channel")]
        internal string channel { get; set; }

        /// <summary>Accepted value: 0255</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "count")]
        internal string count { get; set; }

        /// <summary>Accepted value: VAM, ADIM, OVAM, WGM, ECM, TCM, ACM, EBM, HVAC, IC, CCM, APP, MNT, EXM OR EXH</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "module_type")]
        internal string module_type { get; set; }

        /// <summary>Accepted value: 1, 2, 3, 4, 5, 6, 7 OR 8</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "module_num")]
        internal string module_num { get; set; }

        /// <summary>Accepted value: SPN or FMI</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fault_type")]
        internal string fault_type { get; set; }

        /// <summary>Fault Number</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fault_num")]
        internal string fault_num { get; set; }

        /// <summary>Accepted value: OC</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sub_type")]
        internal string sub_type { get; set; }

        /// <summary>Occurance number</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sub_num")]
        internal string sub_num { get; set; }

        /// <summary>
        /// Freeze-frame values are kept as strings, so their units and formatting pass through
        /// unchanged and nothing here parses or range-checks them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "torque")]
        internal string torque { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "boost_kpa")]
        internal string boost_kpa { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "vehicle_speed")]
        internal string vehicle_speed { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "eng_speed")]
        internal string eng_speed { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "eng_load")]
        internal string eng_load { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "eng_temp")]
        internal string eng_temp { get; set; }

        /// <summary>
        /// Serialized under the JSON key "oem"; nothing in this class restricts what the string may
        /// hold.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "oem")]
        internal string oem { get; set; }

        /// <summary>
        /// The parameterless constructor lets Newtonsoft.Json create the object before it fills the
        /// marked internal properties from JSON.
        /// </summary>
        public J1939FreezeFrameStd_JSON()
        {
        }
    }

    /// <summary>
    /// Extended freeze frame: it shares the identifying fields of the standard frame but carries a
    /// variable list of parameters instead of the fixed set of engine readings.
    /// </summary>
    public class J1939FreezeFrameExt_JSON
    {
        /// <summary>Accepted value: 1, 2, 3, 4, 5, 6, 7 OR 8</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "channel")]
        internal string channel { get; set; }

        /// <summary>Accepted value: 0255</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "count")]
        internal string count { get; set; }

        /// <summary>Accepted value: VAM, ADIM, OVAM, WGM, ECM, TCM, ACM, EBM, HVAC, IC, CCM, APP, MNT, EXM OR EXH</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "module_type")]
        internal string module_type { get; set; }

        /// <summary>Accepted value: 1, 2, 3, 4, 5, 6, 7 OR 8</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "module_num")]
        internal string module_num { get; set; }

        /// <summary>Accepted value: SPN or FMI</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fault_type")]
        internal string fault_type { get; set; }

        /// <summary>Fault Number</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fault_num")]
        internal string fault_num { get; set; }

        /// <summary>Accepted value: OC</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sub_type")]
        internal string sub_type { get; set; }

        /// <summary>Occurance number</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sub_num")]
        internal string sub_num { get; set; }

        /// <summary>
        /// Held as a string like every other scalar here, so any numeric check on the length is
        /// left to the code that reads it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "eff_length")]
        internal string eff_length { get; set; }

        /// <summary>Parameters contained within parameter group</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "parameters")]
        internal object[] parameters { get; set; }

        /// <summary>
        /// The parameters array starts out empty rather than null, so a new instance serializes
        /// "parameters" as [] and callers can enumerate it without a null check.
        /// </summary>
        public J1939FreezeFrameExt_JSON()
        {
            // If the incoming JSON gives "parameters" as null, Newtonsoft.Json can still overwrite
            // this empty array with null.
            parameters = new object[] { };
        }
    }
}
