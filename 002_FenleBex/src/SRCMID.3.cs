public static partial class SRCMID
{
	public struct FailureMode
	{
		public byte FailureModeCode;
		public string szDescription;
	}

	/// <summary>
	/// Pairs an engine control module's byte source address with a name.
	/// </summary>
	public struct EcmSourceEntry
	{
		public byte ucSRC;
		public string szDescription;
	}

	/// <summary>
	/// Pairs a message identifier with its hardware, transmit and receive labels.
	/// </summary>
	public struct MessageIdEntry
	{
		public byte ucMID;
		public string HeaderDescription;
		public string MessageType;
		public string MessageResponse;
	}
}
