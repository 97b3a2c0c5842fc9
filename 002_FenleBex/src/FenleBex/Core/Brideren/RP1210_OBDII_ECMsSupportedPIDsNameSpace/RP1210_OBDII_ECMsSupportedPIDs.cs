/*
 * Finds which OBD-II ECUs answer on the bus and which PIDs each one reports as supported in modes
 * 1, 2, 6, 8 and 9. It keeps the results in five boolean tables, one per mode, indexed by ECU row
 * and PID. RequestOBDIIMode12689SupportedParameters sends 40 range queries through Globals.cRP1210
 * and reads replies until a deadline for each request. It registers each replying ECU with
 * AddECMToECMArray and passes matching positive replies to the private decoder, which turns four
 * bitmask bytes into 32 table entries. Process_RequestOBDIIMode12689SupportedParameters does the
 * same for one buffer that was read elsewhere. The ECU list and the tables share row numbers, so
 * both callers register the ECU before decoding; Initialize clears everything and needs the arrays
 * the constructor allocates.
 */
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_ECMsSupportedPIDsNameSpace
{
    public class RP1210_OBDII_ECMsSupportedPIDs
    {
        /// <summary>
        /// Shared program state, set once by the constructor. This class takes from it the RP1210
        /// wrapper (cRP1210), the read timeout, the OBD-II client ID and the ECU ID format string.
        /// Several methods also read the cSuppPIDs instance held here rather than this object, so
        /// Globals.cSuppPIDs must be this instance for ECU rows and table bits to agree.
        /// </summary>
        public GlobalsNameSpace.GlobalsClass Globals;
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Mode 1 table. The row is the ECU's index in ulActiveOBDIIECMArray, as found by
        /// FindECMIndex, and the column is the PID number from 0x00 to 0x100. True means the ECU
        /// reported that PID as supported, or that the PID starts a range in which it reported at
        /// least one supported PID.
        /// </summary>
        public bool[,] bMode1SupportedPIDMatrix;
#pragma warning restore IDE1006 // Naming Styles
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Mode 2 table, with the same [ECU row, PID] layout as the mode 1 table. It is filled from
        /// replies whose response mode byte is 0x42, and those replies carry the bitmask one byte
        /// later than the other modes.
        /// </summary>
        public bool[,] bMode2SupportedPIDMatrix;
#pragma warning restore IDE1006 // Naming Styles
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Mode 6 table, with the same [ECU row, PID] layout. It is filled from replies whose
        /// response mode byte is 0x46.
        /// </summary>
        public bool[,] bMode6SupportedPIDMatrix;
#pragma warning restore IDE1006 // Naming Styles
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Mode 8 table, with the same [ECU row, PID] layout. It is filled from replies whose
        /// response mode byte is 0x48.
        /// </summary>
        public bool[,] bMode8SupportedPIDMatrix;
#pragma warning restore IDE1006 // Naming Styles
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Mode 9 table, with the same [ECU row, PID] layout. It is filled from replies whose
        /// response mode byte is 0x49.
        /// </summary>
        public bool[,] bMode9SupportedPIDMatrix;
#pragma warning restore IDE1006 // Naming Styles
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// ECU IDs in the order they were first seen. Only the first ucNumActiveECMs slots are in
        /// use, and the rest hold 0 after Initialize. A slot's index is also that ECU's row in all
        /// five tables, so entries must not be reordered or removed unless the tables are cleared
        /// as well.
        /// </summary>
        public uint[] ulActiveOBDIIECMArray;
#pragma warning restore IDE1006 // Naming Styles
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Number of used slots in ulActiveOBDIIECMArray. As a byte it cannot exceed 255.
        /// AddECMToECMArray also stops at the array length, so the real cap is the smaller of 255
        /// and MAX_OBDII_ECMS.
        /// </summary>
        public byte ucNumActiveECMs;
#pragma warning restore IDE1006 // Naming Styles

        /// <summary>
        /// Sends every "supported" request (each of 8 range starts in each of 5 modes, 40 requests)
        /// and drains replies for each one until the read timeout passes.
        /// Returns 0 when done, or the negative read code if the buffer-too-small error occurs.
        /// </summary>
        public short RequestOBDIIMode12689SupportedParameters(short nClientID, uint ulTesterID, byte ucDST, byte ucCANType)
        {
            // Holds each read result in turn. A 142 code is returned to the caller at once. Any
            // other value is only used inside the loop, and the method returns 0 at the end
            // whatever the last read gave.
            short returnValue = 0;
            uint ulECUID = 0;
            // Reused as the out parameter of the request, print and trace helpers; after each call
            // its text is only used for tracing.
            string szOut = "";
            bool bIsExtended = false;

            // Five modes times eight range starts gives 40 requests. Each request gets its own
            // full read window, so a run takes about 40 × iNumSecsForOBDIIRead seconds; for
            // example, a 2-second setting makes the call last roughly 80 seconds.
            byte[] ucModeToCheckArray = new byte[5];
            byte[] ucPIDToCheckArray = new byte[8];
            // One buffer reused for every read, and its full length (4105, which fits in a short)
            // is passed as the read capacity. The buffer is never cleared between reads, so bytes
            // past the end of a short reply can be left over from an earlier, longer one. Only
            // header bytes and the fixed payload offsets below are read from it.
            byte[] ucTxRxBuffer = new byte[4105];

            // The tester ID is formatted with szOBDIIECMFormat, and the CAN type name comes from
            // the ucCANType the caller passed in, before any reply changes it.
            Globals.cRP1210.ProgramTrace("RequestOBDIIMode12689SupportedParameters", "Requesting OBD-II PIDs supported from " + ulTesterID.ToString(Globals.szOBDIIECMFormat) + " over " + RP1210NameSpace.RP1210Class.CANType(ucCANType, false), true);

            ucModeToCheckArray[0] = 1;   // current powertrain diagnostic data
            ucModeToCheckArray[1] = 2;   // powertrain freeze frame data
            ucModeToCheckArray[2] = 6;   // non-continuous test results
            ucModeToCheckArray[3] = 8;   // functional test results
            ucModeToCheckArray[4] = 9;   // vehicle information

            // Range starts run from 0x00 to 0xE0 in steps of 0x20. Each "supported" reply answers
            // one range with 32 bits that cover the next 32 PIDs; for example, the 0x40 request
            // covers PIDs 0x41 through 0x60. The decoder's switch accepts exactly these eight
            // values.
            ucPIDToCheckArray[0] = 0x00;
            ucPIDToCheckArray[1] = 0x20;
            ucPIDToCheckArray[2] = 0x40;
            ucPIDToCheckArray[3] = 0x60;
            ucPIDToCheckArray[4] = 0x80;
            ucPIDToCheckArray[5] = 0xA0;
            ucPIDToCheckArray[6] = 0xC0;
            ucPIDToCheckArray[7] = 0xE0;

            // Modes run in the outer loop, so all eight ranges of mode 1 are queried before any
            // mode 2 request is sent. Each range writes its own columns except the boundary
            // columns (0x20, 0x40 and so on), which two neighbouring ranges both write, so the
            // order of replies can change those columns.
            foreach (byte ucMode in ucModeToCheckArray)
            {
                foreach (byte ucPID in ucPIDToCheckArray)
                {
                    bool bSingleFrame = false;
                    // The request goes out on the nClientID passed in, while the replies below are
                    // read on Globals.nClientID_OBDII. The CAN type sent here is the current value
                    // of the ucCANType parameter, and a reply can change that value for later
                    // requests.
                    Globals.cRP1210.J1979RequestModeAndPID_ISO15765_11or29(nClientID, bSingleFrame, ulTesterID, ucDST, ucMode, ucPID, ucCANType, out szOut);
                    DateTime dtNowTime;
                    dtNowTime = new DateTime();

                    // The deadline is fixed once per request and is not extended when a reply
                    // arrives. Several ECUs answering the same request are all collected inside
                    // this one window.
                    DateTime dtTimeOut = DateTime.Now.AddSeconds(Globals.iNumSecsForOBDIIRead);
                    while (true)
                    {
                        dtNowTime = DateTime.Now;
                        // Apart from the 142 return, this is the only way out of the loop. No
                        // reply ends it early, so every request waits out its full window even
                        // after all ECUs have answered.
                        if (dtNowTime.CompareTo(dtTimeOut) > 0) break;
                        // The final 0 is the RP1210 block-on-read flag set to not block. The call
                        // returns at once whether or not a message is queued, and the deadline
                        // check above stays in control of the loop.
                        returnValue = Globals.cRP1210.pRP1210_ReadMessage(Globals.nClientID_OBDII, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);
                        // A read of 0 means nothing is queued yet. Keep polling until the
                        // deadline passes so that late replies are still read.
                        if (returnValue == 0) { System.Threading.Thread.Sleep(1); continue; }

                        // Negative results are error codes from the read. Any code other than 142
                        // is dropped and the loop reads again, so a repeating error uses up the
                        // rest of the window without any trace.
                        if (returnValue < 0)
                        {
                            if (-returnValue == 142)
                            {
                                //if read buffer is too small, stop and report the error
                                Globals.cRP1210.ProgramTrace("RequestOBDIIMode12689SupportedParameters", "RP1210_SetMessageFilteringForJ1939 call to RP1210_ReadMessage failed then keep reading!", true);
                                // Returning here skips every remaining range and mode. The tables
                                // keep whatever was decoded up to this point, and the negative
                                // code is passed to the caller instead of the usual 0.
                                return returnValue;
                            }
                            else continue;
                        }

                        // A positive result is the number of bytes the read placed in
                        // ucTxRxBuffer. The length is not checked against the offsets below, which
                        // reach up to byte 17 for a mode 2 reply.
                        if (returnValue > 0)
                        {
                            //PDU is stored in the buffer but is not specified in this function.
                            //
                            //Byte[]    Description
                            //0         Echo Byte
                            //1         Client ID
                            //2         MSB(Length)
                            //3         LSB(Length)
                            //4         Message Status
                            ////d7 = reserved
                            ////d6 = reserved
                            ////d5 = 1 tx foc
                            ////d4 = 1 tx not foc
                            ////d3 = reserved
                            ////d2 = reserved
                            ////d1 = 1 is Rx Msg
                            ////d0 = 1 is Tx Msg
                            //
                            //5         Client of Origin
                            //6         CAN 29-bit Extended ID? : 0 = 11 bit, 1 = 29 bit
                            //7-10      MSB(4 Byte Timestamp)
                            //          0x00: 1 msec, LSB (bit 0) 4 bytes = 40000000 hex = 1073741822 milliseconds = 298261.617 hours.
                            //11-11+n   (n+1) Byte Data 

                            int ucMessageStatus = 4;
                            // These offsets follow the header above. Byte 5 is read as the CAN
                            // type, the ECU address is read as four bytes starting at 6, and the
                            // service payload starts at 11 with the response mode byte, followed
                            // by the echoed PID at 12.
                            int ucStartingIndexCAN = 5;
                            int stilllookingatbythisoffset = 6;
                            int ucModeIndex = 11;
                            int ucPIDIndex = 12;

                            // Overwrites the ucCANType parameter with byte 5 of the reply. The new
                            // value controls the ID masking just below, and because the parameter
                            // is reused across loop iterations, the next
                            // J1979RequestModeAndPID_ISO15765_11or29 call also receives it.
                            ucCANType = ucTxRxBuffer[ucStartingIndexCAN];

                            // Only status byte 0 is treated as a received frame. A frame with any
                            // status bit set, such as the echo of a transmitted request, is
                            // skipped without tracing or registration.
                            if (ucTxRxBuffer[ucMessageStatus] == 0)
                            {
                                //Tx Flag is not set
                                Globals.cRP1210.PrintRxTxISO15765MessageRaw(Globals.nClientID_OBDII, "Rx", ucTxRxBuffer, returnValue, out szOut);
                                Globals.cRP1210.ProgramTrace("RequestOBDIIMode12689SupportedParameters", szOut, true);

                                // Reads the four address bytes most significant first into one ID.
                                // For example, bytes 18 DA F1 10 give 0x18DAF110.
                                ulECUID = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, stilllookingatbythisoffset, out bIsExtended);
                                // When byte 5 is 1, only the low byte is kept, so 0x18DAF110
                                // becomes 0x10. This has to match the masking the decoder applies
                                // on its own, or FindECMIndex will not find the row.
                                if (ucCANType == 1) ulECUID &= 0xFF;
                                // Every ECU that sends any received frame is listed here, even
                                // when its reply is for another mode or range, or is negative.
                                // AddECMToECMArray may cut the ID to one byte again when
                                // szOBDIIECMFormat is "X2".
                                AddECMToECMArray(ulECUID);

                                // A positive reply carries the request mode plus 0x40, for example
                                // 0x49 for mode 9. Both this check and the PID check must pass, so
                                // a late reply to an earlier range or mode that arrives in this
                                // window is not decoded.
                                if (ucTxRxBuffer[ucModeIndex] == 0x40 + ucMode)
                                {
                                    if (ucTxRxBuffer[ucPIDIndex] == ucPID)
                                    {
                                        // Each mode passes its own table to the decoder. The
                                        // decoder finds the ECU row again from the buffer and
                                        // returns false for an unknown ECU or range, and that
                                        // result is ignored here.
                                        if (ucMode == 1) Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, ucCANType, ucMode, bMode1SupportedPIDMatrix);
                                        if (ucMode == 2) Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, ucCANType, ucMode, bMode2SupportedPIDMatrix);
                                        if (ucMode == 6) Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, ucCANType, ucMode, bMode6SupportedPIDMatrix);
                                        if (ucMode == 8) Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, ucCANType, ucMode, bMode8SupportedPIDMatrix);
                                        if (ucMode == 9) Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, ucCANType, ucMode, bMode9SupportedPIDMatrix);
                                    }
                                }
                                else if (ucTxRxBuffer[ucModeIndex] == 0x7f) //if negative response
                                {
                                    // In a negative reply, byte 12 holds the rejected mode and
                                    // byte 13 the response code. Only rejections of the mode now
                                    // being requested are traced, with the text from LookupNRC,
                                    // and no table is changed.
                                    if ((int)ucTxRxBuffer[ucModeIndex + 1] == ucMode)
                                    {
                                        byte ucNRC = ucTxRxBuffer[ucModeIndex + 2];
                                        string szNRCTrace = Globals.cRP1210.LookupNRC(ucNRC);
                                        szOut = "ERROR: Mode " + ucMode + " PID " + ucPID + " NRC = " + ucNRC.ToString("X2") + " " + szNRCTrace;
                                        Globals.cRP1210.ProgramTrace("RequestOBDIIMode12689SupportedParameters", szOut, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached only after all 40 windows have expired. The method returns 0 even when no
            // ECU replied, so callers must check ucNumActiveECMs to learn whether anything was
            // found.
            return (0);
        }

        /// <summary>
        /// Decodes one buffer the caller has already read, in the same layout the request loop
        /// uses. It checks only the response mode byte, not the PID, so a reply for any of the
        /// eight ranges of the five modes is accepted, and the decoder takes the range from byte
        /// 12. It returns true only when the decoder filled a table.
        /// </summary>
        public bool Process_RequestOBDIIMode12689SupportedParameters(byte[] ucTxRxBuffer)
        {
            int ucMessageStatus = 4;
            int ucStartingIndexCAN = 5;
            int stilllookingatbythisoffset = 6;
            int ucMode = 11;
            byte ucCANType;

            ucCANType = ucTxRxBuffer[ucStartingIndexCAN];

            // A frame with any status bit set returns false at once, before its ECU is registered
            // and before any table is touched.
            if (ucTxRxBuffer[ucMessageStatus] > 0) return (false);

            // Same ID extraction, masking and registration as in the request loop. The ECU is
            // added even when byte 11 turns out not to be one of the five positive response codes.
            uint ulECUID = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, stilllookingatbythisoffset, out bool bIsExtended);
            if (ucCANType == 1) ulECUID &= 0xFF;
            AddECMToECMArray(ulECUID);

            // Byte 11 selects the mode and table. A negative reply (0x7F) and every other service
            // fall to default and give false.
            switch (ucTxRxBuffer[ucMode])
            {
                case 0x41:   //mode 1 positive response
                    return Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, (byte)ucCANType, 1, bMode1SupportedPIDMatrix);

                case 0x42:   //mode 2 positive response
                    return Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, (byte)ucCANType, 2, bMode2SupportedPIDMatrix);

                case 0x46:   //mode 6 positive response
                    return Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, (byte)ucCANType, 6, bMode6SupportedPIDMatrix);

                case 0x48:   //mode 8 positive response
                    return Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, (byte)ucCANType, 8, bMode8SupportedPIDMatrix);

                case 0x49:   //mode 9 positive response
                    return (Process_RequestOBDIIMode12689SupportedParameters_Mode(ucTxRxBuffer, (byte)ucCANType, 9, bMode9SupportedPIDMatrix));

                default:
                    break;
            }

            return (false);
        }

        /// <summary>
        /// Builds a text dump with, for each active ECU, five sections, one per mode, that list
        /// every PID column set to true. The outer counter named iMode is the ECU row, not a mode.
        /// The ECU count and IDs come from Globals.cSuppPIDs while the table bits come from this
        /// object, so the two must be the same instance for the headings and rows to match.
        /// </summary>
        public void PrintOBDIIMode12689SupportedParameters(out string szOut, bool bPrintToConsole = false)
        {
            int iMode = 0;
            int iPID = 0;
            szOut = "";

            for (iMode = 0; iMode < Globals.cSuppPIDs.ucNumActiveECMs; iMode++)
            {
                // Two line breaks separate each ECU's block from the text before it, so the output
                // also starts with a blank line.
                szOut += "\r\n";
                szOut += "\r\n";
                szOut += "Mode 1 Supported PIDs for ECM " + Globals.cSuppPIDs.ulActiveOBDIIECMArray[iMode].ToString(Globals.szOBDIIECMFormat);
                szOut += "\r\n";

                // Columns run from 0 to 0x100 inclusive. "X2" means at least two hex digits, so
                // the last column prints as 100. Each hit appends "supported id XX: XX" with the
                // same number twice and no separator, so the hits of one section run together on
                // one line.
                for (iPID = 0; iPID < 0x101; iPID++)
                {
                    if (bMode1SupportedPIDMatrix[iMode, iPID])
                    {
                        szOut += "supported id " + iPID.ToString("X2") + ": " + iPID.ToString("X2");
                    }
                }

                szOut += "\r\n";
                szOut += "Mode 2 Supported PIDs for ECM " + Globals.cSuppPIDs.ulActiveOBDIIECMArray[iMode].ToString(Globals.szOBDIIECMFormat);
                szOut += "\r\n";

                for (iPID = 0; iPID < 0x101; iPID++)
                {
                    if (bMode2SupportedPIDMatrix[iMode, iPID])
                    {
                        szOut += "supported id " + iPID.ToString("X2") + ": " + iPID.ToString("X2");
                    }
                }

                szOut += "\r\n";
                szOut += "Mode 6 Supported PIDs for ECM " + Globals.cSuppPIDs.ulActiveOBDIIECMArray[iMode].ToString(Globals.szOBDIIECMFormat);
                szOut += "\r\n";

                for (iPID = 0; iPID < 0x101; iPID++)
                {
                    if (bMode6SupportedPIDMatrix[iMode, iPID])
                    {
                        szOut += "supported id " + iPID.ToString("X2") + ": " + iPID.ToString("X2");
                    }
                }

                szOut += "\r\n";
                szOut += "Mode 8 Supported PIDs for ECM " + Globals.cSuppPIDs.ulActiveOBDIIECMArray[iMode].ToString(Globals.szOBDIIECMFormat);
                szOut += "\r\n";

                for (iPID = 0; iPID < 0x101; iPID++)
                {
                    if (bMode8SupportedPIDMatrix[iMode, iPID])
                    {
                        szOut += "supported id " + iPID.ToString("X2") + ": " + iPID.ToString("X2");
                    }
                }

                szOut += "\r\n";
                szOut += "Mode 9 Supported PIDs for ECM " + Globals.cSuppPIDs.ulActiveOBDIIECMArray[iMode].ToString(Globals.szOBDIIECMFormat);
                szOut += "\r\n";

                for (iPID = 0; iPID < 0x101; iPID++)
                {
                    if (bMode9SupportedPIDMatrix[iMode, iPID])
                    {
                        szOut += "supported id " + iPID.ToString("X2") + ": " + iPID.ToString("X2");
                    }
                }
            }

            // szOut is always filled; printing to the console is an extra step chosen by the
            // caller.
            if (bPrintToConsole) Console.WriteLine(szOut);
        }

        /// <summary>
        /// Searches all MAX_OBDII_ECMS slots of Globals.cSuppPIDs.ulActiveOBDIIECMArray, not just
        /// the used ones, and returns the first matching index or -1. Unused slots hold 0, so
        /// looking up ID 0 returns the first unused slot when no ECU with ID 0 was added. The
        /// caller must pass the ID in the masked form AddECMToECMArray stored.
        /// </summary>
        public int FindECMIndex(uint ulECM)
        {
            for (int iECM = 0; iECM < RP1210NameSpace.RP1210Class.MAX_OBDII_ECMS; iECM++)
            {
                if (ulECM == Globals.cSuppPIDs.ulActiveOBDIIECMArray[iECM]) return (iECM);
            }

            return (-1);
        }

        /// <summary>
        /// Gives one string per slot: "0x" followed by the ID in szOBDIIECMFormat for the first
        /// ucNumActiveECMs slots, for example "0x10" for ID 16 under "X2", and an empty string for
        /// every unused slot.
        /// </summary>
        public bool GetListOfECMs(out string[] szECMArray)
        {
            szECMArray = new string[RP1210NameSpace.RP1210Class.MAX_OBDII_ECMS];
            for (int iIndex = 0; iIndex < szECMArray.Length; iIndex++) szECMArray[iIndex] = "";

            for (int iECM = 0; iECM < Globals.cSuppPIDs.ucNumActiveECMs; iECM++)
            {
                szECMArray[iECM] = "0x" + Globals.cSuppPIDs.ulActiveOBDIIECMArray[iECM].ToString(Globals.szOBDIIECMFormat);
            }

            // The resize target is the length of the ECU array, which the constructor set to
            // MAX_OBDII_ECMS, the same length already allocated. The array therefore keeps its
            // size and its trailing empty strings.
            Array.Resize<string>(ref szECMArray, Globals.cSuppPIDs.ulActiveOBDIIECMArray.Length);

            // The result depends on the length of the ECU array, not on ucNumActiveECMs. It is
            // true whenever MAX_OBDII_ECMS is above zero, even when no ECU was found, so callers
            // must look for non-empty strings to find real entries.
            if (Globals.cSuppPIDs.ulActiveOBDIIECMArray.Length > 0) return (true);

            return (false);
        }

        /// <summary>
        /// Reads the ECU ID and range start from the buffer, finds the ECU's row, and turns the
        /// four bitmask bytes after the range start into 32 entries in the given table for that
        /// row. It returns false when the ECU is not listed or the range start is not a multiple of
        /// 0x20, and true otherwise. Callers must register the ECU first.
        /// </summary>
        private bool Process_RequestOBDIIMode12689SupportedParameters_Mode(byte[] ucTxRxBuffer, byte ucCANType, byte ucMode, bool[,] bModeSupportedPIDMatrix)
        {
            //packet has comprised of
            //Index d    Meaning
            //0     1 Rx msg (baked this fact out as we can only process incoming packets, no need to clutter the code)
            //1     Client
            //2-3   Length
            //4     RX Status (is the RX byte, baked that fact out as we can only process incoming packets, no need to clutter the code)
            //5     CAN Type, 29 bit or 11 bit
            //6-9   Data Link Layer Address
            //11+   Mode response packet

            uint ulPackedData;
            byte ucStartingIndexOfArray;
            byte ucStartingIndexOfBitArrayToLookat;
            int iEntryIndex;
            byte ucBitToLookat = 0;
            bool bIsExtended = false;

            Globals.cRP1210.ProgramTrace("Process_RequestOBDIIMode12689SupportedParameters - ", string.Format("Decoding Mode {0} for {1}", ucMode, RP1210NameSpace.RP1210Class.CANType(ucCANType, false)), true);

            // The ID is read here again, separately from the callers. It is masked only when
            // ucCANType is 1, without the "X2" format test AddECMToECMArray makes, so the lookup
            // below succeeds only when both paths produce the same value.
            ulPackedData = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, 6, out bIsExtended);

            if (ucCANType == 1)
            {
                ulPackedData &= 0xFF;    //need to mask off upper three bytes in 29 bit or we open ourselves up for problems later
            }

            // Byte 12 holds the range start, which the reply echoes from the request's PID.
            ucStartingIndexOfArray = 12;

            // The bitmask starts right after the PID at byte 13, except in mode 2, where it starts
            // one byte later at 14. Both callers pass only these five modes.
            if (ucMode == 1) ucBitToLookat = 13; //mode 1
            else if (ucMode == 2) ucBitToLookat = 14; //mode 2
            else if (ucMode == 6) ucBitToLookat = 13; //mode 6
            else if (ucMode == 8) ucBitToLookat = 13; //mode 8
            else if (ucMode == 9) ucBitToLookat = 13; //mode 9

            // Finds the row through FindECMIndex, which searches the array held by
            // Globals.cSuppPIDs.
            iEntryIndex = FindECMIndex(ulPackedData);

            // For an unlisted ECU the event is traced and no table entry is written.
            if (iEntryIndex == -1)
            {
                Globals.cRP1210.ProgramTrace("Process_RequestOBDIIMode12689SupportedParameters - ", "ECU ID 0x" + ulPackedData.ToString(Globals.szOBDIIECMFormat) + " is not in the ulActiveOBDIIRTCMArray, we will not be able to process the parameter", true);
                return (false);
            }

            // The range start decides which 32 columns are written. Any value other than the eight
            // case labels falls to default and returns false without changing the table.
            ucStartingIndexOfBitArrayToLookat = ucTxRxBuffer[ucStartingIndexOfArray];

            // The same rule holds in every case. Bit 0x80 of the first mask byte is range+1, and
            // the bits run down to bit 0x01 of the fourth byte, which is range+32. A set bit
            // writes true to its PID and to the range-start column, and a clear bit writes false
            // to its PID only. So the start column is set but never cleared here, while the last
            // column of each range is the next range's start column, and this range clears it when
            // its bit is 0.
            switch (ucStartingIndexOfBitArrayToLookat)
            {
                // Range 0x00 example: a first byte of 0xBE sets PIDs 0x01 and 0x03 to 0x07 and
                // clears 0x02 and 0x08. A fourth byte of 0x13 sets 0x1C, 0x1F and 0x20 and clears
                // the other five. Column 0x00 becomes true because at least one bit is set.
                case 0x00:
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x01] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x01] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x02] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x02] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x03] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x03] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x04] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x04] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x05] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x05] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x06] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x06] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x07] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x07] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x08] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x08] = false;
                    // The second mask byte covers PIDs 0x09 to 0x10; for example, 0x80 marks PID
                    // 0x09.
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x09] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x09] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x0A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x0A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x0B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x0B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x0C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x0C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x0D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x0D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x0E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x0E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x0F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x0F] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x10] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x10] = false;
                    // The third mask byte covers PIDs 0x11 to 0x18; for example, 0x01 marks PID
                    // 0x18.
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x11] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x11] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x12] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x12] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x13] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x13] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x14] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x14] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x15] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x15] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x16] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x16] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x17] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x17] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x18] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x18] = false;
                    // The fourth mask byte covers PIDs 0x19 to 0x20.
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x19] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x19] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x1A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x1A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x1B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x1B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x1C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x1C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x1D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x1D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x1E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x1E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x1F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x1F] = false;
                    // The last bit writes column 0x20. When the bit is clear it stores false
                    // there, and a later reply for range 0x20 with any bit set turns it back to
                    // true; if the 0x20 reply is decoded first, this line can clear what that
                    // reply set.
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x00] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x20] = false;
                    // Returns true even when all four mask bytes are 0. In that case every column
                    // from 0x01 to 0x20 has just been cleared, and column 0x00 keeps its earlier
                    // value.
                    return (true);

                // Range 0x20 example: a first byte of 0x01 sets PID 0x28 and column 0x20. All-zero
                // mask bytes clear 0x21 to 0x40 and leave column 0x20 as it was.
                case 0x20:
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x21] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x21] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x22] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x22] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x23] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x23] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x24] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x24] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x25] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x25] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x26] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x26] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x27] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x27] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x28] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x28] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x29] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x29] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x2A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x2A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x2B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x2B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x2C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x2C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x2D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x2D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x2E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x2E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x2F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x2F] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x30] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x30] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x31] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x31] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x32] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x32] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x33] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x33] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x34] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x34] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x35] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x35] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x36] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x36] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x37] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x37] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x38] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x38] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x39] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x39] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x3A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x3A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x3B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x3B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x3C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x3C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x3D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x3D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x3E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x3E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x3F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x3F] = false;
                    // The last bit writes column 0x40, the start column of the next range.
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x20] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x40] = false;
                    return (true);

                // Range 0x40 example: a fourth byte of 0x01 sets PID 0x60 and column 0x40. A first
                // byte of 0x80 sets PID 0x41.
                case 0x40:
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x41] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x41] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x42] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x42] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x43] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x43] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x44] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x44] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x45] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x45] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x46] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x46] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x47] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x47] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x48] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x48] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x49] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x49] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x4A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x4A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x4B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x4B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x4C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x4C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x4D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x4D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x4E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x4E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x4F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x4F] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x50] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x50] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x51] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x51] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x52] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x52] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x53] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x53] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x54] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x54] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x55] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x55] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x56] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x56] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x57] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x57] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x58] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x58] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x59] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x59] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x5A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x5A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x5B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x5B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x5C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x5C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x5D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x5D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x5E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x5E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x5F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x5F] = false;
                    // Column 0x60, written here, is also the start column of the 0x60 range below.
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x40] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x60] = false;
                    return (true);

                // Range 0x60 example: a second byte of 0x40 sets PID 0x6A (0x60 + 8 + 2) and
                // column 0x60.
                case 0x60:
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x61] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x61] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x62] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x62] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x63] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x63] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x64] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x64] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x65] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x65] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x66] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x66] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x67] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x67] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x68] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x68] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x69] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x69] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x6A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x6A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x6B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x6B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x6C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x6C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x6D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x6D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x6E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x6E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x6F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x6F] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x70] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x70] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x71] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x71] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x72] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x72] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x73] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x73] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x74] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x74] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x75] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x75] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x76] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x76] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x77] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x77] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x78] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x78] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x79] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x79] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x7A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x7A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x7B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x7B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x7C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x7C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x7D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x7D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x7E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x7E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x7F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x7F] = false;
                    // Column 0x80, written here, is also the start column of the 0x80 range below.
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x60] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x80] = false;
                    return (true);

                // Range 0x80 example: a third byte of 0x80 sets PID 0x91 (0x80 + 16 + 1) and
                // column 0x80.
                case 0x80:
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x81] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x81] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x82] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x82] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x83] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x83] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x84] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x84] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x85] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x85] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x86] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x86] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x87] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x87] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x88] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x88] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x89] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x89] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x8A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x8A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x8B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x8B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x8C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x8C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x8D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x8D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x8E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x8E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x8F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x8F] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x90] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x90] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x91] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x91] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x92] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x92] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x93] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x93] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x94] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x94] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x95] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x95] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x96] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x96] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x97] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x97] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x98] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x98] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x99] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x99] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x9A] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x9A] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x9B] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x9B] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x9C] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x9C] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x9D] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x9D] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x9E] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x9E] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x9F] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x9F] = false;
                    // Column 0xA0, written here, is also the start column of the 0xA0 range below.
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0x80] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = false;
                    return (true);

                // Range 0xA0 example: a first byte of 0x10 sets PID 0xA4 and column 0xA0.
                case 0xA0:
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA1] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA1] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA2] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA2] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA3] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA3] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA4] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA4] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA5] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA5] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA6] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA6] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA7] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA7] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA8] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA8] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xA9] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xA9] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xAA] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xAA] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xAB] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xAB] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xAC] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xAC] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xAD] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xAD] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xAE] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xAE] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xAF] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xAF] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB0] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB0] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB1] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB1] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB2] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB2] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB3] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB3] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB4] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB4] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB5] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB5] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB6] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB6] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB7] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB7] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB8] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB8] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xB9] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xB9] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xBA] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xBA] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xBB] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xBB] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xBC] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xBC] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xBD] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xBD] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xBE] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xBE] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xBF] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xBF] = false;
                    // Column 0xC0, written here, is also the start column of the 0xC0 range below.
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xA0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = false;
                    return (true);

                // Range 0xC0 example: a fourth byte of 0x02 sets PID 0xDF (0xC0 + 24 + 7) and
                // column 0xC0.
                case 0xC0:
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC1] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC1] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC2] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC2] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC3] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC3] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC4] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC4] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC5] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC5] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC6] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC6] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC7] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC7] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC8] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC8] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xC9] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xC9] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xCA] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xCA] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xCB] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xCB] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xCC] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xCC] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xCD] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xCD] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xCE] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xCE] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xCF] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xCF] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD0] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD0] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD1] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD1] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD2] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD2] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD3] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD3] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD4] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD4] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD5] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD5] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD6] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD6] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD7] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD7] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD8] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD8] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xD9] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xD9] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xDA] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xDA] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xDB] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xDB] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xDC] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xDC] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xDD] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xDD] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xDE] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xDE] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xDF] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xDF] = false;
                    // Column 0xE0, written here, is also the start column of the 0xE0 range below.
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xC0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = false;
                    return (true);

                // Range 0xE0 example: a first byte of 0x80 sets PID 0xE1 and column 0xE0.
                case 0xE0:
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE1] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE1] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE2] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE2] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE3] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE3] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE4] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE4] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE5] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE5] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE6] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE6] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE7] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE7] = false;
                    if ((ucTxRxBuffer[ucBitToLookat] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE8] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE8] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xE9] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xE9] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xEA] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xEA] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xEB] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xEB] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xEC] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xEC] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xED] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xED] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xEE] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xEE] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xEF] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xEF] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 1] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF0] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF0] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF1] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF1] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF2] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF2] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF3] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF3] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF4] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF4] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF5] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF5] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF6] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF6] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF7] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF7] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 2] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF8] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF8] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x80) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xF9] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xF9] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x40) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xFA] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xFA] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x20) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xFB] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xFB] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x10) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xFC] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xFC] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x08) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xFD] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xFD] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x04) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xFE] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xFE] = false;
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x02) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0xFF] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0xFF] = false;
                    // The last bit of the last range maps to column 0x100. This is why the tables
                    // have 0x101 columns rather than 0x100.
                    if ((ucTxRxBuffer[ucBitToLookat + 3] & 0x01) > 0) { bModeSupportedPIDMatrix[iEntryIndex, 0xE0] = true; bModeSupportedPIDMatrix[iEntryIndex, 0x100] = true; } else bModeSupportedPIDMatrix[iEntryIndex, 0x100] = false;
                    return (true);

                default:
                    // An unknown range start leaves the whole row unchanged.
                    return (false);
            }
        }

        /// <summary>
        /// Adds ulECM to the active list if it is not there yet. Under the "X2" format the ID is
        /// first cut to its low byte, so 0x7E8 becomes 0xE8, and IDs that differ only above the low
        /// byte share one slot. Returns true when the ID was already listed. Returns false both
        /// when it was newly added and when there was no room, so callers must compare
        /// ucNumActiveECMs before and after to tell those apart.
        /// </summary>
        public bool AddECMToECMArray(uint ulECM)
        {
            if (0 == string.Compare(Globals.szOBDIIECMFormat, "X2"))
            {
                ulECM &= 0xFF;    //need to mask off upper three bytes in 29 bit or we open ourselves up for problems later
            }

            // Only the used slots are searched, so the zeros in unused slots never count as a
            // match here, unlike in FindECMIndex.
            for (int iIndex = 0; iIndex < ucNumActiveECMs; iIndex++)
            {
                if (ulECM == ulActiveOBDIIECMArray[iIndex]) return (true);
            }

            // Stops at 255 because the byte counter would wrap to 0 on the next increment, and
            // also stops at the array length. When the list is full the ID is dropped without a
            // trace, and the decoder cannot find a row for that ECU.
            if (ucNumActiveECMs != 255 && ucNumActiveECMs < ulActiveOBDIIECMArray.Length)
            {
                // The new ECU takes the next free slot, and that index becomes its row in all five
                // tables.
                ulActiveOBDIIECMArray[ucNumActiveECMs] = ulECM;
                ucNumActiveECMs++;
            }

            return (false);
        }

        /// <summary>
        /// Resets everything to empty: every table entry becomes false, every ECU slot 0 and the
        /// count 0. The loop bounds come from the mode 1 table, which works because the constructor
        /// gives all five tables the same MAX_OBDII_ECMS × 0x101 shape. Call it before a new scan,
        /// because new ECUs reuse rows from 0 and would otherwise inherit the old bits.
        /// </summary>
        public void Initialize()
        {
            for (int iRow = 0; iRow < bMode1SupportedPIDMatrix.GetLength(0); iRow++)
            {
                for (int iCol = 0; iCol < bMode1SupportedPIDMatrix.GetLength(1); iCol++)
                {
                    bMode1SupportedPIDMatrix[iRow, iCol] = false;
                    bMode2SupportedPIDMatrix[iRow, iCol] = false;
                    bMode6SupportedPIDMatrix[iRow, iCol] = false;
                    bMode8SupportedPIDMatrix[iRow, iCol] = false;
                    bMode9SupportedPIDMatrix[iRow, iCol] = false;
                }
            }

            // 0 marks an unused slot, which is also the value FindECMIndex can match in unused
            // slots.
            for (int iIndex = 0; iIndex < ulActiveOBDIIECMArray.Length; iIndex++)
            {
                ulActiveOBDIIECMArray[iIndex] = 0x00;
            }

            ucNumActiveECMs = 0;
        }

        /// <summary>
        /// Allocates all six arrays, stores the Globals reference and then clears the state. cG is
        /// not reassigned, so passing it by ref leaves the caller's variable unchanged.
        /// Globals.cSuppPIDs is not set here, so the methods that read it need the caller to point
        /// it at this instance.
        /// </summary>
        public RP1210_OBDII_ECMsSupportedPIDs(ref GlobalsNameSpace.GlobalsClass cG)
        {
            // 0x101 columns (257) give room for index 0x100 from the 0xE0 range. The row count
            // equals the length of ulActiveOBDIIECMArray, so every ECU slot has a row in each
            // table.
            bMode1SupportedPIDMatrix = new bool[RP1210NameSpace.RP1210Class.MAX_OBDII_ECMS, 0x101];
            bMode2SupportedPIDMatrix = new bool[RP1210NameSpace.RP1210Class.MAX_OBDII_ECMS, 0x101];
            bMode6SupportedPIDMatrix = new bool[RP1210NameSpace.RP1210Class.MAX_OBDII_ECMS, 0x101];
            bMode8SupportedPIDMatrix = new bool[RP1210NameSpace.RP1210Class.MAX_OBDII_ECMS, 0x101];
            bMode9SupportedPIDMatrix = new bool[RP1210NameSpace.RP1210Class.MAX_OBDII_ECMS, 0x101];
            ulActiveOBDIIECMArray = new UInt32[RP1210NameSpace.RP1210Class.MAX_OBDII_ECMS];

            // Stored before Initialize runs, though Initialize itself uses only the arrays.
            Globals = cG;

            // The new arrays already hold false and 0, so here Initialize only writes the same
            // values again and sets the count to 0.
            Initialize();
        }
    }

}
