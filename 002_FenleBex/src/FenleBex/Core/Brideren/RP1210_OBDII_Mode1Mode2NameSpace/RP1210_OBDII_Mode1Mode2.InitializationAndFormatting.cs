/*
 * Keeps two tables of OBD-II mode 1 and mode 2 parameter records, one row per engine module and
 * one column per PID number, and turns them into text. The constructor allocates both matrices and
 * then calls Initialize, which seeds every cell from PIDLookupTable and gives it 32-slot value
 * arrays. The printing and freeze-frame methods depend on that setup. A cell counts as filled when
 * its ulECM is non-zero, and the scanning methods skip every other cell. All output text comes
 * from StringTable entries passed through string.Format, and module ids are rendered with the
 * shared globals.szOBDIIECMFormat.
 */
using System;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
	public partial class RP1210_OBDII_Mode1Mode2
	{
		/// <summary>
		/// Copies eleven descriptive fields from PIDLookupTable[pid] into record. It leaves
		/// ucNumSubPIDs and the value arrays untouched, so a record that already holds decoded
		/// values keeps them. The record is passed by ref so these assignments reach the caller's
		/// variable. The method always returns true.
		/// </summary>
		private bool LookupPidRecord(byte pid, ref RP1210_OBDII_Mode1Mode2PIDRecord record)
		{
			record.ucPID = PIDLookupTable[pid].ucPID;
			record.usPIDLen = PIDLookupTable[pid].usPIDLen;
			record.ePIDType = PIDLookupTable[pid].ePIDType;
			record.eNumericRep = PIDLookupTable[pid].eNumericRep;
			record.dBitRes = PIDLookupTable[pid].dBitRes;
			record.dOffset = PIDLookupTable[pid].dOffset;
			record.dMin = PIDLookupTable[pid].dMin;
			record.dMax = PIDLookupTable[pid].dMax;
			record.szUnitsMetric = PIDLookupTable[pid].szUnitsMetric;
			record.szUnitsEnglish = PIDLookupTable[pid].szUnitsEnglish;
			record.szPIDDescription = PIDLookupTable[pid].szPIDDescription;
			return true;
		}

		/// <summary>
		/// Reports the first module found with a filled column 2, checking mode 2 before mode 1.
		/// The output shows that module's id and the binary text of its first sub-value. If no
		/// module has a filled column 2 in either matrix, the method returns false and the out
		/// string stays empty.
		/// </summary>
		public bool GetDTCCausingFreezeFrame(out string szDTCCausingFF)
		{
			szDTCCausingFF = "";
			for (int i = 0; i < RP1210Class.MAX_OBDII_ECMS; i++)
			{
				// Slot 2 of each engine module row is the freeze-frame PID entry; a non-zero
				// module id marks a module that has one.
				if (Mode2ParameterMatrix[i, 2].ulECM != 0)
				{
					// The first matching row wins. For example, if modules 0 and 1 both have
					// column 2 filled in Mode2ParameterMatrix, only module 0 is reported.
					szDTCCausingFF = string.Format(StringTable.StringTable.Get(761248295 ^ 755900423), Mode2ParameterMatrix[i, 2].ulECM.ToString(globals.szOBDIIECMFormat), Mode2ParameterMatrix[i, 2].szValueBinary[0]);
					return true;
				}
			}
			// This mode 1 scan runs only when no mode 2 row matched, so mode 2 freeze-frame data
			// takes precedence.
			for (int j = 0; j < RP1210Class.MAX_OBDII_ECMS; j++)
			{
				if (Mode1ParameterMatrix[j, 2].ulECM != 0)
				{
					szDTCCausingFF = string.Format(StringTable.StringTable.Get(-1356780002 ^ -1072125663 ^ 1869094269), Mode1ParameterMatrix[j, 2].ulECM.ToString(globals.szOBDIIECMFormat), Mode1ParameterMatrix[j, 2].szValueBinary[0]);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Builds a multi-line text dump of one record by appending one formatted string table
		/// entry per line. The ecm and pid arguments only appear in the header. Every other value
		/// is read from record, so the caller must pass the record that belongs to that ecm and
		/// pid. The method always returns true.
		/// </summary>
		private bool FormatMode1PID(uint ecm, byte pid, RP1210_OBDII_Mode1Mode2PIDRecord record, out string text)
		{
			text = "";
			text += string.Format(StringTable.StringTable.Get(-1093863014 ^ -1096981568));
			text += string.Format(StringTable.StringTable.Get(-110235741 ^ -113383717));
			text += string.Format(StringTable.StringTable.Get(-567534860 << 4 ^ -493865566), ecm.ToString(globals.szOBDIIECMFormat));
			text += string.Format(StringTable.StringTable.Get(-1580362275 ^ -1583608139), pid.ToString(StringTable.StringTable.Get(614301137 ^ -879063665 ^ -282448242)));
			text += string.Format(StringTable.StringTable.Get(-1759922198 ^ -1756774766));
			text += string.Format(StringTable.StringTable.Get(-432391326 ^ -429154164));
			text += string.Format(StringTable.StringTable.Get(-448953464 ^ -445805840));
			// ucPID is printed twice, once as a raw number and once through a format string taken
			// from the table.
			text += string.Format(StringTable.StringTable.Get(733988161 + 623829324 ^ 1354709755), record.ucPID, record.ucPID.ToString(StringTable.StringTable.Get(-1120376250 + 756164963 ^ -362328711)));
			text += string.Format(StringTable.StringTable.Get(unchecked(-1677204455 - 472047326) ^ 2142542279), record.usPIDLen);
			text += string.Format(StringTable.StringTable.Get((199446227 + 1654963264) ^ 1859753623), record.ePIDType);
			text += string.Format(StringTable.StringTable.Get((-681802337 - -1188397058) ^ 509844397), record.eNumericRep);
			text += string.Format(StringTable.StringTable.Get((733988161 + 623829324) ^ 1354709017), record.dBitRes);
			text += string.Format(StringTable.StringTable.Get(-(-189567719) ^ 186453499), record.dOffset);
			text += string.Format(StringTable.StringTable.Get(761248295 ^ 755901827), record.dMin);
			text += string.Format(StringTable.StringTable.Get(1439180590 ^ 1436124930), record.dMax);
			text += string.Format(StringTable.StringTable.Get(-1277334799 ^ -1282618811), record.szUnitsMetric);
			text += string.Format(StringTable.StringTable.Get(-(-1030321845) ^ 1027135369), record.szUnitsEnglish);
			text += string.Format(StringTable.StringTable.Get(-618107826 ^ -612774518), record.szPIDDescription);
			text += string.Format(StringTable.StringTable.Get(-567534860 << 4 ^ -493771208));
			text += string.Format(StringTable.StringTable.Get((1218458960 - 1907377667) ^ -692171519), record.ucNumSubPIDs);
			text += string.Format(StringTable.StringTable.Get(-500025284 ^ -496881340));
			// Lists the first ucNumSubPIDs value slots. That count must not exceed the array
			// length, which Initialize sets to 32, or indexing throws.
			for (int i = 0; i < record.ucNumSubPIDs; i++)
			{
				text += string.Format(StringTable.StringTable.Get(886566425 << 6 ^ 900342932), record.szSubPIDDescription[i].Trim());
				text += string.Format(StringTable.StringTable.Get(~-1842583266 ^ 1837249979), record.dValueMetric[i]);
				text += string.Format(StringTable.StringTable.Get(-2087296681 ^ -1535440644 ^ 666683979), record.dValueEnglish[i]);
				text += string.Format(StringTable.StringTable.Get(-1580362275 ^ -1583599173), record.szValueMetric[i]);
				text += string.Format(StringTable.StringTable.Get(-2075553602 ^ -2078788526), record.szValueEnglish[i]);
				text += string.Format(StringTable.StringTable.Get(unchecked(-1677204455 - 472047326) ^ 2142543945), record.szValueBinary[i]);
				text += string.Format(StringTable.StringTable.Get((1099566354 - 722655880) ^ 371627890));
			}
			text += string.Format(StringTable.StringTable.Get(583027329 ^ 579714009));
			return true;
		}

		/// <summary>
		/// Dumps every filled cell of the matrix selected by ucMode, walking module rows in order
		/// and, within each row, PID columns 0 to 255. Values other than 1 or 2 match neither
		/// branch and leave szOut empty.
		/// </summary>
		public void PrintAllMode1OrMode2Parameters(byte ucMode, out string szOut, bool bPrintToConsole = false)
		{
			szOut = "";
			if (ucMode == 1)
			{
				for (int i = 0; i < Mode1ParameterMatrix.GetLength(0); i++)
				{
					for (int j = 0; j < Mode1ParameterMatrix.GetLength(1); j++)
					{
						if (Mode1ParameterMatrix[i, j].ulECM != 0)
						{
							// modeText, ecmText, pidText, descriptionText and subParamsText are
							// each formatted separately, then combined as five arguments into one
							// header line below.
							string modeText = string.Format(StringTable.StringTable.Get(842072967 >> 1 ^ 422927247), ucMode.ToString(StringTable.StringTable.Get(842072967 >> 1 ^ 422928147)));
							string ecmText = string.Format(StringTable.StringTable.Get(unchecked(-1230331106 + -1416331406) ^ 1645410524), Mode1ParameterMatrix[i, j].ulECM.ToString(globals.szOBDIIECMFormat));
							string pidText = string.Format(StringTable.StringTable.Get(1705305915 ^ 1703492983), Mode1ParameterMatrix[i, j].ucPID.ToString(StringTable.StringTable.Get(663572950 ^ 664833798)));
							string descriptionText = string.Format(StringTable.StringTable.Get(-266993900 ^ -264755880), Mode1ParameterMatrix[i, j].szPIDDescription);
							string subParamsText = string.Format(StringTable.StringTable.Get((-681802337 - -1188397058) ^ 505405421), Mode1ParameterMatrix[i, j].ucNumSubPIDs.ToString(StringTable.StringTable.Get(1007958743 ^ 1012582271)));
							szOut = szOut + string.Format(StringTable.StringTable.Get(unchecked(-1230331106 + -1416331406) ^ 1651410158));
							szOut = szOut + string.Format(StringTable.StringTable.Get(1705305915 ^ 1710571595), modeText, ecmText, pidText, subParamsText, descriptionText);
							// Only the mode 1 branch appends the raw message bytes. Mode 2 headers
							// go straight to the sub-PID lines.
							szOut = szOut + string.Format(StringTable.StringTable.Get(-432391326 ^ -429157536), Mode1ParameterMatrix[i, j].szMsgBytes);
							// Each sub-PID emits six lines, each tagged with its index b. Metric
							// and English values are trimmed before printing. Initialize fills
							// every slot with a table string, so Trim does not meet null on an
							// initialized record.
							for (int b = 0; b < Mode1ParameterMatrix[i, j].ucNumSubPIDs; b++)
							{
								szOut = szOut + string.Format(StringTable.StringTable.Get(1595943347 >> 5 ^ 44607849));
								szOut = szOut + string.Format(StringTable.StringTable.Get(-(-1030321845) ^ 1027137457), b, Mode1ParameterMatrix[i, j].szSubPIDDescription[b]);
								szOut = szOut + string.Format(StringTable.StringTable.Get((-681802337 - -1188397058) ^ 509848817), b, Mode1ParameterMatrix[i, j].szValueMetric[b].Trim());
								// Units come from the record rather than from the sub-value slot,
								// so every sub-PID line of a record repeats the same metric and
								// English units.
								szOut = szOut + string.Format(StringTable.StringTable.Get(-146317553 ^ -149490019), b, Mode1ParameterMatrix[i, j].szUnitsMetric);
								szOut = szOut + string.Format(StringTable.StringTable.Get(656943968 << 2 ^ -1661926316), b, Mode1ParameterMatrix[i, j].szValueEnglish[b].Trim());
								szOut = szOut + string.Format(StringTable.StringTable.Get(-13563362 ^ -10444792), b, Mode1ParameterMatrix[i, j].szUnitsEnglish);
								szOut = szOut + string.Format(StringTable.StringTable.Get(1513565060 ^ 1516667356), b, Mode1ParameterMatrix[i, j].szValueBinary[b].Trim());
							}
						}
					}
				}
			}
			// This mirrors the mode 1 branch but reads Mode2ParameterMatrix and omits szMsgBytes.
			if (ucMode == 2)
			{
				for (int k = 0; k < Mode2ParameterMatrix.GetLength(0); k++)
				{
					for (int l = 0; l < Mode2ParameterMatrix.GetLength(1); l++)
					{
						if (Mode2ParameterMatrix[k, l].ulECM != 0)
						{
							string modeText = string.Format(StringTable.StringTable.Get(1508050178 ^ -338507785 ^ -1306781511), ucMode.ToString(StringTable.StringTable.Get(-1120376250 + 756164963 ^ -362328711)));
							string ecmText = string.Format(StringTable.StringTable.Get((1085452294 - 112311010) ^ 976039784), Mode2ParameterMatrix[k, l].ulECM.ToString(globals.szOBDIIECMFormat));
							string pidText = string.Format(StringTable.StringTable.Get(1266341042 ^ 1263996670), Mode2ParameterMatrix[k, l].ucPID.ToString(StringTable.StringTable.Get(614301137 ^ -879063665 ^ -282448242)));
							string descriptionText = string.Format(StringTable.StringTable.Get(1322648664 ^ 1325129236), Mode2ParameterMatrix[k, l].szPIDDescription);
							string subParamsText = string.Format(StringTable.StringTable.Get(1705305915 ^ 1703492983), Mode2ParameterMatrix[k, l].ucNumSubPIDs.ToString(StringTable.StringTable.Get(1508050178 ^ -338507785 ^ -1300283555)));
							szOut = szOut + string.Format(StringTable.StringTable.Get(-13563362 ^ -10441632));
							szOut = szOut + string.Format(StringTable.StringTable.Get(-146317553 ^ -149489537), modeText, ecmText, pidText, subParamsText, descriptionText);
							for (int m = 0; m < Mode2ParameterMatrix[k, l].ucNumSubPIDs; m++)
							{
								szOut = szOut + string.Format(StringTable.StringTable.Get(-1854161716 ^ -1859513112));
								szOut = szOut + string.Format(StringTable.StringTable.Get(491068406 ^ 487895794), m, Mode2ParameterMatrix[k, l].szSubPIDDescription[m]);
								szOut = szOut + string.Format(StringTable.StringTable.Get((-47008565 - 268458601) ^ -312216782), m, Mode2ParameterMatrix[k, l].szValueMetric[m].Trim());
								szOut = szOut + string.Format(StringTable.StringTable.Get(-2074853009 ^ -2079987459), m, Mode2ParameterMatrix[k, l].szUnitsMetric);
								szOut = szOut + string.Format(StringTable.StringTable.Get((-221577907 + 615649510) ^ 388802535), m, Mode2ParameterMatrix[k, l].szValueEnglish[m].Trim());
								szOut = szOut + string.Format(StringTable.StringTable.Get(-1294080879 ^ -1299427705), m, Mode2ParameterMatrix[k, l].szUnitsEnglish);
								szOut = szOut + string.Format(StringTable.StringTable.Get(28795936 ^ 31903352), m, Mode2ParameterMatrix[k, l].szValueBinary[m].Trim());
							}
						}
					}
				}
			}
			// Console output happens only after the full string is built. With an unmatched ucMode
			// it writes an empty line.
			if (bPrintToConsole)
			{
				Console.WriteLine(szOut);
			}
		}

		/// <summary>
		/// Maps a pair of flags to one of three table strings, testing first before second. For
		/// example, (1,1) gives the first text, (1,0) gives the second, and when first is not 1 the
		/// third text is returned whatever second holds.
		/// </summary>
		private string FormatSupportCompletion(byte first, byte second)
		{
			if (1 == first)
			{
				if (1 == second)
				{
					return StringTable.StringTable.Get(-38340279 ^ -35171373);
				}
				return StringTable.StringTable.Get(583027329 ^ 579985515);
			}
			return StringTable.StringTable.Get(-(-339266789) ^ 342452183);
		}

		/// <summary>
		/// Unlike FormatSupportCompletion, second still chooses between two texts when first is not 1, giving
		/// four outcomes in all.
		/// </summary>
		private string FormatMonitorStatus(byte first, byte second)
		{
			if (first == 1)
			{
				if (second == 1)
				{
					return StringTable.StringTable.Get(-132885484 ^ -129630350);
				}
				return StringTable.StringTable.Get((199446227 + 1654963264) ^ 1859756229);
			}
			if (second == 1)
			{
				return StringTable.StringTable.Get(502637293 ^ 497290887);
			}
			return StringTable.StringTable.Get(308339760 << 1 ^ 613442688);
		}

		/// <summary>
		/// Resets both matrices for every module and all 256 PID columns. Any values already
		/// decoded into a cell are discarded.
		/// </summary>
		public void Initialize()
		{
			for (int i = 0; i < RP1210Class.MAX_OBDII_ECMS; i++)
			{
				for (int j = 0; j < 256; j++)
				{
					Mode1ParameterMatrix[i, j] = new RP1210_OBDII_Mode1Mode2PIDRecord(0);
					Mode2ParameterMatrix[i, j] = new RP1210_OBDII_Mode1Mode2PIDRecord(0);
				}
			}
			for (int k = 0; k < RP1210Class.MAX_OBDII_ECMS; k++)
			{
				for (int l = 0; l < 256; l++)
				{
					// The second pass replaces each cell with the lookup entry for its column
					// number, so column l carries the description and scaling of lookup entry l.
					Mode1ParameterMatrix[k, l] = PIDLookupTable[l];
					Mode2ParameterMatrix[k, l] = PIDLookupTable[l];
					// The count starts at 1 so the print and format loops show exactly one
					// sub-value slot per record right after initialization.
					Mode1ParameterMatrix[k, l].ucNumSubPIDs = 1;
					Mode2ParameterMatrix[k, l].ucNumSubPIDs = 1;
					// Each of the six per-record arrays holds 32 slots. This is the bound that
					// ucNumSubPIDs must stay within for the loops above.
					Mode1ParameterMatrix[k, l].dValueMetric = new double[32];
					Mode1ParameterMatrix[k, l].dValueEnglish = new double[32];
					Mode1ParameterMatrix[k, l].szValueMetric = new string[32];
					Mode1ParameterMatrix[k, l].szValueEnglish = new string[32];
					Mode1ParameterMatrix[k, l].szValueBinary = new string[32];
					Mode1ParameterMatrix[k, l].szSubPIDDescription = new string[32];
					Mode2ParameterMatrix[k, l].dValueMetric = new double[32];
					Mode2ParameterMatrix[k, l].dValueEnglish = new double[32];
					Mode2ParameterMatrix[k, l].szValueMetric = new string[32];
					Mode2ParameterMatrix[k, l].szValueEnglish = new string[32];
					Mode2ParameterMatrix[k, l].szValueBinary = new string[32];
					Mode2ParameterMatrix[k, l].szSubPIDDescription = new string[32];
					// Every slot starts at 0.0 or a table string, never null, so the Trim calls in
					// PrintAllMode1OrMode2Parameters are safe to run on any initialized cell.
					for (int m = 0; m < 32; m++)
					{
						Mode1ParameterMatrix[k, l].dValueMetric[m] = 0.0;
						Mode1ParameterMatrix[k, l].dValueEnglish[m] = 0.0;
						Mode1ParameterMatrix[k, l].szValueMetric[m] = StringTable.StringTable.Get(159326620 >> 4 ^ 12204419);
						Mode1ParameterMatrix[k, l].szValueEnglish[m] = StringTable.StringTable.Get(-415164263 ^ -412298493);
						Mode1ParameterMatrix[k, l].szValueBinary[m] = StringTable.StringTable.Get(-38340279 ^ -40160557);
						Mode1ParameterMatrix[k, l].szSubPIDDescription[m] = StringTable.StringTable.Get((-1088355498 - -1099503026) ^ 8901266);
						Mode2ParameterMatrix[k, l].dValueMetric[m] = 0.0;
						Mode2ParameterMatrix[k, l].dValueEnglish[m] = 0.0;
						Mode2ParameterMatrix[k, l].szValueMetric[m] = StringTable.StringTable.Get(-1734188367 >> 1 ^ -864224574);
						Mode2ParameterMatrix[k, l].szValueEnglish[m] = StringTable.StringTable.Get(73991606 ^ 71618092);
						Mode2ParameterMatrix[k, l].szValueBinary[m] = StringTable.StringTable.Get(583027329 ^ 585990427);
						Mode2ParameterMatrix[k, l].szSubPIDDescription[m] = StringTable.StringTable.Get(656943968 << 2 ^ -1668454886);
					}
					// The default single sub-value is labelled with its parent PID's description.
					// This overwrites the placeholder just written to slot 0.
					Mode1ParameterMatrix[k, l].szSubPIDDescription[0] = PIDLookupTable[l].szPIDDescription;
					Mode2ParameterMatrix[k, l].szSubPIDDescription[0] = PIDLookupTable[l].szPIDDescription;
				}
			}
		}

		/// <summary>
		/// Sets the five fixed scale constants and stores cG for later reads of szOBDIIECMFormat.
		/// Both matrices must be allocated before Initialize runs, because Initialize writes into
		/// every cell of each.
		/// </summary>
		public RP1210_OBDII_Mode1Mode2(ref GlobalsClass cG)
		{
			FirstScaleFactor = 3.05E-05;
			SecondScaleFactor = 0.000122;
			ThirdScaleFactor = 0.00390625;
			ScaledPressure = 1.0;
			ScaledOutput = 0.01;
			Mode1ParameterMatrix = new RP1210_OBDII_Mode1Mode2PIDRecord[RP1210Class.MAX_OBDII_ECMS, 256];
			Mode2ParameterMatrix = new RP1210_OBDII_Mode1Mode2PIDRecord[RP1210Class.MAX_OBDII_ECMS, 256];
			globals = cG;
			Initialize();
		}
	}
}
