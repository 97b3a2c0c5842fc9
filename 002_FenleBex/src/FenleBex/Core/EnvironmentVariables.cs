using System;

namespace FenleBex.Core
{
    /// <summary>
    /// Server addresses taken from the process environment variables of the same names, read at each use.
    /// </summary>
    public static class EnvironmentVariables
    {
        /// <summary>
        /// Base address of the firmware server; empty when the variable is not set.
        /// </summary>
        public static string FIRMWARE_URL => Environment.GetEnvironmentVariable("FIRMWARE_URL") ?? "";

        /// <summary>
        /// Base address of the ad server; empty when the variable is not set.
        /// </summary>
        public static string AD_SERVER_URL => Environment.GetEnvironmentVariable("AD_SERVER_URL") ?? "";

        public static string SCAN_UPLOAD_URL => Environment.GetEnvironmentVariable("SCAN_UPLOAD_URL") ?? "http://scans.example/uploadscandata.php";

        public static string VIN_SITE1_URL => Environment.GetEnvironmentVariable("VIN_SITE1_URL") ?? "https://cdn.vehicle-info.com:444/take_info";

        public static string VIN_NHTSA_URL => Environment.GetEnvironmentVariable("VIN_NHTSA_URL") ?? "https://vpic.nhtsa.dot.gov";
    }
}
