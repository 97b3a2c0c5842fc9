namespace FenleBex.Core.Models.Fault
{
    /// <summary>
    /// Display record for one J2012 fault.
    /// </summary>
    public class J2012Fault : IFault
    {
		public byte SRC { get; set; }
		public string SRCName { get; set; }
		public uint Count { get; set; }

		public string DTCCode { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// ACTIVE or INACTIVE.
		/// </summary>
		public string Status { get; set; }
	}
}
