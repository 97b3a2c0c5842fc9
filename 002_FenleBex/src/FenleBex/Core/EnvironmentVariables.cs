using System;

namespace FenleBex.Core
{
    /// <summary>
    /// Server addresses taken from the process environment variables of the same names.
    /// </summary>
    public static class EnvironmentVariables
    {
        /// <summary>
        /// Base address of the firmware server; empty when the variable is not set.
        /// </summary>
        public static readonly string FIRMWARE_URL = Environment.GetEnvironmentVariable("FIRMWARE_URL") ?? "";
    }
}
