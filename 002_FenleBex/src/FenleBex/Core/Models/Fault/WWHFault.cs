namespace FenleBex.Core.Models.Fault
{
	/// <summary>
	/// Display record for a WWH J1939 or J2012 DTC.
	/// </summary>
	public class WWHFault : IFault
	{
        public byte SRC { get; set; }
		public string SRCName { get; set; }
		public string Type { get; set; }
		public string Status { get; set; }
		/// <summary>
		/// Always set to 0 when built.
		/// </summary>
		public uint Count { get; set; }

		public string DTC { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// For J1939 codes this holds the FMI.
		/// </summary>
		public byte FTB { get; set; }

		public string FTBDescription { get; set; }
	}
}
