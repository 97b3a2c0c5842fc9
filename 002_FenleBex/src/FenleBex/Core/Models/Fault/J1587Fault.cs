using FenleBex.Core.Brideren;

namespace FenleBex.Core.Models.Fault
{
    /// <summary>
    /// Display record for one J1587 fault; Type holds the PID or SID label.
    /// </summary>
    public class J1587Fault : IFault
    {
        public byte MID { get; set; }
        public string MIDName { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public uint Count { get; set; }
        /// <summary>
        /// The PID or SID number.
        /// </summary>
        public uint Code { get; set; }
        public string Description { get; set; }
        public byte FMI { get; set; }
        public string FMIDescription { get; set; }
    }
}
