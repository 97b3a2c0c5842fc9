/*
 * Decodes one received OBD-II Mode 9 reply from a raw RP1210 receive buffer into an info-type
 * record, then files it in a shared table indexed by ECM and info type. The single method checks
 * fixed header bytes, unpacks the ECM identifier and registers it with globals.cSuppPIDs. When the
 * response-mode byte equals the requested mode plus 0x40, it builds a record holding the info-type
 * byte, its description and a hex dump of the reply. The payload after the header is copied into a
 * zero-padded buffer and passed, with the record by reference, to a decoder chosen by the
 * info-type byte; reserved values are only traced. The record is then stored in
 * Mode9ParameterMatrix at the row of the ECM's slot in the shared active-ECM array, and true is
 * returned only when that store happens.
 */
using System;

using Serilog;
namespace FenleBex.Core.Brideren
{
    namespace RP1210_OBDII_Mode9NameSpace
    {
        /// <summary>
        /// Formats the RP1210 Mode 9 messages.
        /// </summary>
        public partial class RP1210_OBDII_Mode9
        {
            /// <summary>
            /// Takes the whole receive buffer, header included, and the mode byte that was
            /// requested. Returns true only when the reply is a positive response to ucMode and its
            /// ECM is found among the active ECMs of globals.cSuppPIDs; in that case
            /// Mode9ParameterMatrix has been updated, and every other path returns false. The
            /// buffer needs at least 13 bytes for the header reads, and at least 14 once the
            /// response mode matches. A shorter buffer throws instead of returning false.
            /// </summary>
            public bool Process_RequestAllMode9SupportedINFOTYPEs(byte[] ucTxRxBuffer, byte ucMode)
            {
                // Fixed byte offsets into ucTxRxBuffer. Bytes 0 to 3 are not read by this method.
                // Byte 13, between the info-type offset and the data offset, appears in the hex
                // dump but is left out of the payload given to decoders.
                const int REQUESTMODE_INDEX = 4;
                // Byte 5 decides how much of the unpacked ECM value is kept. Only the value 0x01
                // is treated specially below; every other value keeps the full unpacked value.
                const int NUM_ECMS_INDEX = 5;
                // The ECM identifier is unpacked starting at this offset whatever byte 5 holds, so
                // the width choice is applied afterwards by masking, not by reading fewer bytes.
                const int FIRST_ECM_INDEX = 6;
                // Holds the reply's response-mode byte, which is compared with ucMode plus 0x40 to
                // decide whether decoding happens at all.
                const int RESPONSE_MODE_INDEX = 11;
                // Offset of the info-type byte. That byte selects the decoder in the switch and
                // also the column of Mode9ParameterMatrix where the record lands.
                const int INFOTYPE_INDEX = 12;
                // Decoder payload starts here, so a buffer of length L carries L minus 14 payload
                // bytes. For example, a 20-byte buffer hands bytes 14 to 19, six bytes in all, to
                // the decoder.
                const int DATA_INDEX = 14;
                // Holds the ECM value as unpacked, possibly masked to its low byte. The same value
                // is used for registration, for the log line and for finding the matrix row, so
                // all three always agree.
                uint ulECM;
                // Built fresh for each reply and passed by reference to the chosen decoder.
                // Whatever the decoder leaves in it is exactly what gets stored in the matrix.
                RP1210_OBDII_Mode9.RP1210_OBDII_Mode9INFOTYPERecord oInfotypeRecord;
                string szINFOTYPEName;
                // Reused for two purposes: first as the text written to the log, then as the short
                // hex prefix passed to ProgramTrace for reserved and unknown info types.
                string szMessage;
                byte ucInfoType;


                //Validate 
                if (ucTxRxBuffer[REQUESTMODE_INDEX] != 0x00)
                {	//Not the right Mode 9 message
                    // Byte 4 must be zero. Any other value ends processing here, before the ECM is
                    // registered or anything is logged or stored.
                    return false;
                }



                // Unpacks the ECM identifier with the Utilities helper before byte 5 is looked at,
                // which is why the one-byte case is handled by the mask that follows.
                ulECM = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, FIRST_ECM_INDEX);



                // When byte 5 is exactly 0x01, only the low byte of the unpacked value is kept.
                // Any other value in byte 5, including zero, leaves all four bytes in place.
                if (ucTxRxBuffer[NUM_ECMS_INDEX] == 0x01)
                {
                    // Example: an unpacked value of 0x12345678 becomes 0x00000078. The ECM is then
                    // registered, logged and matched by that single byte alone.
                    ulECM &= 0x000000ff;
                }

                // Registers the ECM with the shared supported-PID state now, before the
                // response-mode check. A reply that passes the byte-4 check but fails the mode
                // check still leaves its ECM registered. The final row lookup searches
                // ulActiveOBDIIECMArray for this same value.
                globals.cSuppPIDs.AddECMToECMArray(ulECM);
                // Read before the response-mode check. For that reason the buffer needs at least
                // 13 bytes even for a reply that will then be rejected and return false.
                ucInfoType = ucTxRxBuffer[INFOTYPE_INDEX];

                //Parse the MODE 9 supported PIDs
                if (ucTxRxBuffer[RESPONSE_MODE_INDEX] == 0x40 + ucMode)
                {
                    // Reached only when the response-mode byte equals ucMode plus 0x40; for
                    // example, a request mode of 0x09 expects 0x49. Creating a new record for each
                    // reply means no field from an earlier reply can carry over into this one.
                    oInfotypeRecord = new RP1210_OBDII_Mode9INFOTYPERecord(0);

                    // The record keeps its own ECM and info type, so an entry pulled back out of
                    // the matrix still says where it came from.
                    oInfotypeRecord.ulECM = ulECM;
                    oInfotypeRecord.ucINFOTYPE = ucInfoType;
                    // Looks up the text name for this info type. The name is both stored in the
                    // record and written into the log line below.
                    szINFOTYPEName = GetMode9INFOTYPEDescription(ucInfoType);
                    oInfotypeRecord.szINFOTYPEName = szINFOTYPEName;
                    // Starts empty because the loop below builds the dump by appending to it.
                    oInfotypeRecord.szMessageBytes = "";

                    // The dump length counts every byte from the response-mode byte to the end of
                    // the buffer. The dump therefore includes the mode byte, the info-type byte
                    // and byte 13 ahead of the payload. For a 20-byte buffer this count is 9,
                    // covering bytes 11 to 19.
                    int iNumDataBytes = ucTxRxBuffer.Length - 11;

                    for (int ii = 0; ii < iNumDataBytes; ii++)
                    {
                        // Each byte is appended as a space followed by two upper-case hex digits,
                        // so bytes 0x49 and 0x0A give " 49 0A". The finished string therefore
                        // always begins with a space unless it is empty.
                        oInfotypeRecord.szMessageBytes += string.Format(" {0}", ucTxRxBuffer[ii + 11].ToString("X2"));
                    }

                    // Removes the three header bytes at offsets 11, 12 and 13 from the count,
                    // leaving the payload length measured from DATA_INDEX; the 20-byte example
                    // drops from 9 to 6. A 14-byte buffer gives zero, and decoders get an empty
                    // payload. A buffer shorter than 14 bytes makes the count negative, and the
                    // BlockCopy below then throws ArgumentOutOfRangeException.
                    iNumDataBytes -= 3;

                    // The copy buffer is the payload length plus 100 extra bytes, which stay zero.
                    // A decoder that reads fixed offsets past iNumDataBytes therefore sees zeros
                    // instead of an index exception, as long as it stays within that margin. With
                    // a six-byte payload the array is 106 bytes long.
                    byte[] data = new byte[iNumDataBytes + 100];
                    // Copies exactly the payload to the start of data. Decoders therefore see
                    // buffer offset 14 at data[0], and offset 14 plus n at data[n].
                    Buffer.BlockCopy(ucTxRxBuffer, DATA_INDEX, data, 0, iNumDataBytes);

                    // The ECM is formatted with the shared globals.szOBDIIECMFormat, so this line
                    // shows the ECM in the same format as other code that uses that setting. The
                    // info type is shown as two hex digits, followed by its looked-up name.
                    szMessage = string.Format("ECM 0x{0} INFOTYPE 0x{1}: {2}", ulECM.ToString(globals.szOBDIIECMFormat), ucInfoType.ToString("X2"), szINFOTYPEName);
                    // Logged for every reply that gets this far, whether its info type is then
                    // decoded, traced as reserved or ignored.
                    Log.Logger.Information("Incoming: " + szMessage);

                    // From here on szMessage holds only the hex prefix; for example, info type 42
                    // gives "(0x2A) ". It becomes the detail text of every ProgramTrace call in
                    // the switch.
                    szMessage = string.Format("(0x{0}) ", ucInfoType.ToString("X2"));


                    // Dispatches on the info-type byte. Each value from 0 to 254 has its own case.
                    // Values with a decoder pass the padded data, the payload length and the
                    // record by reference. Reserved values only call ProgramTrace with a fixed
                    // label and the prefix, and a small group does nothing. Only 255 reaches
                    // default. No case returns, so every path continues to the matrix store below.
                    switch (ucInfoType)
                    {
                        // Decoders cover 2, 4, 6, 8, 10, 11, 13 and every value from 15 to 41
                        // except 32. Each receives the same three arguments and writes its results
                        // into the record; iNumDataBytes tells it where the real payload ends
                        // inside the padded array. Values 0, 1, 3, 5, 7, 9, 12 and 14 sit in the
                        // empty case group near the end, so giving one of them a decoder means
                        // moving its label out of that group, because C# rejects duplicate case
                        // labels.
                        case 2:
                            ReadAsciiInfoType(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 4:
                            ReadPrintableRows(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 6:
                            ReadByteQuadsAsDecimal(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 8:
                            // The ITEM suffix in the Process_OBDR2_INFOTYPE_MODE9 method names is
                            // the info type written in hex: 0x08 here, then 0x1A for 26, 0x48 for
                            // 72, 0x65 for 101 and 0x68 for 104.
                            Process_OBDR2_INFOTYPE_MODE9_ITEM08(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 10:
                            ReadAsciiPayload(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 11:
                            ParseTwoByteInfo(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 13:
                            ParseVin(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 15:
                            ParseAsciiText17(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 16:
                            ParseStatusByte(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 17:
                            ParseAsciiText11(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 18:
                            ParseTwoByteValue(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 19:
                            ParseAsciiText12(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 20:
                            ParseDistanceKm(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 21:
                            ParseModeByte(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 22:
                            ParseFourByteCounters(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 23:
                            ParseScaledCounters(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 24:
                            ParseDistanceAndPower(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 25:
                            ParseDurations(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 26:
                            // 26 is 0x1A, matching the ITEM1A suffix of the method called here.
                            Process_OBDR2_INFOTYPE_MODE9_ITEM1A(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 27:
                            ParseFuelVolumes(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 28:
                            ParsePowerValues(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 29:
                            ParseExtendedDurations(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 30:
                            ParseShortDurations(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 31:
                            DecodeEightDurations(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 33:
                            DecodeTenDurations(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 34:
                            DecodeSixDurations(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 35:
                            DecodeTwelveCounters(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 36:
                            DecodeFourDurationsA(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 37:
                            DecodeFourDurationsB(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 38:
                            DecodeFourDurationsC(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 39:
                            ParseElapsedTimeInfo(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 40:
                            ParseOperatingTimeInfo(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 41:
                            ParseTimeSinceStartInfo(data, iNumDataBytes, ref oInfotypeRecord);

                            break;
                        case 42:
                            // Values 42 to 63 are treated as reserved. No decoder runs; a trace
                            // line with a fixed label and the hex prefix is written instead. The
                            // record still reaches the store below with only its ECM, info type,
                            // name and hex dump filled in, so it overwrites any earlier matrix
                            // entry for the same slot.
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID1", szMessage, true);
                            break;
                        case 43:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID2", szMessage, true);
                            break;
                        case 44:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID3", szMessage, true);
                            break;
                        case 45:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID4", szMessage, true);
                            break;
                        case 46:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID5", szMessage, true);
                            break;
                        case 47:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID6", szMessage, true);
                            break;
                        case 48:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID7", szMessage, true);
                            break;
                        case 49:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID8", szMessage, true);
                            break;
                        case 50:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID9", szMessage, true);
                            break;
                        case 51:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID10", szMessage, true);
                            break;
                        case 52:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID11", szMessage, true);
                            break;
                        case 53:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID12", szMessage, true);
                            break;
                        case 54:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID13", szMessage, true);
                            break;
                        case 55:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID14", szMessage, true);
                            break;
                        case 56:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID15", szMessage, true);
                            break;
                        case 57:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID16", szMessage, true);
                            break;
                        case 58:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID17", szMessage, true);
                            break;
                        case 59:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID18", szMessage, true);
                            break;
                        case 60:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID19", szMessage, true);
                            break;
                        case 61:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID20", szMessage, true);
                            break;
                        case 62:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID21", szMessage, true);
                            break;
                        case 63:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID22", szMessage, true);
                            break;
                        // Decoders resume at 65 and run through 73. Value 64 has no decoder and
                        // sits in the empty group at the end of the switch.
                        case 65:
                            ParseScaledTwoByteInfo(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 66:
                            ParseMixedScaledSevenFieldInfo(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 67:
                            ParseTwoByteRatioInfo(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 68:
                            ParseMixedScaledSevenFieldAltInfo(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 69:
                            ParseFourByteScaledInfo(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 70:
                            ParseFourByteSevenFieldInfo(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 71:
                            DecodeDurationInfoSet(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        // 72 is 0x48, matching the ITEM48 suffix of the method called here.
                        case 72:
                            Process_OBDR2_INFOTYPE_MODE9_ITEM48(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 73:
                            DecodeHalfScaleInfoSet(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        // Values 74 to 79 form the next reserved block and are traced in the same
                        // way as 42 to 63, each with its own label.
                        case 74:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID23", szMessage, true);
                            break;
                        case 75:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID24", szMessage, true);
                            break;
                        case 76:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID25", szMessage, true);
                            break;
                        case 77:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID26", szMessage, true);
                            break;
                        case 78:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID27", szMessage, true);
                            break;
                        case 79:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID28", szMessage, true);
                            break;
                        // Values 80 to 91 each have a decoder again, all receiving the same data,
                        // length and record arguments.
                        case 80:
                            DecodeUnitScaleInfoSet(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 81:
                            DecodeShortDurationInfoSet(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 82:
                            DecodeShortUnitInfoSet(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 83:
                            DecodeMixedScaleInfoSet(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 84:
                            FillInfoTypeRecordFirst(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 85:
                            FillInfoTypeRecordSecond(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 86:
                            FillInfoTypeRecordThird(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 87:
                            FillInfoTypeRecordLayoutA(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 88:
                            FillInfoTypeRecordLayoutB(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 89:
                            FillInfoTypeRecordLayoutC(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 90:
                            ParseFullInfoRecord(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 91:
                            ParseAlternateInfoRecord(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        // Values 92 to 95 are reserved and traced. Value 96 has no case of its own
                        // here and falls into the empty group at the end.
                        case 92:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID29", szMessage, true);
                            break;
                        case 93:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID30", szMessage, true);
                            break;
                        case 94:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID31", szMessage, true);
                            break;
                        case 95:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID32", szMessage, true);
                            break;
                        // Every value from 97 to 120 has a decoder. This is the last run of
                        // decoded info types; everything above 120 is either reserved, empty or
                        // handled by default.
                        case 97:
                            ParseFourByteLowScale(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 98:
                            ParseFourByteMicroScale(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 99:
                            ParseTwoByteUnscaled(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 100:
                            ParseTwoByteQuarterScale(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        // 101 is 0x65, matching the ITEM65 suffix of the method called here.
                        case 101:
                            Process_OBDR2_INFOTYPE_MODE9_ITEM65(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 102:
                            ParseTwoByteHalfScale(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 103:
                            ParseFourByteLowScaleAlt(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        // 104 is 0x68, matching the ITEM68 suffix of the method called here.
                        case 104:
                            Process_OBDR2_INFOTYPE_MODE9_ITEM68(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 105:
                            ParseTwoByteUnscaledAlt(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 106:
                            ParseTwoByteQuarterScaleAlt(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 107:
                            ParseTwoByteTenfoldScaleAlt(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 108:
                            ParseTwoByteHalfScaleAlt(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 109:
                            ParseFourByteUnscaled(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 110:
                            ParseFourByteUnscaledAlt(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 111:
                            ParseFourByteUnscaledAlt2(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 112:
                            ReadFourByteScaled5Single(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 113:
                            ReadFourByteRaw(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 114:
                            ReadFourByteHalfSingle(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 115:
                            ReadFourByteRawAlternate(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 116:
                            ReadFourByteScaled5Alternate(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 117:
                            ReadFourByteRawVariant(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 118:
                            ReadFourByteHalfValue(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 119:
                            ReadNineFourByteValues(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        case 120:
                            ReadTwoTwoByteValues(data, iNumDataBytes, ref oInfotypeRecord);
                            break;
                        // From 121 to 254, every value is traced as reserved except 128, 160, 192
                        // and 224, which sit in the empty group. A decoder added for any of these
                        // values replaces its trace case; the label in the trace string does not
                        // affect dispatch.
                        case 121:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID33", szMessage, true);
                            break;
                        case 122:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID34", szMessage, true);
                            break;
                        case 123:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID35", szMessage, true);
                            break;
                        case 124:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID36", szMessage, true);
                            break;
                        case 125:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID37", szMessage, true);
                            break;
                        case 126:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID38", szMessage, true);
                            break;
                        case 127:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID39", szMessage, true);
                            break;
                        case 129:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID40", szMessage, true);
                            break;
                        case 130:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID41", szMessage, true);
                            break;
                        case 131:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID42", szMessage, true);
                            break;
                        case 132:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID43", szMessage, true);
                            break;
                        case 133:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID44", szMessage, true);
                            break;
                        case 134:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID45", szMessage, true);
                            break;
                        case 135:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID46", szMessage, true);
                            break;
                        case 136:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID46", szMessage, true);
                            break;
                        case 137:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID47", szMessage, true);
                            break;
                        case 138:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID48", szMessage, true);
                            break;
                        case 139:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID49", szMessage, true);
                            break;
                        case 140:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID50", szMessage, true);
                            break;
                        case 141:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID51", szMessage, true);
                            break;
                        case 142:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID52", szMessage, true);
                            break;
                        case 143:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID53", szMessage, true);
                            break;
                        case 144:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID54", szMessage, true);
                            break;
                        case 145:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID55", szMessage, true);
                            break;
                        case 146:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID56", szMessage, true);
                            break;
                        case 147:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID57", szMessage, true);
                            break;
                        case 148:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID58", szMessage, true);
                            break;
                        case 149:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID59", szMessage, true);
                            break;
                        case 150:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID60", szMessage, true);
                            break;
                        case 151:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID61", szMessage, true);
                            break;
                        case 152:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID62", szMessage, true);
                            break;
                        case 153:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID63", szMessage, true);
                            break;
                        case 154:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID64", szMessage, true);
                            break;
                        case 155:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID65", szMessage, true);
                            break;
                        case 156:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID66", szMessage, true);
                            break;
                        case 157:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID67", szMessage, true);
                            break;
                        case 158:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID68", szMessage, true);
                            break;
                        case 159:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID69", szMessage, true);
                            break;
                        // Value 160 is skipped in this reserved run because it belongs to the
                        // empty group at the end of the switch.
                        case 161:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID70", szMessage, true);
                            break;
                        case 162:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID71", szMessage, true);
                            break;
                        case 163:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID72", szMessage, true);
                            break;
                        case 164:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID73", szMessage, true);
                            break;
                        case 165:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID74", szMessage, true);
                            break;
                        case 166:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID75", szMessage, true);
                            break;
                        case 167:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID76", szMessage, true);
                            break;
                        case 168:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID77", szMessage, true);
                            break;
                        case 169:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID78", szMessage, true);
                            break;
                        case 170:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID79", szMessage, true);
                            break;
                        case 171:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID80", szMessage, true);
                            break;
                        case 172:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID81", szMessage, true);
                            break;
                        case 173:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID82", szMessage, true);
                            break;
                        case 174:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID83", szMessage, true);
                            break;
                        case 175:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID84", szMessage, true);
                            break;
                        case 176:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID85", szMessage, true);
                            break;
                        case 177:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID86", szMessage, true);
                            break;
                        case 178:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID87", szMessage, true);
                            break;
                        case 179:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID88", szMessage, true);
                            break;
                        case 180:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID89", szMessage, true);
                            break;
                        case 181:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID90", szMessage, true);
                            break;
                        case 182:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID91", szMessage, true);
                            break;
                        case 183:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID92", szMessage, true);
                            break;
                        case 184:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID93", szMessage, true);
                            break;
                        case 185:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID94", szMessage, true);
                            break;
                        case 186:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID95", szMessage, true);
                            break;
                        case 187:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID96", szMessage, true);
                            break;
                        case 188:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID97", szMessage, true);
                            break;
                        case 189:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID98", szMessage, true);
                            break;
                        case 190:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID99", szMessage, true);
                            break;
                        case 191:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID100", szMessage, true);
                            break;
                        // Value 192 is skipped here for the same reason, and 224 is skipped later
                        // on.
                        case 193:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID101", szMessage, true);
                            break;
                        case 194:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID102", szMessage, true);
                            break;
                        case 195:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID103", szMessage, true);
                            break;
                        case 196:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID104", szMessage, true);
                            break;
                        case 197:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID105", szMessage, true);
                            break;
                        case 198:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID106", szMessage, true);
                            break;
                        case 199:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID107", szMessage, true);
                            break;
                        case 200:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID108", szMessage, true);
                            break;
                        case 201:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID109", szMessage, true);
                            break;
                        case 202:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID110", szMessage, true);
                            break;
                        case 203:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID111", szMessage, true);
                            break;
                        case 204:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID112", szMessage, true);
                            break;
                        case 205:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID113", szMessage, true);
                            break;
                        case 206:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID114", szMessage, true);
                            break;
                        case 207:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID115", szMessage, true);
                            break;
                        case 208:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID116", szMessage, true);
                            break;
                        case 209:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID117", szMessage, true);
                            break;
                        case 210:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID118", szMessage, true);
                            break;
                        case 211:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID119", szMessage, true);
                            break;
                        case 212:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID120", szMessage, true);
                            break;
                        case 213:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID121", szMessage, true);
                            break;
                        case 214:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID122", szMessage, true);
                            break;
                        case 215:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID123", szMessage, true);
                            break;
                        case 216:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID124", szMessage, true);
                            break;
                        case 217:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID125", szMessage, true);
                            break;
                        case 218:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID126", szMessage, true);
                            break;
                        case 219:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID127", szMessage, true);
                            break;
                        case 220:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID128", szMessage, true);
                            break;
                        case 221:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID129", szMessage, true);
                            break;
                        case 222:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID130", szMessage, true);
                            break;
                        case 223:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID131", szMessage, true);
                            break;
                        case 225:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID132", szMessage, true);
                            break;
                        case 226:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID133", szMessage, true);
                            break;
                        case 227:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID134", szMessage, true);
                            break;
                        case 228:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID135", szMessage, true);
                            break;
                        case 229:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID136", szMessage, true);
                            break;
                        case 230:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID137", szMessage, true);
                            break;
                        case 231:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID138", szMessage, true);
                            break;
                        case 232:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID139", szMessage, true);
                            break;
                        case 233:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID140", szMessage, true);
                            break;
                        case 234:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID141", szMessage, true);
                            break;
                        case 235:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID142", szMessage, true);
                            break;
                        case 236:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID143", szMessage, true);
                            break;
                        case 237:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID144", szMessage, true);
                            break;
                        case 238:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID145", szMessage, true);
                            break;
                        case 239:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID146", szMessage, true);
                            break;
                        case 240:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID147", szMessage, true);
                            break;
                        case 241:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID148", szMessage, true);
                            break;
                        case 242:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID149", szMessage, true);
                            break;
                        case 243:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID150", szMessage, true);
                            break;
                        case 244:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID151", szMessage, true);
                            break;
                        case 245:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID152", szMessage, true);
                            break;
                        case 246:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID153", szMessage, true);
                            break;
                        case 247:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID154", szMessage, true);
                            break;
                        case 248:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID155", szMessage, true);
                            break;
                        case 249:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID156", szMessage, true);
                            break;
                        case 250:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID157", szMessage, true);
                            break;
                        case 251:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID158", szMessage, true);
                            break;
                        case 252:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID159", szMessage, true);
                            break;
                        case 253:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID160", szMessage, true);
                            break;
                        case 254:
                            globals.cRP1210.ProgramTrace("GM PID Not Assigned GM_RESERVED_PID161", szMessage, true);
                            break;
                        // These values run no decoder and write no trace. The record is still
                        // stored below with its name and hex dump, so Mode9ParameterMatrix gains
                        // an entry for them just as for decoded info types.
                        case 0:
                        case 1:
                        case 3:
                        case 5:
                        case 7:
                        case 9:
                        case 12:
                        case 14:
                        case 32:
                        case 64:
                        case 96:
                        case 128:
                        case 160:
                        case 192:
                        case 224:
                            // Don't print message for PIDs that don't carry any data
                            break;
                        default:
                            // Only info type 255 can reach this case, because every value from 0
                            // to 254 has its own case above. It is traced with the prefix and then
                            // stored like any other record.
                            globals.cRP1210.ProgramTrace("Unknow mode 1 PID", szMessage, true);
                            break;
                    }
                    // Searches the first ucNumActiveECMs entries of the shared active-ECM array
                    // for ulECM; the index found becomes the matrix row. If no entry matches, the
                    // decoded record is dropped and control falls to the final return false, even
                    // though the response mode was valid. With zero active ECMs the loop body
                    // never runs and the method returns false.
                    for (short ii = 0; ii < globals.cSuppPIDs.ucNumActiveECMs; ii++)
                    {
                        // Compares against the value after any one-byte masking. This is the same
                        // value passed to AddECMToECMArray earlier, so a masked ECM is looked up
                        // by its masked form.
                        if (globals.cSuppPIDs.ulActiveOBDIIECMArray[ii] == ulECM)
                        {
                            // Places the record at row ii and column ucInfoType. A later reply for
                            // the same ECM and info type overwrites this entry. Because info types
                            // run up to 255, the matrix needs a column for each byte value, or
                            // this assignment throws for the higher ones.
                            Mode9ParameterMatrix[ii, ucInfoType] = oInfotypeRecord;
                            // Returns at the first matching slot, so only one row is ever updated
                            // per reply, even if the same ECM value appeared in the array more
                            // than once.
                            return true;
                        }
                    }
                }
                //Not a mode 9 message
                return false;
            }//End Function
        }//End class
    }//End Namsespace RP1210_OBDII_Mode9NameSpace
}
