namespace FenleBex.Core.Models.Fault
{
    /// <summary>
    /// Display record for one OBD-II DTC; Type holds the mode label.
    /// </summary>
    public class OBDIIFault : IFault
    {
        /// <summary>
        /// Full ECM value; names match on its low byte only.
        /// </summary>
        public uint ECM { get; set; }
        public string ECMName { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public string DTC { get; set; }
        public string Description { get; set; }
    }
}
