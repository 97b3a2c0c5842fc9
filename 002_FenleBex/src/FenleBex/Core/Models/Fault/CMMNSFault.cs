namespace FenleBex.Core.Models.Fault
{
    /// <summary>
    /// Display record for one CMMNS DTC.
    /// </summary>
    public class CMMNSFault : IFault
    {
        public byte ECMCode { get; set; }
        public string ECMName { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// The raw numeric code.
        /// </summary>
        public int DTC { get; set; }
        public int Count { get; set; }
        public string Description { get; set; }
    }
}
