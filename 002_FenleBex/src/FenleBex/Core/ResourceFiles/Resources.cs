namespace FenleBex.Core.Brideren
{
    /// <summary>
    /// Numbered texts of the OBD-II Mode 1/2 decoders. It sits in the Brideren namespace because
    /// from there the decoders' "Resources" would otherwise name the FenleBex.Core.Resources namespace.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Constants are copied into any assembly that uses them when that assembly is compiled, so
        /// a caller built against an older copy keeps the old text until it is rebuilt.
        /// </summary>
        public const string sz058 = "Supported";
        public const string sz059 = "Yes";
        public const string sz060 = "No";
        public const string sz078 = "Active";
        public const string sz079 = "On";
        public const string sz080 = "Off";
        public const string sz103 = "V";
        public const string sz150 = "Code";
        public const string sz151 = "None";
        /// <summary>
        /// sz152 to sz154 each take one argument. In sz154 the 0x is literal text, so the argument
        /// must already be written in hex for the row to read correctly.
        /// </summary>
        public const string sz152 = "Supported: {0}";
        public const string sz153 = "Active: {0}";
        public const string sz154 = "Code: 0x{0}";
        /// <summary>
        /// {0:0.0} keeps one decimal, so 12.34 prints as 12.3. {1} takes a unit word such as sz158.
        /// </summary>
        public const string sz155 = "Distance since MIL on: {0:0.0} {1}";
        public const string sz158 = "miles";
        public const string sz160 = "Sensor B: {0:0.00} {1}";
        public const string sz176 = "Sensor A supported";
        public const string sz177 = "Sensor B supported";
        public const string sz178 = "Sensor A";
        public const string sz179 = "Sensor B";
        public const string sz180 = "Sensor A supported: {0}";
        public const string sz181 = "Sensor B supported: {0}";
        /// <summary>
        /// The two-decimal patterns round 3.456 to 3.46. sz183 keeps no decimals, so 3.6 prints as
        /// 4.
        /// </summary>
        public const string sz182 = "Sensor A: {0:0.00} {1}";
        public const string sz183 = "Sensor B: {0:0} {1}";
        public const string sz184 = "mA";
        /// <summary>
        /// sz186 has the same text as sz182 but is a separate constant, so editing one leaves the
        /// other unchanged.
        /// </summary>
        public const string sz186 = "Sensor A: {0:0.00} {1}";
        public const string sz187 = "Ignition A: {0:0.00} {1}";
        public const string sz188 = "Battery: {0:0.00} {1}";
        /// <summary>
        /// The placeholders are out of order. The mode goes last as {2}, after the two tester
        /// values, so every caller passes three arguments.
        /// </summary>
        public const string sz189 = "Requesting all Mode {2} supported PIDs: tester {0}, {1}";
        public const string sz196 = "ratio";
    }
}
