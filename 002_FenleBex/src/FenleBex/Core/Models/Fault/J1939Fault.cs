using FenleBex.Core.Brideren;

namespace FenleBex.Core.Models.Fault
{
    /// <summary>
    /// Display record for one J1939 DM fault.
    /// </summary>
    public class J1939Fault : IFault
    {
		public byte SRC { get; set; }
		public string SRCName { get; set; }
		public string Type { get; set; }
		public string Status { get; set; }
        public uint Count { get; set; }

        public int DMType { get; set; }

        public uint SPN { get; set; }

        public string Description { get; set; }

        public byte FMI { get; set; }

        public string FMIDescription { get; set; }

        /// <summary>
        /// Each lamp flag is true when the source text was "Not Set".
        /// </summary>
        public bool LampStatusMIL { get; set; }
        public bool LampStatusRSL { get; set; }
        public bool LampStatusAWL { get; set; }
        public bool LampStatusPL { get; set; }
    }
}
