/*
 * Runs an OBD-II Mode 6 scan over ISO 15765. For each active ECM and each MID marked supported, it
 * sends a request, reads replies until a timeout, and decodes each 9-byte test record into an
 * OBDMIDValueISO15765. Raw values are scaled through the 256-entry scaling table, graded Pass,
 * Fail or Incomplete against their limits, and converted to English units. The result is stored
 * per ECM in Mode6OBDMIDValuesISO15765, where a repeated MID/TID/scaling triple overwrites the
 * earlier record, and PrintAllMode6OBDMIDValuesISO15765ToString later renders every occupied slot.
 * All bus access, tracing, timeouts and supported-MID state come from the GlobalsClass handed to
 * the constructor.
 */
using System;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using static FenleBex.Core.Brideren.GlobalsNameSpace.GlobalsClass;
using static FenleBex.Core.Brideren.RP1210NameSpace.RP1210Class;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode6NameSpace
{
	public partial class RP1210_OBDII_Mode6
	{
		/// <summary>
		/// The MID, TID and scaling tables are indexed by the byte read from the reply, so each holds
		/// one slot per byte value; only the common identifiers below carry a text.
		/// </summary>
		public static readonly Mode6OBDMID_ISO15765[] Mode6OBDMIDList_ISO15765 = NewMode6OBDMIDList();
		/// <summary>
		/// The two TID tables are separate arrays filled by the same factory, so changing a
		/// description in one leaves the other untouched; only the ISO15765 table is read by the
		/// decoder below.
		/// </summary>
		public static readonly Mode6OBDTID[] Mode6OBDTIDList_OP = NewMode6OBDTIDList();
		public static readonly Mode6OBDTID[] Mode6OBDTIDList_ISO15765 = NewMode6OBDTIDList();
		/// <summary>
		/// A decoded value is raw * dBitRes + dOffset. For example, ID 0x16 with raw 1000 gives
		/// 1000 * 0.1 - 40 = 60, and ID 0x0B with raw 1500 gives 1500 * 0.001 = 1.5.
		/// </summary>
		public static readonly Mode6Scale[] Mode6ScaleList = NewMode6ScaleList();

		private static Mode6OBDMID_ISO15765[] NewMode6OBDMIDList()
		{
			// 256 slots let any byte read from a reply index the table directly with no range
			// check; each slot records its own index in ucOBDMID.
			var list = new Mode6OBDMID_ISO15765[256];
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = new Mode6OBDMID_ISO15765(0) { ucOBDMID = (byte)i };
			}
			list[0x00].szDescription = "OBD Monitor IDs supported ($01 - $20)";
			list[0x01].szDescription = "Oxygen Sensor Monitor Bank 1 - Sensor 1";
			list[0x21].szDescription = "Catalyst Monitor Bank 1";
			list[0x31].szDescription = "EGR Monitor Bank 1";
			list[0xA1].szDescription = "Misfire Monitor General Data";
			return list;
		}

		private static Mode6OBDTID[] NewMode6OBDTIDList()
		{
			var list = new Mode6OBDTID[256];
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = new Mode6OBDTID(0) { ucTID = (byte)i };
			}
			list[0x01].szDescription = "Rich to lean sensor threshold voltage";
			list[0x02].szDescription = "Lean to rich sensor threshold voltage";
			list[0x05].szDescription = "Rich to lean sensor switch time";
			list[0x06].szDescription = "Lean to rich sensor switch time";
			return list;
		}

		private static Mode6Scale[] NewMode6ScaleList()
		{
			var list = new Mode6Scale[256];
			for (int i = 0; i < list.Length; i++)
			{
				// Every scaling slot first gets a raw factor of 1.0 and the text "Raw Value" with
				// no units set; the IDs listed next replace their whole slot with a new object
				// rather than editing these defaults.
				list[i] = new Mode6Scale(0) { ucID = (byte)i, dBitRes = 1.0, szDesc = "Raw Value" };
			}
			list[0x0A] = new Mode6Scale(0) { ucID = 0x0A, szDesc = "Voltage", dBitRes = 0.000122, dMax = 7.99, szUnitsMetric = "V", szUnitsEnglish = "V" };
			list[0x0B] = new Mode6Scale(0) { ucID = 0x0B, szDesc = "Voltage", dBitRes = 0.001, dMax = 65.535, szUnitsMetric = "V", szUnitsEnglish = "V" };
			list[0x10] = new Mode6Scale(0) { ucID = 0x10, szDesc = "Time", dBitRes = 1.0, dMax = 65535, szUnitsMetric = "ms", szUnitsEnglish = "ms" };
			list[0x16] = new Mode6Scale(0) { ucID = 0x16, szDesc = "Temperature", dBitRes = 0.1, dOffset = -40.0, dMin = -40.0, dMax = 6513.5, szUnitsMetric = "Celsius", szUnitsEnglish = "Fahrenheit" };
			// Setting bUN false sends this ID's values through the DecodeTwosComplementTwoBytes
			// branch of the decoder instead of plain unsigned scaling.
			list[0x81] = new Mode6Scale(0) { ucID = 0x81, bUN = false, szDesc = "Raw Signed Value", dBitRes = 1.0, dMin = -32768, dMax = 32767 };
			return list;
		}

		/// <summary>
		/// Set once by the constructor; supplies the RP1210 link, client IDs, the supported-MID
		/// matrix, the active ECM list, formats and the read timeout.
		/// </summary>
		private GlobalsClass globals;

		/// <summary>
		/// Status codes kept in ucTestPassStatus and turned into text by TestEvalToString.
		/// </summary>
		public const byte OBD_TEST_INCOMPLETE = 10;
		public const byte OBD_TEST_PASSED = 11;
		public const byte OBD_TEST_FAILED = 12;

		/// <summary>
		/// Per-ECM capacity of the result table; StoreMonitorValue returns false once all 512 slots
		/// of an ECM hold other results.
		/// </summary>
		public const uint MAX_TEST_ENTRIES = 512;
		/// <summary>
		/// Indexed by [position in ulActiveOBDIIECMArray, slot]; printing and storing treat a slot
		/// as free when its ulECM is 0.
		/// </summary>
		public OBDMIDValueISO15765[,] Mode6OBDMIDValuesISO15765;

		/// <summary>
		/// Returns 0 after every supported MID of every ECM has been tried. It returns the first
		/// nonzero send result instead, or the negative read code once the receive buffer reports
		/// empty, and either of these stops the remaining ECMs and MIDs as well.
		/// </summary>
		public short RequestAllMode6SupportedParameters(short nClientID, uint ulTesterID, byte ucCANType)
		{
			short RetVal = 0;
			byte MODE6 = 0x06;
			uint ulECM = 0;
			IntPtr RawData = IntPtr.Zero;
			var myOBDIIMessage = new byte[2000];

			string szOut = "";
			OBDMIDValueISO15765 testObdMidvalue = new OBDMIDValueISO15765(0);

			// The buffer length caps how many bytes one read can deliver and therefore how many
			// records one reply can yield.
			byte[] szReadResponse = new byte[4105];
			var szWriteResponse = new byte[4105];

			szOut = string.Format("Request all mode 06 supported PIDs TesterID {0} CANType = {1}", ulTesterID.ToString(globals.szOBDIIECMFormat), FenleBex.Core.Brideren.RP1210NameSpace.RP1210Class.CANType(ucCANType, false));
			globals.cRP1210.ProgramTrace("RP1210_OBDII_Mode6.RequestAllMode6SupportedParameters", szOut, true);
			// The outer loop runs by ECM index and the inner one by MID; bMode6SupportedPIDMatrix
			// decides which pairs get a request at all.
			for (int idx = 0; idx < MAX_OBDII_ECMS; idx++)
			{
				for (int odm = 0; odm <= 0xff; odm++)
				{
					byte odmCast = (byte)odm;
					if (globals.cSuppPIDs.bMode6SupportedPIDMatrix[idx, odmCast])
					{
						// Each multiple of 0x20 is matched here, so eight of the 256 MIDs are
						// never requested.
						if (odmCast == 0x00 || odmCast == 0x20 || odmCast == 0x40 || odmCast == 0x60 ||
						    odmCast == 0x80 || odmCast == 0xA0 || odmCast == 0xC0 || odmCast == 0xE0)
						{
							//Skip these as they are support PIDs
							continue;
						}
						// Only the low byte of the stored ECM value is passed as the address; for
						// example, 0x000007E8 becomes 0xE8.
						byte ucECMAddr = (byte)(globals.cSuppPIDs.ulActiveOBDIIECMArray[idx] & 0xff);
						bool bMessageRequiresTXMessageID = true;
						// A failed send ends the whole scan at once with the send's code, without
						// reading any reply.
						if ((RetVal = globals.cRP1210.J1979RequestModeAndPID_ISO15765_11or29(nClientID, bMessageRequiresTXMessageID, ulTesterID, ucECMAddr, MODE6, odmCast, ucCANType, out szOut)) != 0)
						{
							szOut = string.Format("J1979RequestModeAndPID_ISO15765_11or29( Mode {0},  PID {1}) Failed", MODE6.ToString("X"), odmCast.ToString("X"));
							globals.cRP1210.ProgramTrace("ErrorHandling :: RP1210_OBDII_Mode6.RequestAllMode6SupportedParameters", szOut, true);
							return RetVal;

						}

						DateTime dtStartTime1;
						dtStartTime1 = new DateTime();
						// Each requested MID gets its own window of iNumSecsForOBDIIRead seconds;
						// replies are read until the window passes or a read returns 0.
						DateTime dtTimeout = DateTime.Now.AddSeconds(globals.iNumSecsForOBDIIRead);

						while (true)
						{
							dtStartTime1 = DateTime.Now;
							if (dtStartTime1.CompareTo(dtTimeout) > 0)
							{
								break;
							}

							// Reads use globals.nClientID_OBDII, not the nClientID parameter used
							// for sending.
							RetVal = globals.cRP1210.pRP1210_ReadMessage(globals.nClientID_OBDII, szReadResponse, (short)szReadResponse.Length, 0);
							if (RetVal == 0)
							{
								break;
							}

							// A result of -142 is traced and returned, which aborts the scan for
							// every remaining MID and ECM, not just this one.
							if (RetVal < 0 && (-RetVal == 142))
							{
								//No more data in receive buffer
								globals.cRP1210.ProgramTrace("RP1210_OBDII_Mode6.RequestAllMode6SupportedParameters", "ERR_BUFFER_EMPTY", true);
								return RetVal;
							}

							// These offsets are reset on every pass of the read loop, so each new
							// message is parsed from its first record at byte 12.
							const int ADDR = 4;
							const int MsgStart = 6;
							int MID_OFFSET = 12;
							int TID_OFFSET = 13;
							int SCALE_OFFSET = 14;
							int TESTVAL_OFFSET = 15;
							int MINLIM_OFFSET = 17;
							int MAXLIM_OFFSET = 19;

							// Messages whose byte 4 is not zero are skipped, and the loop reads
							// again.
							if (szReadResponse[ADDR] == 0x00)
							{
								bool lBValid = globals.cRP1210.PrintRxTxISO15765MessageRaw(globals.nClientID_OBDII, "rx: ", szReadResponse, RetVal, out szOut);
								globals.cRP1210.ProgramTrace("RP1210_OBDII_Mode6.RequestAllMode6SupportedParameters", szOut, true);
								// The ECM value is the four bytes starting at byte 6, most
								// significant first.
								ulECM = Utilities.UnPackFourByteIntegerMSB(szReadResponse, MsgStart);

								// With CAN type 1, only the low byte is kept; for example,
								// 0x000007E8 becomes 0xE8.
								if (ucCANType == 1)
								{
									ulECM &= 0xFF;
								}

								// Called for every message that passes the byte-4 check, before
								// the service byte is examined.
								globals.cSuppPIDs.AddECMToECMArray(ulECM);
								// Byte 11 must be 0x46 (0x40 plus mode 6) and byte 12 must echo
								// the requested MID; any other reply is ignored and reading
								// continues.
								if ((szReadResponse[MsgStart + 5] == (64 + MODE6)) && (szReadResponse[MsgStart + 6] == odmCast))
								{
									// Records are 9 bytes each: MID, TID, scaling ID, then value,
									// minimum and maximum as 2-byte MSB-first numbers. A 30-byte
									// read gives (30 - 6 - 6) / 9 = 2 records at bytes 12 and 21,
									// and integer division drops a trailing partial record.
									for (int n = (Math.Min((int)RetVal, szReadResponse.Length) - MsgStart - 6) / 9, i = 0; i < n; i++)
									{
										testObdMidvalue = new OBDMIDValueISO15765(0);
										testObdMidvalue.ulECM = ulECM;
										// Each record carries its own MID, so the byte at
										// MID_OFFSET is stored rather than odmCast.
										testObdMidvalue.ucMonitorID = szReadResponse[MID_OFFSET];
										testObdMidvalue.szMonitorDesc = Mode6OBDMIDList_ISO15765[testObdMidvalue.ucMonitorID].szDescription;
										testObdMidvalue.ucTestID = szReadResponse[TID_OFFSET];
										testObdMidvalue.szTIDDesc = Mode6OBDTIDList_ISO15765[testObdMidvalue.ucTestID].szDescription;
										testObdMidvalue.ucScalingID = szReadResponse[SCALE_OFFSET];

										// The scaling ID picks the table slot; with scale 0x0A, a
										// raw 4096 becomes 4096 * 0.000122 = 0.499712 V.
										Mode6Scale scaleType = Mode6ScaleList[testObdMidvalue.ucScalingID];
										testObdMidvalue.szUnitsMet = scaleType.szUnitsMetric;
										testObdMidvalue.szUnitsEng = scaleType.szUnitsEnglish;
										if (scaleType.bUN)
										{
											testObdMidvalue.dTestValMet = Utilities.UnPackTwoByteIntegerMSB(szReadResponse, TESTVAL_OFFSET) * scaleType.dBitRes + scaleType.dOffset;
											testObdMidvalue.dMinTestLimMet = Utilities.UnPackTwoByteIntegerMSB(szReadResponse, MINLIM_OFFSET) * scaleType.dBitRes + scaleType.dOffset;
											testObdMidvalue.dMaxTestLimMet = Utilities.UnPackTwoByteIntegerMSB(szReadResponse, MAXLIM_OFFSET) * scaleType.dBitRes + scaleType.dOffset;
										}
										else
										{
											// The signed branch decodes each 2-byte field with
											// DecodeTwosComplementTwoBytes, then applies the same
											// factor and offset as the unsigned branch.
											ushort tempVal = Utilities.UnPackTwoByteIntegerMSB(szReadResponse, TESTVAL_OFFSET);
											testObdMidvalue.dTestValMet = Utilities.DecodeTwosComplementTwoBytes(tempVal) * scaleType.dBitRes + scaleType.dOffset;

											tempVal = Utilities.UnPackTwoByteIntegerMSB(szReadResponse, MINLIM_OFFSET);
											testObdMidvalue.dMinTestLimMet = Utilities.DecodeTwosComplementTwoBytes(tempVal) * scaleType.dBitRes + scaleType.dOffset;

											tempVal = Utilities.UnPackTwoByteIntegerMSB(szReadResponse, MAXLIM_OFFSET);
											testObdMidvalue.dMaxTestLimMet = Utilities.DecodeTwosComplementTwoBytes(tempVal) * scaleType.dBitRes + scaleType.dOffset;
										}

										// All three values being zero marks the test Incomplete;
										// checking this first keeps it from being graded Pass,
										// since 0 lies within the limits 0..0.
										if ((testObdMidvalue.dTestValMet == 0) && (testObdMidvalue.dMinTestLimMet == 0) && (testObdMidvalue.dMaxTestLimMet == 0))
										{
											testObdMidvalue.ucTestPassStatus = OBD_TEST_INCOMPLETE;
											testObdMidvalue.szTestPassStatus = TestEvalToString(testObdMidvalue.ucTestPassStatus);
										}
										else
										{
											// Both limits are inclusive: a value of 60 with limits
											// 50..70 passes, while 71 fails.
											if ((testObdMidvalue.dTestValMet >= testObdMidvalue.dMinTestLimMet) && (testObdMidvalue.dTestValMet <= testObdMidvalue.dMaxTestLimMet))
											{
												testObdMidvalue.ucTestPassStatus = OBD_TEST_PASSED;
												testObdMidvalue.szTestPassStatus = TestEvalToString(testObdMidvalue.ucTestPassStatus);
											}
											else
											{
												testObdMidvalue.ucTestPassStatus = OBD_TEST_FAILED;
												testObdMidvalue.szTestPassStatus = TestEvalToString(testObdMidvalue.ucTestPassStatus);
											}
										}

										// English values are chosen by a case-insensitive match on
										// the metric unit text; scaling ID 0x16 reports "Celsius",
										// so its values go through celsiustofahrenheit.
										if (string.Compare("km/h", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.KmhToMph(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.KmhToMph(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.KmhToMph(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("celsius", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.celsiustofahrenheit(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.celsiustofahrenheit(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.celsiustofahrenheit(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("c", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.celsiustofahrenheit(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.celsiustofahrenheit(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.celsiustofahrenheit(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("pa", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.patopsi(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.patopsi(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.patopsi(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("kpa", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.kpatopsi(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.kpatopsi(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.kpatopsi(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("bar", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.patopsi(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.patopsi(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.patopsi(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("kpa(absolute)", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.kpatopsi(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.kpatopsi(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.kpatopsi(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("kpa(gauge)", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.kpatopsi(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.kpatopsi(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.kpatopsi(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("l", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.LitersToGallons(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.LitersToGallons(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.LitersToGallons(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("liters/100km", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.LitersToGallons(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.LitersToGallons(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.LitersToGallons(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("g/sec", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.gramstopounds(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.gramstopounds(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.gramstopounds(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("g", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.gramstopounds(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.gramstopounds(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.gramstopounds(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("gram", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.gramstopounds(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.gramstopounds(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.gramstopounds(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("kg", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.kgtopound(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.kgtopound(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.kgtopound(testObdMidvalue.dMaxTestLimMet);
										}
										else if (string.Compare("km", testObdMidvalue.szUnitsMet.ToLower()) == 0)
										{
											testObdMidvalue.dTestValEng = Utilities.kmtomiles(testObdMidvalue.dTestValMet);
											testObdMidvalue.dMinTestLimEng = Utilities.kmtomiles(testObdMidvalue.dMinTestLimMet);
											testObdMidvalue.dMaxTestLimEng = Utilities.kmtomiles(testObdMidvalue.dMaxTestLimMet);
										}
										else
										{
											// Units with no match, such as "V" or "ms", copy the
											// metric numbers into the English fields unchanged.
											testObdMidvalue.dTestValEng = testObdMidvalue.dTestValMet;
											testObdMidvalue.dMinTestLimEng = testObdMidvalue.dMinTestLimMet;
											testObdMidvalue.dMaxTestLimEng = testObdMidvalue.dMaxTestLimMet;
										}

										// The record is stored under every active-ECM index whose
										// value equals ulECM; a reply from an ECM not in that list
										// is traced nowhere and not stored.
										for (ushort nObdiiEcm = 0; nObdiiEcm < globals.cSuppPIDs.ucNumActiveECMs; ++nObdiiEcm)
										{
											if (globals.cSuppPIDs.ulActiveOBDIIECMArray[nObdiiEcm] == ulECM)
											{
												StoreMonitorValue(testObdMidvalue, nObdiiEcm);
												szOut = string.Format("ECM 0x{0:X}  MID 0x{1:X}  TID 0x{2:X}  Scale ID {3:X}", testObdMidvalue.ulECM.ToString("X"), testObdMidvalue.ucMonitorID.ToString("X"), testObdMidvalue.ucTestID.ToString("X"), testObdMidvalue.ucScalingID.ToString("X"));
												globals.cRP1210.ProgramTrace("RP1210_OBDII_Mode6.RequestAllMode6SupportedParameters", szOut, true);
											}

										}

										// All offsets move together by one 9-byte record so the
										// next iteration reads the following record.
										MID_OFFSET += 9;
										TID_OFFSET += 9;
										SCALE_OFFSET += 9;
										TESTVAL_OFFSET += 9;
										MINLIM_OFFSET += 9;
										MAXLIM_OFFSET += 9;
									}
								}
								else if (szReadResponse[MsgStart + 5] == 0x7F)
								{
									// A negative response has 0x7F at byte 11, the rejected mode
									// at byte 12 and the reason code at byte 13; it is only
									// traced, and the read loop keeps going until timeout or an
									// empty read.
									if (szReadResponse[(MsgStart + 5) + 1] == MODE6)
									{
										byte nrc = szReadResponse[(MsgStart + 5) + 2];
										string szNrc = globals.cRP1210.LookupNRC(nrc);
										szOut = string.Format("Nrc received for mode {0}  Nrc code {1}  {2}", MODE6, nrc.ToString("X"), szNrc);
										globals.cRP1210.ProgramTrace("ErrorHandling :: RP1210_OBDII_Mode6.RequestAllMode6SupportedParameters", szOut, true);
									}
								}

							}
						}
					}
				}
			}

			// Reached after all ECMs and MIDs have been handled, whether their replies arrived or
			// their windows timed out.
			return 0;
		}

		/// <summary>
		/// Walks every ECM and slot in index order, skipping slots whose ulECM is 0, and
		/// concatenates one formatted block per stored result; szOut stays empty when nothing has
		/// been stored.
		/// </summary>
		public void PrintAllMode6OBDMIDValuesISO15765ToString(out string szOut, bool bPrintToConsole = false)
		{
			string szData = "";
			szOut = "";
			for (int nECM = 0; nECM < MAX_OBDII_ECMS; nECM++)
			{
				for (int nCnt = 0; nCnt < MAX_TEST_ENTRIES; nCnt++)
				{
					if (Mode6OBDMIDValuesISO15765[nECM, nCnt].ulECM != 0)
					{
						FormatMonitorValue(Mode6OBDMIDValuesISO15765[nECM, nCnt], out szData);
						szOut += szData;
					}
				}
			}

			if (bPrintToConsole)
			{
				Console.WriteLine(szOut);
			}
		}

		/// <summary>
		/// Builds one block for a result: ECM, MID and TID with their descriptions, scaling ID, a
		/// metric and an English line of limits and value, and the pass status. All numbers use
		/// szOBDIIDoubleNumberFormat.
		/// </summary>
		private void FormatMonitorValue(OBDMIDValueISO15765 tobdMIDV, out string szOut)
		{
			szOut = "";

			string szMin = string.Format(szOBDIIDoubleNumberFormat, tobdMIDV.dMinTestLimMet);
			string szMinEng = string.Format(szOBDIIDoubleNumberFormat, tobdMIDV.dMinTestLimEng);
			string szVal = string.Format(szOBDIIDoubleNumberFormat, tobdMIDV.dTestValMet);
			string szValEng = string.Format(szOBDIIDoubleNumberFormat, tobdMIDV.dTestValEng);
			string szMax = string.Format(szOBDIIDoubleNumberFormat, tobdMIDV.dMaxTestLimMet);
			string szMaxEng = string.Format(szOBDIIDoubleNumberFormat, tobdMIDV.dMaxTestLimEng);

			szOut = szOut + string.Format("\r\n");
			szOut = szOut + string.Format("\r\n");
			szOut = szOut + string.Format("ECM: {0}" + "\n", tobdMIDV.ulECM.ToString(globals.szOBDIIECMFormat));
			szOut = szOut + string.Format("MID: {0} [{1}]" + "\n", tobdMIDV.ucMonitorID.ToString("X"), tobdMIDV.szMonitorDesc.Trim());
			szOut = szOut + string.Format("TID: {0} [{1}]" + "\n", tobdMIDV.ucTestID.ToString("X"), tobdMIDV.szTIDDesc.Trim());
			szOut = szOut + string.Format("SID: {0}" + "\n", tobdMIDV.ucScalingID.ToString("X"));
			szOut = szOut + string.Format("Lmt(Met) {0}.. Val {1}..Lmt(Met) {2} {3}" + "\n", szMin, szVal, szMax, tobdMIDV.szUnitsMet);
			szOut = szOut + string.Format("Lmt(Eng) {0}.. Val {1}..Lmt(Eng) {2} {3}" + "\n", szMinEng, szValEng, szMaxEng, tobdMIDV.szUnitsEng);
			szOut = szOut + string.Format("PassFail : {0}" + "\n", tobdMIDV.szTestPassStatus);
			szOut = szOut + string.Format("\n");
			szOut = szOut + string.Format("\n");
		}

		/// <summary>
		/// Makes two passes over the ECM's 512 slots. The first overwrites a slot with the same
		/// MID, TID and scaling ID, so a repeated scan updates in place; otherwise the first slot
		/// with ulECM 0 is taken. Returns false when neither pass finds a slot.
		/// </summary>
		private Boolean StoreMonitorValue(OBDMIDValueISO15765 testOBDMIDValue, uint idxECM)
		{
			int nCnt;
			for (nCnt = 0; nCnt < MAX_TEST_ENTRIES; nCnt++)
			{
				if ((Mode6OBDMIDValuesISO15765[idxECM, nCnt].ucMonitorID == testOBDMIDValue.ucMonitorID) &&
				    (Mode6OBDMIDValuesISO15765[idxECM, nCnt].ucTestID == testOBDMIDValue.ucTestID) &&
				    (Mode6OBDMIDValuesISO15765[idxECM, nCnt].ucScalingID == testOBDMIDValue.ucScalingID))
				{
					Mode6OBDMIDValuesISO15765[idxECM, nCnt] = testOBDMIDValue;
					return true;
				}
			}

			for (nCnt = 0; nCnt < MAX_TEST_ENTRIES; nCnt++)
			{
				if (Mode6OBDMIDValuesISO15765[idxECM, nCnt].ulECM == 0)
				{
					Mode6OBDMIDValuesISO15765[idxECM, nCnt] = testOBDMIDValue;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Maps the three status constants to text; any other code yields "NA".
		/// </summary>
		string TestEvalToString(byte testPassStatus)
		{
			string szData = "NA";
			if (testPassStatus == OBD_TEST_PASSED)
			{
				szData = "Pass";
			}
			else if (testPassStatus == OBD_TEST_FAILED)
			{
				szData = "Fail";
			}
			else if (testPassStatus == OBD_TEST_INCOMPLETE)
			{
				szData = "Incomplete";
			}
			return szData;
		}

		/// <summary>
		/// Replaces every slot with a fresh OBDMIDValueISO15765(0), discarding all stored results
		/// for all ECMs.
		/// </summary>
		public void Initialize()
		{
			for (int nECM = 0; nECM < MAX_OBDII_ECMS; nECM++)
			{
				for (int i = 0; i < MAX_TEST_ENTRIES; i++)
				{
					Mode6OBDMIDValuesISO15765[nECM, i] = new OBDMIDValueISO15765(0);
				}
			}
		}

		/// <summary>
		/// The table must be allocated before Initialize fills it; the globals reference is kept
		/// for every later call.
		/// </summary>
		public RP1210_OBDII_Mode6(ref GlobalsClass cG)
		{
			Mode6OBDMIDValuesISO15765 = new OBDMIDValueISO15765[MAX_OBDII_ECMS, MAX_TEST_ENTRIES];
			globals = cG;
			Initialize();
		}
	}
}
