/*
 * Runs four UDS ReadDTCInformation (0x19) requests over an RP1210 ISO 15765 connection: supported
 * DTCs (0x0A), a first or most recent DTC (0x0B to 0x0E), the count of emissions-related OBD DTCs
 * (0x12) and the emissions-related OBD DTCs by status mask (0x13). Each public request method
 * takes the UDS lock and builds a frame addressed to ucTargetAddress from source 0xF1. It sends
 * the frame, then polls RP1210_ReadMessage until a deadline, appending the raw transmit and
 * receive logs to szOut. For 0x0B to 0x0E, 0x12 and 0x13, each received frame goes to a matching
 * Process_ method that checks the header bytes and decodes the reply, while 0x0A decodes inline. A
 * negative reply to service 0x19 stops polling, logs the NRC and returns 143.
 */
using System;

namespace FenleBex.Core.Brideren.UDSNameSpace
{
    public partial class UDSClass
    {
        /// <summary>
        /// Sends 0x19 0x0A and decodes the first positive reply from ucTargetAddress into
        /// sUDSDTCArray. It returns ERR_NOERROR on success, 148 if an RP1210 entry point is missing
        /// or nClientID is -1, and the raw send or read error where one ends the call. It returns
        /// 143 on timeout or on a negative response.
        /// </summary>
        public short GetAllSupportedDTCs_0x19_0x0A(short nClientID,
            byte ucCANChan,
            byte ucTargetAddress,
            int iNumSecsForUDSRead,
            eUDSDTCType eDTCType,
            out DtcRecord[] sUDSDTCArray,
            out string szOut)
        {
            // The one 4105-byte buffer holds the request and then every received frame, because
            // ReadMessage is given its full length and overwrites it on each pass.
            byte[] ucTxRxBuffer = new byte[4105];
            short nUDSTxRxBufferLen;
            short nRetVal;
            // This is the write position in sUDSDTCArray, and on success also the length the array
            // is trimmed to.
            int nUDSDTCArrayIndex = 0;
            // The call blocks until the UDS lock is free, and every return below releases it
            // first, so a new exit path must keep its ReleaseMutex call.
            udsLock.WaitOne();
            szOut = ("");
            // The array starts with 1000 slots, and only the success path trims it, so on the
            // timeout, error and negative-response paths the caller gets this untrimmed array.
            sUDSDTCArray = new DtcRecord[1000];
            ucTxRxBuffer[0] = 1;
            // Bytes 1 to 4 form the CAN ID 0x18 0xDA, target, 0xF1, and the reply match below
            // expects the same ID with the last two bytes swapped.
            ucTxRxBuffer[1] = 0x18;
            ucTxRxBuffer[2] = 0xDA;
            ucTxRxBuffer[3] = ucTargetAddress;
            ucTxRxBuffer[4] = 0xF1;
            ucTxRxBuffer[5] = 0x02;     // message length space
            ucTxRxBuffer[6] = UDS_S_0x19_ReadDTCInformation;
            ucTxRxBuffer[7] = UDS_0x19_0x0A_reportSupportedDTCs;
            // The payload is only the service and subfunction, so this request is 8 bytes with no
            // status mask, unlike the 9-byte 0x12 and 0x13 requests.
            nUDSTxRxBufferLen = 8;

            // This check comes before the send: a missing SendMessage entry point or a client ID
            // of -1 returns 148 without sending anything.
            if ((globals.cRP1210.pRP1210_SendMessage is null) || (-1 == nClientID))
            {
                udsLock.ReleaseMutex();
                return 148;
            }
            nRetVal = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTxRxBuffer, nUDSTxRxBufferLen, 0, 0);
            // Any send result other than ERR_NOERROR is logged and returned unchanged.
            if (nRetVal != RP1210.ERR_NOERROR)
            {
                szOut += string.Format("RP1210_SendMessage = {0}\r\n", nRetVal);
                udsLock.ReleaseMutex();
                return nRetVal;
            }
            // The outgoing frame is logged into szOut before polling, with false marking it as
            // transmitted.
            globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID,
                                                        false,
                                                        ucTxRxBuffer,
                                                        nUDSTxRxBufferLen,
                                                        out string szLocalOut);
            szOut += szLocalOut;
            System.Threading.Thread.Sleep(10);
            DateTime start;
            // The deadline is taken after the 10 ms pause, so the whole iNumSecsForUDSRead window
            // is left for reading.
            DateTime StopTime = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
            // Polling runs until a matching positive reply, a negative reply, read error -142 or
            // the deadline, and frames for other nodes or services are skipped.
            do
            {
                start = DateTime.Now;
                // The deadline is checked once per pass before reading, e.g. with 2 seconds the
                // first pass that starts after two seconds returns 143.
                if (start.CompareTo(StopTime) > 0)
                {
                    szOut += string.Format("Exiting due to timeout\r\n", System.Array.Empty<object>());
                    udsLock.ReleaseMutex();
                    return 143;
                }
                // The ReadMessage entry point and the client ID are checked again on every pass,
                // and either failing returns 148.
                if ((globals.cRP1210.pRP1210_ReadMessage is null) || (-1 == nClientID))
                {
                    udsLock.ReleaseMutex();
                    return 148;
                }
                // A positive result is the number of bytes received into the buffer and a negative
                // result is an error code.
                nRetVal = globals.cRP1210.pRP1210_ReadMessage(nClientID, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);
                // A result equal to ERR_NOERROR counts as nothing read, and the loop polls again
                // at once.
                if (nRetVal != RP1210.ERR_NOERROR) // some bytes to process
                {
                    if (nRetVal < 0)
                    {
                        // Negative results other than -142 count as transient and polling goes on;
                        // only -142 ends the call, with that value logged and returned.
                        if (-nRetVal != 142)
                        {
                            continue;
                        }

                        szOut += string.Format("RP1210_ReadMessage = {0}\r\n", nRetVal);
                        udsLock.ReleaseMutex();
                        return nRetVal;
                    }
                    if (ucTxRxBuffer[4] == 0)   // Make sure its a rx message
                    {
                        string szLocalOut3 = "";
                        // Frames with byte 4 nonzero are not logged, and they cannot pass the
                        // positive match below, which also needs byte 4 to be zero.
                        globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, true, ucTxRxBuffer, nRetVal, out szLocalOut3);
                        szOut += szLocalOut3;
                    }
                    // The positive match needs byte 5 0x01, CAN ID bytes 0x18 0xDA 0xF1 and the
                    // target, byte 11 equal to 0x40 plus the service byte and byte 12 the 0x0A
                    // subfunction; byte 10 is not tested.
                    if ((ucTxRxBuffer[4] == 0) &&   // Rx
                        (ucTxRxBuffer[5] == 0x01) &&     // Single frame message
                        (ucTxRxBuffer[6] == 0x18) &&
                        (ucTxRxBuffer[7] == 0xDA) &&
                        (ucTxRxBuffer[8] == 0xF1) &&
                        (ucTxRxBuffer[9] == ucTargetAddress) &&
                        (ucTxRxBuffer[11] == (0x40 + UDS_S_0x19_ReadDTCInformation)) &&
                        (ucTxRxBuffer[12] == UDS_0x19_0x0A_reportSupportedDTCs))
                    {
                        // Byte 13 is the status availability mask, which is decoded to text only
                        // for the szOut log.
                        byte ucDTCStatusAvailabilityMask = ucTxRxBuffer[13];
                        string[] szDTCStatus = new string[10];
                        szOut += string.Format("DTCStatusAvailabilityMask = 0x{0}\r\n", ucDTCStatusAvailabilityMask.ToString("X2"));
                        GetStatusOfDTC(ucDTCStatusAvailabilityMask, out szDTCStatus);
                        for (int i = 0; i < szDTCStatus.Length; i++)
                        {
                            szOut += string.Format("{0}, ", szDTCStatus[i]);
                        }
                        szOut += "\r\n";
                        // Records start at byte 14 and take four bytes each, e.g. nRetVal 26 gives
                        // (26 - 14) / 4 = 3 records at 14, 18 and 22. A partial trailing record is
                        // dropped by integer division, and a length of 14 or less decodes none.
                        int numDTCs = (nRetVal - 14) / 4;
                        int j = 14;
                        // The array grows only when the records would not fit in the slots left,
                        // e.g. 1200 records into the empty array resize it to 1200.
                        if (numDTCs > sUDSDTCArray.Length - nUDSDTCArrayIndex)
                        {
                            Array.Resize<DtcRecord>(ref sUDSDTCArray, nUDSDTCArrayIndex + numDTCs);
                        }
                        for (int i = 0; i < numDTCs; i++)
                        {
                            // Each record takes the three bytes at j as the raw DTC and byte j + 3
                            // as its status byte.
                            DtcRecord sUDSDTC = new DtcRecord(UDS_0x19_0x0A_reportSupportedDTCs)
                            {
                                bInUse = true,
                                eDTCType = eDTCType,
                                ucSRC = ucTargetAddress,
                                ulDTCRaw = Utilities.UnPackThreeByteIntegerMSB(ucTxRxBuffer, j),
                                ucStatusRaw = ucTxRxBuffer[j + 3]
                            };
                            // The status text comes from the record's own status byte, then the
                            // protocol-specific fields are decoded from the same four-byte slot at
                            // offset j.
                            GetStatusOfDTC(sUDSDTC.ucStatusRaw, out sUDSDTC.szDTCStatusArray);
                            DecodeProtocolSpecificDTCInformation(ref sUDSDTC, ucTxRxBuffer, j);
                            sUDSDTCArray[nUDSDTCArrayIndex++] = sUDSDTC;
                            j += 4;
                        }
                        // The array is trimmed to the count written, e.g. 3 records leave a length
                        // of 3, and only this first matching reply is decoded because the method
                        // returns next.
                        Array.Resize<DtcRecord>(ref sUDSDTCArray, nUDSDTCArrayIndex);
                        udsLock.ReleaseMutex();
                        return RP1210.ERR_NOERROR;
                    }
                    //NEGATIVE RESPONSE
                    if ((ucTxRxBuffer[11] == 0x7F) &&       // Negative Response
                        (ucTxRxBuffer[12] == 0x19))
                    {
                        // A 0x7F reply that names service 0x19 stops polling, and this test looks
                        // only at bytes 11 and 12.
                        break;
                    }
                }
            }
            while (true);

            // After the break, byte 13 holds the negative response code, which is looked up and
            // logged. The 143 return is the same value as a timeout, so callers can tell the two
            // apart only through szOut.
            NegativeResponse sNRC = LookupNRC(ucTxRxBuffer[13]);
            szOut += string.Format("Negative Response code = 0x{0}, {1}\r\n", sNRC.Code.ToString("X2"), sNRC.Name);
            udsLock.ReleaseMutex();
            return 143;

        }
        /// <summary>
        /// Sends 0x19 with the caller's ucFunctionToPerform and returns one decoded record through
        /// sUDSDTC. It polls the same way as the 0x0A request, but hands each received frame to
        /// Process_ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E to match and decode.
        /// </summary>
        public short ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E(
            short nClientID,
            byte ucCANChan,
            byte ucFunctionToPerform,
            eUDSDTCType eDTCType,
            byte ucTargetAddress,
            int iNumSecsForUDSRead,
            out DtcRecord sUDSDTC,
            out string szOut)
        {
            byte[] ucTxRxBuffer = new byte[4105];
            short nUDSTxRxBufferLen;
            short nRetVal;
            globals.cUDSClass.udsLock.WaitOne();
            szOut = ("");
            // The record starts empty, and the Process call below replaces it on every frame read,
            // so on timeout or error the caller gets an unfilled record tagged with this
            // subfunction.
            sUDSDTC = new DtcRecord(ucFunctionToPerform);

            ucTxRxBuffer[0] = 1;
            ucTxRxBuffer[1] = 0x18;         // Tx CAN Message ID
            ucTxRxBuffer[2] = 0xDA;
            ucTxRxBuffer[3] = ucTargetAddress;
            ucTxRxBuffer[4] = 0xF1;
            ucTxRxBuffer[5] = 0x02;         // message length space
            ucTxRxBuffer[6] = UDS_S_0x19_ReadDTCInformation;
            // The subfunction comes from the caller, so one request serves 0x0B to 0x0E; the value
            // is not checked, and it must come back in byte 12 of the reply.
            ucTxRxBuffer[7] = ucFunctionToPerform;
            nUDSTxRxBufferLen = 8;

            if ((globals.cRP1210.pRP1210_SendMessage is null) || (-1 == nClientID))
            {
                udsLock.ReleaseMutex();
                return 148;
            }
            nRetVal = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTxRxBuffer, nUDSTxRxBufferLen, 0, 0);
            if (nRetVal != RP1210.ERR_NOERROR)
            {
                szOut += string.Format("Function 0x{0} - RP1210_SendMessage = {1}\r\n", ucFunctionToPerform, nRetVal);
                globals.cUDSClass.udsLock.ReleaseMutex();
                return nRetVal;
            }
            globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID,
                                                        false,
                                                        ucTxRxBuffer,
                                                        nUDSTxRxBufferLen,
                                                        out string szLocalOut);
            szOut += szLocalOut;

            System.Threading.Thread.Sleep(10);

            DateTime start;
            // The deadline starts after the pause and is checked once per pass, as in the 0x0A
            // request.
            DateTime StopTime = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
            do
            {
                start = DateTime.Now;
                if (start.CompareTo(StopTime) > 0)
                {
                    szOut += string.Format("Exiting due to timeout\r\n", System.Array.Empty<object>());
                    globals.cUDSClass.udsLock.ReleaseMutex();
                    return 143;
                }
                if ((globals.cRP1210.pRP1210_ReadMessage is null) || (-1 == nClientID))
                {
                    udsLock.ReleaseMutex();
                    return 148;
                }
                nRetVal = globals.cRP1210.pRP1210_ReadMessage(nClientID, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);
                if (nRetVal != RP1210.ERR_NOERROR) // some bytes to process
                {
                    if (nRetVal < 0)
                    {
                        // Only -142 ends the call, and other negative read results keep polling.
                        if (-nRetVal != 142)
                        {
                            continue;
                        }

                        szOut += string.Format("Function 0x{0} - RP1210_ReadMessage = {1}\r\n", ucFunctionToPerform, nRetVal);
                        globals.cUDSClass.udsLock.ReleaseMutex();
                        return nRetVal;
                    }
                    if (ucTxRxBuffer[4] == 0)
                    {
                        // Make sure it's a rx message
                        globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, true, ucTxRxBuffer, nRetVal, out string szLocalOut2);
                        szOut += szLocalOut2;
                    }
                    // sUDSDTC is passed straight through as the out argument, so a non-matching
                    // frame resets it to an empty record, while a match returns ERR_NOERROR with
                    // the decoded record.
                    if (Process_ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E(ucCANChan,
                                                                                  ucTargetAddress,   // This will strip out any DTC's not from this connection
                                                                                  ucTxRxBuffer,
                                                                                  eDTCType,
                                                                                  ucFunctionToPerform,
                                                                                  out sUDSDTC))
                    {
                        globals.cUDSClass.udsLock.ReleaseMutex();
                        return RP1210.ERR_NOERROR;
                    }
                    //NEGATIVE RESPONSE
                    if (ucTxRxBuffer[11] == 0x7F &&       // Negative Response
                        ucTxRxBuffer[12] == 0x19)
                    {
                        // A negative reply to service 0x19 ends polling and falls through to the
                        // NRC lookup below.
                        break;
                    }
                }
            }
            while (true);
            // Byte 13 of the negative reply is the NRC, which is logged, and the call returns 143
            // just as a timeout does.
            NegativeResponse sNRC = LookupNRC(ucTxRxBuffer[13]);
            szOut += string.Format("Negative Response code = 0x{0}, {1}\r\n", sNRC.Code.ToString("X2"), sNRC.Name);
            globals.cUDSClass.udsLock.ReleaseMutex();
            return 143;
        }
        /// <summary>
        /// Returns true and fills sUDSDTC from the single record at byte 14 when the frame is a
        /// positive reply to ucFunctionToPerform from ucTargetAddress. Otherwise it returns false
        /// with sUDSDTC set to a fresh record.
        /// </summary>
        public bool Process_ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E(byte ucCANChannel,
                                                                               byte ucTargetAddress,
                                                                               byte[] ucTxRxBuffer,
                                                                               eUDSDTCType eDTCType,
                                                                               byte ucFunctionToPerform,
                                                                               out DtcRecord sUDSDTC)
        {
            // The record is assigned first because an out parameter must be set on both paths, and
            // the false path returns it unfilled.
            sUDSDTC = new DtcRecord(ucFunctionToPerform);
            // This is the same header match as the 0x0A decode, except that byte 12 must equal the
            // subfunction that was asked for.
            if (ucTxRxBuffer[4] == 0 &&       // Rx
                ucTxRxBuffer[5] == 0x01 &&    // Single frame message
                ucTxRxBuffer[6] == 0x18 &&
                ucTxRxBuffer[7] == 0xDA &&
                ucTxRxBuffer[8] == 0xF1 &&
                ucTxRxBuffer[9] == ucTargetAddress &&
                ucTxRxBuffer[11] == (0x40 + UDS_S_0x19_ReadDTCInformation) &&
                ucTxRxBuffer[12] == ucFunctionToPerform)
            {
                // Only the first record slot is read: bytes 14 to 16 are the DTC and byte 17 is
                // its status.
                int j = 14;
                {
                    sUDSDTC.bInUse = true;
                    sUDSDTC.eDTCType = eDTCType;
                    sUDSDTC.ucSRC = ucTargetAddress;
                    sUDSDTC.ulDTCRaw = Utilities.UnPackThreeByteIntegerMSB(ucTxRxBuffer, j);
                    sUDSDTC.ucStatusRaw = ucTxRxBuffer[j + 3];
                    GetStatusOfDTC(sUDSDTC.ucStatusRaw, out sUDSDTC.szDTCStatusArray);
                    DecodeProtocolSpecificDTCInformation(ref sUDSDTC, ucTxRxBuffer, j);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Asks ucTargetAddress for the number of emissions-related OBD DTCs that match ucDTCMask.
        /// It returns the count, the DTC format and the ECM status availability mask through the
        /// out parameters, with the same return codes as the other requests.
        /// </summary>
        public short GetNumberOfEROBDDTCsByStatusMask_0x19_0x12(short nClientID,
                                                                byte ucCANChan,
                                                                byte ucTargetAddress,
                                                                int iNumSecsForUDSRead,
                                                                byte ucDTCMask,
                                                                out eUDSDTCType eDTCFormat,
                                                                out byte ucDTCStatusMaskOfECM,
                                                                out int iNumberOfEROBDDTCs,
                                                                out string szOut)
        {
            byte[] ucTxRxBuffer = new byte[4105];
            short nUDSTxRxBufferLen;
            short nRetVal;
            globals.cUDSClass.udsLock.WaitOne();
            // The outputs start at empty values, so they are defined on every early return.
            eDTCFormat = eUDSDTCType.eUnused;
            ucDTCStatusMaskOfECM = 0;
            iNumberOfEROBDDTCs = 0;
            szOut = ("");
            ucTxRxBuffer[0] = 1;
            ucTxRxBuffer[1] = 0x18;
            ucTxRxBuffer[2] = 0xDA;
            ucTxRxBuffer[3] = ucTargetAddress;
            ucTxRxBuffer[4] = 0xF1;
            ucTxRxBuffer[5] = 0x02;     // message length space
            ucTxRxBuffer[6] = UDS_S_0x19_ReadDTCInformation;
            ucTxRxBuffer[7] = UDS_0x19_0x12_reportNumberOfEmissionsRelatedOBDDTCByStatusMask;
            // The status mask byte follows the subfunction, which makes this a 9-byte request.
            ucTxRxBuffer[8] = ucDTCMask;
            nUDSTxRxBufferLen = 9;

            if ((globals.cRP1210.pRP1210_SendMessage is null) || (-1 == nClientID))
            {
                udsLock.ReleaseMutex();
                return 148;
            }
            nRetVal = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTxRxBuffer, nUDSTxRxBufferLen, 0, 0);
            if (nRetVal != RP1210.ERR_NOERROR)
            {
                szOut += string.Format("RP1210_SendMessage = {0}\r\n", nRetVal);
                globals.cUDSClass.udsLock.ReleaseMutex();
                return nRetVal;
            }

            globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID,
                                                        false,
                                                        ucTxRxBuffer,
                                                        nUDSTxRxBufferLen,
                                                        out string szLocalOut);
            szOut += szLocalOut;

            System.Threading.Thread.Sleep(10);
            DateTime start;
            // The polling window starts after the 10 ms pause and is checked once per pass.
            DateTime StopTime = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
            do
            {
                start = DateTime.Now;
                if (start.CompareTo(StopTime) > 0)
                {
                    szOut += string.Format("Exiting due to timeout\r\n", System.Array.Empty<object>());
                    globals.cUDSClass.udsLock.ReleaseMutex();
                    return 143;
                }
                if ((globals.cRP1210.pRP1210_ReadMessage is null) || (-1 == nClientID))
                {
                    udsLock.ReleaseMutex();
                    return 148;
                }
                nRetVal = globals.cRP1210.pRP1210_ReadMessage(nClientID, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);
                if (nRetVal != RP1210.ERR_NOERROR) // some bytes to process
                {
                    if (nRetVal < 0)
                    {
                        // Only -142 ends the call, and other negative results keep polling.
                        if (-nRetVal != 142)
                        {
                            continue;
                        }

                        szOut += string.Format("RP1210_ReadMessage = {0}\r\n", nRetVal);
                        globals.cUDSClass.udsLock.ReleaseMutex();
                        return nRetVal;
                    }
                    if (ucTxRxBuffer[4] == 0)
                    {
                        // Make sure its a rx message
                        globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, true, ucTxRxBuffer, nRetVal, out string szLocalOut2);
                        szOut += szLocalOut2;
                    }
                    // The Process call sets all three outputs on every frame read, and
                    // non-matching frames reset them to eUnused, 0 and 0, which the caller sees
                    // after a timeout or error.
                    if (Process_GetNumberOfEROBDDTCsByStatusMask_0x19_0x12(ucTargetAddress,
                                                                            ucTxRxBuffer,
                                                                            out eDTCFormat,
                                                                            out ucDTCStatusMaskOfECM,
                                                                            out iNumberOfEROBDDTCs))
                    {
                        globals.cUDSClass.udsLock.ReleaseMutex();
                        return RP1210.ERR_NOERROR;
                    }
                    //NEGATIVE RESPONSE
                    if ((ucTxRxBuffer[11] == 0x7F) &&       // Negative Response
                        (ucTxRxBuffer[12] == 0x19))
                    {
                        // A negative reply to service 0x19 stops polling, and byte 13 is then
                        // looked up as the NRC.
                        break;
                    }
                }
            }
            while (true);
            NegativeResponse sNRC = LookupNRC(ucTxRxBuffer[13]);
            szOut += string.Format("Negative Response code = 0x{0}, {1}\r\n", sNRC.Code.ToString("X2"), sNRC.Name);
            globals.cUDSClass.udsLock.ReleaseMutex();
            return 143;


        }
        /// <summary>
        /// Decodes a positive 0x12 reply from ucTargetAddress: byte 13 is the status availability
        /// mask, byte 14 the DTC format identifier and bytes 15 and 16 the DTC count. On no match
        /// it returns false with all outputs at their empty values.
        /// </summary>
        public bool Process_GetNumberOfEROBDDTCsByStatusMask_0x19_0x12(byte ucTargetAddress,
                                                                        byte[] ucTxRxBuffer,
                                                                        out eUDSDTCType eDTCFormat,
                                                                        out byte ucDTCStatusMaskOfECM,
                                                                        out int iNumberOfEROBDDTCs)
        {
            if (ucTxRxBuffer[4] == 0 &&       // Rx
                ucTxRxBuffer[5] == 0x01 &&    // Single frame message
                ucTxRxBuffer[6] == 0x18 &&
                ucTxRxBuffer[7] == 0xDA &&
                ucTxRxBuffer[8] == 0xF1 &&
                ucTxRxBuffer[9] == ucTargetAddress &&
                ucTxRxBuffer[11] == (0x40 + UDS_S_0x19_ReadDTCInformation) &&
                ucTxRxBuffer[12] == UDS_0x19_0x12_reportNumberOfEmissionsRelatedOBDDTCByStatusMask)
            {
                // The header has matched by this point, so the outputs are filled from the reply
                // bytes.
                ucDTCStatusMaskOfECM = ucTxRxBuffer[13];
                // The format byte maps 0 to J2012, 1 to Iso14229, 2 to J1939, 3 to Iso11992 and 4
                // to J2012WwhObd. For example 2 gives J1939, and 7 gives eUnused while the method
                // still returns true.
                if (0 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.J2012;
                }
                else if (1 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.Iso14229;
                }
                else if (2 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.J1939;
                }
                else if (3 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.Iso11992;
                }
                else if (4 == ucTxRxBuffer[14])
                {
                    eDTCFormat = eUDSDTCType.J2012WwhObd;
                }
                else
                {
                    eDTCFormat = eUDSDTCType.eUnused;
                }

                // Only the count is returned: this subfunction reads no DTC records, so the values
                // come from the two bytes at offset 15.
                iNumberOfEROBDDTCs = Utilities.UnPackTwoByteIntegerMSB(ucTxRxBuffer, 15);
                return true;
            }
            // Out parameters must be set before returning false, so the non-match path writes the
            // same defaults the caller starts with.
            eDTCFormat = eUDSDTCType.eUnused;
            ucDTCStatusMaskOfECM = 0;
            iNumberOfEROBDDTCs = 0;
            return false;
        }
        /// <summary>
        /// Requests the emissions-related OBD DTCs that match ucMask and, on a positive reply,
        /// stores each decoded record through AddUDSDTCToList instead of returning it. The caller
        /// gets only a status code and the szOut log.
        /// </summary>
        public short ReadEmissionsRelatedOBDDTCsByStatusMask_0x19_0x13(short nClientID,
                                                                       byte ucCANChan,
                                                                       byte ucMask,
                                                                       eUDSDTCType eDTCType,
                                                                       byte ucTargetAddress,
                                                                       int iNumSecsForUDSRead,
                                                                       out string szOut)
        {
            byte[] ucTxRxBuffer = new byte[4105];
            short nUDSTxRxBufferLen;
            short nRetVal;
            // The lock is held for the whole exchange, and each return below releases it first.
            udsLock.WaitOne();
            szOut = ("");
            ucTxRxBuffer[0] = 1;
            ucTxRxBuffer[1] = 0x18;
            ucTxRxBuffer[2] = 0xDA;
            ucTxRxBuffer[3] = ucTargetAddress;
            ucTxRxBuffer[4] = 0xF1;
            ucTxRxBuffer[5] = 0x02;     // message length space
            ucTxRxBuffer[6] = UDS_S_0x19_ReadDTCInformation;
            ucTxRxBuffer[7] = UDS_0x19_0x13_reportEmissionsRelatedOBDDTCByStatusMask;
            // The mask byte makes this a 9-byte request, as with 0x12.
            ucTxRxBuffer[8] = ucMask;
            nUDSTxRxBufferLen = 9;

            if ((globals.cRP1210.pRP1210_SendMessage is null) || (-1 == nClientID))
            {
                udsLock.ReleaseMutex();
                return 148;
            }
            nRetVal = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTxRxBuffer, nUDSTxRxBufferLen, 0, 0);
            if (nRetVal != RP1210.ERR_NOERROR)
            {
                szOut += string.Format("RP1210_SendMessage = {0}\r\n", nRetVal);
                udsLock.ReleaseMutex();
                return nRetVal;
            }
            globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID,
                                                        false,
                                                        ucTxRxBuffer,
                                                        nUDSTxRxBufferLen,
                                                        out string szLocalOut);
            szOut += szLocalOut;

            System.Threading.Thread.Sleep(10);
            DateTime start;
            // The deadline is taken after the pause and checked once per pass, as in the other
            // requests.
            DateTime StopTime = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
            do
            {
                start = DateTime.Now;
                if (start.CompareTo(StopTime) > 0)
                {
                    szOut += string.Format("Exiting due to timeout\r\n", System.Array.Empty<object>());
                    udsLock.ReleaseMutex();
                    return 143;
                }
                if ((globals.cRP1210.pRP1210_ReadMessage is null) || (-1 == nClientID))
                {
                    udsLock.ReleaseMutex();
                    return 148;
                }
                nRetVal = globals.cRP1210.pRP1210_ReadMessage(nClientID, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);
                if (nRetVal != RP1210.ERR_NOERROR) // some bytes to process
                {
                    if (nRetVal < 0)
                    {
                        // Only -142 ends the call, and other negative results keep polling.
                        if (-nRetVal != 142)
                        {
                            continue;
                        }

                        szOut += string.Format("RP1210_ReadMessage = {0}\r\n", nRetVal);
                        udsLock.ReleaseMutex();
                        return nRetVal;
                    }
                    if (ucTxRxBuffer[4] == 0)
                    {  // Make sure its a rx message
                        globals.cRP1210.PrintRxTxISO15765MessageRaw(nClientID, true, ucTxRxBuffer, nRetVal, out string szLocalOut2);
                        szOut += szLocalOut2;
                    }
                    // The read length is passed on so the Process call can count records, and true
                    // means the reply matched even if it held no records.
                    if (Process_ReadEmissionsRelatedOBDDTCsByStatusMask_0x19_0x13(ucCANChan,
                                                                                  ucTargetAddress,
                                                                                  ucTxRxBuffer,
                                                                                  nRetVal,
                                                                                  eDTCType))
                    {
                        udsLock.ReleaseMutex();
                        return RP1210.ERR_NOERROR;
                    }
                    //NEGATIVE RESPONSE
                    if ((ucTxRxBuffer[11] == 127) &&       // Negative Response
                        (ucTxRxBuffer[12] == 25))
                    {
                        // 127 and 25 are the decimal forms of the 0x7F and 0x19 tested by the
                        // other negative-response checks.
                        break;
                    }
                }
            }
            while (true);

            // The NRC from byte 13 is logged, and the call returns 143, the same value as a
            // timeout.
            NegativeResponse sNRC = LookupNRC(ucTxRxBuffer[13]);
            szOut += string.Format("Negative Response code = 0x{0}, {1}\r\n", sNRC.Code.ToString("X2"), sNRC.Name);
            udsLock.ReleaseMutex();
            return 143;

        }
        /// <summary>
        /// Matches a positive 0x13 reply from ucTargetAddress and passes one record per four-byte
        /// slot from byte 14 to AddUDSDTCToList, together with ucCANChannel. For any other frame it
        /// returns false and adds nothing.
        /// </summary>
        public bool Process_ReadEmissionsRelatedOBDDTCsByStatusMask_0x19_0x13(byte ucCANChannel,
                                                                              byte ucTargetAddress,
                                                                              byte[] ucTxRxBuffer,
                                                                              int nMsgLength,
                                                                              eUDSDTCType eDTCType)
        {
            if (ucTxRxBuffer[4] == 0 &&       // Rx
                ucTxRxBuffer[5] == 0x01 &&    // Single frame message
                ucTxRxBuffer[6] == 0x18 &&
                ucTxRxBuffer[7] == 0xDA &&
                ucTxRxBuffer[8] == 0xF1 &&
                ucTxRxBuffer[9] == ucTargetAddress &&
                ucTxRxBuffer[11] == (0x40 + UDS_S_0x19_ReadDTCInformation) &&
                ucTxRxBuffer[12] == UDS_0x19_0x13_reportEmissionsRelatedOBDDTCByStatusMask)
            {
                // Records are counted the same way as in the 0x0A decode, e.g. nMsgLength 22 gives
                // (22 - 14) / 4 = 2 records at bytes 14 and 18. A length of 14 or less adds none
                // but still returns true.
                int numDTCs = (nMsgLength - 14) / 4;
                int j = 14;
                {
                    for (int i = 0; i < numDTCs; i++)
                    {
                        DtcRecord sUDSDTC = new DtcRecord(UDS_0x19_0x13_reportEmissionsRelatedOBDDTCByStatusMask)
                        {
                            bInUse = true,
                            eDTCType = eDTCType,
                            ucSRC = ucTargetAddress,
                            ulDTCRaw = Utilities.UnPackThreeByteIntegerMSB(ucTxRxBuffer, j)
                        };
                        // The status byte follows the three DTC bytes in each slot and is decoded
                        // to text before the protocol-specific pass reads the same slot.
                        sUDSDTC.ucStatusRaw = ucTxRxBuffer[j + 3];
                        GetStatusOfDTC(sUDSDTC.ucStatusRaw, out sUDSDTC.szDTCStatusArray);
                        DecodeProtocolSpecificDTCInformation(ref sUDSDTC, ucTxRxBuffer, j);
                        // Records are added one at a time in reply order, and nothing is gathered
                        // or returned here.
                        AddUDSDTCToList(sUDSDTC, ucCANChannel);
                        j += 4;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
