/*
 * Walks every ECM slot and every INFOTYPE value from 0 to 255, and sends a Mode 9 request for each
 * INFOTYPE that bMode9SupportedPIDMatrix marks for that slot, unless the value is in a fixed skip
 * list. After each request it polls the driver for replies until a time window passes. A reply is
 * decoded only when its mode byte is 9 + 64 and its INFOTYPE byte matches the request. It then
 * becomes a Mode 9 INFOTYPE record, is passed by INFOTYPE to a decoding helper, and is stored in
 * Mode9ParameterMatrix under the slot of the replying ECM. Negative replies to Mode 9 are only
 * traced. The driver wrapper, the supported-PID tables, the format strings and the timeout all
 * come from the shared session object.
 */
using System;
using FenleBex.Core.Brideren.RP1210NameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// Shorthand for the shared globals object. Every driver call, trace, format string,
        /// timeout and ECM table used below is reached through it, so this method reads and changes
        /// session-wide state rather than state of its own.
        /// </summary>
        private GlobalsClass Obd2Session => globals;

        /// <summary>
        /// Function Name:  RequestAllMode9SupportedINFOTYPEs
        /// Description:  Requests each supported Mode 9 INFOTYPE from every active OBD-II ECM, decodes
        /// each positive response into a Mode 9 INFOTYPE record and traces negative responses.
        /// Parameter Descriptions:
        ///    nClientID - client id of driver
        ///    ulTesterID - tester id
        ///    ucCANType - 0 = 29bit, 1 = 11bit
        /// Return:
        ///    0 when done, otherwise the error code of a failed request or read
        /// </summary>
        public short RequestAllMode9SupportedINFOTYPEs(short nClientID, uint ulTesterID, byte ucCANType)
        {
            // Holds two kinds of result in turn. After the request call it is that call's status,
            // where any nonzero value ends the method. After each read it is the driver's return
            // value: 0 when nothing is waiting, a negative value for an error, and otherwise the
            // byte count used to bound the decoding of ReadMsgsBuf.
            short lRes;
            // The service number of every request. A positive reply carries this value plus 64 in
            // its mode byte (9 + 64 = 73, or 0x49). A negative reply repeats it after the 0x7F
            // byte, which is how both reply kinds are matched back to this request.
            byte ucOBDIIMode9Mode = 9;
            // Address of the ECM that sent the reply being decoded. It is set fresh for each
            // received buffer that passes the byte 4 check, so it never carries over from an
            // earlier reply.
            uint ulECM = 0;
            // Reused for every trace line and as the out target of the request and raw-print
            // calls, so its value only lasts until the next call that writes it.
            String szMiscMsg = "";
            String szDesc = "";
            // Length counter for the current reply. It first counts the bytes from the mode byte
            // to the end, then the data bytes after the three header bytes, and it is the length
            // handed to every decoder.
            int i = 0;
            // One receive buffer is shared by every read of every request and is never cleared.
            // Bytes past the current lRes can still hold an earlier, longer message, so all
            // decoding must stay within the first lRes bytes.
            byte[] ReadMsgsBuf = new byte[4105];
            // This first allocation is replaced for each positive reply by an array sized to that
            // reply's data, so its size matters only until the first reply is decoded.
            byte[] TempBytes = new byte[4105];

            // Opening trace line. The tester ID is printed with the session's ECM format string,
            // and the CAN type is turned into text by RP1210Class.CANType from the same 0 or 1
            // byte that is passed on to each request.
            szMiscMsg = String.Format("Request for all supported Mode 09$00 Supported INFOTYPES in selected ECMs with a Tester ID = {0} ({1})", ulTesterID.ToString(Obd2Session.szOBDIIECMFormat), RP1210Class.CANType(ucCANType, false));
            Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szMiscMsg, true);

            // Iterates over all MAX_OBDII_ECMS slots, not just the ucNumActiveECMs active ones. A
            // slot whose row in the supported matrix is all false sends no requests, so unused
            // slots cost only the inner loop's checks.
            for (int nECM = 0; nECM < RP1210Class.MAX_OBDII_ECMS; nECM++)
            {
                // The counter is an int. With a byte counter, the test <= 255 would always hold,
                // because 255 + 1 wraps to 0, and the loop would never end.
                for (int nINFOTYPE = 0; nINFOTYPE <= 255; nINFOTYPE++)
                {
                    // The narrowed byte is what is sent, compared with the reply, and used to
                    // index both matrices. It equals nINFOTYPE because the counter never goes past
                    // 255.
                    byte ucINFOTYPE = (byte)nINFOTYPE;
                    // Requests only INFOTYPEs the slot marks as supported. Every multiple of 32
                    // (0, 32, 64, 96, 128, 160, 192, 224) is always skipped, and so are 1, 3, 5,
                    // 7, 9, 12 and 14 even when marked. In J1979 the multiples of 32 are the
                    // supported-INFOTYPE bitmap requests. Because of this filter, none of these
                    // values ever reaches the decoding switch below.
                    if (Obd2Session.cSuppPIDs.bMode9SupportedPIDMatrix[nECM, ucINFOTYPE] && //INFOTYPE 0 not supported
                        ucINFOTYPE != 0 && ucINFOTYPE != 32 && ucINFOTYPE != 64 && ucINFOTYPE != 96 && ucINFOTYPE != 128 &&
                        ucINFOTYPE != 160 && ucINFOTYPE != 192 && ucINFOTYPE != 224 &&
                        ucINFOTYPE != 1 && ucINFOTYPE != 3 && ucINFOTYPE != 5 && ucINFOTYPE != 7 && ucINFOTYPE != 9 &&
                        ucINFOTYPE != 12 && ucINFOTYPE != 14)
                    {
                        //J1979 INFOTYPES available to request and INFOTYPE 0 not supported

                        byte ucOBDIIECMArrayIndex = (byte)(Obd2Session.cSuppPIDs.ulActiveOBDIIECMArray[nECM] & 0x000000ff);
                        // The target byte passed with the request is the low 8 bits of this slot's
                        // entry in ulActiveOBDIIECMArray: an entry of 0x12345678 gives 0x78. The
                        // mask drops any higher bytes the stored address may have.
                        bool fIsRepeated = true;
                        // Sends one Mode 9 request for one INFOTYPE to one ECM. Its text output
                        // lands in szMiscMsg but is overwritten before it is used. On a zero
                        // result the method goes on to listen for replies.
                        lRes = Obd2Session.cRP1210.J1979RequestModeAndPID_ISO15765_11or29(nClientID,
                            fIsRepeated, ulTesterID, ucOBDIIECMArrayIndex,
                            ucOBDIIMode9Mode, ucINFOTYPE, ucCANType, out szMiscMsg);

                        // A failed request stops the whole scan at once. Any ECM or INFOTYPE not
                        // yet visited is skipped. Records already written to Mode9ParameterMatrix
                        // by earlier replies stay in place.
                        if (lRes != 0)
                        {
                            // Formats both the mode and the INFOTYPE as two hex digits for the
                            // error trace, for example INFOTYPE 2 prints as 02.
                            szMiscMsg = String.Format("Error on Mode {0}$09 and INFOTYPE {1} Request", ucOBDIIMode9Mode.ToString("X2"), ucINFOTYPE.ToString("X2"));
                            Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szMiscMsg, true);
                            // Returns the request call's own nonzero status unchanged, so the
                            // caller sees the driver-level code and not a code made up here.
                            return lRes;
                        }

                        DateTime TimeToQuit;
                        // Each request gets its own listening window of iNumSecsForOBDIIRead
                        // seconds from now. The loop below leaves only when this time passes, so
                        // every request costs the full window even after the wanted reply has
                        // come. For example, a 2 second window with 3 ECMs supporting 4 INFOTYPEs
                        // each takes at least 24 seconds.
                        TimeToQuit = DateTime.Now.AddSeconds((double)Obd2Session.iNumSecsForOBDIIRead);
                        DateTime thisDateTime;
                        // Several ECMs can answer one request, so reading goes on past the first
                        // reply. It stops when the window has passed.
                        while (true)
                        {
                            // Reads the clock on every pass, including the passes that follow an
                            // empty read, so the window is checked before each read.
                            thisDateTime = DateTime.Now;
                            // CompareTo returns a positive value only when the current time is
                            // strictly later than TimeToQuit. At exactly the deadline one more
                            // read is still tried.
                            if (thisDateTime.CompareTo(TimeToQuit) > 0)
                            {
                                // The only normal way out of the polling loop. The two early
                                // returns below are the other ways out, and both end the whole
                                // method.
                                break;
                            }

                            // Reads through the session's nClientID_OBDII client, while the
                            // request above went through the nClientID parameter. The full buffer
                            // length of 4105 fits in a short. Whatever the driver puts in
                            // ReadMsgsBuf is read only up to the returned lRes.
                            lRes = Obd2Session.cRP1210.pRP1210_ReadMessage(Obd2Session.nClientID_OBDII,
                                ReadMsgsBuf, (short)ReadMsgsBuf.Length, 0);

                            // A read result of 0 means no reply is waiting yet. The read is tried
                            // again until the window has passed.
                            if (lRes == 0)
                            {
                                // Going back to the top re-checks the clock before the next read,
                                // so an empty result never holds the loop past the window by more
                                // than one read call. There is no pause between reads.
                                continue;
                            }

                            // Only a negative result whose size is exactly 142 ends the method,
                            // and that negative value is returned as is. Other negative results do
                            // not match this test and fall through to the buffer checks in the
                            // else branch.
                            if (lRes < 0 && -lRes == 142)
                            {
                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), "Got ERR_FAILED_UNEXPECTEDLY on Driver's Mode 9$01 INFOTYPE Read Messages", true);
                                // Returning here also ends the ECM and INFOTYPE loops, in the same
                                // way as a failed request.
                                return lRes;
                            }
                            else
                            {
                                // Only a buffer whose byte at index 4 is zero is traced and
                                // decoded. Any other buffer is ignored and the loop reads again,
                                // so it does not end the window and does not reach the ECM table.
                                if (ReadMsgsBuf[4] == 0)
                                {
                                    // Prints the raw buffer, bounded by lRes, before any checks on
                                    // mode or INFOTYPE. Every reply that passes the byte 4 check
                                    // is therefore traced, including negative and mismatched ones.
                                    Obd2Session.cRP1210.PrintRxTxISO15765MessageRaw(Obd2Session.nClientID_OBDII, "Raw Received", ReadMsgsBuf, lRes, out szMiscMsg);
                                    Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szMiscMsg, true);

                                    // Byte offsets inside ReadMsgsBuf. The ECM address is read
                                    // from index 6, the service response byte sits at 11, the
                                    // INFOTYPE at 12, the count byte at 13, and INFOTYPE data
                                    // starts at 14. All length arithmetic below measures from the
                                    // mode byte at 11.
                                    const int RECEIVED_PRIORITY_BYTE = 4;
                                    const int RECEIVED_ECM_BYTE = 6;
                                    const int RECEIVED_MODE_BYTE = 11;
                                    const int RECEIVED_INFOTYPE_BYTE = 12;
                                    const int RECEIVED_INFOTYPE_NUMIDS_BYTE = 13;
                                    const int RECEIVED_INFOTYPE_FIRST_DATA_BYTE = 14;

                                    // Takes the replying ECM's address from the buffer at index 6.
                                    // This is the value later matched against
                                    // ulActiveOBDIIECMArray, so it must be in the same form as the
                                    // stored entries.
                                    ulECM = Utilities.UnPackFourByteIntegerMSB(ReadMsgsBuf, RECEIVED_ECM_BYTE);
                                    // For 11-bit CAN (ucCANType 1) only the low byte of the
                                    // address is kept: 0x000007E8 becomes 0x000000E8. For 29-bit
                                    // the full value stays.
                                    if (ucCANType == 1)
                                    {
                                        ulECM &= 0x000000ff;
                                    }

                                    // Runs for every reply that passed the byte 4 check, before
                                    // the mode and INFOTYPE are looked at. A negative reply, or a
                                    // reply to some other request, still reaches AddECMToECMArray.
                                    Obd2Session.cSuppPIDs.AddECMToECMArray(ulECM);

                                    // Accepts a reply only when it has at least 14 bytes, so the
                                    // mode, INFOTYPE and count bytes all fall within lRes, when
                                    // lRes fits the buffer, when the mode byte is 73 (9 + 64), and
                                    // when its INFOTYPE equals the one just requested. A late
                                    // reply to an earlier INFOTYPE is not decoded here.
                                    if (lRes >= RECEIVED_INFOTYPE_FIRST_DATA_BYTE && lRes <= ReadMsgsBuf.Length &&
                                        ReadMsgsBuf[RECEIVED_MODE_BYTE] == ucOBDIIMode9Mode + 64 && ReadMsgsBuf[RECEIVED_INFOTYPE_BYTE] == ucINFOTYPE)
                                    {
                                        // A new record is built for each accepted reply. A second
                                        // reply from the same ECM for the same INFOTYPE within the
                                        // window replaces the first one in the matrix below.
                                        RP1210_OBDII_Mode9INFOTYPERecord aMode9Record = new RP1210_OBDII_Mode9INFOTYPERecord(0);

                                        aMode9Record.ulECM = ulECM;
                                        aMode9Record.ucINFOTYPE = ucINFOTYPE;
                                        // The name comes from INFOTYPE alone, so it is the same
                                        // for every ECM. It is also used in the trace line below.
                                        aMode9Record.szINFOTYPEName = GetMode9INFOTYPEDescription(ucINFOTYPE);
                                        aMode9Record.szMessageBytes = "";
                                        // Counts every byte from the mode byte to the end of the
                                        // reply. For lRes = 34 this gives i = 23, and the loop
                                        // below builds " 49 02 01 ..." with one space before each
                                        // two-digit hex byte. The string covers the mode, INFOTYPE
                                        // and count bytes as well as the data.
                                        i = lRes - RECEIVED_MODE_BYTE;  //place starting from Mode byte at the index of 0;
                                        for (int j = 0; j < i; j++)
                                        {
                                            aMode9Record.szMessageBytes += String.Format(" {0}", ReadMsgsBuf[j + RECEIVED_MODE_BYTE].ToString("X2"));
                                        }
                                        // Turns the count into the number of data bytes. From the
                                        // example above, 23 - 3 = 20 bytes, which sit at indexes
                                        // 14 through 33. The smallest accepted reply, lRes = 14,
                                        // gives i = 0 and an empty copy.
                                        i -= 3; // Mode, INFOTYPE and count bytes removed.
                                        // A new array is made for each reply, with 100 spare
                                        // positions. C# zero-fills a new array, so TempBytes[i]
                                        // through TempBytes[i + 99] are always 0 whatever the
                                        // reply length.
                                        TempBytes = new byte[i + 100];
                                        // Copies exactly the i data bytes so that TempBytes[0] is
                                        // the first byte after the count byte. Each decoder below
                                        // indexes its data from 0 and is bounded by the i it is
                                        // passed.
                                        Buffer.BlockCopy(ReadMsgsBuf, RECEIVED_INFOTYPE_FIRST_DATA_BYTE, TempBytes, 0, i);

                                        // Traces which ECM answered which INFOTYPE. Both use the
                                        // session's format strings, and the record's looked-up
                                        // name is added before any decoding happens.
                                        szMiscMsg = String.Format("Supported INFOTYPE Response from ECM {0} for INFOTYPE {1} ({2})", ulECM.ToString(Obd2Session.szOBDIIECMFormat), ucINFOTYPE.ToString(Obd2Session.szOBDIIPIDFormat), aMode9Record.szINFOTYPEName);
                                        Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szMiscMsg, true);

                                        szMiscMsg = $"   INFOTYPE {ucINFOTYPE.ToString(Obd2Session.szOBDIIPIDFormat)} Data: ";
                                        // Chooses a decoder by INFOTYPE. Because the filter above
                                        // never lets 0, 1, 3, 5, 7, 9, 12, 14 or any multiple of
                                        // 32 through, those values have no cases. Every other
                                        // value from 2 to 254 has an explicit case, so only 255
                                        // ever reaches default.
                                        switch (ucINFOTYPE)
                                        {
                                            // Every decoder case gets the same three things:
                                            // TempBytes with data from index 0, the data byte
                                            // count i, and the record by ref, so the helper can
                                            // set fields on the record that is stored after the
                                            // switch. A new case must use the same argument
                                            // contract.
                                            case 2:
                                                //VIN string
                                                ReadAsciiInfoType(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 4:
                                                //16 Byte CalID string
                                                ReadPrintableRows(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 6:
                                                //variable Byte CVN string
                                                ReadByteQuadsAsDecimal(TempBytes, i, ref aMode9Record);
                                                break;
                                            // The hex suffix 08 in this helper's name matches the
                                            // case value 8, and the other
                                            // Process_OBDR2_INFOTYPE_MODE9_ITEM helpers below
                                            // follow the same pattern.
                                            case 8:
                                                //IUMPR DATA
                                                Process_OBDR2_INFOTYPE_MODE9_ITEM08(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 10:
                                                //10 Byte ECU Name string
                                                ReadAsciiPayload(TempBytes, i, ref aMode9Record);
                                                break;
                                            // From 11 through 41 every value that can reach the
                                            // switch has its own helper. 12 and 14 are filtered
                                            // out before the request, and 32 is one of the skipped
                                            // multiples of 32.
                                            case 11:
                                                ParseTwoByteInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 13:
                                                ParseVin(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 15:
                                                ParseAsciiText17(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 16:
                                                ParseStatusByte(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 17:
                                                ParseAsciiText11(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 18:
                                                ParseTwoByteValue(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 19:
                                                ParseAsciiText12(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 20:
                                                ParseDistanceKm(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 21:
                                                ParseModeByte(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 22:
                                                ParseFourByteCounters(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 23:
                                                ParseScaledCounters(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 24:
                                                ParseDistanceAndPower(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 25:
                                                ParseDurations(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 26:
                                                // Suffix 1A is hex for 26, the case value.
                                                Process_OBDR2_INFOTYPE_MODE9_ITEM1A(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 27:
                                                ParseFuelVolumes(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 28:
                                                ParsePowerValues(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 29:
                                                ParseExtendedDurations(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 30:
                                                ParseShortDurations(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 31:
                                                DecodeEightDurations(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 33:
                                                DecodeTenDurations(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 34:
                                                DecodeSixDurations(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 35:
                                                DecodeTwelveCounters(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 36:
                                                DecodeFourDurationsA(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 37:
                                                DecodeFourDurationsB(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 38:
                                                DecodeFourDurationsC(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 39:
                                                ParseElapsedTimeInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 40:
                                                ParseOperatingTimeInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 41:
                                                ParseTimeSinceStartInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            // Cases 42 through 63 call no decoder. The record
                                            // keeps only the ECM, INFOTYPE, name and hex byte
                                            // string set above, and it is still stored in the
                                            // matrix after the switch.
                                            case 42:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 43:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 44:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 45:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 46:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 47:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 48:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 49:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 50:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 51:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 52:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 53:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 54:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 55:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 56:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 57:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 58:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 59:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 60:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 61:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 62:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 63:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            // From 65 through 73 each value has its own helper. 64
                                            // never reaches the switch because it is a multiple of
                                            // 32.
                                            case 65:
                                                ParseScaledTwoByteInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 66:
                                                ParseMixedScaledSevenFieldInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 67:
                                                ParseTwoByteRatioInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 68:
                                                ParseMixedScaledSevenFieldAltInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 69:
                                                ParseFourByteScaledInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 70:
                                                ParseFourByteSevenFieldInfo(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 71:
                                                DecodeDurationInfoSet(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 72:
                                                // Suffix 48 is hex for 72, the case value.
                                                Process_OBDR2_INFOTYPE_MODE9_ITEM48(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 73:
                                                DecodeHalfScaleInfoSet(TempBytes, i, ref aMode9Record);
                                                break;
                                            // Cases 74 through 79 call no decoder, so the stored
                                            // record holds only the header fields and the hex byte
                                            // string.
                                            case 74:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 75:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 76:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 77:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 78:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 79:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            // From 80 through 91 each value has its own helper. As
                                            // above, each one gets the data-only TempBytes, its
                                            // length i, and the record to fill.
                                            case 80:
                                                DecodeUnitScaleInfoSet(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 81:
                                                DecodeShortDurationInfoSet(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 82:
                                                DecodeShortUnitInfoSet(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 83:
                                                DecodeMixedScaleInfoSet(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 84:
                                                FillInfoTypeRecordFirst(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 85:
                                                FillInfoTypeRecordSecond(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 86:
                                                FillInfoTypeRecordThird(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 87:
                                                FillInfoTypeRecordLayoutA(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 88:
                                                FillInfoTypeRecordLayoutB(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 89:
                                                FillInfoTypeRecordLayoutC(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 90:
                                                ParseFullInfoRecord(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 91:
                                                ParseAlternateInfoRecord(TempBytes, i, ref aMode9Record);
                                                break;
                                            // Cases 92 through 95 call no decoder, and the record
                                            // is stored with its header fields and hex bytes only.
                                            case 92:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 93:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 94:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 95:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            // From 97 through 120 each value has its own helper.
                                            // 96 is a multiple of 32 and is never requested, so it
                                            // has no case.
                                            case 97:
                                                ParseFourByteLowScale(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 98:
                                                ParseFourByteMicroScale(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 99:
                                                ParseTwoByteUnscaled(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 100:
                                                ParseTwoByteQuarterScale(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 101:
                                                // Suffix 65 is hex for 101, the case value.
                                                Process_OBDR2_INFOTYPE_MODE9_ITEM65(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 102:
                                                ParseTwoByteHalfScale(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 103:
                                                ParseFourByteLowScaleAlt(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 104:
                                                // Suffix 68 is hex for 104, the case value.
                                                Process_OBDR2_INFOTYPE_MODE9_ITEM68(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 105:
                                                ParseTwoByteUnscaledAlt(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 106:
                                                ParseTwoByteQuarterScaleAlt(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 107:
                                                ParseTwoByteTenfoldScaleAlt(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 108:
                                                ParseTwoByteHalfScaleAlt(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 109:
                                                ParseFourByteUnscaled(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 110:
                                                ParseFourByteUnscaledAlt(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 111:
                                                ParseFourByteUnscaledAlt2(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 112:
                                                ReadFourByteScaled5Single(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 113:
                                                ReadFourByteRaw(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 114:
                                                ReadFourByteHalfSingle(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 115:
                                                ReadFourByteRawAlternate(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 116:
                                                ReadFourByteScaled5Alternate(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 117:
                                                ReadFourByteRawVariant(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 118:
                                                ReadFourByteHalfValue(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 119:
                                                ReadNineFourByteValues(TempBytes, i, ref aMode9Record);
                                                break;
                                            case 120:
                                                ReadTwoTwoByteValues(TempBytes, i, ref aMode9Record);
                                                break;
                                            // From 121 through 254 no case calls a decoder. The
                                            // cases skip 128, 160, 192 and 224 because those
                                            // values are filtered out before any request is sent.
                                            case 121:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 122:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 123:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 124:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 125:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 126:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 127:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 129:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 130:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 131:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 132:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 133:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 134:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 135:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 136:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 137:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 138:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 139:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 140:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 141:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 142:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 143:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 144:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 145:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 146:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 147:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 148:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 149:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 150:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 151:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 152:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 153:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 154:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 155:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 156:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 157:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 158:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 159:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 161:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 162:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 163:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 164:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 165:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 166:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 167:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 168:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 169:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 170:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 171:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 172:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 173:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 174:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 175:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 176:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 177:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 178:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 179:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 180:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 181:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 182:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 183:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 184:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 185:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 186:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 187:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 188:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 189:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 190:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 191:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 193:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 194:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 195:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 196:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 197:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 198:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 199:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 200:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 201:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 202:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 203:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 204:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 205:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 206:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 207:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 208:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 209:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 210:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 211:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 212:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 213:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 214:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 215:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 216:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 217:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 218:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 219:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 220:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 221:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 222:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 223:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 225:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 226:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 227:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 228:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 229:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 230:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 231:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 232:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 233:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 234:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 235:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 236:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 237:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 238:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 239:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 240:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 241:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 242:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 243:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 244:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 245:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 246:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 247:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 248:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 249:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 250:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 251:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 252:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 253:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            case 254:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                            // Given the filter and the explicit cases above, only
                                            // INFOTYPE 255 lands here, and it is handled the same
                                            // way as the non-decoding cases.
                                            default:
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szDesc, true);
                                                break;
                                        }

                                        // Stores the record in the first active slot whose address
                                        // equals the replying ECM. The search covers only the
                                        // first ucNumActiveECMs entries. If no entry matches, the
                                        // decoded record is dropped. The row used is the matching
                                        // slot, not the nECM slot the request was sent to, so a
                                        // reply from a different ECM is filed under that ECM.
                                        for (short n = 0; n < Obd2Session.cSuppPIDs.ucNumActiveECMs; n++)
                                        {
                                            if (Obd2Session.cSuppPIDs.ulActiveOBDIIECMArray[n] == ulECM)
                                            {
                                                // Indexed by slot and INFOTYPE. The same INFOTYPE
                                                // from another ECM goes to another row, and a repeat
                                                // from the same ECM overwrites this cell.
                                                Mode9ParameterMatrix[n, ucINFOTYPE] = aMode9Record;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Handles a reply that was not accepted as a positive
                                        // match. Its first three bytes from index 11 are 0x7F, the
                                        // requested service and a response code, so more than 13
                                        // bytes must have been read before all three can be used.
                                        if (lRes > RECEIVED_MODE_BYTE + 2 && ReadMsgsBuf[RECEIVED_MODE_BYTE] == 0x7f)
                                        {
                                            // Only negative replies to service 9 are traced. A
                                            // negative reply for any other service, or a positive
                                            // reply with the wrong INFOTYPE, is ignored without a
                                            // trace and the window goes on.
                                            if (ReadMsgsBuf[RECEIVED_MODE_BYTE + 1] == ucOBDIIMode9Mode)
                                            {
                                                byte ucNRC;
                                                String szNegInfo;
                                                // The response code sits two bytes after the 0x7F
                                                // byte, at index 13. LookupNRC turns it into text
                                                // for the trace, and the code also prints as two hex
                                                // digits.
                                                ucNRC = ReadMsgsBuf[RECEIVED_MODE_BYTE + 2];
                                                szNegInfo = Obd2Session.cRP1210.LookupNRC(ucNRC);
                                                szMiscMsg = String.Format("NegRsp to Mode {0}$01 INFOTYPES Request - Negative Response Byte:  {1} ({2})", ucOBDIIMode9Mode, ucNRC.ToString("X2"), szNegInfo);
                                                Obd2Session.cRP1210.ProgramTrace(Obd2Session.RoutineInfo(), szMiscMsg, true);
                                            }
                                        }
                                    }
                                }
                            } //; check for something you can receive
                        } //; go back and check for correct received messages, if any 

                    }

                } //; INFOTYPE count and exclusion of Mode 9$INFOTYPE for requests
            } //; ECM Count

            // Reached after every slot and INFOTYPE has been visited without a failed request and
            // without a read result of -142. It is also returned when no ECM answered at all, so 0
            // does not mean that any record was stored.
            return 0;
        } //; RequestAllMode9SupportedINFOTYPEs
    } //; Mode 9
} //; Namespace
