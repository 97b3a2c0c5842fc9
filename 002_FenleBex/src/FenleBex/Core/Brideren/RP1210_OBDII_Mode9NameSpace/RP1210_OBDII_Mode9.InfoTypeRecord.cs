/*
 * Holds one ECM's INFOTYPE record: its identifier, name, a count, parallel 35-slot arrays of
 * sub-item names and values, and message bytes as text.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
	public partial class RP1210_OBDII_Mode9
	{
		public struct RP1210_OBDII_Mode9INFOTYPERecord
		{
			public uint ulECM;

			public byte ucINFOTYPE;

			public string szINFOTYPEName;

			public byte ucNumSubINFOTYPES;

			public string[] szSubINFOTYPEName;

			public string[] szSubINFOTYPEValue;

			public string szMessageBytes;

			/// <summary>
			/// The argument is ignored, but calling this constructor allocates both arrays;
			/// `default` or `new()` leaves them null.
			/// </summary>
			public RP1210_OBDII_Mode9INFOTYPERecord(int iUnused = 0)
			{
				ulECM = 0u;
				ucINFOTYPE = 0;
				szINFOTYPEName = global::StringTable.StringTable.tD2C4JniHI(483822786 ^ 486229848);
				ucNumSubINFOTYPES = 1;
				szSubINFOTYPEName = new string[35];
				szSubINFOTYPEValue = new string[35];
				szMessageBytes = "";
				// Sets every slot of both arrays to a string-table entry, so no element stays
				// null.
				for (int i = 0; i < 35; i++)
				{
					szSubINFOTYPEName[i] = global::StringTable.StringTable.tD2C4JniHI(491068406 ^ 493408364);
					szSubINFOTYPEValue[i] = global::StringTable.StringTable.tD2C4JniHI(-1629602948 ^ -1628180250);
				}
			}
		}
	}
}
