using FenleBex.Core.Brideren;
using System.Collections.Generic;

namespace FenleBex.Core.Models.Fault
{
    /// <summary>
    /// Display record for one UDS DTC, read under ISO 14229, J1939 or ISO 27145.
    /// </summary>
    public class UDSFault : IFault
    {
        public byte SRC { get; set; }
        public string SRCName { get; set; }
        public string Category { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// A copy of the record's status texts.
        /// </summary>
        public List<string> Statuses { get; set; }
        /// <summary>
        /// Taken from the fault detection counter.
        /// </summary>
        public byte Count { get; set; }
        public string DTC { get; set; }
        public string Description { get; set; }
        public byte FTB { get; set; }
        public string FTBDescription { get; set; }
    }
}
