/*
 * Turns raw UDS diagnostic trouble code data into display text.
 * DecodeProtocolSpecificDTCInformation fills a DtcRecord passed by reference. It picks a category
 * label from the report subfunction and appends short status-bit markers. It then decodes the code
 * itself, either as J1939 from three bytes of the response buffer or as J2012 / WWH-OBD from the
 * record's ulDTCRaw, calling the SPN, J2012 and failure-type lookups.
 * LookupDTCFailureTypeByteInformation splits a failure-type byte and fetches its subtype text from
 * DTCFailureSubTypeArray. The other static helpers format functional-unit, severity, class and
 * status bytes as parenthesised strings, and LookupDTCType reports the DTC format configured for a
 * source address in the ECM list.
 */
using Serilog;
using System;
namespace FenleBex.Core.Brideren.UDSNameSpace
{
	public partial class UDSClass
	{
		/// <summary>
		/// Works entirely through the ref record, so any field a branch does not reach keeps
		/// whatever value the caller left in it. ucTxRxBuffer and iDTCIndex are read only on the
		/// J1939 path. The J2012 and WWH-OBD paths use ulDTCRaw and ucStatusRaw, which must already
		/// be set on the record.
		/// </summary>
		public static void DecodeProtocolSpecificDTCInformation(ref UDSClass.DtcRecord sUDSDTC, byte[] ucTxRxBuffer, int iDTCIndex)
		{
			// Each test compares against one subfunction constant. When none matches, szCategory
			// keeps its earlier value and the status suffixes below are appended to that text.
			bool bByStatusMask = sUDSDTC.ucSubfunction == UDSClass.UDS_0x19_0x02_reportDTCByStatusMask;
			if (bByStatusMask)
			{
				sUDSDTC.szCategory = "(Reported DTC by Status Mask)";
			}
			bool bFirstTestFailed = sUDSDTC.ucSubfunction == UDSClass.UDS_0x19_0x0B_reportFirstTestFailedDTC;
			if (bFirstTestFailed)
			{
				sUDSDTC.szCategory = "(Reported First Test Failed DTC)";
			}
			bool bFirstConfirmed = sUDSDTC.ucSubfunction == UDSClass.UDS_0x19_0x0C_reportFirstConfirmedDTC;
			if (bFirstConfirmed)
			{
				sUDSDTC.szCategory = "(Reported First Confirmed DTC)";
			}
			bool bMostRecentTestFailed = sUDSDTC.ucSubfunction == UDSClass.UDS_0x19_0x0D_reportMostRecentTestFailedDTC;
			if (bMostRecentTestFailed)
			{
				sUDSDTC.szCategory = "(Reported Most Recent Test Failed DTC)";
			}
			bool bMostRecentConfirmed = sUDSDTC.ucSubfunction == UDSClass.UDS_0x19_0x0E_reportMostRecentConfirmedDTC;
			if (bMostRecentConfirmed)
			{
				sUDSDTC.szCategory = "(Reported Most Recent Confirmed DTC)";
			}
			bool bEmissionsByStatusMask = sUDSDTC.ucSubfunction == UDSClass.UDS_0x19_0x13_reportEmissionsRelatedOBDDTCByStatusMask;
			if (bEmissionsByStatusMask)
			{
				sUDSDTC.szCategory = "(Report Emissions Related OBD DTC By Status Mask)";
			}
			bool bPermanentStatus = sUDSDTC.ucSubfunction == UDSClass.UDS_0x19_0x15_reportDTCWithPermanentStatus;
			if (bPermanentStatus)
			{
				sUDSDTC.szCategory = "(Report DTC With Permanent Status)";
			}
			bool bWwhObdByMaskRecord = sUDSDTC.ucSubfunction == UDSClass.UDS_0x19_0x42_reportWWHOBDDTCByMaskRecord;
			if (bWwhObdByMaskRecord)
			{
				sUDSDTC.szCategory = "(Report WWHOBD DTC By Permanent Status)";
			}
			bool bWwhObdPermanentStatus = sUDSDTC.ucSubfunction == UDSClass.UDS_0x19_0x55_reportWWHOBDDTCWithPermanentStatus;
			if (bWwhObdPermanentStatus)
			{
				sUDSDTC.szCategory = "(Report WWHOBD DTC With Permanent Status)";
			}
			// Status bits are checked from bit 0 to bit 7, but only bit 2 adds "-PF", bit 3 adds
			// "-MIL" and bit 7 adds "-C"; the other bits add nothing. Example: ucStatusRaw 0x8C
			// appends "-PF-MIL-C", while 0x09 appends only "-MIL".
			bool bTestFailed = (sUDSDTC.ucStatusRaw & 1) == 1;
			if (bTestFailed)
			{
				sUDSDTC.szCategory += "";
			}
			bool bFailedThisCycle = (sUDSDTC.ucStatusRaw & 2) == 2;
			if (bFailedThisCycle)
			{
				sUDSDTC.szCategory += "";
			}
			bool bPending = (sUDSDTC.ucStatusRaw & 4) == 4;
			if (bPending)
			{
				sUDSDTC.szCategory += "-PF";
			}
			bool bMilRequested = (sUDSDTC.ucStatusRaw & 8) == 8;
			if (bMilRequested)
			{
				sUDSDTC.szCategory += "-MIL";
			}
			bool bHasFailed = (sUDSDTC.ucStatusRaw & 16) == 16;
			if (bHasFailed)
			{
				sUDSDTC.szCategory += "";
			}
			bool bFailedThisOperationCycle = (sUDSDTC.ucStatusRaw & 32) == 32;
			if (bFailedThisOperationCycle)
			{
				sUDSDTC.szCategory += "";
			}
			bool bPreviouslyActive = (sUDSDTC.ucStatusRaw & 64) == 64;
			if (bPreviouslyActive)
			{
				sUDSDTC.szCategory += "";
			}
			bool bConfirmed = (sUDSDTC.ucStatusRaw & 128) == 128;
			if (bConfirmed)
			{
				sUDSDTC.szCategory += "-C";
			}
			// J1939 path: the three bytes at iDTCIndex hold the SPN low byte, the SPN middle byte,
			// then three SPN high bits above a five-bit FMI. iDTCIndex + 2 must lie inside
			// ucTxRxBuffer or the indexing throws.
			bool bIsJ1939 = sUDSDTC.eDTCType == UDSClass.eUDSDTCType.J1939;
			if (bIsJ1939)
			{
				byte ucSpnLow = 0;
				byte ucSpnMid = 0;
				byte ucFmi = 0;
				ucSpnLow = Convert.ToByte(ucTxRxBuffer[iDTCIndex]);
				ucSpnMid = Convert.ToByte(ucTxRxBuffer[iDTCIndex + 1]);
				// Example: bytes 0x6E 0x00 0xE5 give high bits (0xE5 & 0xE0) >> 5 = 7 and FMI 0xE5
				// & 0x1F = 5, so the SPN is 0x07006E = 458862.
				byte ucSpnHigh = Convert.ToByte((ucTxRxBuffer[iDTCIndex + 2] & 224) >> 5);
				ucFmi = Convert.ToByte(ucTxRxBuffer[iDTCIndex + 2] & 31);
				uint ulSpn = Convert.ToUInt32((int)(ucSpnHigh << 16 | (int)ucSpnMid << 8 | (int)ucSpnLow));
				// SPN and FMI are stored as decimal text, unlike the hex formatting used on the
				// J2012 paths.
				sUDSDTC.DtcCode = ulSpn.ToString();
				sUDSDTC.FailureTypeByte = ucFmi.ToString();
				// The lookups write straight into the record's description fields through out
				// arguments, which reach the caller's record because sUDSDTC is passed by ref.
				J1939SPNLists.J1939SPNLookup(ulSpn, out sUDSDTC.szDTCDescription);
				J1939SPNLists.GetFMIDescription(ucFmi, out sUDSDTC.szFTBDescription);
			}
			else
			{
				bool bIsJ2012 = sUDSDTC.eDTCType == UDSClass.eUDSDTCType.J2012;
				if (bIsJ2012)
				{
					// In ulDTCRaw, bits 8-23 are the DTC number and bits 0-7 are the failure-type
					// byte. The number's top two bits select the system letter and its low 14 bits
					// are the code. Example: 0xC10087 gives number 0xC100, failure type 0x87,
					// system 3 and code 0x0100.
					uint ulDtcNumber = (sUDSDTC.ulDTCRaw & 16776960u) >> 8;
					byte ucFailureType = (byte)((sUDSDTC.ulDTCRaw & 255u));
					byte ucSystem = (byte)((ulDtcNumber & 49152u) >> 14);
					ushort usDtcCode = (ushort)(ulDtcNumber & 16383u);
					// A zero code skips everything below, leaving DtcCode, both descriptions and
					// FailureTypeByte as they were.
					bool bHasCode = usDtcCode > 0;
					if (bHasCode)
					{
						char cSystem = ' ';
						string szDescription = "";
						string szFailureType = "";
						// ucSystem comes from two bits, so it is always 0-3 and one of the four
						// letters is chosen.
						bool bPowertrain = ucSystem == 0;
						if (bPowertrain)
						{
							cSystem = 'P';
						}
						else
						{
							bool bChassis = ucSystem == 1;
							if (bChassis)
							{
								cSystem = 'C';
							}
							else
							{
								bool bBody = ucSystem == 2;
								if (bBody)
								{
									cSystem = 'B';
								}
								else
								{
									bool bNetwork = ucSystem == 3;
									if (bNetwork)
									{
										cSystem = 'U';
									}
									else
									{
										cSystem = ' ';
									}
								}
							}
						}
						// Builds the system letter, four hex digits of code and two hex digits of
						// failure type; the example above yields "U010087".
						sUDSDTC.DtcCode = string.Format("{0}{1}{2}", cSystem, usDtcCode.ToString("X4"), ucFailureType.ToString("X2"));
						ushort usLookupCode = 0;
						string szLookupExtra = "";
						// The lookup key is the first five characters, the letter plus the code
						// without the failure type, e.g. "U0100".
						J2012DTCLists.J2012DTCLookup(sUDSDTC.DtcCode.Substring(0, 5), out szDescription, out usLookupCode, out szLookupExtra);
						// The parentheses are added whatever the lookup returned, even when the
						// description is empty.
						sUDSDTC.szDTCDescription = "(" + szDescription + ")";
						byte ucFailureCategory = 0;
						byte ucFailureSubType = 0;
						szFailureType = UDSClass.LookupDTCFailureTypeByteInformation(ucFailureType, out ucFailureCategory, out ucFailureSubType);
						// LookupDTCFailureTypeByteInformation returns an empty string only for a
						// zero byte, and otherwise a leading space plus the subtype text. Any
						// non-zero failure type therefore sets both fields, e.g. "(0x87)", and the
						// description starts with that space inside the parentheses.
						bool bHasFailureType = szFailureType.Length > 0;
						if (bHasFailureType)
						{
							sUDSDTC.FailureTypeByte = "(0x" + ucFailureType.ToString("X2") + ")";
							sUDSDTC.szFTBDescription = "(" + szFailureType + ")";
						}
					}
				}
				else
				{
					bool bIsWwhObd = sUDSDTC.eDTCType == UDSClass.eUDSDTCType.J2012WwhObd;
					if (bIsWwhObd)
					{
						// Same bit layout and letter choice as the J2012 branch, but no J2012
						// description lookup is done here, so szDTCDescription is not written.
						uint ulWwhDtcNumber = (sUDSDTC.ulDTCRaw & 16776960u) >> 8;
						byte ucWwhFailureType = (byte)((sUDSDTC.ulDTCRaw & 255u));
						byte ucWwhSystem = (byte)((ulWwhDtcNumber & 49152u) >> 14);
						ushort usWwhDtcCode = (ushort)(ulWwhDtcNumber & 16383u);
						bool bHasWwhCode = usWwhDtcCode > 0;
						if (bHasWwhCode)
						{
							char cWwhSystem = ' ';
							string szWwhFailureType = "";
							bool bWwhPowertrain = ucWwhSystem == 0;
							if (bWwhPowertrain)
							{
								cWwhSystem = 'P';
							}
							else
							{
								bool bWwhChassis = ucWwhSystem == 1;
								if (bWwhChassis)
								{
									cWwhSystem = 'C';
								}
								else
								{
									bool bWwhBody = ucWwhSystem == 2;
									if (bWwhBody)
									{
										cWwhSystem = 'B';
									}
									else
									{
										bool bWwhNetwork = ucWwhSystem == 3;
										if (bWwhNetwork)
										{
											cWwhSystem = 'U';
										}
										else
										{
											cWwhSystem = ' ';
										}
									}
								}
							}
							sUDSDTC.DtcCode = string.Format("{0}{1}{2}", cWwhSystem, usWwhDtcCode.ToString("X4"), ucWwhFailureType.ToString("X2"));
							byte ucWwhFailureCategory = 0;
							byte ucWwhFailureSubType = 0;
							szWwhFailureType = UDSClass.LookupDTCFailureTypeByteInformation(ucWwhFailureType, out ucWwhFailureCategory, out ucWwhFailureSubType);
							bool bHasWwhFailureType = szWwhFailureType.Length > 0;
							if (bHasWwhFailureType)
							{
								sUDSDTC.FailureTypeByte = "(0x" + ucWwhFailureType.ToString("X2") + ")";
								sUDSDTC.szFTBDescription = "(" + szWwhFailureType + ")";
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Maps a functional-unit byte by range: 0 is Powertrain, 1-50 Chassis, 51 Body, 52-253
		/// Network Communication, 254 OBD and 255 TPMS.
		/// </summary>
		public static string GetDTCFunctionalUnit(byte ucDTCFunctionalUnit)
		{
			string szDefault = "(0x" + ucDTCFunctionalUnit.ToString("X2") + ")";
			bool bPowertrain = ucDTCFunctionalUnit == 0;
			string szResult;
			if (bPowertrain)
			{
				szResult = "(Powertrain)";
			}
			else
			{
				bool bChassis = 1 <= (int)ucDTCFunctionalUnit && (int)ucDTCFunctionalUnit <= 50;
				if (bChassis)
				{
					szResult = "(Chassis)";
				}
				else
				{
					bool bBody = ucDTCFunctionalUnit == 51;
					if (bBody)
					{
						szResult = "(Body)";
					}
					else
					{
						bool bNetwork = 52 <= (int)ucDTCFunctionalUnit && (int)ucDTCFunctionalUnit <= 253;
						if (bNetwork)
						{
							szResult = "(Network Communication)";
						}
						else
						{
							bool bObd = ucDTCFunctionalUnit == 254;
							if (bObd)
							{
								szResult = "(OBD)";
							}
							else
							{
								bool bTpms = ucDTCFunctionalUnit == 255;
								if (bTpms)
								{
									szResult = "(TPMS)";
								}
								else
								{
									szResult = szDefault;
								}
							}
						}
					}
				}
			}
			return szResult;
		}
		/// <summary>
		/// When bOnlySeverity is true, the byte is taken as an already extracted severity;
		/// otherwise the severity is its top three bits. Values 5, 6 and 7 get text, and anything
		/// else shows as hex. Example: 0xA3 with false gives (0xA3 &amp; 0xE0) &gt;&gt; 5 = 5,
		/// "(Immediately)"; the same byte with true gives "(0xA3)".
		/// </summary>
		public static string GetDTCSeverityString(byte ucDTCSeverityAndClass, bool bOnlySeverity)
		{
			byte ucSeverity = 0;
			bool bUseRaw = bOnlySeverity;
			if (bUseRaw)
			{
				ucSeverity = ucDTCSeverityAndClass;
			}
			else
			{
				ucSeverity = (byte)((ucDTCSeverityAndClass & 224) >> 5);
			}
			string szSeverity = "(0x" + ucSeverity.ToString("X2") + ")";
			bool bImmediately = ucSeverity == 5;
			if (bImmediately)
			{
				szSeverity = "(Immediately)";
			}
			bool bNextHalt = ucSeverity == 6;
			if (bNextHalt)
			{
				szSeverity = "(Check at the next halt)";
			}
			bool bNextMaintenance = ucSeverity == 7;
			if (bNextMaintenance)
			{
				szSeverity = "(check at next scheduled maintenance)";
			}
			return szSeverity;
		}
		/// <summary>
		/// Reads the low five bits of the same combined byte whose top three bits
		/// GetDTCSeverityString uses. Classes 0-4 get text and 5-31 show as hex; 0xA3 gives class
		/// 3, "(Fail to no Lamp)".
		/// </summary>
		public static string GetDTCClassString(byte ucDTCSeverityAndClass)
		{
			byte ucClass = (byte)(ucDTCSeverityAndClass & 31);
			string szClass = "(0x" + ucClass.ToString("X2") + ")";
			bool bRedStop = ucClass == 0;
			if (bRedStop)
			{
				szClass = "(Fail to Red Stop Lamp)";
			}
			bool bProtect = ucClass == 1;
			if (bProtect)
			{
				szClass = "(Fail to Protect Lamp)";
			}
			bool bAmber = ucClass == 2;
			if (bAmber)
			{
				szClass = "(Fail to Amber Warning Lamp)";
			}
			bool bNoLamp = ucClass == 3;
			if (bNoLamp)
			{
				szClass = "(Fail to no Lamp)";
			}
			bool bNoFailure = ucClass == 4;
			if (bNoFailure)
			{
				szClass = "(No Failure)";
			}
			return szClass;
		}
		/// <summary>
		/// Collects one text per set status bit, lowest bit first, into an eight-slot array, then
		/// shrinks the array to the number of slots filled. Example: 0x09 yields "(Test Failed)"
		/// then "(MIL Requested)"; 0x00 yields an empty array rather than null.
		/// </summary>
		public static void GetStatusOfDTC(byte ucStatus, out string[] szStatus)
		{
			int iCount = 0;
			szStatus = new string[8];
			bool bTestFailed = (ucStatus & 1) == 1;
			if (bTestFailed)
			{
				szStatus[iCount++] = "(Test Failed)";
			}
			bool bFailedThisCycle = (ucStatus & 2) == 2;
			if (bFailedThisCycle)
			{
				szStatus[iCount++] = "(Failed this Cycle)";
			}
			bool bPending = (ucStatus & 4) == 4;
			if (bPending)
			{
				szStatus[iCount++] = "(Pending DTC)";
			}
			bool bMilRequested = (ucStatus & 8) == 8;
			if (bMilRequested)
			{
				szStatus[iCount++] = "(MIL Requested)";
			}
			bool bHasFailed = (ucStatus & 16) == 16;
			if (bHasFailed)
			{
				szStatus[iCount++] = "(Has Failed)";
			}
			bool bFailedThisOperationCycle = (ucStatus & 32) == 32;
			if (bFailedThisOperationCycle)
			{
				szStatus[iCount++] = "(Failed this O/C)";
			}
			bool bPreviouslyActive = (ucStatus & 64) == 64;
			if (bPreviouslyActive)
			{
				szStatus[iCount++] = "(Prev. Active)";
			}
			bool bConfirmed = (ucStatus & 128) == 128;
			if (bConfirmed)
			{
				szStatus[iCount++] = "(Confirmed)";
			}
			Array.Resize<string>(ref szStatus, iCount);
		}
		/// <summary>
		/// Compares the whole byte, not single bits. Only exactly 0x20 or 0x40 get text, so 0x60
		/// shows as "(0x60)".
		/// </summary>
		public static string GetStatusOfPaccarDTC(byte ucStatus)
		{
			bool bPending = ucStatus == 32;
			string result;
			if (bPending)
			{
				result = "(DTC Pending 60 sec.)";
			}
			else
			{
				bool bActive = ucStatus == 64;
				if (bActive)
				{
					result = "(Active)";
				}
				else
				{
					result = "(0x" + ucStatus.ToString("X2") + ")";
				}
			}
			return result;
		}
		/// <summary>
		/// Scans the ECM list for the first entry whose ucSRC equals the given source and returns
		/// the text for its DTC format. The loop bound is the length of the array reached through
		/// globals.cUDSClass, while entries are read from this instance's sECMListArray. An entry
		/// whose source matches but whose format none of the tests names does not stop the scan.
		/// When nothing matches, the result is "Unknown Protocol".
		/// </summary>
		public string LookupDTCType(byte ucSRC)
		{
			string szType = "Unknown Protocol";
			for (int i = 0; i < this.globals.cUDSClass.sECMListArray.Length; i++)
			{
				bool bMatch = this.sECMListArray[i].ucSRC == ucSRC;
				if (bMatch)
				{
					bool bJ1939 = this.sECMListArray[i].eDTCFormat == UDSClass.eUDSDTCType.J1939;
					if (bJ1939)
					{
						szType = "J1939 DTC";
						break;
					}
					bool bJ2012 = this.sECMListArray[i].eDTCFormat == UDSClass.eUDSDTCType.J2012;
					if (bJ2012)
					{
						szType = "J2012 DTC";
						break;
					}
					bool bIso14229 = this.sECMListArray[i].eDTCFormat == UDSClass.eUDSDTCType.Iso14229;
					if (bIso14229)
					{
						szType = "ISO14229 DTC";
						break;
					}
					bool bIso11992 = this.sECMListArray[i].eDTCFormat == UDSClass.eUDSDTCType.Iso11992;
					if (bIso11992)
					{
						szType = "ISO11992 DTC";
						break;
					}
					bool bWwhObd = this.sECMListArray[i].eDTCFormat == UDSClass.eUDSDTCType.J2012WwhObd;
					if (bWwhObd)
					{
						szType = "J2012_WWHOBD DTC";
						break;
					}
					bool bUnused = this.sECMListArray[i].eDTCFormat == UDSClass.eUDSDTCType.eUnused;
					if (bUnused)
					{
						szType = "Undefined DTC";
						break;
					}
				}
			}
			return szType;
		}
		/// <summary>
		/// Names a failure category by bands of sixteen values, so only the high nibble decides the
		/// result. Example: 0x80 and 0x87 both fall in 128-143 and give "(Security Failure)".
		/// </summary>
		public static string LookupDTCFailureCategory(byte ucFailureCategory)
		{
			bool bElectrical = ucFailureCategory >= 0 && ucFailureCategory <= 15;
			string result;
			if (bElectrical)
			{
				result = "(General Electrical Failure)";
			}
			else
			{
				bool bSignal = ucFailureCategory >= 16 && ucFailureCategory <= 31;
				if (bSignal)
				{
					result = "(General Signal Failure)";
				}
				else
				{
					bool bServiceData = ucFailureCategory >= 32 && ucFailureCategory <= 47;
					if (bServiceData)
					{
						result = "(Invalid Service Data)";
					}
					else
					{
						bool bComponent = ucFailureCategory >= 48 && ucFailureCategory <= 63;
						if (bComponent)
						{
							result = "(Component)";
						}
						else
						{
							bool bDeviation = ucFailureCategory >= 64 && ucFailureCategory <= 79;
							if (bDeviation)
							{
								result = "(Deviation in component or system)";
							}
							else
							{
								bool bPerformanceSlow = ucFailureCategory >= 80 && ucFailureCategory <= 95;
								if (bPerformanceSlow)
								{
									result = "(Drive performance slow, poor)";
								}
								else
								{
									bool bPerformanceFailed = ucFailureCategory >= 96 && ucFailureCategory <= 111;
									if (bPerformanceFailed)
									{
										result = "(Drive performance, failed)";
									}
									else
									{
										bool bSoftware = ucFailureCategory >= 112 && ucFailureCategory <= 127;
										if (bSoftware)
										{
											result = "(Software failure)";
										}
										else
										{
											bool bSecurity = ucFailureCategory >= 128 && ucFailureCategory <= 143;
											if (bSecurity)
											{
												result = "(Security Failure)";
											}
											else
											{
												bool bNotPrimary = ucFailureCategory >= 144 && ucFailureCategory <= 159;
												if (bNotPrimary)
												{
													result = "(Component not primary)";
												}
												else
												{
													bool bRangeA0 = ucFailureCategory >= 160 && ucFailureCategory <= 175;
													if (bRangeA0)
													{
														result = "(Component)";
													}
													else
													{
														bool bRangeB0 = ucFailureCategory >= 176 && ucFailureCategory <= 191;
														if (bRangeB0)
														{
															result = "(Component)";
														}
														else
														{
															bool bRangeC0 = ucFailureCategory >= 192 && ucFailureCategory <= 207;
															if (bRangeC0)
															{
																result = "(General Signal Failure)";
															}
															else
															{
																bool bRangeD0 = ucFailureCategory >= 208 && ucFailureCategory <= 223;
																if (bRangeD0)
																{
																	result = "(General Signal Failure)";
																}
																else
																{
																	bool bRangeE0 = ucFailureCategory >= 224 && ucFailureCategory <= 239;
																	if (bRangeE0)
																	{
																		result = "(Component)";
																	}
																	else
																	{
																		bool bRangeF0 = ucFailureCategory >= 240 && ucFailureCategory <= 255;
																		if (bRangeF0)
																		{
																			result = "(Component)";
																		}
																		else
																		{
																			result = "";
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Splits a failure-type byte through the out parameters. The category is the high nibble
		/// kept in place, not shifted, and the subtype is the low nibble. Example: 0x87 gives
		/// category 0x80 and subtype 7.
		/// </summary>
		public static string LookupDTCFailureTypeByteInformation(byte ucSubTypeByte, out byte ucFailureCategory, out byte ucFailureSubTypeFMI)
		{
			ucFailureCategory = (byte)(ucSubTypeByte & 240);
			ucFailureSubTypeFMI = (byte)(ucSubTypeByte & 15);
			UDSClass.LookupDTCFailureCategory(ucFailureCategory);
			// The description is indexed by the whole byte, so DTCFailureSubTypeArray must hold an
			// entry for every value from 0 to 255.
			string szSubTypeDescription = UDSClass.DTCFailureSubTypeArray[(int)ucSubTypeByte].szSubTypeDescription;
			string result;
			// Zero returns an empty string, and every other value gets a leading space, which
			// callers rely on when they test the length for non-empty.
			if (ucSubTypeByte == 0)
			{
				result = "";
			}
			else
			{
				result = " " + szSubTypeDescription;
			}
			return result;
		}
	}
}
