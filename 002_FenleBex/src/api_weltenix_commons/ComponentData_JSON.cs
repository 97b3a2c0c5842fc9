/*
 * Describes one component's identification record as a flat set of string properties that
 * Newtonsoft.Json fills from, or writes to, a JSON object whose keys are the snake_case names
 * given in each JsonProperty attribute. The serializer builds an instance with the public
 * parameterless constructor and then assigns each property whose key appears in the input; keys
 * absent from the JSON leave that property null. Every property is internal, so code in other
 * assemblies reaches these values only through serialization, and the JsonProperty attribute is
 * what makes Json.NET include these non-public members at all.
 */
using System.Linq;
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    /// <summary>
    /// Contains data pertinent to the component in which the data is being pulled from.
    /// </summary>
    public class ComponentData_JSON
    {
        /// <summary>
        /// The JSON key comes from PropertyName, not from the C# name, so renaming the property
        /// keeps the JSON contract while editing PropertyName breaks it; protocol and protocol_id
        /// are separate keys, each mapped to its own property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "protocol")]
        internal string protocol { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "channel")]
        internal string channel { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "module_type")]
        internal string module_type { get; set; }

        /// <summary>
        /// Typed as a string, so a numeric JSON token such as 3 is read as the text "3" and is
        /// written back out as the quoted string "3"; anything comparing it must compare text.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "module_num")]
        internal string module_num { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        internal string name { get; set; }

        /// <summary>
        /// No length or format check is made here; whatever text the JSON carries, including an
        /// empty string, is kept exactly as received.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "vin")]
        internal string vin { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "make")]
        internal string make { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "model")]
        internal string model { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "serial_num")]
        internal string serial_num { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "unit_num")]
        internal string unit_num { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "software_id")]
        internal string software_id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ecu_partnum")]
        internal string ecu_partnum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ecu_serialnum")]
        internal string ecu_serialnum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ecu_location")]
        internal string ecu_location { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ecu_type")]
        internal string ecu_type { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ecu_manufacturer")]
        internal string ecu_manufacturer { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ecu_hardwareid")]
        internal string ecu_hardwareid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "boot_software_id")]
        internal string boot_software_id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "app_software_id")]
        internal string app_software_id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "app_data_id")]
        internal string app_data_id { get; set; }

        /// <summary>
        /// Boot and application fingerprints are held as opaque text, and this class does no
        /// decoding or validation of them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "boot_software_fingerprint")]
        internal string boot_software_fingerprint { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "app_software_fingerprint")]
        internal string app_software_fingerprint { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "vehicle_manufacturer_spare_partnum")]
        internal string vehicle_manufacturer_spare_partnum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "vehicle_manufacturer_ecu_softwarenum")]
        internal string vehicle_manufacturer_ecu_softwarenum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "vehicle_manufacturer_ecu_software_versionnum")]
        internal string vehicle_manufacturer_ecu_software_versionnum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "system_supplier_id")]
        internal string system_supplier_id { get; set; }

        /// <summary>
        /// Dates are kept as plain strings with no parsing in this class, so their format is
        /// whatever the source JSON supplied, and they must be converted before any date comparison
        /// or arithmetic.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ecu_manufacture_date")]
        internal string ecu_manufacture_date { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "vehicle_manufacturer_kit_assembly_partnum")]
        internal string vehicle_manufacturer_kit_assembly_partnum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "regulation_id")]
        internal string regulation_id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "regx_software_id")]
        internal string regx_software_id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "vehicle_manufacturer_ecu_hardwarenum")]
        internal string vehicle_manufacturer_ecu_hardwarenum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "system_supplier_ecu_hardwarenum")]
        internal string system_supplier_ecu_hardwarenum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "system_supplier_ecu_hardware_versionnum")]
        internal string system_supplier_ecu_hardware_versionnum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "system_supplier_ecu_softwarenum")]
        internal string system_supplier_ecu_softwarenum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "system_supplier_ecu_software_versionnum")]
        internal string system_supplier_ecu_software_versionnum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "exhaust_regulation_type_approvalnum")]
        internal string exhaust_regulation_type_approvalnum { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "system_name_eng_type")]
        internal string system_name_eng_type { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ecu_installation_date")]
        internal string ecu_installation_date { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "gtr_number")]
        internal string gtr_number { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "software_calibration_id")]
        internal string software_calibration_id { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "protocol_id")]
        internal string protocol_id { get; set; }

        /// <summary>
        /// calibration_id and software_calibration_id are distinct keys; a JSON object may set
        /// either, both or neither, and nothing here copies one into the other.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "calibration_id")]
        internal string calibration_id { get; set; }

        /// <summary>
        /// Json.NET uses this public parameterless constructor to create the object before
        /// assigning properties; it sets nothing, so every property starts as null until the
        /// serializer or same-assembly code assigns it.
        /// </summary>
        public ComponentData_JSON()
        {
        }


    }
}
