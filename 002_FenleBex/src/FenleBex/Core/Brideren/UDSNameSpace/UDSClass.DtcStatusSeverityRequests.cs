/*
 * Sends UDS ReadDTCInformation (service 0x19) requests over an RP1210 ISO 15765 connection for
 * subfunctions 0x01, 0x02, 0x06 and 0x09, and parses the replies. Each public request method
 * follows the same path: take the shared udsLock mutex, build a fixed-offset frame in a 4105-byte
 * buffer, send it through globals.cRP1210, append the TX trace to szOut and wait 10 ms. It then
 * polls ReadMessage into the same buffer until it gets a matching positive reply, a 7F 19 negative
 * reply, a read status of -142 or the deadline. Return codes are 0 on success, 148 when the RP1210
 * send or read pointer is null or the client id is -1, 143 on timeout or a negative reply, and the
 * RP1210 status otherwise. Subfunctions 0x01 and 0x02 hand the reply to a public Process_ method,
 * which can also be called alone on a received buffer; 0x02 stores each decoded DTC through
 * AddUDSDTCToList instead of returning it.
 */
using System;
using System.Threading;

using FenleBex.Core.Brideren.GlobalsNameSpace;

namespace FenleBex.Core.Brideren.UDSNameSpace
{
    public partial class UDSClass
    {
        /// <summary>
        /// Subfunction 0x01 used to read the number of DTCs matching a status mask
        /// </summary>
        public short GetNumberOfAllDTCs_0x19_0x01(
                                                short nClientID,
                                                byte ucCANChan,
                                                byte ucTargetAddress,
                                                int iNumSecsForUDSRead,
                                                byte ucDTCMask,
                                                out eUDSDTCType eDTCFormat,
                                                out byte ucDTCStatusMaskOfECM,
                                                out int iNumberOfAllDTCs,
                                                out string szOut)
        {
            // One buffer serves both the outgoing request and every incoming reply; its full
            // length is handed to ReadMessage, so each read overwrites the request bytes from
            // index 0.
            byte[] ucTxRxBuffer = new byte[4105];

            short sRetVal = 0;
            short sTxRxMsgLen = 0;

            // The mutex is held for the whole exchange so only one UDS request at a time uses the
            // channel; every return below releases it first, and any new early return must do the
            // same or later calls will block.
            udsLock.WaitOne();

            // The out values are set before any early return, so a caller that gets 148, 143 or a
            // send error sees eUnused, a mask of 0 and a count of 0.
            eDTCFormat = eUDSDTCType.eUnused;

            ucDTCStatusMaskOfECM = 0x00;
            iNumberOfAllDTCs = 0;
            szOut = "";

            // CAN UDS - ISO 15765 PCI format - Request number of DTCs
            ucTxRxBuffer[0] = 0x01;
            // Bytes 1 to 4 carry 18 DA, the target and F1; a reply is accepted only when it
            // carries the same header five bytes further on, with the target and F1 swapped.
            ucTxRxBuffer[1] = 0x18;
            ucTxRxBuffer[2] = 0xDA;
            ucTxRxBuffer[3] = ucTargetAddress;
            ucTxRxBuffer[4] = 0xF1;
            ucTxRxBuffer[5] = 0x02;
            ucTxRxBuffer[6] = UDSClass.UDS_S_0x19_ReadDTCInformation;
            ucTxRxBuffer[7] = UDSClass.UDS_0x19_0x01_reportNumberOfDTCByStatusMask;
            ucTxRxBuffer[8] = ucDTCMask;

            // The length covers indexes 0 through 8: the header, byte 5, the service, the
            // subfunction and the status mask.
            sTxRxMsgLen = 9;

            // 148 reports that the RP1210 send entry point is absent or the client id is -1; the
            // same check guards the read on each pass of the loop below.
            if ((globals.cRP1210.pRP1210_SendMessage == null) || (-1 == nClientID))
            {   // RP1210 DLL not connected - we'll assume session is over
                udsLock.ReleaseMutex();
                return (148);
            }
            // A nonzero send status is returned to the caller unchanged, after its value is
            // written to szOut.
            sRetVal = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTxRxBuffer, sTxRxMsgLen, 0, 0);
            if (0 != sRetVal)
            {
                szOut += String.Format("\tError sending UDS read DTC status request ({0}) \r\n", sRetVal);
                udsLock.ReleaseMutex();
                return (sRetVal);
            }

            string szTempOut = "";
            // The TX trace is added only after a successful send, so a failed send leaves only the
            // error line in szOut.
            globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "TX", ucTxRxBuffer, sTxRxMsgLen, out szTempOut);
            szOut += szTempOut;

            // Give the vehicle about 10 mSec to respond to the request
            Thread.Sleep(10);

            // Check The UDS DTC Reads in a timely manner 
            DateTime DT_Read_TimeMarker = new DateTime();
            // The deadline is taken after the 10 ms pause, so the total wait is iNumSecsForUDSRead
            // plus about 10 ms; with 2 seconds, polling stops on the first pass after the current
            // time plus 2 s.
            DateTime DT_Read_TimeMarkerLimit = DateTime.Now.AddSeconds(iNumSecsForUDSRead);

            while (true)
            {
                DT_Read_TimeMarker = DateTime.Now;
                // CompareTo greater than zero means the clock is strictly past the deadline; the
                // loop has no pause of its own, so ReadMessage is called back to back until then.
                if (DT_Read_TimeMarker.CompareTo(DT_Read_TimeMarkerLimit) > 0)
                {   // Request timeout retries have run out - return no response from ECM
                    szOut += String.Format("\tNo Response from vehicle for UDS read DTC status request \r\n");
                    udsLock.ReleaseMutex();
                    return (143);
                }

                if ((globals.cRP1210.pRP1210_ReadMessage == null) || (-1 == nClientID))
                {   // RP1210 DLL not connected - we'll assume session is over
                    udsLock.ReleaseMutex();
                    return (148);
                }

                // A positive return is the number of bytes placed in the buffer; that count is
                // what the RX trace is given.
                sRetVal = globals.cRP1210.pRP1210_ReadMessage(nClientID, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);
                if (0 == sRetVal)
                {   // No response from vehicle
                    continue;
                }
                else if (0 > sRetVal)
                {   // Error reading message
                    // Only -142 ends the request with that code; any other negative status is
                    // treated like an empty read, and polling goes on until the deadline.
                    if (-(142) != sRetVal)
                        continue;

                    szOut += String.Format("\tError reading UDS DTC status ({0}) \r\n", sRetVal);
                    udsLock.ReleaseMutex();
                    return (sRetVal);
                }
                else
                {   // 0x19 Read DTC information - Process Response from the vehicle
                    // Only frames with zero at index 4 are traced, but every positive read is
                    // still passed to the parser below.
                    if (0x00 == ucTxRxBuffer[4])
                    {
                        szTempOut = "";
                        globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "RX", ucTxRxBuffer, sRetVal, out szTempOut);
                        szOut += szTempOut;
                    }

                    // The parser fills the out values only when the header, the 0x59 response id
                    // and subfunction 0x01 all match; any other traffic returns false and falls
                    // through to the negative-reply test.
                    if (Process_GetNumberOfAllDTCs_0x19_0x01(ucTargetAddress, ucTxRxBuffer, out eDTCFormat, out ucDTCStatusMaskOfECM, out iNumberOfAllDTCs) == true)
                    {
                        udsLock.ReleaseMutex();
                        return 0;
                    }

                    // A negative reply carries 7F and the service at bytes 11 and 12. It leaves
                    // the loop so the NRC at byte 13 can be looked up; a response pending NRC 0x78
                    // or any other unmatched frame keeps polling until the deadline.
                    if ((0x7F == ucTxRxBuffer[11]) && (0x19 == ucTxRxBuffer[12]) && (0x78 != ucTxRxBuffer[13]))
                    {   // NRC 7F 19 occurred
                        break;
                    }
                }
            }

            // Reached only through the break above; byte 13 of the negative reply holds the code,
            // and the method still returns 143, the same value as a timeout, so callers can tell
            // the two apart only from szOut.
            NegativeResponse LookupResult = LookupNRC(ucTxRxBuffer[13]);
            szOut += String.Format("\tUDS read DTC status request responded with an NRC 7F 19 {0:X} - {1} \r\n", LookupResult.Code.ToString("X2"), LookupResult.Name);
            udsLock.ReleaseMutex();
            return 143;
        }

        /// <summary>
        /// Parses a reply already in ucTxRxBuffer without touching the bus or the lock, returning
        /// true only for a positive 0x19 0x01 response from ucTargetAddress. Example: bytes 11 to
        /// 14 of 59 01 FF 01 give status mask FF and format Iso14229, and the count is then
        /// unpacked from bytes 15 and 16.
        /// </summary>
        public bool Process_GetNumberOfAllDTCs_0x19_0x01(
                                                    byte ucTargetAddress,
                                                    byte[] ucTxRxBuffer,
                                                    out eUDSDTCType eDTCFormat,
                                                    out byte ucDTCStatusMaskOfECM,
                                                    out int iNumberOfAllDTCs)
        {
            // Defaults are written first, so a false return always leaves eUnused, 0 and 0.
            eDTCFormat = eUDSDTCType.eUnused;

            ucDTCStatusMaskOfECM = 0x00;
            iNumberOfAllDTCs = 0;

            // Index 10 is not compared; the other checks tie the reply to the target-to-F1 header,
            // the response id 0x40 plus 0x19 and the echoed subfunction.
            if ((0x00 == ucTxRxBuffer[4]) &&
                (0x01 == ucTxRxBuffer[5]) &&
                (0x18 == ucTxRxBuffer[6]) &&
                (0xDA == ucTxRxBuffer[7]) &&
                (0xF1 == ucTxRxBuffer[8]) &&
                (ucTargetAddress == ucTxRxBuffer[9]) &&
                ((0x40 + UDSClass.UDS_S_0x19_ReadDTCInformation) == ucTxRxBuffer[11]) &&
                (UDSClass.UDS_0x19_0x01_reportNumberOfDTCByStatusMask == ucTxRxBuffer[12]))
            {
                // Byte 13 is the status availability mask the ECM reports, passed back as
                // ucDTCStatusMaskOfECM.
                ucDTCStatusMaskOfECM = ucTxRxBuffer[13];

                // Byte 14 is the DTC format identifier; values 0 to 4 map to the five named
                // formats, and any larger value yields eUnused while the method still returns
                // true.
                if (0x00 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.J2012;
                }
                else if (0x01 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.Iso14229;
                }
                else if (0x02 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.J1939;
                }
                else if (0x03 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.Iso11992;
                }
                else if (0x04 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.J2012WwhObd;
                }
                else
                {
                    eDTCFormat = eUDSDTCType.eUnused;
                }

                // The count comes from the two bytes at indexes 15 and 16 through
                // UnPackTwoByteIntegerMSB.
                iNumberOfAllDTCs = Utilities.UnPackTwoByteIntegerMSB(ucTxRxBuffer, 15);

                return true;
            }

            return (false);
        }

        /// <summary>
        /// Subfunction 0x02 used to read DTCs and status based on mask
        /// </summary>
        public short ReadDTCsByStatusMask_0x19_0x02(
                                                short nClientID,
                                                byte ucCANChan,
                                                byte ucMask,
                                                eUDSDTCType eDTCType,
                                                byte ucTargetAddress,
                                                int iNumSecsForUDSRead,
                                                out string szOut)
        {
            // This follows the same request pattern as the 0x01 method: the lock is taken below
            // and released on every return path, and this buffer is reused for the replies.
            byte[] ucTxRxBuffer = new byte[4105];

            short sRetVal = 0;
            short sTxRxMsgLen = 0;

            udsLock.WaitOne();

            szOut = "";

            // CAN UDS - ISO 15765 PCI format - Request DTCs with a specific status
            ucTxRxBuffer[0] = 0x01;
            ucTxRxBuffer[1] = 0x18;
            ucTxRxBuffer[2] = 0xDA;
            ucTxRxBuffer[3] = ucTargetAddress;
            ucTxRxBuffer[4] = 0xF1;
            ucTxRxBuffer[5] = 0x02;
            ucTxRxBuffer[6] = UDSClass.UDS_S_0x19_ReadDTCInformation;
            ucTxRxBuffer[7] = UDSClass.UDS_0x19_0x02_reportDTCByStatusMask;
            // Byte 8 carries ucMask, the status mask sent with subfunction 0x02.
            ucTxRxBuffer[8] = ucMask;

            sTxRxMsgLen = 9;

            if ((globals.cRP1210.pRP1210_SendMessage == null) || (-1 == nClientID))
            {   // RP1210 DLL not connected - we'll assume session is over
                udsLock.ReleaseMutex();
                return (148);
            }
            sRetVal = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTxRxBuffer, sTxRxMsgLen, 0, 0);
            if (0 != sRetVal)
            {
                szOut += String.Format("\tError sending UDS read DTC status request ({0}) \r\n", sRetVal);
                udsLock.ReleaseMutex();
                return (sRetVal);
            }

            string szTempOut = "";
            globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "TX", ucTxRxBuffer, sTxRxMsgLen, out szTempOut);
            szOut += szTempOut;

            // Give the vehicle about 10 mSec to respond to the request
            Thread.Sleep(10);

            // Check The UDS DTC Reads in a timely manner
            DateTime DT_Read_TimeMarker = new DateTime();
            // This uses the same deadline rule as the 0x01 method: the wait is measured from after
            // the 10 ms pause.
            DateTime DT_Read_TimeMarkerLimit = DateTime.Now.AddSeconds(iNumSecsForUDSRead);

            while (true)
            {
                DT_Read_TimeMarker = DateTime.Now;
                if (DT_Read_TimeMarker.CompareTo(DT_Read_TimeMarkerLimit) > 0)
                {   // Request timeout retries have run out - return no response from ECM
                    szOut += String.Format("\tNo Response from vehicle for UDS read DTC status request \r\n");
                    udsLock.ReleaseMutex();
                    return (143);
                }

                if ((globals.cRP1210.pRP1210_ReadMessage == null) || (-1 == nClientID))
                {   // RP1210 DLL not connected - we'll assume session is over
                    udsLock.ReleaseMutex();
                    return (148);
                }
                sRetVal = globals.cRP1210.pRP1210_ReadMessage(nClientID, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);
                if (0 == sRetVal)
                {   // No response from vehicle
                    continue;
                }
                else if (0 > sRetVal)
                {   // Error reading message
                    if (-(142) != sRetVal)
                        continue;

                    szOut += String.Format("\tError reading UDS DTC status ({0}) \r\n", sRetVal);
                    udsLock.ReleaseMutex();
                    return (sRetVal);
                }
                else
                {   // 0x19 Read DTC information - Process Response from the vehicle
                    if (0x00 == ucTxRxBuffer[4])
                    {
                        szTempOut = "";
                        globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "RX", ucTxRxBuffer, sRetVal, out szTempOut);
                        szOut += szTempOut;
                    }

                    // The byte count from ReadMessage bounds how many DTC records are decoded, and
                    // eDTCType is stamped on each record as given, not read from the reply.
                    if (Process_ReadDTCsByStatusMask_0x19_0x02(ucCANChan, ucTargetAddress, ucTxRxBuffer, sRetVal, eDTCType) == true)
                    {
                        udsLock.ReleaseMutex();
                        return 0;
                    }

                    // Unlike the 0x01 method, a 7F 19 reply with NRC 0x78 also ends the loop here
                    // and is reported as an NRC with return 143.
                    if ((0x7F == ucTxRxBuffer[11]) && (0x19 == ucTxRxBuffer[12]))
                    {   // NRC 7F 19 occurred
                        break;
                    }
                }
            }

            NegativeResponse LookupResult = LookupNRC(ucTxRxBuffer[13]);
            szOut += String.Format("\tUDS read DTC status request responded with an NRC 7F 19 {0:X} - {1} \r\n", LookupResult.Code.ToString("X2"), LookupResult.Name);
            udsLock.ReleaseMutex();
            return 143;
        }

        /// <summary>
        /// Decodes a positive 0x19 0x02 reply and adds each DTC to the stored list for
        /// ucCANChannel; it returns true for a matching header even when the reply carries no
        /// records, and false, with nothing added, otherwise.
        /// </summary>
        public bool Process_ReadDTCsByStatusMask_0x19_0x02(
                                                    byte ucCANChannel,
                                                    byte ucTargetAddress,
                                                    byte[] ucTxRxBuffer,
                                                    int nMsgLength,
                                                    eUDSDTCType eDTCType)
        {
            if ((0x00 == ucTxRxBuffer[4]) &&
                (0x01 == ucTxRxBuffer[5]) &&
                (0x18 == ucTxRxBuffer[6]) &&
                (0xDA == ucTxRxBuffer[7]) &&
                (0xF1 == ucTxRxBuffer[8]) &&
                (ucTargetAddress == ucTxRxBuffer[9]) &&
                ((0x40 + UDSClass.UDS_S_0x19_ReadDTCInformation) == ucTxRxBuffer[11]) &&
                (UDSClass.UDS_0x19_0x02_reportDTCByStatusMask == ucTxRxBuffer[12]))
            {
                byte ucStatusAvailabilityMask = ucTxRxBuffer[13];

                int iTotalNumberOfDTCsFound = 0;

                int nDTCStartIndex = 14;
                // Each record is four bytes, a three-byte DTC followed by its status byte,
                // starting at index 14. Example: nMsgLength 26 gives (26 - 14) / 4 = 3 records at
                // 14, 18 and 22; with 28 the two extra bytes are dropped by integer division, and
                // any length below 18 gives no records.
                iTotalNumberOfDTCsFound = (nMsgLength - 14) / (3 + 1);

                for (int i = 0; i < iTotalNumberOfDTCsFound; i++)
                {
                    // A new DtcRecord is built for each entry and tagged with subfunction 0x02;
                    // its source is ucTargetAddress, which the header check has already matched
                    // against byte 9.
                    DtcRecord DTC = new DtcRecord(UDSClass.UDS_0x19_0x02_reportDTCByStatusMask);

                    DTC.bInUse = true;
                    DTC.eDTCType = eDTCType;
                    DTC.ucSRC = ucTargetAddress;

                    // The DTC is unpacked from the three bytes at nDTCStartIndex and the status
                    // from the fourth; GetStatusOfDTC turns that status into the record's text
                    // array.
                    DTC.ulDTCRaw = Utilities.UnPackThreeByteIntegerMSB(ucTxRxBuffer, nDTCStartIndex);
                    DTC.ucStatusRaw = ucTxRxBuffer[nDTCStartIndex + 3];
                    GetStatusOfDTC(DTC.ucStatusRaw, out DTC.szDTCStatusArray);

                    // Protocol-specific decoding gets the record by ref along with the same start
                    // index, so it can fill further fields before the record is stored.
                    DecodeProtocolSpecificDTCInformation(ref DTC, ucTxRxBuffer, nDTCStartIndex);

                    AddUDSDTCToList(DTC, ucCANChannel);

                    nDTCStartIndex += (3 + 1);
                }

                // Returning true makes the caller stop polling and return 0, whether or not any
                // records were added.
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Subfunction 0x06 used to get extended DTC data
        /// </summary>
        public short GetDTCExtendedData_0x19_0x06(
                                                        short nClientID,
                                                        byte ucCANChan,
                                                        byte ucTargetAddress,
                                                        int iNumSecsForUDSRead,
                                                        UInt32 ulDTC,
                                                        byte ucRecordNumber,
                                                        out string szOut)
        {
            byte[] ucTxRxBuffer = new byte[4105];

            short sRetVal = 0;
            short sTxRxMsgLen = 0;

            udsLock.WaitOne();

            szOut = "";

            // CAN ISO 15765 PCI format 
            ucTxRxBuffer[0] = 0x01;
            ucTxRxBuffer[1] = 0x18;
            ucTxRxBuffer[2] = 0xDA;
            ucTxRxBuffer[3] = ucTargetAddress;
            ucTxRxBuffer[4] = 0xF1;
            ucTxRxBuffer[5] = 0x06;
            ucTxRxBuffer[6] = UDSClass.UDS_S_0x19_ReadDTCInformation;
            ucTxRxBuffer[7] = UDSClass.UDS_0x19_0x06_reportDTCExtendedDataRecordByDTCNumber;
            // The DTC bytes at indexes 8 to 10 come from Byte2OfUL, Byte1OfUL and Byte0OfUL of
            // ulDTC in that order, followed by ucRecordNumber at index 11.
            ucTxRxBuffer[8] = Utilities.Byte2OfUL(ulDTC);
            ucTxRxBuffer[9] = Utilities.Byte1OfUL(ulDTC); ;
            ucTxRxBuffer[10] = Utilities.Byte0OfUL(ulDTC);
            ucTxRxBuffer[11] = ucRecordNumber;

            // The length 12 covers indexes 0 through 11, ending with the record number.
            sTxRxMsgLen = 12;

            if ((globals.cRP1210.pRP1210_SendMessage == null) || (-1 == nClientID))
            {   // RP1210 DLL not connected - we'll assume session is over
                udsLock.ReleaseMutex();
                return (148);
            }
            sRetVal = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTxRxBuffer, sTxRxMsgLen, 0, 0);
            if (0 != sRetVal)
            {
                szOut += String.Format("\tError sending read extended DTC data request ({0}) \r\n", sRetVal);
                udsLock.ReleaseMutex();
                return (sRetVal);
            }

            string szTempOut = "";
            globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "TX", ucTxRxBuffer, sTxRxMsgLen, out szTempOut);
            szOut += szTempOut;

            // Give the vehicle about 10 mSec to respond to the request
            Thread.Sleep(10);

            // Check the DTC Timing 
            DateTime DT_Read_TimeMarker = new DateTime();
            // The deadline starts after the 10 ms pause, as in the other request methods.
            DateTime DT_Read_TimeMarkerLimit = DateTime.Now.AddSeconds(iNumSecsForUDSRead);

            while (true)
            {
                DT_Read_TimeMarker = DateTime.Now;
                if (DT_Read_TimeMarker.CompareTo(DT_Read_TimeMarkerLimit) > 0)
                {   // Request timeout retries have run out - return no response from ECM
                    szOut += String.Format("\tNo Response from vehicle for UDS read extended DTC data request \r\n");
                    udsLock.ReleaseMutex();
                    return (143);
                }

                if ((globals.cRP1210.pRP1210_ReadMessage == null) || (-1 == nClientID))
                {   // RP1210 DLL not connected - we'll assume session is over
                    udsLock.ReleaseMutex();
                    return (148);
                }
                sRetVal = globals.cRP1210.pRP1210_ReadMessage(nClientID, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);
                if (0 == sRetVal)
                {   // No response from vehicle
                    continue;
                }
                else if (0 > sRetVal)
                {   // Error reading
                    if (-(142) != sRetVal)
                        continue;

                    szOut += String.Format("\tError reading extended DTC data ({0}) \r\n", sRetVal);
                    udsLock.ReleaseMutex();
                    return (sRetVal);
                }
                else
                {   // 0x06 Request DTC data - Process Response from the vehicle
                    if (0x00 == ucTxRxBuffer[4])
                    {
                        szTempOut = "";
                        globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "RX", ucTxRxBuffer, sRetVal, out szTempOut);
                        szOut += szTempOut;
                    }

                    // A positive reply must echo subfunction 0x06 from ucTargetAddress; on a match
                    // the caller receives 0, and the traced reply is already in szOut.
                    if ((0x00 == ucTxRxBuffer[4]) &&
                        (0x01 == ucTxRxBuffer[5]) &&
                        (0x18 == ucTxRxBuffer[6]) &&
                        (0xDA == ucTxRxBuffer[7]) &&
                        (0xF1 == ucTxRxBuffer[8]) &&
                        (ucTargetAddress == ucTxRxBuffer[9]) &&
                        ((0x40 + UDSClass.UDS_S_0x19_ReadDTCInformation) == ucTxRxBuffer[11]) &&
                        (UDSClass.UDS_0x19_0x06_reportDTCExtendedDataRecordByDTCNumber == ucTxRxBuffer[12]))
                    {
                        UInt32 ulDTCFound = Utilities.UnPackThreeByteIntegerMSB(ucTxRxBuffer, 13);
                        byte ucStatusOfDTC = ucTxRxBuffer[16];

                        udsLock.ReleaseMutex();
                        return 0;
                    }

                    // Any 7F 19 reply ends polling here, including NRC 0x78, and is reported
                    // below.
                    if ((0x7F == ucTxRxBuffer[11]) && (0x19 == ucTxRxBuffer[12]))
                    {   // NRC 7F 19 occurred
                        break;
                    }
                }
            }

            // The NRC byte is read from index 13, the same position as in the other methods'
            // negative replies.
            NegativeResponse LookupResult = LookupNRC(ucTxRxBuffer[13]);
            szOut += String.Format("\tUDS read extended DTC data request responded with an NRC 7F 19 {0:X} - {1} \r\n", LookupResult.Code.ToString("X2"), LookupResult.Name);
            udsLock.ReleaseMutex();
            return 143;
        }

        /// <summary>
        /// Subfunction 0x09 used to get severity information of a DTC
        /// </summary>
        public short GetDTCSeverityInformation_0x19_0x09(
                                                        short nClientID,
                                                        byte ucCANChan,
                                                        byte ucTargetAddress,
                                                        int iNumSecsForUDSRead,
                                                        UInt32 ulDTC,
                                                        out string szOut)
        {
            byte[] ucTxRxBuffer = new byte[4105];

            short sRetVal = 0;
            short sTxRxMsgLen = 0;

            udsLock.WaitOne();

            szOut = "";

            // CAN ISO 15765 PCI format 
            ucTxRxBuffer[0] = 0x01;
            ucTxRxBuffer[1] = 0x18;
            ucTxRxBuffer[2] = 0xDA;
            ucTxRxBuffer[3] = ucTargetAddress;
            ucTxRxBuffer[4] = 0xF1;
            ucTxRxBuffer[5] = 0x02;
            ucTxRxBuffer[6] = UDSClass.UDS_S_0x19_ReadDTCInformation;
            ucTxRxBuffer[7] = UDSClass.UDS_0x19_0x09_reportSeverityInformationOfDTC;
            ucTxRxBuffer[8] = Utilities.Byte2OfUL(ulDTC);
            ucTxRxBuffer[9] = Utilities.Byte1OfUL(ulDTC); ;
            ucTxRxBuffer[10] = Utilities.Byte0OfUL(ulDTC);

            // The request carries only the service, subfunction 0x09 and the three DTC bytes from
            // ulDTC, so it ends at index 10.
            sTxRxMsgLen = 11;

            if ((globals.cRP1210.pRP1210_SendMessage == null) || (-1 == nClientID))
            {   // RP1210 DLL not connected - we'll assume session is over
                udsLock.ReleaseMutex();
                return (148);
            }
            sRetVal = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTxRxBuffer, sTxRxMsgLen, 0, 0);
            if (0 != sRetVal)
            {
                szOut += String.Format("\tError sending read severity data request ({0}) \r\n", sRetVal);
                udsLock.ReleaseMutex();
                return (sRetVal);
            }

            string szTempOut = "";
            globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "TX", ucTxRxBuffer, sTxRxMsgLen, out szTempOut);
            szOut += szTempOut;

            // Give the vehicle about 10 mSec to respond to the request
            Thread.Sleep(10);

            // Check to see the timing 
            DateTime DT_Read_TimeMarker = new DateTime();
            DateTime DT_Read_TimeMarkerLimit = DateTime.Now.AddSeconds(iNumSecsForUDSRead);

            while (true)
            {
                DT_Read_TimeMarker = DateTime.Now;
                if (DT_Read_TimeMarker.CompareTo(DT_Read_TimeMarkerLimit) > 0)
                {   // Request timeout retries have run out - return no response from ECM
                    szOut += String.Format("\tNo Response from vehicle for UDS read severity data request \r\n");
                    udsLock.ReleaseMutex();
                    return (143);
                }

                if ((globals.cRP1210.pRP1210_ReadMessage == null) || (-1 == nClientID))
                {   // RP1210 DLL not connected - we'll assume session is over
                    udsLock.ReleaseMutex();
                    return (148);
                }
                sRetVal = globals.cRP1210.pRP1210_ReadMessage(nClientID, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);
                if (0 == sRetVal)
                {   // No response from vehicle
                    continue;
                }
                else if (0 > sRetVal)
                {   // Error reading
                    if (-(142) != sRetVal)
                        continue;

                    szOut += String.Format("\tError reading severity data of DTC ({0}) \r\n", sRetVal);
                    udsLock.ReleaseMutex();
                    return (sRetVal);
                }
                else
                {   // 0x09 Request severity information of DTC - Process Response from the vehicle
                    if (0x00 == ucTxRxBuffer[4])
                    {
                        szTempOut = "";
                        globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, "RX", ucTxRxBuffer, sRetVal, out szTempOut);
                        szOut += szTempOut;
                    }

                    // A match requires subfunction 0x09 echoed by ucTargetAddress; the reply is
                    // then written out as text in szOut rather than stored in the DTC list.
                    if ((0x00 == ucTxRxBuffer[4]) &&
                        (0x01 == ucTxRxBuffer[5]) &&
                        (0x18 == ucTxRxBuffer[6]) &&
                        (0xDA == ucTxRxBuffer[7]) &&
                        (0xF1 == ucTxRxBuffer[8]) &&
                        (ucTargetAddress == ucTxRxBuffer[9]) &&
                        ((0x40 + UDSClass.UDS_S_0x19_ReadDTCInformation) == ucTxRxBuffer[11]) &&
                        (UDSClass.UDS_0x19_0x09_reportSeverityInformationOfDTC == ucTxRxBuffer[12]))
                    {
                        // Byte 13 is the availability mask; it is printed in hex and expanded
                        // through GetStatusOfDTC.
                        byte ucGeneralDTCStatus = ucTxRxBuffer[13];

                        // GetStatusOfDTC assigns this array through its out parameter, so the
                        // print loops follow the length it returns rather than this initial size
                        // of 10.
                        string[] szDTCStatusArray = new string[10];

                        szOut += String.Format("DTC Status byte = {0} \r\n", ucGeneralDTCStatus.ToString("X2"));
                        GetStatusOfDTC(ucGeneralDTCStatus, out szDTCStatusArray);
                        for (int i = 0; i < szDTCStatusArray.Length; i++)
                        {
                            szOut += String.Format("\t{0} \r\n", szDTCStatusArray[i]);
                        }
                        szOut += "======================\r\n\r\n\r\n";

                        // Only support one DTC
                        int nDataIndex = 14;
                        // A single severity record follows at index 14: severity, functional unit,
                        // three DTC bytes from high to low, and status, ending at index 19.
                        byte ucSeverity = ucTxRxBuffer[nDataIndex + 0];
                        byte ucFunctionalUnitRaw = ucTxRxBuffer[nDataIndex + 1];
                        // Example: bytes 16 to 18 of 12 34 56 shift to 0x120000, 0x3400 and 0x56,
                        // which combine to 0x123456 and print in decimal as 1193046.
                        UInt32 ulDTCRaw = ((UInt32)(ucTxRxBuffer[nDataIndex + 2] << 16));
                        ulDTCRaw |= ((UInt32)(ucTxRxBuffer[nDataIndex + 3] << 8));
                        ulDTCRaw |= ((UInt32)(ucTxRxBuffer[nDataIndex + 4] << 0));
                        byte ucStatusRaw = ucTxRxBuffer[nDataIndex + 5];

                        // Both the requested ulDTC and the DTC echoed in the reply are printed in
                        // decimal, so a mismatch shows in the text but does not fail the call.
                        szOut += String.Format("0x19 0x09 DTC {0}, Raw DTC {1} \r\n", ulDTC.ToString(), ulDTCRaw.ToString());

                        szOut += String.Format("\tSeverity: {0}\r\n", ucSeverity.ToString("X2"));
                        // The one severity byte feeds both the severity text and the class text.
                        szOut += String.Format("\t{0}\r\n", GetDTCSeverityString(ucSeverity, true));
                        szOut += String.Format("\t{0}\r\n", GetDTCClassString(ucSeverity));
                        szOut += String.Format("\tFunctional Unit Raw: {0}\r\n", ucFunctionalUnitRaw.ToString("X2"));
                        szOut += String.Format("\tFunctional Unit: {0}\r\n", GetDTCFunctionalUnit(ucFunctionalUnitRaw));
                        szOut += String.Format("\tStatus Raw: {0}\r\n", ucStatusRaw.ToString("X2"));

                        // The array built from the availability mask is replaced here by the texts
                        // for the record's own status byte.
                        GetStatusOfDTC(ucStatusRaw, out szDTCStatusArray);
                        for (int i = 0; i < szDTCStatusArray.Length; i++)
                        {
                            szOut += String.Format("\t{0} \r\n", szDTCStatusArray[i]);
                        }

                        szOut += "======================\r\n\r\n\r\n";

                        udsLock.ReleaseMutex();
                        return 0;
                    }

                    if ((0x7F == ucTxRxBuffer[11]) && (0x19 == ucTxRxBuffer[12]))
                    {   // NRC 7F 19 occurred
                        break;
                    }
                }
            }

            // As in the other methods, a negative reply returns 143, so a timeout and an NRC
            // differ only in the szOut text.
            NegativeResponse LookupResult = LookupNRC(ucTxRxBuffer[13]);
            szOut += String.Format("\tUDS read severity data of DTC request responded with an NRC 7F 19 {0:X} - {1} \r\n", LookupResult.Code.ToString("X2"), LookupResult.Name);
            udsLock.ReleaseMutex();
            return 143;
        }
    }
}
