namespace App2Resources
{
    /// <summary>
    /// Fixed texts of the OBD-II Mode 1/2 decoder: number formats, trace texts and unit names.
    /// The metric unit names are lower case because the decoder compares them with the PID
    /// definition's metric units after ToLower().
    /// </summary>
    public static class RP1210TrackerResources
    {
        // Formats
        public static string cCustomNumericFormatSpecifier = "X2";
        /// <summary>
        /// The trailing space keeps values apart when several formatted values are joined in a row.
        /// </summary>
        public static string cPcPAddressValue = "{0} ";

        // Trace texts
        public static string RP1210TrackerDLLTrace = "RP1210TrackerDLLTrace";
        /// <summary>
        /// Arguments are the PID in hex, then the byte count.
        /// </summary>
        public static string cOBDIIMode1Mode2_MessageProcessingError = "OBD-II Mode 1/2: PID 0x{0} has an unsupported data length of {1} bytes";
        public static string cOBDIIMode1Mode2_MessageProcessingErrorValue = "Error";
        /// <summary>
        /// Arguments go in the order PID, minimum, value, maximum.
        /// </summary>
        public static string cMode1Mode2_CookIncomingMessageRange1 = "OBD-II Mode 1/2: PID 0x{0} range check: min {1}, value {2}, max {3}";

        // Metric units (lower case) and their English counterparts
        public static string cKPHUnits = "km/h";
        public static string cMPHUnits = "mph";
        /// <summary>
        /// This holds the same text as cKPHUnits. Several names here share one text, such as the
        /// two "g/s" entries, so comparing by text cannot tell them apart.
        /// </summary>
        public static string cMPHToKMH = "km/h";
        public static string cMilesUnits = "miles";
        public static string cMilesToKilometers = "km";
        /// <summary>
        /// The degree sign is followed by a lower-case c so that it still matches after ToLower().
        /// </summary>
        public static string cDegCelsiusUnits = "\u00b0c";
        /// <summary>
        /// Unlike the lower-case metric name above, this English name keeps a capital F.
        /// </summary>
        public static string cFahrenheitUnits = "\u00b0F";
        public static string cKPAUnits = "kpa";
        public static string cPSIUnits = "psi";
        public static string cSlashHUnits = "l/h";
        public static string cGallonsSlashH = "gal/h";
        public static string cGPSLUnits = "gpsl";
        public static string cMPGUnits = "mpg";
        public static string cGramsSlashSecondUnits = "g/s";
        public static string cPoundsSlashSecondUnits = "lb/s";
        public static string cKgPerHrUnits = "kg/h";
        public static string cPoundsPerHourUnits = "lb/h";
        public static string cLskUnits = "lsk";
        public static string cGPSKUnits = "gpsk";
        public static string cg_scUnits = "g_sc";
        public static string cHpSecondUnits = "hp-s";
        public static string cKpaSecondUnits = "kpa/s";
        public static string cDegPerSecondUnits = "deg/s";
        public static string cPercentUnits = "%";
        public static string cGpsUnits = "gps";
        public static string cGramsPerSecUnits = "g/s";
        public static string cKgPerSecUnits = "kg/s";
        public static string cPoundsPerSecUnits = "lb/s";
        public static string cKmUnits = "km";
        public static string cMiUnits = "mi";
        public static string cKilometersUnits = "kilometers";
        public static string cMilesLongUnits = "miles";
        public static string cNmUnits = "nm";
        public static string cLbfFt = "lbf-ft";
    }
}
