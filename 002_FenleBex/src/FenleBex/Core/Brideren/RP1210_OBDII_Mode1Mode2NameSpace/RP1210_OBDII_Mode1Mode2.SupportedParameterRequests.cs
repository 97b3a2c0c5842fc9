/*
 * Scans every ECM slot for each PID marked in its Mode 1 or Mode 2 support matrix. For each such
 * PID it sends a J1979 request over ISO 15765, then polls for replies until a per-PID deadline and
 * passes matching payloads to DecodePidValue. Both scan methods share state held in globals: the
 * matrices and ECM array in cSuppPIDs, the adapter object cRP1210, the OBD-II client ID and the
 * read timeout. Every received message whose byte 4 is zero also registers its sender through
 * AddECMToECMArray. Process_RequestAllMode1SupportedParameters applies the same parsing to one
 * message that has already been read. The four private helpers turn a short payload into four
 * labelled sub-values on a PID record and set its sub-PID count to 4.
 */
using System;
using FenleBex.Core.Brideren.RP1210NameSpace;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Fills the record with four sub-values from a status-style payload. Bits 0 and 1 of byte
        /// 0 each pick one of two texts, byte 1 is shown as a placeholder text when zero or as hex
        /// otherwise, and the value at offset 3 is scaled. The record's description and value
        /// arrays must already hold at least four slots, since indexes 0 to 3 are written directly.
        /// </summary>
        private void DecodeStatusPidVariantOne(byte[] buffer, ref RP1210_OBDII_Mode1Mode2PIDRecord RP1210_OBDII_Mode1Mode2PIDRecordStruct)
        {
            // Masking and then shifting isolates single bits: for byte 0 = 0x03 both bits are 1,
            // and for 0x02 bit 0 is 0 and bit 1 is 1.
            byte ByteA_Bit0 = (byte)((int)buffer[0] & 0x01);
            byte ByteA_Bit1 = (byte)(((int)buffer[0] & 0x02) >> 1);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[0] = Resources.sz058;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[1] = Resources.sz078;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[2] = Resources.sz150;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[3] = Resources.sz151;

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[0] = string.Format(Resources.sz152, (ByteA_Bit0 == 0x01) ? Resources.sz059 : Resources.sz060);
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[1] = string.Format(Resources.sz153, ByteA_Bit1 == 0x01 ? Resources.sz079 : Resources.sz080);

            // A zero byte reuses the fourth description text as the value; any other byte is
            // formatted as two uppercase hex digits, so 10 becomes "0A".
            if (buffer[1] == 0)
                RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[2] = Resources.sz151;
            else
                RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[2] = string.Format(Resources.sz154, buffer[1].ToString("X2"));

            // The unpacked value at offset 3 is multiplied by 0.3, so a value of 10 gives 3.0 and
            // 0 gives 0.0.
            double TravelledInMilesSinceMILOn = Utilities.UnPackOneByteIntegerMSB(buffer, 3) * 0.3;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[3] = string.Format(Resources.sz155, TravelledInMilesSinceMILOn, Resources.sz158);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.ucNumSubPIDs = 4;
        }

        /// <summary>
        /// Uses the same layout as the other sensor helpers: two flag bits from byte 0, then two
        /// 16-bit fields starting at offsets 1 and 3. Only the first field goes through
        /// two's-complement decoding; the second is used as unpacked, with a scale of 1.
        /// </summary>
        private void DecodeSensorPidVariantTwo(byte[] buffer, ref RP1210_OBDII_Mode1Mode2PIDRecord RP1210_OBDII_Mode1Mode2PIDRecordStruct)
        {
            byte ByteA_Bit0 = (byte)((int)buffer[0] & 0x01);
            byte ByteA_Bit1 = (byte)(((int)buffer[0] & 0x02) >> 1);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[0] = Resources.sz176;

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[1] = Resources.sz177;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[2] = Resources.sz178;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[3] = Resources.sz179;

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[0] = string.Format(Resources.sz180, ByteA_Bit0 == 0x01 ? Resources.sz059 : Resources.sz060);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[1] = string.Format(Resources.sz181, ByteA_Bit1 == 0x01 ? Resources.sz059 : Resources.sz060);

            // The value is decoded as signed and then scaled by a quarter: if
            // DecodeTwosComplementTwoBytes yields -8 the value is -2.0, and 40 gives 10.0.
            double Voltage = Utilities.DecodeTwosComplementTwoBytes(Utilities.UnPackTwoByteIntegerMSB(buffer, 1)) * 0.25;
            double cF = (Utilities.UnPackTwoByteIntegerMSB(buffer, 3) * 1.0);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[2] = string.Format(Resources.sz182, Voltage, Resources.sz103);
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[3] = string.Format(Resources.sz183, cF, Resources.sz184);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.ucNumSubPIDs = 4;
        }

        /// <summary>
        /// Differs from the previous helper in that both 16-bit fields are decoded as two's
        /// complement. The field at offset 1 is scaled by 0.25 and the field at offset 3 by 2, and
        /// different format strings and unit texts are used.
        /// </summary>
        private void DecodeSignedSensorPidVariantThree(byte[] buffer, ref RP1210_OBDII_Mode1Mode2PIDRecord RP1210_OBDII_Mode1Mode2PIDRecordStruct)
        {
            byte ByteA_Bit0 = (byte)((int)buffer[0] & 0x01);
            byte ByteA_Bit1 = (byte)(((int)buffer[0] & 0x02) >> 1);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[0] = Resources.sz176;

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[1] = Resources.sz177;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[2] = Resources.sz178;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[3] = Resources.sz179;

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[0] = string.Format(Resources.sz180, ByteA_Bit0 == 0x01 ? Resources.sz059 : Resources.sz060);
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[1] = string.Format(Resources.sz181, ByteA_Bit1 == 0x01 ? Resources.sz059 : Resources.sz060);

            double Fuel_Air_Equivalence_Ratio = Utilities.DecodeTwosComplementTwoBytes(Utilities.UnPackTwoByteIntegerMSB(buffer, 1)) * 0.25;

            // A decoded value of -5 gives -10 here, and 100 gives 200.
            double Computed_O2_Sensor_Current = Utilities.DecodeTwosComplementTwoBytes(Utilities.UnPackTwoByteIntegerMSB(buffer, 3)) * 2;

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[2] = string.Format(Resources.sz186, Fuel_Air_Equivalence_Ratio, Resources.sz196);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[3] = string.Format(Resources.sz160, Computed_O2_Sensor_Current, Resources.sz184);
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.ucNumSubPIDs = 4;
        }

        /// <summary>
        /// Works like the other sensor helpers, but both 16-bit fields are taken without
        /// two's-complement decoding, and each is multiplied by 0.05 and shown with the same unit
        /// text.
        /// </summary>
        private void DecodeScaledSensorPidVariantFour(byte[] buffer, ref RP1210_OBDII_Mode1Mode2PIDRecord RP1210_OBDII_Mode1Mode2PIDRecordStruct)
        {
            byte ByteA_Bit0 = (byte)((int)buffer[0] & 0x01);
            byte ByteA_Bit1 = (byte)(((int)buffer[0] & 0x02) >> 1);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[0] = Resources.sz176;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[1] = Resources.sz177;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[2] = Resources.sz178;
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szSubPIDDescription[3] = Resources.sz179;

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[0] = string.Format(Resources.sz180, ByteA_Bit0 == 0x01 ? Resources.sz059 : Resources.sz060);
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[1] = string.Format(Resources.sz181, ByteA_Bit1 == 0x01 ? Resources.sz059 : Resources.sz060);

            // With a 0.05 step, an unpacked value of 280 gives 14.0 and 255 gives 12.75.
            double Ignition_A_Voltage = Utilities.UnPackTwoByteIntegerMSB(buffer, 1) * 0.05;
            double Battery_Voltage = Utilities.UnPackTwoByteIntegerMSB(buffer, 3) * 0.05;

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[2] = string.Format(Resources.sz187, Ignition_A_Voltage, Resources.sz103);
            RP1210_OBDII_Mode1Mode2PIDRecordStruct.szValueBinary[3] = string.Format(Resources.sz188, Battery_Voltage, Resources.sz103);

            RP1210_OBDII_Mode1Mode2PIDRecordStruct.ucNumSubPIDs = 4;
        }

        // Request all Mode1 capabilities
        public short RequestAllMode1SupportedParameters(short nClientID, uint ulTesterID, byte ucCANType)
        {
            // Returns the status of the first failed request, or a stop result, or ERR_NO_ERRORS
            // after every ECM slot and PID has been tried. The stop exit from the client-ID check
            // returns ERR_RP1210_STOPPED, while the one from the read returns the negative value
            // the read gave. Replies are consumed only inside the wait loop; the caller gets
            // nothing back but the status.
            short r = 0;
            byte SAEMode = 1;
            uint ActiveOBDIIECM = 0;
            string szDebug = "";

            // One receive buffer is reused for every read, so bytes past the length a read returns
            // can be left from an earlier message; the copy below is bounded by that length.
            byte[] ucTxRxBuffer = new byte[4105];

            szDebug = string.Format(Resources.sz189, ulTesterID.ToString(globals.szOBDIIECMFormat), RP1210Class.CANType(ucCANType, false), SAEMode);

            globals.cRP1210.ProgramTrace("SO5", szDebug, true);

            // The outer loop walks every ECM slot up to MAX_OBDII_ECMS, and a slot is queried only
            // for the PIDs its row of the matrix marks.
            for (int iECM = 0; iECM < RP1210Class.MAX_OBDII_ECMS; iECM++)
            {
                // The counter is a ushort because a byte counter compared against 256 would wrap
                // from 255 to 0 and never end; the cast below recovers the PID byte.
                for (ushort PIDIndex = 0; PIDIndex < 256; PIDIndex++)
                {
                    byte PID = (byte)PIDIndex;

                    // PIDs 0x00, 0x20, 0x40 through 0xE0 are skipped even when marked, because
                    // these are the J1979 range-support PIDs rather than data PIDs. Every other
                    // marked PID, for example 0x0C, is requested.
                    if (globals.cSuppPIDs.bMode1SupportedPIDMatrix[iECM, PID] == true && (PID != 0x00 && PID != 0x20 && PID != 0x40 && PID != 0x60 && PID != 0x80 && PID != 0xA0 && PID != 0xC0 && PID != 0xE0))
                    {
                        // Only the low byte of the stored address is used as the target, so a
                        // stored 0x7E8 is sent as 0xE8.
                        byte ECM = (byte)(globals.cSuppPIDs.ulActiveOBDIIECMArray[iECM] & 0xFF);

                        bool bExpectMultipleResponses = true;

                        // The request goes out on the caller's nClientID, while the replies below
                        // are read from globals.nClientID_OBDII.
                        r = globals.cRP1210.J1979RequestModeAndPID_ISO15765_11or29(nClientID, bExpectMultipleResponses, ulTesterID, ECM, SAEMode, PID, ucCANType, out szDebug);

                        // Any request failure ends the whole scan at once, leaving later PIDs and
                        // ECM slots unrequested.
                        if (r != (short)RP1210Class.eRP1210Errors.ERR_NO_ERRORS)
                        {
                            szDebug = string.Format("Dev.Layers:{0} J1979 request, #2) PID {1}|", SAEMode.ToString("X2"), PID.ToString("X2"));
                            globals.cRP1210.ProgramTrace("SO6", szDebug, true);
                            return r;
                        }

                        DateTime dtProcessMessage = new DateTime();
                        // Each PID gets a fresh deadline of iNumSecsForOBDIIRead seconds. The loop
                        // runs until that deadline passes even after a matching reply, so that
                        // replies from more than one ECM can be gathered; a scan therefore takes
                        // at least that many seconds per requested PID.
                        DateTime dtTimeOut = DateTime.Now.AddSeconds(globals.iNumSecsForOBDIIRead);

                        while (true)
                        {
                            dtProcessMessage = DateTime.Now;

                            if (dtProcessMessage.CompareTo(dtTimeOut) > 0) // timeout
                                break;

                            // This is checked on every pass so that a client ID set to -1
                            // elsewhere ends the wait.
                            if (globals.nClientID_OBDII == -1)
                                return (short)RP1210Class.eRP1210Errors.ERR_RP1210_STOPPED;

                            // The zero timeout argument makes the call return at once, so the loop
                            // polls without sleeping; a positive result is used below as the
                            // number of bytes read.
                            r = globals.cRP1210.pRP1210_ReadMessage(globals.nClientID_OBDII, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);  // non-blocking read

                            if (r == (short)RP1210Class.eRP1210Errors.ERR_NO_ERRORS) // 0
                                continue;

                            // The read reports the stop condition as a negative number, so the
                            // code negates it before comparing, and this exit returns that
                            // negative value unchanged.
                            if (r < 0 && -r == (short)RP1210Class.eRP1210Errors.ERR_RP1210_STOPPED) // IDS unplugged, for example.
                            {
                                globals.cRP1210.ProgramTrace("MIO", "RP1210_OBDII_Mode1Mode2::RequestAllMode1SupportedParameters status = RP1210Class.eRP1210Errors.ERR_RP1210_STOPPED", true);
                                return r;
                            }

                            // The received layout used here puts a status byte at 4, the responder
                            // address at bytes 6 to 9, the response mode at 11 and the PID at 12,
                            // with the payload starting at 13.
                            const int ucOffsetToStartOfRxMessage = 4;

                            const int ucOffsetToComponentAddress = 6;
                            const int ucOffsetToSAEMode = 11;
                            const int ucOffsetToPID = 12;
                            const int ucOffsetToValue = 13;

                            if (ucTxRxBuffer[ucOffsetToStartOfRxMessage] == 0x00) // status_St
                            {
                                globals.cRP1210.PrintRxTxISO15765MessageRaw(globals.nClientID_OBDII, "RX  ", ucTxRxBuffer, r, out szDebug);

                                globals.cRP1210.ProgramTrace("MIO", szDebug, true);

                                // The four bytes are read most significant first, so 0x00 0x00
                                // 0x07 0xE8 gives 0x7E8.
                                ActiveOBDIIECM = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, ucOffsetToComponentAddress);

                                // For CAN type 0x01 only the low byte is kept, so 0x7E8 becomes
                                // 0xE8; other CAN types keep all 32 bits.
                                if (ucCANType == 0x01)
                                    ActiveOBDIIECM &= 0xFF;

                                // The sender is registered for every message with a zero status
                                // byte, including negative replies and replies to other PIDs.
                                globals.cSuppPIDs.AddECMToECMArray(ActiveOBDIIECM);

                                // A positive reply carries the request mode plus 0x40, so a Mode 1
                                // reply has 0x41 at byte 11. The PID must also equal the one just
                                // requested, so stray replies fall to the else branch.
                                if (ucTxRxBuffer[ucOffsetToSAEMode] == (0x40 + SAEMode) && ucTxRxBuffer[ucOffsetToPID] == PID)
                                {
                                    // r is the count of bytes read, so r = 17 leaves 4 payload
                                    // bytes at offsets 13 to 16, and a reply with no payload bytes
                                    // is skipped.
                                    int RxedLengthExcludeMAToCD = r - ucOffsetToValue;

                                    if (RxedLengthExcludeMAToCD > 0)
                                    {
                                        byte[] ReceivedByteArray = new byte[RxedLengthExcludeMAToCD];

                                        Buffer.BlockCopy(ucTxRxBuffer, ucOffsetToValue, ReceivedByteArray, 0, RxedLengthExcludeMAToCD);

                                        DecodePidValue(ActiveOBDIIECM, SAEMode, PID, ReceivedByteArray, (ushort)RxedLengthExcludeMAToCD, ucCANType);
                                    }
                                }
                                else
                                {
                                    // A negative reply has 0x7F, then the mode it rejects, then
                                    // the reason code. It is only traced, and the loop keeps
                                    // waiting until the deadline.
                                    if (ucTxRxBuffer[ucOffsetToSAEMode] == 0x7F) // Negative Response NRC $11... 
                                    {
                                        if (ucTxRxBuffer[ucOffsetToSAEMode + 1] == SAEMode) // Mode 01
                                        {
                                            byte NegativeResponseCode = ucTxRxBuffer[ucOffsetToSAEMode + 2];
                                            string szNegativeResponseMessage = globals.cRP1210.LookupNRC((byte)NegativeResponseCode);
                                            szDebug = string.Format("Error Code Returned by ECM, Mode={0} Error={1} Meaning={2}", SAEMode, NegativeResponseCode.ToString("X2"), szNegativeResponseMessage);
                                            globals.cRP1210.ProgramTrace("MIO", szDebug, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // This is reached only after every ECM slot and every PID has been tried with no
            // request failure or stop.
            return (short)RP1210Class.eRP1210Errors.ERR_NO_ERRORS;
        }

        /// <summary>
        /// Parses one message the caller has already read, using the same layout as the scan loop.
        /// The CAN type comes from byte 5 and the PID from byte 12 of the message rather than from
        /// parameters. The array's full length is taken as the message length, so the array must be
        /// trimmed to the bytes received and be at least 13 long.
        /// </summary>
        public bool Process_RequestAllMode1SupportedParameters(byte[] ucTxRxBuffer, byte ucMode)
        {
            const int ucOffsetToStartOfRxMessage = 4;

            const int ucOffsetToComponentAddress = 5;
            const int ucOffsetToOBDIIComponentAddress = 6;
            const int ucOffsetToSAEMode = 11;
            const int ucOffsetToOBDIIMode = 12;
            const int ucOffsetToValue = 13;

            byte ucCANType = ucTxRxBuffer[ucOffsetToComponentAddress];

            // A nonzero status byte means no response data, and in that case the sender is not
            // registered.
            if (ucTxRxBuffer[ucOffsetToStartOfRxMessage] != 0x00) // status_St
                return false;

            uint ucOBDIIECM = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, ucOffsetToOBDIIComponentAddress);

            if (ucCANType == 0x01)
                ucOBDIIECM &= 0xFF;

            globals.cSuppPIDs.AddECMToECMArray(ucOBDIIECM);

            // Only the mode is checked here, so any PID with a positive reply for ucMode is
            // decoded. A negative reply is ignored apart from the sender registration above.
            if ((ucTxRxBuffer[ucOffsetToSAEMode] == (0x40 + ucMode)))
            {
                int rX = ucTxRxBuffer.Length - ucOffsetToValue;

                // A 13-byte message has a mode and a PID but no value, so nothing is decoded.
                if (rX == 0)
                    return false;

                byte[] ReceivedByteArray = new byte[rX];

                Buffer.BlockCopy(ucTxRxBuffer, ucOffsetToValue, ReceivedByteArray, 0, rX);
                byte PID = ucTxRxBuffer[ucOffsetToOBDIIMode];
                DecodePidValue(ucOBDIIECM, ucMode, PID, ReceivedByteArray, (ushort)rX, ucCANType);
            }

            // Every path through this method returns false, so a caller sees the outcome only
            // through what DecodePidValue and AddECMToECMArray record.
            return false;
        }

        // Request all Mode2 capabilities
        public short RequestAllMode2SupportedParameters(short nClientID, uint ulTesterID, byte ucCANType)
        {
            short r = 0;
            byte SAEMode = 2;
            uint ActiveOBDIIECM = 0;
            string szDebug = "";

            byte[] ucTxRxBuffer = new byte[4105];

            szDebug = string.Format(Resources.sz189, ulTesterID.ToString(globals.szOBDIIECMFormat), RP1210Class.CANType(ucCANType, false), SAEMode);

            globals.cRP1210.ProgramTrace("SO5", szDebug, true);

            // Same scan as Mode 1, using the Mode 2 support matrix. Inside this wait loop only a
            // stopped adapter ends the wait before the deadline.
            for (int iECM = 0; iECM < RP1210Class.MAX_OBDII_ECMS; iECM++)
            {
                for (ushort PIDIndex = 0; PIDIndex < 256; PIDIndex++)
                {
                    byte PID = (byte)PIDIndex;

                    if (globals.cSuppPIDs.bMode2SupportedPIDMatrix[iECM, PID] == true && (PID != 0x00 && PID != 0x20 && PID != 0x40 && PID != 0x60 && PID != 0x80 && PID != 0xA0 && PID != 0xC0 && PID != 0xE0))
                    {
                        byte ECM = (byte)(globals.cSuppPIDs.ulActiveOBDIIECMArray[iECM] & 0xFF);

                        bool bExpectMultipleResponses = true;

                        r = globals.cRP1210.J1979RequestModeAndPID_ISO15765_11or29(nClientID, bExpectMultipleResponses, ulTesterID, ECM, SAEMode, PID, ucCANType, out szDebug);

                        // As in Mode 1, a failed request aborts the rest of the scan and returns
                        // that status.
                        if (r != (short)RP1210Class.eRP1210Errors.ERR_NO_ERRORS)
                        {
                            szDebug = string.Format("Dev.Layers:{0} J1979 request, #8) PID {1}|", SAEMode.ToString("X2"), PID.ToString("X2"));
                            globals.cRP1210.ProgramTrace("SO6", szDebug, true);
                            return r;
                        }

                        DateTime dtProcessMessage = new DateTime();
                        DateTime dtTimeOut = DateTime.Now.AddSeconds(globals.iNumSecsForOBDIIRead);

                        while (true)
                        {
                            dtProcessMessage = DateTime.Now;

                            if (dtProcessMessage.CompareTo(dtTimeOut) > 0) // timeout
                                break;

                            r = globals.cRP1210.pRP1210_ReadMessage(globals.nClientID_OBDII, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);  // non-blocking read

                            if (r == (short)RP1210Class.eRP1210Errors.ERR_NO_ERRORS) // 0
                                continue;

                            if (r < 0 && -r == (short)RP1210Class.eRP1210Errors.ERR_RP1210_STOPPED) // IDS unplugged, for example.
                            {
                                globals.cRP1210.ProgramTrace("MIO", "RP1210_OBDII_Mode1Mode2::RequestAllMode2SupportedParameters status = RP1210Class.eRP1210Errors.ERR_RP1210_STOPPED", true);
                                return r;
                            }

                            const int ucOffsetToStartOfRxMessage = 4;

                            const int ucOffsetToComponentAddress = 6;
                            const int ucOffsetToSAEMode = 11;
                            const int ucOffsetToPID = 12;
                            // A Mode 2 reply carries one more byte before the payload: byte 13
                            // must be zero for the reply to be decoded, and the value starts at
                            // byte 14.
                            const int ucOffsetToUnknown = 13;
                            const int ucOffsetToValue = 14;

                            if (ucTxRxBuffer[ucOffsetToStartOfRxMessage] == 0x00) // 0
                            {
                                globals.cRP1210.PrintRxTxISO15765MessageRaw(globals.nClientID_OBDII, "RX  ", ucTxRxBuffer, r, out szDebug);

                                globals.cRP1210.ProgramTrace("MIO", szDebug, true);

                                ActiveOBDIIECM = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, ucOffsetToComponentAddress);

                                if (ucCANType == 0x01)
                                    ActiveOBDIIECM &= 0xFF;

                                globals.cSuppPIDs.AddECMToECMArray(ActiveOBDIIECM);

                                // A Mode 2 reply needs 0x42 at byte 11, the requested PID at byte
                                // 12 and zero at byte 13. A positive reply with any other byte 13
                                // is neither decoded nor traced.
                                if ((ucTxRxBuffer[ucOffsetToSAEMode] == (0x40 + SAEMode) && ucTxRxBuffer[ucOffsetToPID] == PID) && (ucTxRxBuffer[ucOffsetToUnknown] == 0x00)) // 0
                                {
                                    // Because of the extra byte, r = 18 gives 4 payload bytes at
                                    // offsets 14 to 17.
                                    int RxedLengthExcludeMAToCD = r - ucOffsetToValue;

                                    if (RxedLengthExcludeMAToCD > 0)
                                    {
                                        byte[] ReceivedByteArray = new byte[RxedLengthExcludeMAToCD];

                                        Buffer.BlockCopy(ucTxRxBuffer, ucOffsetToValue, ReceivedByteArray, 0, RxedLengthExcludeMAToCD);

                                        DecodePidValue(ActiveOBDIIECM, SAEMode, PID, ReceivedByteArray, (ushort)RxedLengthExcludeMAToCD, ucCANType);
                                    }
                                }
                                else
                                {
                                    if (ucTxRxBuffer[ucOffsetToSAEMode] == 0x7F) // Negative Response NRC $11... 
                                    {
                                        if (ucTxRxBuffer[ucOffsetToSAEMode + 1] == SAEMode)
                                        {
                                            byte NegativeResponseCode = ucTxRxBuffer[ucOffsetToSAEMode + 2];
                                            string szNegativeResponseMessage = globals.cRP1210.LookupNRC(NegativeResponseCode);
                                            szDebug = string.Format("Error Code Returned by ECM, Mode={0} Error={1} Meaning={2}", SAEMode, NegativeResponseCode.ToString("X2"), szNegativeResponseMessage);
                                            globals.cRP1210.ProgramTrace("MIO", szDebug, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The same rule as Mode 1 applies: success is returned only after every slot and PID
            // has been tried.
            return (short)RP1210Class.eRP1210Errors.ERR_NO_ERRORS;
        }
    }
}
