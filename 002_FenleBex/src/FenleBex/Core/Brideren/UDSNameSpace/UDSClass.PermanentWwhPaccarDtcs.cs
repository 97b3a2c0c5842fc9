/*
 * Reads diagnostic trouble codes from one target address over an RP1210 ISO 15765 client by
 * sending UDS ReadDTCInformation (0x19) requests and polling for the reply until a deadline. Each
 * Read method holds udsLock for the whole exchange, builds the request in a buffer that is then
 * reused for received messages, and appends TX, RX and error text to szOut. A matching positive
 * reply is parsed (inline for 0x14, by a Process_ method for 0x15, 0x42 and 0x55) into DtcRecord
 * entries handed to AddUDSDTCToList with the CAN channel. A separate parser handles replies to
 * service 0x17, and a static helper turns its two-byte codes into a letter plus four hex digits.
 */
using System;
using System.Threading;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using SQLite;

namespace FenleBex.Core.Brideren.UDSNameSpace
{
	public partial class UDSClass
	{
		/// <summary>
		/// Asks the target for each DTC with its fault detection counter and adds one DtcRecord per
		/// returned entry; returns 0 on a matching reply, 148 when no driver function or client is
		/// available, 143 on a negative response or timeout, or the driver's error code.
		/// </summary>
		public short GetDTCFaultDetectionCounter_0x19_0x14(short nClientID, byte ucCANChan, eUDSDTCType eDTCType, byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
		{
			// ReadMessage is given this whole length as its limit, so one received message must
			// fit in 4105 bytes.
			byte[] buffer = new byte[4105];
			short txLength = 0;
			short result = 0;
			// Every return below releases this mutex first; any new exit path has to do the same
			// or later callers block on WaitOne.
			udsLock.WaitOne();
			szOut = "";
			// Bytes 0–5 form the message header, with the target address at byte 3; the UDS
			// payload starts at byte 6 with the service and subfunction.
			buffer[0] = 1;
			buffer[1] = 24;
			buffer[2] = 218;
			buffer[3] = ucTargetAddress;
			buffer[4] = 241;
			buffer[5] = 2;
			buffer[6] = UDS_S_0x19_ReadDTCInformation;
			buffer[7] = UDS_0x19_0x14_reportDTCFaultDetectionCounter;
			txLength = 8;

			// Checked before sending, since the send function is called through this reference and
			// a client id of -1 cannot be used.
			if (globals.cRP1210.pRP1210_SendMessage == null || -1 == nClientID)
			{
				udsLock.ReleaseMutex();
				return 148;
			}
			result = globals.cRP1210.pRP1210_SendMessage(nClientID, buffer, txLength, 0, 0);

			// A nonzero send result is returned unchanged and nothing is read.
			if (result != 0)
			{
				szOut += string.Format("RP1210 ERROR 0x{0}\r\n", result);
				udsLock.ReleaseMutex();
				return result;
			}
			string txText = "";
			globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "TX", buffer, txLength, out txText);
			szOut += txText;
			Thread.Sleep(10);
			DateTime now = default(DateTime);
			// The deadline is taken after the 10 ms pause, so the total wait is iNumSecsForUDSRead
			// seconds plus that pause.
			DateTime deadline = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
			while (true)
			{
				now = DateTime.Now;
				if (now.CompareTo(deadline) > 0)
				{
					break;
				}
				// Rechecked on every pass because the read function is also called through a
				// reference.
				if (globals.cRP1210.pRP1210_ReadMessage == null || -1 == nClientID)
				{
					udsLock.ReleaseMutex();
					return 148;
				}
				result = globals.cRP1210.pRP1210_ReadMessage(nClientID, buffer, (short)buffer.Length, 0);
				// Zero means no message; the loop polls again at once with no pause until the
				// deadline.
				if (result == 0)
				{
					continue;
				}

				if (result < 0)
				{
					// Only an error of -142 ends the wait; every other negative result is ignored
					// and polling continues.
					if (-result != 142)
					{
						continue;
					}
					szOut += string.Format("RP1210 ERROR 0x{0}\r\n", result);
					udsLock.ReleaseMutex();
					return result;
				}

				// Only messages with byte 4 equal to 0 are logged, and only those can pass the
				// match below.
				if (buffer[4] == 0)
				{
					string rxText = "";
					globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "RX", buffer, result, out rxText);
					szOut += rxText;
				}

				// The reply repeats the request header shifted by four bytes with 241 and the
				// target address in swapped places; byte 11 must be the service plus 64 (the UDS
				// positive response) and byte 12 the subfunction.
				if (buffer[4] == 0 && buffer[5] == 1 && buffer[6] == 24 && buffer[7] == 218 && buffer[8] == 241 && buffer[9] == ucTargetAddress && buffer[11] == 64 + UDS_S_0x19_ReadDTCInformation && buffer[12] == UDS_0x19_0x14_reportDTCFaultDetectionCounter)
				{
					// Entries start at byte 13 and take 4 bytes each; a result of 21 gives (21 -
					// 13) / 4 = 2 entries at offsets 13 and 17, and a partial trailing entry is
					// dropped.
					int dtcCount = (result - 13) / 4;
					int offset = 13;
					for (int i = 0; i < dtcCount; i++)
					{
						DtcRecord dtc = new DtcRecord(UDS_0x19_0x14_reportDTCFaultDetectionCounter);
						dtc.bInUse = true;
						dtc.eDTCType = eDTCType;
						dtc.ucSRC = ucTargetAddress;
						// Each entry is a 3-byte DTC, most significant byte first, followed by the
						// one-byte counter.
						dtc.ulDTCRaw = Utilities.UnPackThreeByteIntegerMSB(buffer, offset);
						dtc.ucDTCFaultDectectionCounter = buffer[offset + 3];
						DecodeProtocolSpecificDTCInformation(ref dtc, buffer, offset);
						AddUDSDTCToList(dtc, ucCANChan);
						offset += 4;
					}
					udsLock.ReleaseMutex();
					return 0;
				}

				// A 0x7F at byte 11 with 0x19 at byte 12 is a UDS negative response to this
				// service; only these two bytes are checked, and the code at byte 13 is looked up
				// and shown in hex.
				if (buffer[11] == 127 && buffer[12] == 25)
				{
					NegativeResponse nrc = LookupNRC(buffer[13]);
					szOut += string.Format("\r\nDEVICE NRC_0x{0} {1}\r\n", nrc.Code.ToString("X2"), nrc.Name);
					udsLock.ReleaseMutex();
					return 143;
				}
			}
			// A timeout returns 143, the same as a negative response, so only szOut tells the two
			// apart.
			szOut += string.Format("UDS Timeout reading message\r\n");
			udsLock.ReleaseMutex();
			return 143;
		}

		/// <summary>
		/// Same exchange as the 0x14 read, but asks for DTCs with permanent status and leaves
		/// matching and parsing to Process_ReadPermanantDTCs_0x19_0x15.
		/// </summary>
		public short ReadPermanantDTCs_0x19_0x15(short nClientID, byte ucCANChan, eUDSDTCType eDTCType, byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
		{
			byte[] buffer = new byte[4105];
			short txLength = 0;
			short result = 0;
			udsLock.WaitOne();
			szOut = "";
			buffer[0] = 1;
			buffer[1] = 24;
			buffer[2] = 218;
			buffer[3] = ucTargetAddress;
			buffer[4] = 241;
			buffer[5] = 2;
			buffer[6] = UDS_S_0x19_ReadDTCInformation;
			buffer[7] = UDS_0x19_0x15_reportDTCWithPermanentStatus;
			txLength = 8;

			if (globals.cRP1210.pRP1210_SendMessage == null || -1 == nClientID)
			{
				udsLock.ReleaseMutex();
				return 148;
			}
			result = globals.cRP1210.pRP1210_SendMessage(nClientID, buffer, txLength, 0, 0);
			if (result != 0)
			{
				szOut += string.Format("RP1210 ERROR 0x{0}\r\n", result);
				udsLock.ReleaseMutex();
				return result;
			}

			string txText = "";
			globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "TX", buffer, txLength, out txText);
			szOut += txText;
			Thread.Sleep(10);
			DateTime now = default(DateTime);
			DateTime deadline = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
			while (true)
			{
				now = DateTime.Now;
				if (now.CompareTo(deadline) > 0)
				{
					break;
				}
				if (globals.cRP1210.pRP1210_ReadMessage == null || -1 == nClientID)
				{
					udsLock.ReleaseMutex();
					return 148;
				}
				result = globals.cRP1210.pRP1210_ReadMessage(nClientID, buffer, (short)buffer.Length, 0);
				if (result == 0)
				{
					continue;
				}

				if (result < 0)
				{
					if (-result != 142)
					{
						continue;
					}
					szOut += string.Format("RP1210 ERROR 0x{0}\r\n", result);
					udsLock.ReleaseMutex();
					return result;
				}

				if (buffer[4] == 0)
				{
					string rxText = "";
					globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "RX", buffer, result, out rxText);
					szOut += rxText;
				}

				// Returns true only after the reply matched and its entries were added; a
				// non-matching message falls through to the negative response check.
				if (Process_ReadPermanantDTCs_0x19_0x15(ucCANChan, ucTargetAddress, buffer, result, eDTCType))
				{
					udsLock.ReleaseMutex();
					return 0;
				}

				if (buffer[11] == 127 && buffer[12] == 25)
				{
					NegativeResponse nrc = LookupNRC(buffer[13]);
					szOut += string.Format("\r\nDEVICE NRC_0x{0} {1}\r\n", nrc.Code.ToString("X2"), nrc.Name);
					udsLock.ReleaseMutex();
					return 143;
				}
			}
			szOut += string.Format("UDS Timeout reading message\r\n");
			udsLock.ReleaseMutex();
			return 143;
		}

		/// <summary>
		/// Matches a 0x15 positive reply with the same header and service checks as the 0x14 read
		/// and adds one DtcRecord per 4-byte entry; returns false, adding nothing, when the message
		/// does not match.
		/// </summary>
		public bool Process_ReadPermanantDTCs_0x19_0x15(byte ucCANChannel, byte ucTargetAddress, byte[] ucTxRxBuffer, int nMsgLength, eUDSDTCType eDTCType)
		{
			if (ucTxRxBuffer[4] == 0 && ucTxRxBuffer[5] == 1 && ucTxRxBuffer[6] == 24 && ucTxRxBuffer[7] == 218 && ucTxRxBuffer[8] == 241 && ucTxRxBuffer[9] == ucTargetAddress && ucTxRxBuffer[11] == 64 + UDS_S_0x19_ReadDTCInformation && ucTxRxBuffer[12] == UDS_0x19_0x15_reportDTCWithPermanentStatus)
			{
				// Byte 13 is read but not used, so entries begin at byte 14.
				_ = ucTxRxBuffer[13];
				// A message length of 22 gives (22 - 14) / 4 = 2 entries at offsets 14 and 18.
				int dtcCount = (nMsgLength - 14) / 4;
				int offset = 14;
				for (int i = 0; i < dtcCount; i++)
				{
					DtcRecord dtc = new DtcRecord(UDS_0x19_0x15_reportDTCWithPermanentStatus);
					dtc.bInUse = true;
					dtc.eDTCType = eDTCType;
					dtc.ucSRC = ucTargetAddress;
					dtc.ulDTCRaw = Utilities.UnPackThreeByteIntegerMSB(ucTxRxBuffer, offset);
					// The fourth byte of each entry is the status byte, expanded into
					// szDTCStatusArray by GetStatusOfDTC.
					dtc.ucStatusRaw = ucTxRxBuffer[offset + 3];
					GetStatusOfDTC(dtc.ucStatusRaw, out dtc.szDTCStatusArray);
					DecodeProtocolSpecificDTCInformation(ref dtc, ucTxRxBuffer, offset);
					globals.cUDSClass.AddUDSDTCToList(dtc, ucCANChannel);
					offset += 4;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same exchange as the other reads, with the functional group, status mask and severity
		/// mask appended, making an 11-byte request.
		/// </summary>
		public short ReadWWHOBDDTCByMaskRecord_0x19_0x42(short nClientID, byte ucCANChan, byte ucFunctionalGroup, byte ucDTCStatusMask, byte ucDTCSeverityMask, byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
		{
			byte[] buffer = new byte[4105];
			short txLength = 0;
			short result = 0;
			udsLock.WaitOne();
			szOut = "";
			buffer[0] = 1;
			buffer[1] = 24;
			buffer[2] = 218;
			buffer[3] = ucTargetAddress;
			buffer[4] = 241;
			buffer[5] = 2;
			buffer[6] = UDS_S_0x19_ReadDTCInformation;
			buffer[7] = UDS_0x19_0x42_reportWWHOBDDTCByMaskRecord;
			buffer[8] = ucFunctionalGroup;
			buffer[9] = ucDTCStatusMask;
			buffer[10] = ucDTCSeverityMask;
			txLength = 11;

			if (globals.cRP1210.pRP1210_SendMessage == null || -1 == nClientID)
			{
				udsLock.ReleaseMutex();
				return 148;
			}
			result = globals.cRP1210.pRP1210_SendMessage(nClientID, buffer, txLength, 0, 0);
			if (result != 0)
			{
				szOut += string.Format("RP1210 ERROR 0x{0}\r\n", result);
				udsLock.ReleaseMutex();
				return result;
			}
			string txText = "";
			globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "TX", buffer, txLength, out txText);
			szOut += txText;
			Thread.Sleep(10);
			DateTime now = default(DateTime);
			DateTime deadline = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
			while (true)
			{
				now = DateTime.Now;
				if (now.CompareTo(deadline) > 0)
				{
					break;
				}
				if (globals.cRP1210.pRP1210_ReadMessage == null || -1 == nClientID)
				{
					udsLock.ReleaseMutex();
					return 148;
				}
				result = globals.cRP1210.pRP1210_ReadMessage(nClientID, buffer, (short)buffer.Length, 0);
				if (result == 0)
				{
					continue;
				}
				if (result < 0)
				{
					if (-result != 142)
					{
						continue;
					}
					szOut += string.Format("RP1210 ERROR 0x{0}\r\n", result);
					udsLock.ReleaseMutex();
					return result;
				}
				if (buffer[4] == 0)
				{
					string rxText = "";
					globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "RX", buffer, result, out rxText);
					szOut += rxText;
				}
				// Parsing happens only when the reply matches the 0x42 subfunction; otherwise the
				// negative response check runs.
				if (Process_ReadWWHOBDDTCByMaskRecord_0x19_0x42(ucCANChan, ucTargetAddress, buffer, result, ucFunctionalGroup, ucDTCStatusMask, ucDTCSeverityMask))
				{
					udsLock.ReleaseMutex();
					return 0;
				}
				if (buffer[11] == 127 && buffer[12] == 25)
				{
					NegativeResponse nrc = LookupNRC(buffer[13]);
					szOut += string.Format("\r\nDEVICE NRC_0x{0} {1}\r\n", nrc.Code.ToString("X2"), nrc.Name);
					udsLock.ReleaseMutex();
					return 143;
				}
			}
			szOut += string.Format("UDS Timeout reading message\r\n");
			udsLock.ReleaseMutex();
			return 143;
		}

		/// <summary>
		/// Parses a 0x42 positive reply: byte 13 is the functional group, bytes 14 and 15 are
		/// skipped, byte 16 selects the DTC type, and 5-byte entries follow from byte 17.
		/// </summary>
		public bool Process_ReadWWHOBDDTCByMaskRecord_0x19_0x42(byte ucCANChannel, byte ucTargetAddress, byte[] ucTxRxBuffer, int nMsgLength, byte ucFunctionalGroup, byte ucDTCStatusMask, byte ucDTCSeverityMask)
		{
			if (ucTxRxBuffer[4] == 0 && ucTxRxBuffer[5] == 1 && ucTxRxBuffer[6] == 24 && ucTxRxBuffer[7] == 218 && ucTxRxBuffer[8] == 241 && ucTxRxBuffer[9] == ucTargetAddress && ucTxRxBuffer[11] == 64 + UDS_S_0x19_ReadDTCInformation && ucTxRxBuffer[12] == UDS_0x19_0x42_reportWWHOBDDTCByMaskRecord)
			{
				// One record is created before the loop; functional group, type and source are set
				// once and its per-entry fields are overwritten on each pass before
				// AddUDSDTCToList is called.
				DtcRecord dtc = new DtcRecord(UDS_0x19_0x42_reportWWHOBDDTCByMaskRecord);
				dtc.bInUse = true;
				dtc.ucFunctionalGroup = ucTxRxBuffer[13];
				dtc.szFunctionalGroup = GetDTCFunctionalUnit(dtc.ucFunctionalGroup);
				_ = ucTxRxBuffer[14];
				_ = ucTxRxBuffer[15];
				// A value of 2 selects J1939 and 4 selects J2012WwhObd; any other value leaves the
				// type as the constructor set it.
				if (ucTxRxBuffer[16] == 2)
				{
					dtc.eDTCType = eUDSDTCType.J1939;
				}
				else if (ucTxRxBuffer[16] == 4)
				{
					dtc.eDTCType = eUDSDTCType.J2012WwhObd;
				}
				dtc.ucSRC = ucTargetAddress;
				// A message length of 27 gives (27 - 17) / 5 = 2 entries at offsets 17 and 22.
				int dtcCount = (nMsgLength - 17) / 5;
				int offset = 17;
				for (int i = 0; i < dtcCount; i++)
				{
					// Entry layout: severity byte, 3-byte DTC from offset + 1, then the status
					// byte at offset + 4.
					dtc.ucSeverity = ucTxRxBuffer[offset];
					dtc.szSeverity = GetDTCSeverityString(dtc.ucSeverity, true);
					dtc.ucStatusRaw = ucTxRxBuffer[offset + 4];
					GetStatusOfDTC(dtc.ucStatusRaw, out dtc.szDTCStatusArray);
					dtc.ulDTCRaw = Utilities.UnPackThreeByteIntegerMSB(ucTxRxBuffer, offset + 1);
					DecodeProtocolSpecificDTCInformation(ref dtc, ucTxRxBuffer, offset);
					AddUDSDTCToList(dtc, ucCANChannel);
					offset += 5;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same exchange as the other reads with the functional group appended, making a 9-byte
		/// request for permanent DTCs of that group.
		/// </summary>
		public short ReadPermanentWWHOBDDTCs_0x19_0x55(short nClientID, byte ucCANChan, byte ucFunctionalGroup, byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
		{
			byte[] buffer = new byte[4105];
			short txLength = 0;
			short result = 0;
			udsLock.WaitOne();
			szOut = "";
			buffer[0] = 1;
			buffer[1] = 24;
			buffer[2] = 218;
			buffer[3] = ucTargetAddress;
			buffer[4] = 241;
			buffer[5] = 2;
			buffer[6] = UDS_S_0x19_ReadDTCInformation;
			buffer[7] = UDS_0x19_0x55_reportWWHOBDDTCWithPermanentStatus;
			buffer[8] = ucFunctionalGroup;
			txLength = 9;

			if (globals.cRP1210.pRP1210_SendMessage == null || -1 == nClientID)
			{
				udsLock.ReleaseMutex();
				return 148;
			}
			result = globals.cRP1210.pRP1210_SendMessage(nClientID, buffer, txLength, 0, 0);
			if (result != 0)
			{
				szOut += string.Format("RP1210 ERROR 0x{0}\r\n", result);
				udsLock.ReleaseMutex();
				return result;
			}

			string txText = "";
			globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "TX", buffer, txLength, out txText);
			szOut += txText;
			Thread.Sleep(10);
			DateTime now = default(DateTime);
			DateTime deadline = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
			while (true)
			{
				now = DateTime.Now;
				if (now.CompareTo(deadline) > 0)
				{
					break;
				}
				if (globals.cRP1210.pRP1210_ReadMessage == null || -1 == nClientID)
				{
					udsLock.ReleaseMutex();
					return 148;
				}
				result = globals.cRP1210.pRP1210_ReadMessage(nClientID, buffer, (short)buffer.Length, 0);
				if (result == 0)
				{
					continue;
				}
				if (result < 0)
				{
					if (-result != 142)
					{
						continue;
					}
					szOut += string.Format("RP1210 ERROR 0x{0}\r\n", result);
					udsLock.ReleaseMutex();
					return result;
				}
				if (buffer[4] == 0)
				{
					string rxText = "";
					globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "RX", buffer, result, out rxText);
					szOut += rxText;
				}
				if (Process_ReadPermanentWWHOBDDTCs_0x19_0x55(ucCANChan, ucTargetAddress, buffer, result, ucFunctionalGroup))
				{
					udsLock.ReleaseMutex();
					return 0;
				}
				if (buffer[11] == 127 && buffer[12] == 25)
				{
					NegativeResponse nrc = LookupNRC(buffer[13]);
					szOut += string.Format("\r\nDEVICE NRC_0x{0} {1}\r\n", nrc.Code.ToString("X2"), nrc.Name);
					udsLock.ReleaseMutex();
					return 143;
				}
			}
			szOut += string.Format("UDS Timeout reading message\r\n");
			udsLock.ReleaseMutex();
			return 143;
		}

		/// <summary>
		/// Parses a 0x55 positive reply: byte 13 is the functional group, byte 14 is skipped, byte
		/// 15 selects the DTC type, and 4-byte entries follow from byte 16.
		/// </summary>
		public bool Process_ReadPermanentWWHOBDDTCs_0x19_0x55(byte ucCANChannel, byte ucTargetAddress, byte[] ucTxRxBuffer, int nMsgLength, byte ucFunctionalGroup)
		{
			if (ucTxRxBuffer[4] == 0 && ucTxRxBuffer[5] == 1 && ucTxRxBuffer[6] == 24 && ucTxRxBuffer[7] == 218 && ucTxRxBuffer[8] == 241 && ucTxRxBuffer[9] == ucTargetAddress && ucTxRxBuffer[11] == 64 + UDS_S_0x19_ReadDTCInformation && ucTxRxBuffer[12] == UDS_0x19_0x55_reportWWHOBDDTCWithPermanentStatus)
			{
				_ = ucTxRxBuffer[13];
				// A message length of 24 gives (24 - 16) / 4 = 2 entries at offsets 16 and 20.
				int dtcCount = (nMsgLength - 16) / 4;
				int offset = 16;
				for (int i = 0; i < dtcCount; i++)
				{
					DtcRecord dtc = new DtcRecord(UDS_0x19_0x55_reportWWHOBDDTCWithPermanentStatus);
					dtc.bInUse = true;
					// The header fields are re-read for each entry, so every record carries the
					// same functional group and type.
					dtc.ucFunctionalGroup = ucTxRxBuffer[13];
					dtc.szFunctionalGroup = GetDTCFunctionalUnit(dtc.ucFunctionalGroup);
					_ = ucTxRxBuffer[14];
					// 2 selects J1939 and 4 selects J2012WwhObd; other values keep the
					// constructor's type.
					if (ucTxRxBuffer[15] == 2)
					{
						dtc.eDTCType = eUDSDTCType.J1939;
					}
					else if (ucTxRxBuffer[15] == 4)
					{
						dtc.eDTCType = eUDSDTCType.J2012WwhObd;
					}
					dtc.ucSRC = ucTargetAddress;
					dtc.ulDTCRaw = Utilities.UnPackThreeByteIntegerMSB(ucTxRxBuffer, offset);
					dtc.ucStatusRaw = ucTxRxBuffer[offset + 3];
					GetStatusOfDTC(dtc.ucStatusRaw, out dtc.szDTCStatusArray);
					DecodeProtocolSpecificDTCInformation(ref dtc, ucTxRxBuffer, offset);
					AddUDSDTCToList(dtc, ucCANChannel);
					offset += 4;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Matches a positive reply to service 0x17 (service plus 64 at byte 11, with no
		/// subfunction byte) and adds one record per 3-byte entry, each typed J2012WwhObd with
		/// category "Own".
		/// </summary>
		public bool Process_ReadISOPaccarDTCs_0x17(byte ucCANChannel, byte ucTargetAddress, byte[] ucTxRxBuffer)
		{
			if (ucTxRxBuffer[4] == 0 && ucTxRxBuffer[5] == 1 && ucTxRxBuffer[6] == 24 && ucTxRxBuffer[7] == 218 && ucTxRxBuffer[8] == 241 && ucTxRxBuffer[9] == ucTargetAddress && ucTxRxBuffer[11] == 64 + PACCAR_S_0x17_ReadDTCs)
			{
				// Byte 12 holds the entry count, so at most 255 entries are read, starting at byte
				// 13.
				int dtcCount = ucTxRxBuffer[12];
				int offset = 13;
				// The check compares the array length, not the received length, against count * 3
				// bytes; on failure it logs and returns false without adding anything.
				if (ucTxRxBuffer.Length - offset + 1 < dtcCount * 3)
				{
					Serilog.Log.Logger.Information(string.Format("Invalid message length, we received {0} bytes and is supposed to have {1}", ucTxRxBuffer.Length, dtcCount));
					return false;
				}
				for (int i = 0; i < dtcCount; i++)
				{
					DtcRecord dtc = new DtcRecord(0);
					dtc.bInUse = true;
					dtc.eDTCType = eUDSDTCType.J2012WwhObd;
					dtc.ucSRC = ucTargetAddress;
					// The 2-byte code is shifted left 8 so it sits where a 3-byte DTC would, with
					// a zero low byte.
					dtc.ulDTCRaw = (uint)(Utilities.UnPackTwoByteIntegerMSB(ucTxRxBuffer, offset) << 8);
					dtc.ucStatusRaw = ucTxRxBuffer[offset + 2];
					dtc.szCategory = "Own";
					// Writes element 0 directly, so the constructor has to leave szDTCStatusArray
					// allocated.
					dtc.szDTCStatusArray[0] = GetStatusOfPaccarDTC(dtc.ucStatusRaw);
					// Undoes the shift before decoding; bytes 0x41 0x23 give ulDTCRaw 0x412300 and
					// DecodePaccarDTC(0x4123) returns "C0123".
					dtc.DtcCode = DecodePaccarDTC((dtc.ulDTCRaw & 0xFFFF00) >> 8);
					AddUDSDTCToList(dtc, ucCANChannel);
					offset += 3;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The top two bits of the 16-bit code pick the letter and the low 14 bits are printed as
		/// four hex digits; a zero code returns an empty string.
		/// </summary>
		public static string DecodePaccarDTC(uint ulFaultCode)
		{
			// For 0x4123, (0x4123 & 0xC000) >> 14 is 1, giving 'C', and 0x4123 & 0x3FFF is 0x0123.
			byte category = (byte)((ulFaultCode & 0xC000) >> 14);
			ushort code = (ushort)(ulFaultCode & 0x3FFF);
			if (code != 0)
			{
				char letter;
				switch (category)
				{
				case 0:
					letter = 'P';
					break;
				case 1:
					letter = 'C';
					break;
				case 2:
					letter = 'B';
					break;
				case 3:
					letter = 'U';
					break;
				default:
					letter = ' ';
					break;
				}
				return string.Format("{0}{1}", letter, code.ToString("X4"));
			}
			return "";
		}
	}
}
