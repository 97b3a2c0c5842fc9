/*
 * Defines the Json.NET containers for report parts; [JsonProperty] makes their internal fields
 * serialise under their own names.
 */
using Newtonsoft.Json;

namespace api_weltenix_commons
{
    // Container for an encrypted file:
    public class EncryptedJSONContainer
    {
        /// <summary>
        /// SaveEncryptedReport fills this with the base64 RSA-encrypted AES key.
        /// </summary>
        [JsonProperty]
        internal object key;

        /// <summary>
        /// Holds the base64 AES ciphertext of the serialised report.
        /// </summary>
        [JsonProperty]
        internal object json;

        /// <summary>
        /// Holds the report's file name without the trailing .tmp extension.
        /// </summary>
        [JsonProperty]
        internal object filename;
    }

    // Container for package version:
    public class SoftwareData_JSON
    {
        [JsonProperty]
        internal string name;

        [JsonProperty]
        internal string version;
    }

    // Container for adaptor data:
    public class AdaptorData_JSON
    {
        /// <summary>
        /// The remaining containers expose plain string fields whose names become the JSON keys
        /// exactly as written, for example dll_name or hardware_serial.
        /// </summary>
        [JsonProperty]
        internal string dll_name;

        [JsonProperty]
        internal string dll_version;

        [JsonProperty]
        internal string api_name;

        [JsonProperty]
        internal string api_version;

        [JsonProperty]
        internal string firmware_version;

        [JsonProperty]
        internal string firmware_buildid;

        [JsonProperty]
        internal string hardware_version;

        [JsonProperty]
        internal string hardware_serial;
    }

    // Container for vehicle data:
    public class VehicleData_JSON
    {
        [JsonProperty]
        internal string vin;

        [JsonProperty]
        internal string vin_userinput;
    }

    // Container for scan data:
    public class ScanData_JSON
    {
        [JsonProperty]
        internal string type;

        [JsonProperty]
        internal string shop_id;

        [JsonProperty]
        internal string datetime_scan;

        [JsonProperty]
        internal string gps_lat;

        [JsonProperty]
        internal string gps_long;
    }
}
