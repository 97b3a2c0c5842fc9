namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
	public class RP1210_OBDII_Mode9
	{
		/// <summary>
		/// Parameterless struct constructors are not allowed in C# 7.3, so the dummy optional
		/// argument gives a way to initialize fields; default(Mode9INFOTYPE) still leaves
		/// szDescription null.
		/// </summary>
		public struct Mode9INFOTYPE
		{
			public byte ucINFOTYPE;

			public string szDescription;

			public Mode9INFOTYPE(int iUnused = 0)
			{
				ucINFOTYPE = 0;
				szDescription = "";
			}
		}

		public struct RP1210_OBDII_Mode9INFOTYPERecord
		{
			public uint ulECM;

			public byte ucINFOTYPE;

			public string szINFOTYPEName;

			public byte ucNumSubINFOTYPES;

			public string[] szSubINFOTYPEName;

			public string[] szSubINFOTYPEValue;

			public string szMessageBytes;

			public RP1210_OBDII_Mode9INFOTYPERecord(int iUnused = 0)
			{
				ulECM = 0u;
				ucINFOTYPE = 0;
				szINFOTYPEName = global::StringTable.StringTable.tD2C4JniHI(483822786 ^ 486229848);
				// Defaults to one sub-item, though all 35 array slots are allocated and filled.
				ucNumSubINFOTYPES = 1;
				szSubINFOTYPEName = new string[35];
				szSubINFOTYPEValue = new string[35];
				szMessageBytes = "";
				// Every slot gets a non-null string so callers can read any index below 35 without
				// null checks.
				for (int i = 0; i < 35; i++)
				{
					szSubINFOTYPEName[i] = global::StringTable.StringTable.tD2C4JniHI(491068406 ^ 493408364);
					szSubINFOTYPEValue[i] = global::StringTable.StringTable.tD2C4JniHI(-1629602948 ^ -1628180250);
				}
			}
		}
	}
}
