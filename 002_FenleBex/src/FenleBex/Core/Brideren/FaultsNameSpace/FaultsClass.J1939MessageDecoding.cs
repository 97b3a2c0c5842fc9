/*
 * Turns one received J1939 message into decoded diagnostic records by switching on its parameter
 * group number and applying that message's byte layout. Each handled case builds a record and
 * stamps it with the CAN channel, source address and source description. It then fills fields by
 * slicing bytes and bit fields out of sMsg.ucData, runs the SPN, FMI and source lookups, and hands
 * the record to the matching Add…ToList method. Messages that carry several entries walk the
 * payload with a running offset and add one record per entry. Decoding errors in every case except
 * Proprietary A are caught and logged, so one malformed frame does not end processing for the
 * caller.
 */
using FenleBex.Core.Brideren.DatabaseNameSpace;
using FenleBex.Core.Brideren.FaultsNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;
using Serilog;
using System;
using System.Text;
namespace FenleBex.Core.Brideren.FaultsNameSpace
{
    public partial class FaultsClass
    {
        /// <summary>
        /// Called once per received message. Only sMsg's PGN, source address, CAN channel,
        /// nDataLength and ucData buffer are consulted. PGNs without a case label fall through the
        /// switch untouched. The single return statement yields true, so the result does not tell
        /// the caller whether anything was decoded; that shows only in the lists filled by the
        /// Add…ToList calls. The looping cases bound their reads with nDataLength. The fixed-layout
        /// cases read bytes 0 to 7 directly, so they expect ucData to hold at least eight bytes.
        /// </summary>
        public bool ProcessJ1939Message(RP1210Class.sJ1939Message sMsg)
        {
            // Shared out target for every Utilities.UnPack… call in the switch; each call
            // overwrites whatever the previous call stored.
            bool bOverflow = false;

            // The PGN is copied once for the switch; the cases still pass sMsg.ulPGN to
            // GetDTCType, which is the same value.
            uint ulPGN = sMsg.ulPGN;


            // Each case label is a PGN in decimal with its hexadecimal form in the trailing
            // comment, for example 65229 is 0xFECD. Labels stacked with no code between them share
            // one decoder, as the DM1-style group below does. Adding a new message type means
            // adding a label here and, if it has its own layout, a block with its own try/catch
            // and break.
            switch (ulPGN)
            {
                case 61184:  // {EF00}     Proprietary A
                    {
                        // Proprietary A frames are passed to LogCmmnsDtcs only when byte 0 is 129,
                        // byte 1 is 0 and byte 7 is 0; any other Proprietary A content is ignored.
                        // No try block surrounds this test or the call, so any exception raised
                        // here propagates to the caller, unlike in the other cases.
                        if (sMsg.ucData[0] == 129 && sMsg.ucData[1] == 0 && sMsg.ucData[7] == 0)
                        {
                            LogCmmnsDtcs(sMsg);
                        }
                        break;
                    }
                // These PGNs share one layout. Byte 0 carries four lamp states and byte 1 four
                // flash states, and every following four bytes hold one DTC. GetDTCType maps the
                // specific PGN to the record's type, so the same code yields differently typed
                // records for, say, 65226 and 65227.
                case 40704:  // {9F00}
                case 64721:  // {FCD1}
                case 64722:  // {FCD2}
                case 64852:  // {FD54}
                case 64853:  // {FD55}
                case 64854:  // {FD56}
                case 64855:  // {FD57}
                case 64856:  // {FD58}
                case 64857:  // {FD59}
                case 64858:  // {FD5A}
                case 64859:  // {FD5B}
                case 64860:  // {FD5C}
                case 64861:  // {FD5D}
                case 64862:  // {FD5E}
                case 64863:  // {FD5F}
                case 64896:  // {FD80}
                case 64898:  // {FD82}
                case 64949:  // {FDB5}
                case 65226:  // {FECA}
                case 65227:  // {FECB}
                case 65231:  // {FECF}
                case 65236:  // {FED4}
                    {
                        // Running byte offset into ucData. It first covers the two lamp bytes and
                        // then steps through the DTC slots four bytes at a time.
                        int iDTCIndex = 0;

                        try
                        {

                            // A single record is created per message. Header and lamp fields are
                            // written once. Each loop pass overwrites only the SPN, FMI, CM, OC
                            // and description fields before the add, so every DTC from one message
                            // carries the same lamp values and source.
                            ActiveFault DM = new ActiveFault(0);

                            DM.ucCANChannel = sMsg.ucCANChannel;
                            DM.bInUse = true;
                            // GetDTCType classifies the PGN. szType is taken from the PGN through
                            // GetGenericDTCTypeDGDStyle, while the long description is looked up
                            // from eType, so the two strings come from different lookups.
                            DM.eType = GetDTCType(sMsg.ulPGN);
                            DM.szType = GetGenericDTCTypeDGDStyle(sMsg.ulPGN);
                            DM.szTypeLongDescription = GetDTCDescription(DM.eType);
                            DM.ucSRC = sMsg.ucSRC;
                            DM.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);
                            // Byte 0 is split into four 2-bit fields, highest bits first: bits 7-6
                            // go to szMIL, 5-4 to szRSL, 3-2 to szAWL and 1-0 to szPL, each
                            // translated by LampStatus. For 0x44 (0100 0100) the values passed are
                            // 1, 0, 1 and 0. Convert.ToByte is safe on these results because a
                            // masked and shifted 2-bit value is at most 3.
                            DM.szMIL = LampStatus(Convert.ToByte((sMsg.ucData[iDTCIndex] & 0xC0) >> 6));
                            DM.szRSL = LampStatus(Convert.ToByte((sMsg.ucData[iDTCIndex] & 0x30) >> 4));
                            DM.szAWL = LampStatus(Convert.ToByte((sMsg.ucData[iDTCIndex] & 0x0C) >> 2));
                            DM.szPL = LampStatus(Convert.ToByte(sMsg.ucData[iDTCIndex] & 0x03));
                            iDTCIndex++;
                            // Byte 1 uses the same 2-bit packing for the four flash fields; 0xFF
                            // would pass 3 to LampStatus for each of them, and 0x00 would pass 0
                            // for each.
                            DM.szFMIL = LampStatus(Convert.ToByte((sMsg.ucData[iDTCIndex] & 0xC0) >> 6));
                            DM.szFRSL = LampStatus(Convert.ToByte((sMsg.ucData[iDTCIndex] & 0x30) >> 4));
                            DM.szFAWL = LampStatus(Convert.ToByte((sMsg.ucData[iDTCIndex] & 0x0C) >> 2));
                            DM.szFPL = LampStatus(Convert.ToByte(sMsg.ucData[iDTCIndex] & 0x03));
                            // After this increment the offset is 2, the start of the first DTC.
                            // The loop runs while offset < nDataLength - 3, that is while bytes
                            // offset to offset+3 all lie within the reported length. With
                            // nDataLength 14 it decodes slots at 2, 6 and 10 and stops at 14. With
                            // nDataLength 8 it decodes only the slot at 2. With nDataLength 5 or
                            // less no DTC is decoded and nothing is added.
                            iDTCIndex++;
                            // subsequent bytes are dtcs in fours
                            while (iDTCIndex < sMsg.nDataLength - 3)
                            {
                                // Per-slot scratch values named after their byte and bit
                                // positions. The first byte is the SPN low byte and the second the
                                // middle byte. Bits 7-5 of the third byte are the top three SPN
                                // bits and bits 4-0 of the third byte are the FMI. Bit 7 of the
                                // fourth byte is the conversion method and bits 6-0 of the fourth
                                // byte are the occurrence count.
                                byte ucByte1 = 0; // spn lsb
                                byte ucByte2 = 0; //           middle byte
                                byte ucByte3B765 = 0; // spn msb, or combined with ucByte3 just below for spn
                                byte ucByte3B40 = 0; // fmi                              
                                byte ucByte4B87 = 0;
                                byte ucByte4B60 = 0;

                                // spn
                                ucByte1 = Convert.ToByte(sMsg.ucData[iDTCIndex]);
                                ucByte2 = Convert.ToByte(sMsg.ucData[iDTCIndex + 1]);
                                ucByte3B765 = Convert.ToByte((sMsg.ucData[iDTCIndex + 2] & 0xE0) >> 5);
                                ucByte3B40 = Convert.ToByte(sMsg.ucData[iDTCIndex + 2] & 0x1F);
                                ucByte4B87 = Convert.ToByte((sMsg.ucData[iDTCIndex + 3] & 0x80) >> 7);
                                ucByte4B60 = Convert.ToByte(sMsg.ucData[iDTCIndex + 3] & 0x7F);
                                // The SPN is 19 bits: the third byte's three high bits go to bits
                                // 18-16, the second byte to bits 15-8 and the first byte to bits
                                // 7-0. For slot bytes 0x64 0x00 0x21 0x05, the high part is 0x21
                                // >> 5 = 1 and the FMI is 0x21 & 0x1F = 1. That gives SPN = 65536
                                // + 0 + 100 = 65636, CM = 0 and OC = 5.
                                DM.ulSPN = Convert.ToUInt32((ucByte3B765 << 16) | (ucByte2 << 8) | ucByte1);
                                DM.ucFMI = ucByte3B40;
                                DM.ucCM = ucByte4B87;
                                DM.ucOC = ucByte4B60;
                                // Four description lookups run for every slot, including slots the
                                // filter below then discards, so the lookup cost grows with the
                                // number of slots in the message.
                                DM.szSAESPNDescription = LookupSAESPNDescription(DM.ulSPN);
                                DM.szOEMSPNDescription = LookupOEMSPNDescription(DM.ulSPN);
                                DM.szSAEFMIDescription = LookupSAEFMIDescription(DM.ucFMI);
                                DM.szOEMFMIDescription = LookupOEMFMIDescription(DM.ucFMI);

                                // SPN 0 and SPN 524287 (all 19 SPN bits set) are not added. An
                                // all-zero slot or an all-0xFF slot therefore produces no record,
                                // although its lookups have already run. Slots after a filtered
                                // one are still decoded.
                                if (DM.ulSPN != 0 && DM.ulSPN != 524287)
                                {
                                    // AddGenericDMToList receives the shared DM variable; the next
                                    // pass assigns new SPN, FMI, CM, OC and description values to
                                    // that same variable before its own add.
                                    AddGenericDMToList(DM);
                                }

                                iDTCIndex += 4;
                            }



                        }
                        catch (Exception e)
                        {
                            // Records added before the exception stay in their list; only the slot
                            // that failed and those after it are lost. The log line carries the
                            // message text and stack trace.
                            Log.Logger.Error("Exception in GenericDTC decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }

                // After a one-byte count, each fault entry is six bytes: five bytes of code text
                // followed by one status byte.
                case 64906: // {FD8A}       DM35/2012 Fault Codes/Text String
                    {
                        try
                        {

                            // One J2012Fault variable is filled for the whole message. For each
                            // fault, szCode, its description, szActive and OccurrenceCounter are
                            // overwritten before the add, while channel and source fields stay as
                            // set here.
                            J2012Fault Fault = new J2012Fault(0);
                            Fault.ucCANChannel = sMsg.ucCANChannel;
                            Fault.bInUse = true;

                            Fault.ucSRC = sMsg.ucSRC;
                            Fault.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            // Byte 0 is the number of fault entries the sender announces; entries
                            // start at offset 1. A count of 0 adds nothing.
                            byte ucFaultCount = sMsg.ucData[0];
                            int iFaultIndex = 1;

                            for (int i = 0; i < ucFaultCount; i++)
                            {

                                // Stops when the five code bytes of the next entry would run past
                                // nDataLength, and logs both the announced count and the length.
                                // Entries already added stay. With a count of 3 and nDataLength
                                // 13, the entries at offsets 1 and 7 pass (6 and 12 are at most
                                // 13), and the third at offset 13 fails because 18 > 13.
                                if (iFaultIndex + 5 > sMsg.nDataLength)
                                {
                                    Log.Logger.Error(string.Format("DM35/2012 fault decoding error: more fault codes ({0}) than data available! dl == {1}", ucFaultCount, sMsg.nDataLength));
                                    break;
                                }

                                // The five code bytes are decoded as UTF-8 text, and the resulting
                                // string is used as is, with no trimming, both for display and as
                                // the lookup key below.
                                Fault.szCode = Encoding.UTF8.GetString(sMsg.ucData, iFaultIndex, 5);

                                ushort unsDescription = new ushort();
                                string szDescription = "";



                                // J2012DTCLookup writes the code's description straight into
                                // Fault.szCodeDescription; its other two outputs go to locals that
                                // live only for this pass.
                                J2012DTCLists.J2012DTCLookup(Fault.szCode, out Fault.szCodeDescription, out unsDescription, out szDescription);
                                // Bit 7 of the status byte selects ACTIVE or PREVIOUSLY ACTIVE,
                                // and bits 6-0 are the occurrence counter. A status byte of 0x83
                                // gives ACTIVE with a counter of 3; 0x05 gives PREVIOUSLY ACTIVE
                                // with 5.
                                Fault.szActive = ((sMsg.ucData[iFaultIndex + 5] & 0x80) == 0x80) ? "ACTIVE" : "PREVIOUSLY ACTIVE";
                                Fault.OccurrenceCounter = (byte)(sMsg.ucData[iFaultIndex + 5] & 0x7F);

                                AddJ2012FaultToList(Fault);
                                // Advances past the five code bytes and the status byte to the
                                // start of the next entry.
                                iFaultIndex += 6;
                            }

                        }
                        catch (Exception e)
                        {
                            // Any exception ends this message's decoding; faults already added
                            // remain.
                            Log.Logger.Error("Exception in DM35/2012 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;

                    }
                // DM4 carries one or more freeze frames, each introduced by a length byte that
                // counts the bytes after it. Those are twelve fixed bytes (SPN/FMI, CM/OC, torque
                // mode, boost, two-byte engine speed, load, coolant temperature, two-byte wheel
                // speed) followed by any manufacturer bytes.
                case 65229: // {FECD}       DM4 - Freeze Frame Conditions
                    {

                        // Offset of the current freeze frame's length byte. It moves by that
                        // length plus one after each frame, and by 13 after a zero-length frame.
                        int dl = 0;


                        try
                        {

                            while (dl < sMsg.nDataLength)
                            {
                                byte ucByte1 = 0; // spn lsb
                                byte ucByte2 = 0; //     middle byte
                                byte ucByte3B765 = 0; // spn msb, or combined with ucByte3 just below for spn
                                byte ucByte3B40 = 0; // fmi
                                byte ucByte4B7 = 0; // conversion method
                                byte ucByte4B60 = 0; // occurrence count
                                byte ucLen = 0;

                                // Unlike the DM1-style group, a fresh FreezeFrame is created for
                                // every frame, so fields such as the manufacturer bytes do not
                                // carry over from one frame to the next.
                                FreezeFrame DM4 = new FreezeFrame(0);
                                DM4.ucCANChannel = sMsg.ucCANChannel;
                                DM4.bInUse = true;
                                DM4.eType = GetDTCType(sMsg.ulPGN);
                                DM4.szType = GetDTCDescription(DM4.eType);
                                DM4.ucSRC = sMsg.ucSRC;
                                DM4.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                                // Offsets are fixed relative to the length byte. Engine speed
                                // takes +7 and +8 and wheel speed +11 and +12, which is why load
                                // sits at +9 and manufacturer data starts at +13.
                                int iLenIndex = dl;
                                int iSPN1 = dl + 1;
                                int iSPN2 = dl + 2;
                                int iSPN3FMI = dl + 3;
                                int iFMI = dl + 4;
                                int iEngineTorqueMode = dl + 5;
                                int iBoostPress = dl + 6;
                                int iEngineSpeed = dl + 7;
                                int iPercentLoad = dl + 9;
                                int iEngineCoolantTemperature = dl + 10;
                                int iWheelBasedVehicleSpeed = dl + 11;
                                int iMfrInfoStart = dl + 13;

                                ucLen = sMsg.ucData[iLenIndex];
                                // A zero length byte is stepped over by 13 bytes, the length byte
                                // plus the twelve fixed bytes, and no record is added for it.
                                if (ucLen == 0)
                                {
                                    dl += 13;
                                    continue;
                                }

                                // SPN, FMI, conversion method and occurrence count are packed
                                // exactly as in the DM1-style slots, but start one byte later
                                // because of the leading length byte.
                                ucByte1 = Convert.ToByte(sMsg.ucData[iSPN1]);
                                ucByte2 = Convert.ToByte(sMsg.ucData[iSPN2]);
                                ucByte3B765 = Convert.ToByte((sMsg.ucData[iSPN3FMI] & 0xE0) >> 5);
                                ucByte3B40 = Convert.ToByte(sMsg.ucData[iSPN3FMI] & 0x1F);
                                ucByte4B7 = Convert.ToByte((sMsg.ucData[iFMI] & 0x80) >> 7);
                                ucByte4B60 = Convert.ToByte(sMsg.ucData[iFMI] & 0x7F);
                                DM4.ulSPN = Convert.ToUInt32((ucByte3B765 << 16) | (ucByte2 << 8) | ucByte1);
                                DM4.ucFMI = ucByte3B40;
                                DM4.ucConversionMethod = ucByte4B7;
                                DM4.ucOccurrenceCount = ucByte4B60;
                                DM4.szSAESPNDescription = LookupSAESPNDescription(DM4.ulSPN);
                                DM4.szOEMSPNDescription = LookupSAESPNDescription(DM4.ulSPN);
                                DM4.szSAEFMIDescription = LookupSAEFMIDescription(DM4.ucFMI);
                                DM4.szOEMFMIDescription = LookupSAEFMIDescription(DM4.ucFMI);


                                // The raw torque mode byte is stored before the text lookup, so
                                // ucEngineTorqueMode holds the received value even when the lookup
                                // below fails.
                                DM4.ucEngineTorqueMode = sMsg.ucData[iEngineTorqueMode];
                                DatabaseClass.J1939DatabaseBINARYRecord[] tS1BRecords = new DatabaseClass.J1939DatabaseBINARYRecord[1024];
                                try
                                {
                                    // Records for SPN 899 are read from the global database and
                                    // indexed by the raw torque mode byte; the out parameter
                                    // replaces the array allocated above. A mode of 0x03 yields
                                    // "[03]=" followed by record 3's szValue. Any exception,
                                    // including an index beyond the returned records or a failed
                                    // read, yields "---", and decoding of the frame continues.
                                    globals.cDB.ReadJ1939DatabaseBINARYRecordsBySPN(899, out tS1BRecords);
                                    DM4.szEngineTorqueMode = $"[{DM4.ucEngineTorqueMode.ToString("X2")}]={tS1BRecords[DM4.ucEngineTorqueMode].szValue}";
                                }
                                catch (Exception)
                                {
                                    DM4.szEngineTorqueMode = "---";
                                }

                                double dBoostPress;

                                dBoostPress = System.Convert.ToDouble(sMsg.ucData[iBoostPress]);
                                // Boost pressure is 2 kPa per bit with zero offset: a raw 50 gives
                                // 100 kPa. That metric value is then multiplied by dkPAtoPSI for
                                // the English field.
                                DM4.dBoostPressureMetric = (2 * (dBoostPress) + 0);
                                DM4.dBoostPressureEnglish = DM4.dBoostPressureMetric * (dkPAtoPSI);


                                double dEngineSpeed;

                                // The two bytes starting at +7 are combined by
                                // Utilities.UnPackTwoByteIntegerLSB and scaled by 0.125, so a
                                // combined value of 6400 becomes 800.
                                dEngineSpeed = (double)Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iEngineSpeed, out bOverflow);
                                DM4.dEngineSpeed = dEngineSpeed * 0.125;



                                double dPercentLoad;

                                dPercentLoad = System.Convert.ToDouble(sMsg.ucData[iPercentLoad]);
                                // Percent load is copied with a scale of 1 and no offset; a raw 75
                                // stays 75.
                                DM4.dEnginePercentLoadAtCurrentSpeed = dPercentLoad * 1;


                                double dEngineCoolantTemperature;

                                dEngineCoolantTemperature = System.Convert.ToDouble(sMsg.ucData[iEngineCoolantTemperature]);
                                // Coolant temperature is 1 degree per bit with a -40 offset: raw
                                // 130 gives 90 °C. The English value applies
                                // dCelciustoFarenheitMultiplier and then dCelciustoFarenheitOffset
                                // to that Celsius result.
                                DM4.dEngineCoolantTemperatureMetric = dEngineCoolantTemperature * 1 - 40;
                                DM4.dEngineCoolantTemperatureEnglish = DM4.dEngineCoolantTemperatureMetric * dCelciustoFarenheitMultiplier + dCelciustoFarenheitOffset;


                                double dWheelBasedVehicleSpeed;

                                dWheelBasedVehicleSpeed = (double)Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iWheelBasedVehicleSpeed, out bOverflow);
                                // Wheel-based speed is 1/256 (0.00390625) per bit with zero
                                // offset: a combined value of 25600 gives 100 km/h, which
                                // dKPHtoMPH then converts for the English field.
                                DM4.dWheelBasedVehicleSpeedMetric = dWheelBasedVehicleSpeed * 0.00390625 + 0;
                                DM4.dWheelBasedVehicleSpeedEnglish = DM4.dWheelBasedVehicleSpeedMetric * dKPHtoMPH;


                                int ucMfrInfoLength = 0;
                                // The length byte counts the twelve fixed bytes plus the
                                // manufacturer bytes, so subtracting 12 leaves the manufacturer
                                // count. With ucLen 15, the three bytes at +13, +14 and +15 are
                                // copied. With ucLen 12 or less nothing is copied, and the field
                                // keeps what the constructor gave it.
                                ucMfrInfoLength = ucLen - 12;
                                if (ucMfrInfoLength > 0)
                                {
                                    DM4.ucManufacturerSpecificInformation = new byte[ucMfrInfoLength];
                                    for (int i = 0; i < ucMfrInfoLength; i++)   //  copy bytes in..
                                        DM4.ucManufacturerSpecificInformation[i] = Convert.ToByte(sMsg.ucData[i + iMfrInfoStart]);
                                }

                                // Skips the length byte and the ucLen bytes it covers; with ucLen
                                // 15 and dl 0, the next frame's length byte is at 16. The loop
                                // ends once dl reaches nDataLength.
                                dl += ucLen + 1;

                                AddDM4ToList(DM4);


                            }


                        }
                        catch (Exception e)
                        {
                            // An exception ends the frame loop; frames already added stay in the
                            // list and the current one is not added.
                            Log.Logger.Error("Exception in DM4 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }




                // DM5 is a fixed eight-byte summary: two DTC counts, an OBD compliance code, a
                // byte of continuously monitored systems and four bytes of non-continuously
                // monitored support and status bits.
                case 65230: // {FECE}       DM5 - Diagnostic Readiness 1
                    {

                        try
                        {
                            ReadinessSummary DM5 = new ReadinessSummary(0);

                            DM5.ucCANChannel = sMsg.ucCANChannel;
                            DM5.bInUse = true;
                            DM5.eType = GetDTCType(sMsg.ulPGN);
                            DM5.ucSRC = sMsg.ucSRC;
                            DM5.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);
                            DM5.szType = GetDTCDescription(DM5.eType);
                            // Bytes 0 and 1 are stored unscaled as the active and previously
                            // active DTC counts. Byte 2 is kept raw and also translated by
                            // LookupDM5OBDIICompliance further down.
                            DM5.ucActiveTroubleCodes = sMsg.ucData[0];
                            DM5.ucPreviouslyActiveDiagnosticTroubleCodes = sMsg.ucData[1];
                            DM5.ucOBDComplianceRaw = sMsg.ucData[2];
                            DM5.ucContinuouslyMonitoredSystemsSupportStatus = sMsg.ucData[3];
                            // Bytes 4-5 and 6-7 are also kept as two 16-bit values through
                            // UnPackTwoByteIntegerLSB. The same four bytes are split into
                            // single-bit fields below, so both views come from one buffer and must
                            // change together.
                            DM5.usNonContinuouslyMonitoredSystemsStatus = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 4, out bOverflow);
                            DM5.usNonContinuouslyMonitoredSystemsSupport = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 6, out bOverflow);
                            DM5.szOBDCompliance = LookupDM5OBDIICompliance(DM5.ucOBDComplianceRaw);

                            // Byte 3 is read one bit at a time from bit 7 down to bit 0. Bits 7
                            // and 3 go to reserved fields, bits 6-4 to the comprehensive, fuel
                            // system and misfire status fields, and bits 2-0 to the matching
                            // support fields. Each mask-and-shift leaves 0 or 1; for 0x47 the
                            // status bits are 1, 0, 0 and the support bits 1, 1, 1.
                            DM5.bByte4Bit8ReservedforAssignmentbySAE = Convert.ToByte((sMsg.ucData[3] & 0x80) >> 7);
                            DM5.bComprehensiveComponentMonitoringStatus = Convert.ToByte((sMsg.ucData[3] & 0x40) >> 6);
                            DM5.bFuelSystemMonitoringStatus = Convert.ToByte((sMsg.ucData[3] & 0x20) >> 5);
                            DM5.bMisfireMonitoringStatus = Convert.ToByte((sMsg.ucData[3] & 0x10) >> 4);
                            DM5.bByte4Bit4ReservedforAssignmentbySAE = Convert.ToByte((sMsg.ucData[3] & 0x08) >> 3);
                            DM5.bComprehensiveComponentMonitoringSupport = Convert.ToByte((sMsg.ucData[3] & 0x04) >> 2);
                            DM5.bFuelSystemMonitoringSupport = Convert.ToByte((sMsg.ucData[3] & 0x02) >> 1);
                            DM5.bMisfireMonitoringSupport = Convert.ToByte(sMsg.ucData[3] & 0x01);
                            // Bytes 4 and 5 fill support fields and bytes 6 and 7 the status
                            // fields of the same systems in the same bit order. Bit n of byte 4
                            // and bit n of byte 6 belong to one system, and bit n of bytes 5 and 7
                            // likewise.
                            DM5.bEGRVVTSystemMonitoringSupport = Convert.ToByte((sMsg.ucData[4] & 0x80) >> 7);
                            DM5.bExhaustGasSensorHeaterMonitoringSupport = Convert.ToByte((sMsg.ucData[4] & 0x40) >> 6);
                            DM5.bExhaustGasSensorMonitoringSupport = Convert.ToByte((sMsg.ucData[4] & 0x20) >> 5);
                            DM5.bACsystemRefrigerantMonitoringSupport = Convert.ToByte((sMsg.ucData[4] & 0x10) >> 4);
                            DM5.bSecondaryAirSystemMonitoringSupport = Convert.ToByte((sMsg.ucData[4] & 0x08) >> 3);
                            DM5.bEvaporativeSystemMonitoringSupport = Convert.ToByte((sMsg.ucData[4] & 0x04) >> 2);
                            DM5.bHeatedCatalystMonitoringSupport = Convert.ToByte((sMsg.ucData[4] & 0x02) >> 1);
                            DM5.bCatalystMonitoringSupport = Convert.ToByte(sMsg.ucData[4] & 0x01);
                            DM5.bByte6Bit8ReservedforAssignmentbySAE = Convert.ToByte((sMsg.ucData[5] & 0x80) >> 7);
                            DM5.bByte6Bit7ReservedforAssignmentbySAE = Convert.ToByte((sMsg.ucData[5] & 0x40) >> 6);
                            DM5.bByte6Bit6ReservedforAssignmentbySAE = Convert.ToByte((sMsg.ucData[5] & 0x20) >> 5);
                            DM5.bNMHCconvertingCatalystMonitoringSupport = Convert.ToByte((sMsg.ucData[5] & 0x10) >> 4);
                            DM5.bNOxConvertingCatalystAndOrNOxAdsorberMonitoringSupport = Convert.ToByte((sMsg.ucData[5] & 0x08) >> 3);
                            DM5.bDieselParticulateFilterDPFMonitoringSupport = Convert.ToByte((sMsg.ucData[5] & 0x04) >> 2);
                            DM5.bBoostPressureControlSystemMonitoringSupport = Convert.ToByte((sMsg.ucData[5] & 0x02) >> 1);
                            DM5.bColdStartAidSystemMonitoringSupport = Convert.ToByte((sMsg.ucData[5] & 0x01));
                            DM5.bEGRVVTSystemMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x80) >> 7);
                            DM5.bExhaustGasSensorHeaterMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x40) >> 6);
                            DM5.bExhaustGasSensorMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x20) >> 5);
                            DM5.bACSystemRefrigerantMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x10) >> 4);
                            DM5.bSecondaryAirSystemMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x08) >> 3);
                            DM5.bEvaporativeSystemMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x04) >> 2);
                            DM5.bHeatedCatalystMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x02) >> 1);
                            DM5.bCatalystMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x01));
                            DM5.bByte8Bit8ReservedforAssignmentbySAE = Convert.ToByte((sMsg.ucData[7] & 0x80) >> 7);
                            DM5.bByte8Bit7ReservedforAssignmentbySAE = Convert.ToByte((sMsg.ucData[7] & 0x40) >> 6);
                            DM5.bByte8Bit6ReservedforAssignmentbySAE = Convert.ToByte((sMsg.ucData[7] & 0x20) >> 5);
                            DM5.bNMHCconvertingCatalystMonitoringStatus = Convert.ToByte((sMsg.ucData[7] & 0x10) >> 4);
                            DM5.bNOxconvertingCatalystAndOrNOxAdsorberMonitoringStatus = Convert.ToByte((sMsg.ucData[7] & 0x08) >> 3);
                            DM5.bDieselParticulateFilterDPFMonitoringStatus = Convert.ToByte((sMsg.ucData[7] & 0x04) >> 2);
                            DM5.bBoostPressureControlSystemMonitoringStatus = Convert.ToByte((sMsg.ucData[7] & 0x02) >> 1);
                            DM5.bColdStartAidSystemMonitoringStatus = Convert.ToByte(sMsg.ucData[7] & 0x01);

                            // Each flag becomes text through its own conditional: 1 selects the
                            // first string on that line and 0 the second. The strings differ from
                            // field to field, so wording is changed line by line rather than in
                            // one shared table.
                            DM5.szByte4Bit8ReservedforAssignmentbySAE = DM5.bByte4Bit8ReservedforAssignmentbySAE == 1 ? "YES" : "no";
                            DM5.szComprehensiveComponentMonitoringStatus = DM5.bComprehensiveComponentMonitoringStatus == 1 ? "COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szFuelSystemMonitoringStatus = DM5.bFuelSystemMonitoringStatus == 1 ? "COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szMisfireMonitoringStatus = DM5.bMisfireMonitoringStatus == 1 ? "NOT COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szByte4Bit4ReservedforAssignmentbySAE = DM5.bByte4Bit4ReservedforAssignmentbySAE == 1 ? "YES" : "no";
                            DM5.szComprehensiveComponentMonitoringSupport = DM5.bComprehensiveComponentMonitoringSupport == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM5.szFuelSystemMonitoringSupport = DM5.bFuelSystemMonitoringSupport == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM5.szMisfireMonitoringSupport = DM5.bMisfireMonitoringSupport == 1 ? "NOT SUPPORTED" : "no";
                            DM5.szEGRVVTSystemMonitoringSupport = DM5.bEGRVVTSystemMonitoringSupport == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM5.szExhaustGasSensorHeaterMonitoringSupport = DM5.bExhaustGasSensorHeaterMonitoringSupport == 1 ? "NOT SUPPORTED" : "no";
                            DM5.szExhaustGasSensorMonitoringSupport = DM5.bExhaustGasSensorMonitoringSupport == 1 ? "YES, this bit is defined in J1979DA" : "no";
                            DM5.szACsystemRefrigerantMonitoringSupport = DM5.bACsystemRefrigerantMonitoringSupport == 1 ? "YES, this bit is defined in Assignment 6" : "no";
                            DM5.szSecondaryAirSystemMonitoringSupport = DM5.bSecondaryAirSystemMonitoringSupport == 1 ? "YES, this bit is defined in J1979DA in SAE J1939-73" : "no";
                            DM5.szEvaporativeSystemMonitoringSupport = DM5.bEvaporativeSystemMonitoringSupport == 1 ? "YES, this bit is defined in J1979DA" : "no";
                            DM5.szHeatedCatalystMonitoringSupport = DM5.bHeatedCatalystMonitoringSupport == 1 ? "NOT SUPPORTED" : "no";
                            DM5.szCatalystMonitoringSupport = DM5.bCatalystMonitoringSupport == 1 ? "NOT SUPPORTED" : "no";
                            DM5.szByte6Bit8ReservedforAssignmentbySAE = DM5.bByte6Bit8ReservedforAssignmentbySAE == 1 ? "YES" : "no";
                            DM5.szByte6Bit7ReservedforAssignmentbySAE = DM5.bByte6Bit7ReservedforAssignmentbySAE == 1 ? "YES" : "no";
                            DM5.szByte6Bit6ReservedforAssignmentbySAE = DM5.bByte6Bit6ReservedforAssignmentbySAE == 1 ? "YES" : "no";
                            DM5.szNMHCconvertingCatalystMonitoringSupport = DM5.bNMHCconvertingCatalystMonitoringSupport == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM5.szNOxConvertingCatalystAndOrNOxAdsorberMonitoringSupport = DM5.bNOxConvertingCatalystAndOrNOxAdsorberMonitoringSupport == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM5.szDieselParticulateFilterDPFMonitoringSupport = DM5.bDieselParticulateFilterDPFMonitoringSupport == 1 ? "NOT SUPPORTED" : "no";
                            DM5.szBoostPressureControlSystemMonitoringSupport = DM5.bBoostPressureControlSystemMonitoringSupport == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM5.szColdStartAidSystemMonitoringSupport = DM5.bColdStartAidSystemMonitoringSupport == 1 ? "YES, this bit is defined in Assignment 1" : "no";
                            DM5.szEGRVVTSystemMonitoringStatus = DM5.bEGRVVTSystemMonitoringStatus == 1 ? "NOT COMPLETE" : "complete";
                            DM5.szExhaustGasSensorHeaterMonitoringStatus = DM5.bExhaustGasSensorHeaterMonitoringStatus == 1 ? "COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szExhaustGasSensorMonitoringStatus = DM5.bExhaustGasSensorMonitoringStatus == 1 ? "NOT COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szACSystemRefrigerantMonitoringStatus = DM5.bACSystemRefrigerantMonitoringStatus == 1 ? "COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szSecondaryAirSystemMonitoringStatus = DM5.bSecondaryAirSystemMonitoringStatus == 1 ? "YES, this bit is defined in J1979DA in SAE J1939-73" : "complete or not supported, this flag is ephemeral though";
                            DM5.szEvaporativeSystemMonitoringStatus = DM5.bEvaporativeSystemMonitoringStatus == 1 ? "NOT COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szHeatedCatalystMonitoringStatus = DM5.bHeatedCatalystMonitoringStatus == 1 ? "COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szCatalystMonitoringStatus = DM5.bCatalystMonitoringStatus == 1 ? "NOT COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szByte8Bit8ReservedforAssignmentbySAE = DM5.bByte8Bit8ReservedforAssignmentbySAE == 1 ? "COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szByte8Bit7ReservedforAssignmentbySAE = DM5.bByte8Bit7ReservedforAssignmentbySAE == 1 ? "COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szByte8Bit6ReservedforAssignmentbySAE = DM5.bByte8Bit6ReservedforAssignmentbySAE == 1 ? "YES" : "no";
                            DM5.szNMHCconvertingCatalystMonitoringStatus = DM5.bNMHCconvertingCatalystMonitoringStatus == 1 ? "COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szNOxconvertingCatalystAndOrNOxAdsorberMonitoringStatus = DM5.bNOxconvertingCatalystAndOrNOxAdsorberMonitoringStatus == 1 ? "NOT COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szDieselParticulateFilterDPFMonitoringStatus = DM5.bDieselParticulateFilterDPFMonitoringStatus == 1 ? "NOT COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szBoostPressureControlSystemMonitoringStatus = DM5.bBoostPressureControlSystemMonitoringStatus == 1 ? "NOT COMPLETE" : "complete or not supported, this flag is ephemeral though";
                            DM5.szColdStartAidSystemMonitoringStatus = DM5.bColdStartAidSystemMonitoringStatus == 1 ? "NOT COMPLETE" : "complete or not supported, this flag is ephemeral though";

                            // The record is handed over once, after every numeric and string field
                            // has been set.
                            AddDM5ToList(DM5);


                        }
                        catch (Exception e)
                        {
                            // An exception here means the whole DM5 record is dropped, because the
                            // add is the last step in the block.
                            Log.Logger.Error("Exception in DM5 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }

                // DM8 carries eight-byte test entries: test identifier, test type or component
                // identifier, then test value, maximum limit and minimum limit as 16-bit values.
                case 65232:  // {FED0}       DM8 - Test Results for an Individual Non-continuously Monitored System
                    {

                        try
                        {
                            TestResult DM8 = new TestResult(0);

                            DM8.ucCANChannel = sMsg.ucCANChannel;
                            DM8.bInUse = true;
                            DM8.eType = GetDTCType(sMsg.ulPGN);
                            DM8.szType = GetDTCDescription(DM8.eType);
                            DM8.ucSRC = sMsg.ucSRC;
                            DM8.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            // Entries are taken while eight bytes remain from the offset, so
                            // nDataLength 16 yields entries at 0 and 8, and a trailing part of
                            // fewer than eight bytes is left unread.
                            int iDTCIndex = 0;

                            // allow DM8 to be 8+ bytes
                            while (sMsg.nDataLength >= iDTCIndex + 8)
                            {
                                DM8.ulTestIdentifier = Convert.ToUInt32(sMsg.ucData[iDTCIndex]);
                                DM8.ulTestTypeComponentIdentifier = Convert.ToUInt32(sMsg.ucData[iDTCIndex + 1]);
                                DM8.ulTestValue = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 2, out bOverflow);
                                DM8.ulTestLimitMaximum = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 4, out bOverflow);
                                DM8.ulTestLimitMinimum = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 6, out bOverflow);
                                // DM8TestInterpretation receives the value, maximum and minimum in
                                // that order, so the argument order here must match its parameter
                                // list.
                                DM8.szTestInterpretation = DM8TestInterpretation(DM8.ulTestValue, DM8.ulTestLimitMaximum, DM8.ulTestLimitMinimum);

                                iDTCIndex += 8;

                                // The same TestResult variable is added once per entry, after its
                                // fields have been overwritten for that entry.
                                AddDM8ToList(DM8);


                            }

                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM8 decoding: " + e.Message + "; " + e.StackTrace);
                        }

                        break;
                    }

                // DM10 is an eight-byte bitmap of supported test identifiers, read most
                // significant bit first. Bit 7 of byte 0 maps to bTIDs[1] and bit 0 of byte 7 to
                // bTIDs[64], and bTIDs[0] is set false, so identifiers are numbered from 1.
                case 65234:  // {FED2}       DM10 - Non-continuous monitor test identifiers support
                    {


                        try
                        {
                            SourceSpecificFault DM10 = new SourceSpecificFault(0);

                            DM10.ucCANChannel = sMsg.ucCANChannel;
                            DM10.bInUse = true;
                            DM10.eType = GetDTCType(sMsg.ulPGN);
                            DM10.szType = GetDTCDescription(DM10.eType);
                            DM10.ucSRC = sMsg.ucSRC;
                            DM10.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            DM10.bTIDs[0] = false;
                            // Byte 0, bits 7 down to 0, fills bTIDs[1] to bTIDs[8]; 0x80 alone
                            // sets only bTIDs[1]. In general, bit b of byte k lands in bTIDs[8*k +
                            // (8 - b)].
                            if ((sMsg.ucData[0] & 0x80) > 0)
                                DM10.bTIDs[1] = true;
                            else DM10.bTIDs[1] = false;

                            if ((sMsg.ucData[0] & 0x40) > 0)
                                DM10.bTIDs[2] = true;
                            else DM10.bTIDs[2] = false;

                            if ((sMsg.ucData[0] & 0x20) > 0)
                                DM10.bTIDs[3] = true;
                            else DM10.bTIDs[3] = false;


                            if ((sMsg.ucData[0] & 0x10) > 0)
                                DM10.bTIDs[4] = true;
                            else DM10.bTIDs[4] = false;


                            if ((sMsg.ucData[0] & 0x08) > 0)
                                DM10.bTIDs[5] = true;
                            else DM10.bTIDs[5] = false;


                            if ((sMsg.ucData[0] & 0x04) > 0)
                                DM10.bTIDs[6] = true;
                            else DM10.bTIDs[6] = false;


                            if ((sMsg.ucData[0] & 0x02) > 0)
                                DM10.bTIDs[7] = true;
                            else DM10.bTIDs[7] = false;


                            if ((sMsg.ucData[0] & 0x01) > 0)
                                DM10.bTIDs[8] = true;
                            else DM10.bTIDs[8] = false;


                            // Byte 1 fills bTIDs[9] to bTIDs[16]; a value of 0x01 here sets only
                            // bTIDs[16].
                            if ((sMsg.ucData[1] & 0x80) > 0)
                                DM10.bTIDs[9] = true;
                            else DM10.bTIDs[9] = false;


                            if ((sMsg.ucData[1] & 0x40) > 0)
                                DM10.bTIDs[10] = true;
                            else DM10.bTIDs[10] = false;


                            if ((sMsg.ucData[1] & 0x20) > 0)
                                DM10.bTIDs[11] = true;
                            else DM10.bTIDs[11] = false;


                            if ((sMsg.ucData[1] & 0x10) > 0)
                                DM10.bTIDs[12] = true;
                            else DM10.bTIDs[12] = false;


                            if ((sMsg.ucData[1] & 0x08) > 0)
                                DM10.bTIDs[13] = true;
                            else DM10.bTIDs[13] = false;


                            if ((sMsg.ucData[1] & 0x04) > 0)
                                DM10.bTIDs[14] = true;
                            else DM10.bTIDs[14] = false;


                            if ((sMsg.ucData[1] & 0x02) > 0)
                                DM10.bTIDs[15] = true;
                            else DM10.bTIDs[15] = false;


                            if ((sMsg.ucData[1] & 0x01) > 0)
                                DM10.bTIDs[16] = true;
                            else DM10.bTIDs[16] = false;


                            // Byte 2 fills bTIDs[17] to bTIDs[24]; 0xC0 here sets bTIDs[17] and
                            // bTIDs[18].
                            if ((sMsg.ucData[2] & 0x80) > 0)
                                DM10.bTIDs[17] = true;
                            else DM10.bTIDs[17] = false;


                            if ((sMsg.ucData[2] & 0x40) > 0)
                                DM10.bTIDs[18] = true;
                            else DM10.bTIDs[18] = false;


                            if ((sMsg.ucData[2] & 0x20) > 0)
                                DM10.bTIDs[19] = true;
                            else DM10.bTIDs[19] = false;


                            if ((sMsg.ucData[2] & 0x10) > 0)
                                DM10.bTIDs[20] = true;
                            else DM10.bTIDs[20] = false;


                            if ((sMsg.ucData[2] & 0x08) > 0)
                                DM10.bTIDs[21] = true;
                            else DM10.bTIDs[21] = false;


                            if ((sMsg.ucData[2] & 0x04) > 0)
                                DM10.bTIDs[22] = true;
                            else DM10.bTIDs[22] = false;


                            if ((sMsg.ucData[2] & 0x02) > 0)
                                DM10.bTIDs[23] = true;
                            else DM10.bTIDs[23] = false;


                            if ((sMsg.ucData[2] & 0x01) > 0)
                                DM10.bTIDs[24] = true;
                            else DM10.bTIDs[24] = false;


                            // Byte 3 fills bTIDs[25] to bTIDs[32] in the same
                            // most-significant-first order.
                            if ((sMsg.ucData[3] & 0x80) > 0)
                                DM10.bTIDs[25] = true;
                            else DM10.bTIDs[25] = false;


                            if ((sMsg.ucData[3] & 0x40) > 0)
                                DM10.bTIDs[26] = true;
                            else DM10.bTIDs[26] = false;


                            if ((sMsg.ucData[3] & 0x20) > 0)
                                DM10.bTIDs[27] = true;
                            else DM10.bTIDs[27] = false;


                            if ((sMsg.ucData[3] & 0x10) > 0)
                                DM10.bTIDs[28] = true;
                            else DM10.bTIDs[28] = false;


                            if ((sMsg.ucData[3] & 0x08) > 0)
                                DM10.bTIDs[29] = true;
                            else DM10.bTIDs[29] = false;


                            if ((sMsg.ucData[3] & 0x04) > 0)
                                DM10.bTIDs[30] = true;
                            else DM10.bTIDs[30] = false;


                            if ((sMsg.ucData[3] & 0x02) > 0)
                                DM10.bTIDs[31] = true;
                            else DM10.bTIDs[31] = false;


                            if ((sMsg.ucData[3] & 0x01) > 0)
                                DM10.bTIDs[32] = true;
                            else DM10.bTIDs[32] = false;


                            // Byte 4 fills bTIDs[33] to bTIDs[40]; 0x08 here sets only bTIDs[37].
                            if ((sMsg.ucData[4] & 0x80) > 0)
                                DM10.bTIDs[33] = true;
                            else DM10.bTIDs[33] = false;


                            if ((sMsg.ucData[4] & 0x40) > 0)
                                DM10.bTIDs[34] = true;
                            else DM10.bTIDs[34] = false;


                            if ((sMsg.ucData[4] & 0x20) > 0)
                                DM10.bTIDs[35] = true;
                            else DM10.bTIDs[35] = false;


                            if ((sMsg.ucData[4] & 0x10) > 0)
                                DM10.bTIDs[36] = true;
                            else DM10.bTIDs[36] = false;


                            if ((sMsg.ucData[4] & 0x08) > 0)
                                DM10.bTIDs[37] = true;
                            else DM10.bTIDs[37] = false;


                            if ((sMsg.ucData[4] & 0x04) > 0)
                                DM10.bTIDs[38] = true;
                            else DM10.bTIDs[38] = false;


                            if ((sMsg.ucData[4] & 0x02) > 0)
                                DM10.bTIDs[39] = true;
                            else DM10.bTIDs[39] = false;


                            if ((sMsg.ucData[4] & 0x01) > 0)
                                DM10.bTIDs[40] = true;
                            else DM10.bTIDs[40] = false;


                            // Byte 5 fills bTIDs[41] to bTIDs[48].
                            if ((sMsg.ucData[5] & 0x80) > 0)
                                DM10.bTIDs[41] = true;
                            else DM10.bTIDs[41] = false;


                            if ((sMsg.ucData[5] & 0x40) > 0)
                                DM10.bTIDs[42] = true;
                            else DM10.bTIDs[42] = false;


                            if ((sMsg.ucData[5] & 0x20) > 0)
                                DM10.bTIDs[43] = true;
                            else DM10.bTIDs[43] = false;


                            if ((sMsg.ucData[5] & 0x10) > 0)
                                DM10.bTIDs[44] = true;
                            else DM10.bTIDs[44] = false;


                            if ((sMsg.ucData[5] & 0x08) > 0)
                                DM10.bTIDs[45] = true;
                            else DM10.bTIDs[45] = false;


                            if ((sMsg.ucData[5] & 0x04) > 0)
                                DM10.bTIDs[46] = true;
                            else DM10.bTIDs[46] = false;


                            if ((sMsg.ucData[5] & 0x02) > 0)
                                DM10.bTIDs[47] = true;
                            else DM10.bTIDs[47] = false;


                            if ((sMsg.ucData[5] & 0x01) > 0)
                                DM10.bTIDs[48] = true;
                            else DM10.bTIDs[48] = false;


                            // Byte 6 fills bTIDs[49] to bTIDs[56].
                            if ((sMsg.ucData[6] & 0x80) > 0)
                                DM10.bTIDs[49] = true;
                            else DM10.bTIDs[49] = false;


                            if ((sMsg.ucData[6] & 0x40) > 0)
                                DM10.bTIDs[50] = true;
                            else DM10.bTIDs[50] = false;


                            if ((sMsg.ucData[6] & 0x20) > 0)
                                DM10.bTIDs[51] = true;
                            else DM10.bTIDs[51] = false;


                            if ((sMsg.ucData[6] & 0x10) > 0)
                                DM10.bTIDs[52] = true;
                            else DM10.bTIDs[52] = false;


                            if ((sMsg.ucData[6] & 0x08) > 0)
                                DM10.bTIDs[53] = true;
                            else DM10.bTIDs[53] = false;


                            if ((sMsg.ucData[6] & 0x04) > 0)
                                DM10.bTIDs[54] = true;
                            else DM10.bTIDs[54] = false;


                            if ((sMsg.ucData[6] & 0x02) > 0)
                                DM10.bTIDs[55] = true;
                            else DM10.bTIDs[55] = false;


                            if ((sMsg.ucData[6] & 0x01) > 0)
                                DM10.bTIDs[56] = true;
                            else DM10.bTIDs[56] = false;


                            // Byte 7 fills bTIDs[57] to bTIDs[64]; 0xFF here sets all eight of
                            // them.
                            if ((sMsg.ucData[7] & 0x80) > 0)
                                DM10.bTIDs[57] = true;
                            else DM10.bTIDs[57] = false;


                            if ((sMsg.ucData[7] & 0x40) > 0)
                                DM10.bTIDs[58] = true;
                            else DM10.bTIDs[58] = false;


                            if ((sMsg.ucData[7] & 0x20) > 0)
                                DM10.bTIDs[59] = true;
                            else DM10.bTIDs[59] = false;


                            if ((sMsg.ucData[7] & 0x10) > 0)
                                DM10.bTIDs[60] = true;
                            else DM10.bTIDs[60] = false;


                            if ((sMsg.ucData[7] & 0x08) > 0)
                                DM10.bTIDs[61] = true;
                            else DM10.bTIDs[61] = false;


                            if ((sMsg.ucData[7] & 0x04) > 0)
                                DM10.bTIDs[62] = true;
                            else DM10.bTIDs[62] = false;


                            if ((sMsg.ucData[7] & 0x02) > 0)
                                DM10.bTIDs[63] = true;
                            else DM10.bTIDs[63] = false;


                            if ((sMsg.ucData[7] & 0x01) > 0)
                                DM10.bTIDs[64] = true;
                            else DM10.bTIDs[64] = false;


                            // One record is added per DM10 message. The bitmap always reads eight
                            // bytes whatever nDataLength reports.
                            AddDM10ToList(DM10);

                        }


                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM10 decoding: " + e.Message + "; " + e.StackTrace);
                        }

                        break;
                    }
                // DM19 is a sequence of flat 20-byte entries: four bytes of calibration
                // verification number followed by sixteen bytes of calibration ID text.
                case 54016:  // {D300}       DM19 - Calibration information
                    {

                        try
                        {

                            CalibrationInfo DM19 = new CalibrationInfo(0);
                            DM19.ucCANChannel = sMsg.ucCANChannel;
                            // Offset of the current 20-byte entry. Entries are taken while a whole
                            // one fits, so nDataLength 40 gives entries at 0 and 20, and leftover
                            // bytes after the last full entry are ignored.
                            int iStringIndex = 0;

                            DM19.bInUse = true;
                            DM19.eType = GetDTCType(sMsg.ulPGN);
                            DM19.szType = GetDTCDescription(DM19.eType);
                            DM19.ucSRC = sMsg.ucSRC;
                            DM19.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            // flat 20 byte structure
                            while (sMsg.nDataLength >= iStringIndex + 20)
                            {

                                // Both strings start as null. C# concatenation treats null as
                                // empty, so the first appended piece becomes the whole string.
                                string szCalVerNumber = null;
                                string szCalRegistryID = null;
                                // cvn
                                for (int i = 3; i >= 0; i--)
                                {
                                    // The CVN bytes are emitted from the fourth down to the first
                                    // as two-digit uppercase hex. Entry bytes 0x78 0x56 0x34 0x12
                                    // produce "12345678", stored as "CVN: 12345678".
                                    szCalVerNumber = szCalVerNumber + Convert.ToUInt32(sMsg.ucData[iStringIndex + i]).ToString("X2");

                                }
                                DM19.szCalibrationVerificationNumber = "CVN: " + szCalVerNumber;

                                // calid
                                for (int i = 4; i <= 19; i++)
                                {
                                    if (sMsg.nDataLength < iStringIndex + i) break;
                                    // Bytes 4 to 19 of the entry become the calibration ID. Each
                                    // is passed through Utilities.PrintableChar with a space as
                                    // its second argument and appended in byte order.
                                    szCalRegistryID = szCalRegistryID + Utilities.PrintableChar(sMsg.ucData[iStringIndex + i], ' ').ToString();

                                }
                                DM19.szCalibrationID = szCalRegistryID;

                                // fire off the adder
                                AddDM19ToList(DM19);

                                // Moves to the next entry; the shared DM19 variable is refilled
                                // and added again.
                                iStringIndex += 20;
                            }

                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM19 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;

                    }
                // DM20 starts with a 16-bit ignition cycle counter and a 16-bit OBD monitoring
                // conditions count. Seven-byte monitor entries follow, each a three-byte SPN, a
                // 16-bit numerator and a 16-bit denominator.
                case 49664:  // {C200}       DM20 - Monitor Performance Ratio Support
                    {

                        try
                        {
                            // An eight-byte message is handled as the header plus a three-byte SPN
                            // with no ratio data. Numerator, denominator and ratio are set to
                            // zero, and one record is added.
                            if (sMsg.nDataLength == 8) // no entries
                            {
                                MonitorPerformance NoEntriesSupported = new MonitorPerformance(0);

                                NoEntriesSupported.ucCANChannel = sMsg.ucCANChannel;

                                NoEntriesSupported.bInUse = true;
                                NoEntriesSupported.eType = GetDTCType(sMsg.ulPGN);
                                NoEntriesSupported.szType = GetDTCDescription(NoEntriesSupported.eType);
                                NoEntriesSupported.ucSRC = sMsg.ucSRC;
                                NoEntriesSupported.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                                NoEntriesSupported.usIgnitionCycleCounter = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 0, out bOverflow);
                                NoEntriesSupported.usOBDMonitoringConditionsEncountered = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 2, out bOverflow);
                                NoEntriesSupported.ulSPNOfApplicableSystemMonitor = Utilities.UnPackThreeByteIntegerLSB(sMsg.ucData, 4, out bOverflow);
                                NoEntriesSupported.usApplicableSystemMonitorNumerator = 0;
                                NoEntriesSupported.usApplicableSystemMonitorDenominator = 0;
                                NoEntriesSupported.dRatio = 0;

                                AddDM20ToList(NoEntriesSupported);
                            }
                            else
                            {
                                MonitorPerformance DM20 = new MonitorPerformance(0);

                                DM20.ucCANChannel = sMsg.ucCANChannel;

                                DM20.bInUse = true;
                                DM20.eType = GetDTCType(sMsg.ulPGN);
                                DM20.ucSRC = sMsg.ucSRC;
                                DM20.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                                DM20.usIgnitionCycleCounter = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 0, out bOverflow);
                                DM20.usOBDMonitoringConditionsEncountered = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 2, out bOverflow);

                                // Monitor entries start after the four header bytes, and each
                                // needs seven bytes from the column. With nDataLength 18, entries
                                // at 4 and 11 are decoded (11 and 18 are at most 18), and the loop
                                // stops at 18.
                                int iDMColumn = 4;

                                while (sMsg.nDataLength >= (iDMColumn + 7))
                                {
                                    DM20.ulSPNOfApplicableSystemMonitor = Utilities.UnPackThreeByteIntegerLSB(sMsg.ucData, iDMColumn, out bOverflow);
                                    DM20.usApplicableSystemMonitorNumerator = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDMColumn + 3, out bOverflow);
                                    DM20.usApplicableSystemMonitorDenominator = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDMColumn + 5, out bOverflow);
                                    // Ratio rules: numerator and denominator both 255 give -1, a
                                    // zero denominator gives 0, and otherwise the quotient is
                                    // rounded to two places, so 3 over 7 gives 0.43. The zero
                                    // check avoids a division by zero.
                                    if (DM20.usApplicableSystemMonitorNumerator == 255 && DM20.usApplicableSystemMonitorDenominator == 255)
                                        DM20.dRatio = -1;
                                    else if (DM20.usApplicableSystemMonitorDenominator != 0)
                                        DM20.dRatio = Math.Round((double)DM20.usApplicableSystemMonitorNumerator / (double)DM20.usApplicableSystemMonitorDenominator, 2);
                                    else
                                        DM20.dRatio = 0;


                                    // fire it off, move onto next
                                    AddDM20ToList(DM20);
                                    iDMColumn += 7;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM20 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;

                    }
                // DM21 is four 16-bit values at offsets 0, 2, 4 and 6: distance with MIL on,
                // distance since DTCs were cleared, minutes run with MIL on, and time since DTCs
                // were cleared.
                case 49408:  // {C100}       DM21 - Diagnostic Readiness 2
                    {

                        try
                        {
                            ReadinessDistance DM21 = new ReadinessDistance(0);

                            DM21.ucCANChannel = sMsg.ucCANChannel;
                            DM21.bInUse = true;
                            DM21.eType = GetDTCType(sMsg.ulPGN);
                            DM21.ucSRC = sMsg.ucSRC;
                            DM21.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);
                            DM21.szType = GetDTCDescription(DM21.eType);

                            DM21.ulDistanceTraveledWhileMILIsActivated = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 0, out bOverflow);
                            DM21.ulDistanceSinceDiagnosticTroubleCodesCleared = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 2, out bOverflow);
                            DM21.ulMinutesRunByEngineWhileMILIsActivated = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 4, out bOverflow);
                            DM21.ulTimeSinceDiagnosticTroubleCodesCleared = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 6, out bOverflow);
                            // Distances are shown in km and in miles, using 0.62137119 miles per
                            // km with one decimal, so 100 becomes "100 km. / 62.1 mi.". Both time
                            // values are formatted as plain minutes.
                            DM21.szDistanceTraveledWhileMILIsActivated = string.Format("{0} km. / {1:0.0} mi.", DM21.ulDistanceTraveledWhileMILIsActivated, (DM21.ulDistanceTraveledWhileMILIsActivated * 0.62137119));
                            DM21.szDistanceSinceDiagnosticTroubleCodesCleared = string.Format("{0} km. / {1:0.0} mi.", DM21.ulDistanceSinceDiagnosticTroubleCodesCleared, (DM21.ulDistanceSinceDiagnosticTroubleCodesCleared * 0.62137119));
                            DM21.szMinutesRunByEngineWhileMILIsActivated = string.Format("{0} minutes", DM21.ulMinutesRunByEngineWhileMILIsActivated);
                            DM21.szTimeSinceDiagnosticTroubleCodesCleared = string.Format("{0} minutes", DM21.ulTimeSinceDiagnosticTroubleCodesCleared);

                            AddDM21ToList(DM21);

                        }

                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM21 decoding: " + e.Message + "; " + e.StackTrace);
                        }

                        break;

                    }

                // DM24 is a list of four-byte entries: a 19-bit SPN packed as in the DTC layouts,
                // five support flags in the low bits of the third byte, and a data length in the
                // fourth byte.
                case 64950: // {FDB6}       DM24 - SPN Support
                    {

                        int iIndex = 0;
                        try
                        {

                            // A new entry starts at every multiple of four below nDataLength, so
                            // nDataLength 8 decodes entries at 0 and 4. Each entry reads offsets
                            // +1 to +3, so the buffer must hold all four bytes of the last entry.
                            while (iIndex < sMsg.nDataLength)
                            {
                                SpnSupport DM24 = new SpnSupport(0);

                                DM24.ucCANChannel = sMsg.ucCANChannel;
                                DM24.bInUse = true;
                                DM24.eType = GetDTCType(sMsg.ulPGN);
                                DM24.szType = GetDTCDescription(DM24.eType);
                                DM24.ucSRC = sMsg.ucSRC;
                                DM24.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                                byte ucByte1 = 0; // spn lsb
                                byte ucByte2 = 0; //     middle byte
                                // Only bits 7-5 of the third byte feed the SPN here; bits 4-0 are
                                // read as flags further down instead of as an FMI.
                                byte ucByte3B765EB7654 = 0; // spn msb, or combined with ucByte3 just below for spn

                                ucByte1 = Convert.ToByte(sMsg.ucData[iIndex]);
                                ucByte2 = Convert.ToByte(sMsg.ucData[iIndex + 1]);
                                ucByte3B765EB7654 = Convert.ToByte((sMsg.ucData[iIndex + 2] & 0xE0) >> 5);

                                // Bytes 0xBE 0x00 0x06 give a high part of 0x06 >> 5 = 0 and so
                                // SPN 190.
                                DM24.ulSPN = Convert.ToUInt32((ucByte3B765EB7654 << 16) | (ucByte2 << 8) | ucByte1);
                                DM24.szSAESPNDescription = LookupSAESPNDescription(DM24.ulSPN);
                                DM24.szOEMSPNDescription = LookupOEMSPNDescription(DM24.ulSPN);

                                // Each flag isolates one bit of the third byte: bit 4 reserved,
                                // bit 3 the DM58 reserved flag, bit 2 scaled test results, bit 1
                                // data stream and bit 0 expanded freeze frame. The conditional
                                // followed by the comparison reduces to "bit is set". A third byte
                                // of 0x06 gives scaled test results and data stream true and the
                                // rest false.
                                DM24.bByte3Bit5Reserved = ((((sMsg.ucData[iIndex + 2] & 0x10) >> 4) > 0) ? 1 : 0) == 1;
                                DM24.bReservedForSupportedInDataValueDM58 = ((((sMsg.ucData[iIndex + 2] & 0x08) >> 3) > 0) ? 1 : 0) == 1;
                                DM24.bSupportedinScaledTestResults = ((((sMsg.ucData[iIndex + 2] & 0x04) >> 2) > 0) ? 1 : 0) == 1;
                                DM24.bSupportedinDataStream = ((((sMsg.ucData[iIndex + 2] & 0x02) >> 1) > 0) ? 1 : 0) == 1;
                                DM24.bSupportedinDM25ExpandedFreezeFrame = (((sMsg.ucData[iIndex + 2] & 0x01) > 0) ? 1 : 0) == 1;


                                DM24.szByte3Bit5Reserved = DM24.bByte3Bit5Reserved == true ? "YES" : "no";
                                DM24.szReservedForSupportedInDataValueDM58 = DM24.bReservedForSupportedInDataValueDM58 == true ? "YES" : "no";
                                DM24.szSupportedinScaledTestResults = DM24.bSupportedinScaledTestResults == true ? "YES" : "no";
                                DM24.szSupportedinDataStream = DM24.bSupportedinDataStream == true ? "YES" : "no";
                                DM24.szSupportedinDM25ExpandedFreezeFrame = DM24.bSupportedinDM25ExpandedFreezeFrame == true ? "YES" : "no";

                                                                
                                // The fourth byte is stored as the SPN's data length without
                                // scaling.
                                DM24.ulSPNDataLength = Convert.ToUInt32(sMsg.ucData[iIndex + 3]);


                                iIndex += 4;

                                AddDM24ToList(DM24);


                            }

                        }
                        catch (Exception e)
                        {
                            // Entries added before the exception stay in the list.
                            Log.Logger.Error("Exception in DM24 decoding: " + e.Message + "; " + e.StackTrace);
                        }


                        break;
                    }

                // DM25 frames follow DM4's length-prefixed framing. Here the length byte counts
                // only the four SPN/FMI/CM/OC bytes plus the freeze-frame data that follows them.
                case 64951: // {FDB7}       DM25 - Expanded Freeze Frame
                    {

                        int iDTCIndex = 0;

                        try
                        {

                            while (iDTCIndex < sMsg.nDataLength)
                            {
                                byte ucByte1 = 0; // spn lsb
                                byte ucByte2 = 0; //     middle byte
                                byte ucByte3B765 = 0; // spn msb, or combined with ucByte3 just below for spn
                                byte ucByte3B40 = 0; // fmi
                                byte ucByte4B7 = 0; // conversion method
                                byte ucByte4B60 = 0; // occurrence count
                                byte ucLen = 0;

                                ExpandedFreezeFrame DM25 = new ExpandedFreezeFrame(0);
                                DM25.ucCANChannel = sMsg.ucCANChannel;
                                DM25.bInUse = true;
                                DM25.eType = GetDTCType(sMsg.ulPGN);
                                DM25.szType = GetDTCDescription(DM25.eType);
                                DM25.ucSRC = sMsg.ucSRC;
                                DM25.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                                int iLenIndex = iDTCIndex;
                                int iSPN1 = iDTCIndex + 1;
                                int iSPN2 = iDTCIndex + 2;
                                int iSPN3FMI = iDTCIndex + 3;
                                int iFMI = iDTCIndex + 4;
                                int iMfrInfoStart = iDTCIndex + 5;

                                ucLen = sMsg.ucData[iLenIndex];
                                // A zero length byte advances the offset by 9 and adds nothing.
                                // Otherwise ucExpandedFreezeFrameLength is ucLen - 4 cast to byte,
                                // so ucLen 10 gives 6, while a length below 4 wraps: ucLen 2 gives
                                // 254.
                                if (ucLen == 0)
                                {
                                    iDTCIndex += 9;
                                    continue;
                                }
                                else DM25.ucExpandedFreezeFrameLength = (byte)(ucLen - 4);
                                // SPN, FMI, conversion method and occurrence count use the same
                                // bit packing as DM4, starting right after the length byte.
                                ucByte1 = Convert.ToByte(sMsg.ucData[iSPN1]);
                                ucByte2 = Convert.ToByte(sMsg.ucData[iSPN2]);
                                ucByte3B765 = Convert.ToByte((sMsg.ucData[iSPN3FMI] & 0xE0) >> 5);
                                ucByte3B40 = Convert.ToByte(sMsg.ucData[iSPN3FMI] & 0x1F);
                                ucByte4B7 = Convert.ToByte((sMsg.ucData[iFMI] & 0x80) >> 7);
                                ucByte4B60 = Convert.ToByte(sMsg.ucData[iFMI] & 0x7F);
                                DM25.Spn = Convert.ToUInt32((ucByte3B765 << 16) | (ucByte2 << 8) | ucByte1);
                                DM25.Fmi = ucByte3B40;
                                DM25.ucConversionMethod = ucByte4B7;
                                DM25.ucOccurrenceCount = ucByte4B60;
                                DM25.szSAESPNDescription = LookupSAESPNDescription(DM25.Spn);
                                DM25.szOEMSPNDescription = LookupSAESPNDescription(DM25.Spn);
                                DM25.szSAEFMIDescription = LookupSAEFMIDescription(DM25.Fmi);
                                DM25.szOEMFMIDescription = LookupSAEFMIDescription(DM25.Fmi);



                                int ucMfrInfoLength = 0;
                                // The same difference, kept as an int, decides the copy. With
                                // ucLen 10, six bytes from offsets +5 to +10 go into DM25.ucData;
                                // a length of 4 or less copies nothing.
                                ucMfrInfoLength = ucLen - 4;
                                if (ucMfrInfoLength > 0)
                                {
                                    DM25.ucData = new byte[ucMfrInfoLength];
                                    for (int i = 0; i < ucMfrInfoLength; i++)   //  copy bytes in..
                                        DM25.ucData[i] = Convert.ToByte(sMsg.ucData[i + iMfrInfoStart]);
                                }

                                // The next frame begins after the length byte and the ucLen bytes
                                // it covers, at offset +11 for ucLen 10.
                                iDTCIndex += ucLen + 1;

                                AddDM25ToList(DM25);


                            }


                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM25 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }

                // DM26 has a 16-bit time since engine start at offset 0 and a warm-up count in
                // byte 2. Bit fields in bytes 3 to 7 are laid out like DM5's: byte 3 holds
                // completed bits in 6-4 and enabled bits in 2-0, bytes 4 and 5 hold enabled bits,
                // and bytes 6 and 7 hold status bits.
                case 64952: // {FDB8}       DM26 - Diagnostic Readiness 3
                    {

                        try
                        {
                            ReadinessStatus DM26 = new ReadinessStatus(0);

                            DM26.ucCANChannel = sMsg.ucCANChannel;
                            DM26.bInUse = true;
                            DM26.eType = GetDTCType(sMsg.ulPGN);
                            DM26.szType = GetDTCDescription(DM26.eType);
                            DM26.ucSRC = sMsg.ucSRC;
                            DM26.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            DM26.usTimeSinceEngineStart = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 0, out bOverflow);
                            DM26.ucNumberOfWarmUpsSinceDTCsCleared = sMsg.ucData[2];

                            DM26.ucByte4Bit8ReservedForAssignmentBySAE = Convert.ToByte((sMsg.ucData[3] & 0x80) >> 7);
                            DM26.ucComprehensiveComponentCompleted = Convert.ToByte((sMsg.ucData[3] & 0x40) >> 6);
                            DM26.ucFuelSystemMonitoringCompleted = Convert.ToByte((sMsg.ucData[3] & 0x20) >> 5);
                            DM26.ucMisfireMonitoringCompleted = Convert.ToByte((sMsg.ucData[3] & 0x10) >> 4);
                            DM26.ucByte4Bit4ReservedForAssignmentBySAE = Convert.ToByte((sMsg.ucData[3] & 0x08) >> 3);
                            DM26.ucComprehensiveComponentEnabled = Convert.ToByte((sMsg.ucData[3] & 0x04) >> 2);
                            DM26.ucFuelSystemMonitoringEnabled = Convert.ToByte((sMsg.ucData[3] & 0x02) >> 1);
                            DM26.ucMisfireMonitoringEnabled = Convert.ToByte(sMsg.ucData[3] & 0x01);
                            // Bit n of byte 4 and bit n of byte 6 describe one system (enabled,
                            // then status), and bytes 5 and 7 pair the same way, matching the DM5
                            // pairing.
                            DM26.ucEGRVVTSystemMonitoringEnabled = Convert.ToByte((sMsg.ucData[4] & 0x80) >> 7);
                            DM26.ucExhaustGasSensorHeaterMonitoringEnabled = Convert.ToByte((sMsg.ucData[4] & 0x40) >> 6);
                            DM26.ucExhaustGasSensorMonitoringEnabled = Convert.ToByte((sMsg.ucData[4] & 0x20) >> 5);

                            DM26.ucACSystemRefrigerantMonitoringEnabled = Convert.ToByte((sMsg.ucData[4] & 0x10) >> 4);
                            DM26.ucSecondaryAirSystemMonitoringEnabled = Convert.ToByte((sMsg.ucData[4] & 0x08) >> 3);
                            DM26.ucEvaporativeSystemMonitoringEnabled = Convert.ToByte((sMsg.ucData[4] & 0x04) >> 2);
                            DM26.ucHeatedCatalystMonitoringEnabled = Convert.ToByte((sMsg.ucData[4] & 0x02) >> 1);
                            DM26.ucCatalystMonitoringEnabled = Convert.ToByte(sMsg.ucData[4] & 0x01);
                            DM26.ucByte6Bit8ReservedForAssignmentBySAE = Convert.ToByte((sMsg.ucData[5] & 0x80) >> 7);
                            DM26.ucByte6Bit7ReservedForAssignmentBySAE = Convert.ToByte((sMsg.ucData[5] & 0x40) >> 6);
                            DM26.ucByte6Bit6ReservedForAssignmentBySAE = Convert.ToByte((sMsg.ucData[5] & 0x20) >> 5);
                            DM26.ucNMHCConvertingCatalystMonitoringEnabled = Convert.ToByte((sMsg.ucData[5] & 0x10) >> 4);
                            DM26.ucNOxConvertingCatalystAndOrNOxAbsorberMonitoringEnabled = Convert.ToByte((sMsg.ucData[5] & 0x08) >> 3);
                            DM26.ucDieselParticulateFilterMonitoringEnabled = Convert.ToByte((sMsg.ucData[5] & 0x04) >> 2);
                            DM26.ucBoostPressureControlSystemMonitoringEnabled = Convert.ToByte((sMsg.ucData[5] & 0x02) >> 1);
                            DM26.ucColdStartAidSystemMonitoringEnabled = Convert.ToByte(sMsg.ucData[5] & 0x01);
                            DM26.ucEGRVVTSystemMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x80) >> 7);
                            DM26.ucExhaustGasSensorHeaterMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x40) >> 6);
                            DM26.ucExhaustGasSensorMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x20) >> 5);
                            DM26.ucACSystemRefrigerantMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x10) >> 4);
                            DM26.ucSecondaryAirSystemMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x08) >> 3);

                            DM26.ucEvaporativeSystemMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x04) >> 2);
                            DM26.ucHeatedCatalystMonitoringStatus = Convert.ToByte((sMsg.ucData[6] & 0x02) >> 1);
                            DM26.ucCatalystMonitoringStatus = Convert.ToByte(sMsg.ucData[6] & 0x01);
                            DM26.ucByte8Bit8ReservedForAssignmentBySAE = Convert.ToByte((sMsg.ucData[7] & 0x80) >> 7);
                            DM26.ucByte8Bit7ReservedForAssignmentBySAE = Convert.ToByte((sMsg.ucData[7] & 0x40) >> 6);
                            DM26.ucByte8Bit6ReservedForAssignmentBySAE = Convert.ToByte((sMsg.ucData[7] & 0x20) >> 5);
                            DM26.ucNMHCConvertingCatalystMonitoringStatus = Convert.ToByte((sMsg.ucData[7] & 0x10) >> 4);
                            DM26.ucNOxConvertingCatalystAndOrNOxAbsorberMonitoringStatus = Convert.ToByte((sMsg.ucData[7] & 0x08) >> 3);
                            DM26.ucDieselParticulateFilterMonitoringStatus = Convert.ToByte((sMsg.ucData[7] & 0x04) >> 2);
                            DM26.ucBoostPressureControlSystemMonitoringStatus = Convert.ToByte((sMsg.ucData[7] & 0x02) >> 1);
                            DM26.ucColdStartAidSystemMonitoringStatus = Convert.ToByte(sMsg.ucData[7] & 0x01);

                            // Each field's text comes from the pair of strings on its own line,
                            // chosen by whether the bit is 1.
                            DM26.szByte4Bit8ReservedForAssignmentBySAE = DM26.ucByte4Bit8ReservedForAssignmentBySAE == 1 ? "YES" : "no";
                            DM26.szComprehensiveComponentCompleted = DM26.ucComprehensiveComponentCompleted == 1 ? "COMPLETE" : "NOT COMPLETE";
                            DM26.szFuelSystemMonitoringCompleted = DM26.ucFuelSystemMonitoringCompleted == 1 ? "COMPLETE" : "NOT COMPLETE";
                            DM26.szMisfireMonitoringCompleted = DM26.ucMisfireMonitoringCompleted == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szByte4Bit4ReservedForAssignmentBySAE = DM26.ucByte4Bit4ReservedForAssignmentBySAE == 1 ? "YES" : "no";
                            DM26.szComprehensiveComponentEnabled = DM26.ucComprehensiveComponentEnabled == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM26.szFuelSystemMonitoringEnabled = DM26.ucFuelSystemMonitoringEnabled == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM26.szMisfireMonitoringEnabled = DM26.ucMisfireMonitoringEnabled == 1 ? "NOT SUPPORTED" : "no";
                            DM26.szEGRVVTSystemMonitoringEnabled = DM26.ucEGRVVTSystemMonitoringEnabled == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM26.szExhaustGasSensorHeaterMonitoringEnabled = DM26.ucExhaustGasSensorHeaterMonitoringEnabled == 1 ? "NOT SUPPORTED" : "no";
                            DM26.szExhaustGasSensorMonitoringEnabled = DM26.ucExhaustGasSensorMonitoringEnabled == 1 ? "YES, this bit is defined in J1979DA" : "no";
                            DM26.szACSystemRefrigerantMonitoringEnabled = DM26.ucACSystemRefrigerantMonitoringEnabled == 1 ? "YES, this bit is defined in Assignment 6" : "no";
                            DM26.szSecondaryAirSystemMonitoringEnabled = DM26.ucSecondaryAirSystemMonitoringEnabled == 1 ? "YES, this bit is defined in J1979DA in SAE J1939-73" : "no";
                            DM26.szEvaporativeSystemMonitoringEnabled = DM26.ucEvaporativeSystemMonitoringEnabled == 1 ? "YES, this bit is defined in J1979DA" : "no";
                            DM26.szHeatedCatalystMonitoringEnabled = DM26.ucHeatedCatalystMonitoringEnabled == 1 ? "NOT SUPPORTED" : "no";
                            DM26.szCatalystMonitoringEnabled = DM26.ucCatalystMonitoringEnabled == 1 ? "NOT SUPPORTED" : "no";
                            DM26.szByte6Bit8ReservedForAssignmentBySAE = DM26.ucByte6Bit8ReservedForAssignmentBySAE == 1 ? "YES" : "no";
                            DM26.szByte6Bit7ReservedForAssignmentBySAE = DM26.ucByte6Bit7ReservedForAssignmentBySAE == 1 ? "YES" : "no";
                            DM26.szByte6Bit6ReservedForAssignmentBySAE = DM26.ucByte6Bit6ReservedForAssignmentBySAE == 1 ? "YES" : "no";
                            DM26.szNMHCConvertingCatalystMonitoringEnabled = DM26.ucNMHCConvertingCatalystMonitoringEnabled == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM26.szNOxConvertingCatalystAndOrNOxAbsorberMonitoringEnabled = DM26.ucNOxConvertingCatalystAndOrNOxAbsorberMonitoringEnabled == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM26.szDieselParticulateFilterMonitoringEnabled = DM26.ucDieselParticulateFilterMonitoringEnabled == 1 ? "NOT SUPPORTED" : "no";
                            DM26.szBoostPressureControlSystemMonitoringEnabled = DM26.ucBoostPressureControlSystemMonitoringEnabled == 1 ? "YES, this bit is defined in Assignment 3" : "no";
                            DM26.szColdStartAidSystemMonitoringEnabled = DM26.ucColdStartAidSystemMonitoringEnabled == 1 ? "YES, this bit is defined in Assignment 1" : "no";
                            DM26.szEGRVVTSystemMonitoringStatus = DM26.ucEGRVVTSystemMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szExhaustGasSensorHeaterMonitoringStatus = DM26.ucExhaustGasSensorHeaterMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szExhaustGasSensorMonitoringStatus = DM26.ucExhaustGasSensorMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szACSystemRefrigerantMonitoringStatus = DM26.ucACSystemRefrigerantMonitoringStatus == 1 ? "COMPLETE" : "NOT COMPLETE";
                            DM26.szSecondaryAirSystemMonitoringStatus = DM26.ucSecondaryAirSystemMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szEvaporativeSystemMonitoringStatus = DM26.ucEvaporativeSystemMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szHeatedCatalystMonitoringStatus = DM26.ucHeatedCatalystMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szCatalystMonitoringStatus = DM26.ucCatalystMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szByte8Bit8ReservedForAssignmentBySAE = DM26.ucByte8Bit8ReservedForAssignmentBySAE == 1 ? "YES" : "no";
                            DM26.szByte8Bit7ReservedForAssignmentBySAE = DM26.ucByte8Bit7ReservedForAssignmentBySAE == 1 ? "YES" : "no";
                            DM26.szByte8Bit6ReservedForAssignmentBySAE = DM26.ucByte8Bit6ReservedForAssignmentBySAE == 1 ? "YES" : "no";
                            DM26.szNMHCConvertingCatalystMonitoringStatus = DM26.ucNMHCConvertingCatalystMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szNOxConvertingCatalystAndOrNOxAbsorberMonitoringStatus = DM26.ucNOxConvertingCatalystAndOrNOxAbsorberMonitoringStatus == 1 ? "COMPLETE" : "NOT COMPLETE";
                            DM26.szDieselParticulateFilterMonitoringStatus = DM26.ucDieselParticulateFilterMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szBoostPressureControlSystemMonitoringStatus = DM26.ucBoostPressureControlSystemMonitoringStatus == 1 ? "NOT COMPLETE" : "COMPLETE";
                            DM26.szColdStartAidSystemMonitoringStatus = DM26.ucColdStartAidSystemMonitoringStatus == 1 ? "COMPLETE" : "NOT COMPLETE";

                            AddDM26ToList(DM26);

                        }
                        catch (Exception e)
                        {
                            // This case logs with the prefix "Error in processing DM26" rather
                            // than the "Exception in … decoding" form used elsewhere, which
                            // matters when searching logs.
                            Log.Logger.Error("Error in processing DM26: " + e.Message + "; " + e.StackTrace);
                        }

                        break;
                    }

                // DM29 is eight single bytes copied without scaling: the pending, all-pending,
                // MIL-on, previously MIL-on and permanent DTC counts, then three reserved bytes.
                case 40448:  // {9E00}       DM29 - Regulated Monitor and OBD DTC Support Counts
                    {



                        try
                        {
                            DtcCounts DM29 = new DtcCounts(0);

                            DM29.ucCANChannel = sMsg.ucCANChannel;
                            DM29.bInUse = true;
                            DM29.eType = GetDTCType(sMsg.ulPGN);
                            DM29.szType = GetDTCDescription(DM29.eType);
                            DM29.ucSRC = sMsg.ucSRC;
                            DM29.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);
                            DM29.ucEmissionRelatedPendingDTCCount = Convert.ToByte(sMsg.ucData[0]);
                            DM29.ucAllPendingDTCCount = Convert.ToByte(sMsg.ucData[1]);
                            DM29.ucEmissionRelatedMILOnDTCCount = Convert.ToByte(sMsg.ucData[2]);
                            DM29.ucEmissionRelatedPreviouslyMILOnDTCCount = Convert.ToByte(sMsg.ucData[3]);
                            DM29.ucEmissionRelatedPermanentDTCCount = Convert.ToByte(sMsg.ucData[4]);
                            DM29.ucByte6ReservedforSAEAssignment = Convert.ToByte(sMsg.ucData[5]);
                            DM29.ucByte7ReservedforSAEAssignment = Convert.ToByte(sMsg.ucData[6]);
                            DM29.ucByte8ReservedforSAEAssignment = Convert.ToByte(sMsg.ucData[7]);

                            AddDM29ToList(DM29);

                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM29 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;

                    }

                // DM30 is a list of twelve-byte scaled test results: a test identifier, three
                // SPN/FMI bytes, a 16-bit SLOT identifier, then a 16-bit test value, maximum and
                // minimum.
                case 41984:  // {A400}       DM30 - Scaled Test Results
                    {



                        try
                        {
                            ScaledTestResult DM30 = new ScaledTestResult(0);

                            DM30.ucCANChannel = sMsg.ucCANChannel;
                            DM30.bInUse = true;
                            DM30.eType = GetDTCType(sMsg.ulPGN);
                            DM30.szType = GetDTCDescription(DM30.eType);
                            DM30.ucSRC = sMsg.ucSRC;
                            DM30.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);
                            int iDTCIndex = 0;


                            // Filled by GetSLOTRecordBySLOTID for each entry. Entries are decoded
                            // while twelve bytes remain, so nDataLength 24 yields two and a
                            // shorter tail is ignored.
                            DatabaseClass.J1939DatabaseSLOTRecord stSLOTRecord;
                            while (sMsg.nDataLength >= iDTCIndex + 12)
                            {
                                byte ucByte1 = 0; // spn lsb
                                byte ucByte2 = 0; //     middle byte
                                byte ucByte3B765 = 0; // spn msb, or combined with ucByte3 just below for spn
                                uint ucByte3B40 = 0; // fmi

                                DM30.ulTestIdentifier = Convert.ToUInt32(sMsg.ucData[iDTCIndex]);
                                ucByte1 = Convert.ToByte(sMsg.ucData[iDTCIndex + 1]);
                                ucByte2 = Convert.ToByte(sMsg.ucData[iDTCIndex + 2]);
                                ucByte3B765 = Convert.ToByte((sMsg.ucData[iDTCIndex + 3] & 0xE0) >> 5);
                                ucByte3B40 = Convert.ToByte(sMsg.ucData[iDTCIndex + 3] & 0x1F);
                                // The SPN/FMI bytes begin at +1 because the test identifier comes
                                // first. For bytes 0x10 0x27 0x43, the high part is 0x43 >> 5 = 2,
                                // so SPN = 131072 + 0x2710 = 141072 and FMI = 0x43 & 0x1F = 3.
                                DM30.Spn = Convert.ToUInt32((ucByte3B765 << 16) | (ucByte2 << 8) | ucByte1);
                                DM30.Fmi = Convert.ToByte(ucByte3B40);
                                DM30.szSAESPNDescription = LookupSAESPNDescription(DM30.Spn);
                                DM30.szSAEFMIDescription = LookupSAEFMIDescription(DM30.Fmi);
                                DM30.szOEMSPNDescription = LookupOEMSPNDescription(DM30.Spn);
                                DM30.szOEMFMIDescription = LookupOEMFMIDescription(DM30.Fmi);
                                // The SLOT identifier selects how the three raw 16-bit values that
                                // follow are scaled.
                                DM30.ulSLOTIdentifier = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 4, out bOverflow);
                                uint ucTVMSB = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 6, out bOverflow);
                                uint ucTLMXSB = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 8, out bOverflow);
                                uint ucTLMNSB = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 10, out bOverflow);

                                // When the SLOT is found, each raw value is multiplied by the bit
                                // resolution and then offset. With resolution 0.1 and offset -40,
                                // raw 500 gives 10, raw 900 gives 50 and raw 300 gives -10. The
                                // test is "Within Specification" when minimum <= value <= maximum,
                                // both ends inclusive.
                                if (globals.cParams.GetSLOTRecordBySLOTID(DM30.ulSLOTIdentifier, out stSLOTRecord))
                                {
                                    DM30.dBitResolution = stSLOTRecord.dBitRes;
                                    DM30.dLowRangeAndOffset = stSLOTRecord.dLowRangeAndOffset;

                                    DM30.dTestLimitMaximum = ucTLMXSB * DM30.dBitResolution + DM30.dLowRangeAndOffset;
                                    DM30.dTestLimitMinimum = ucTLMNSB * DM30.dBitResolution + DM30.dLowRangeAndOffset;
                                    DM30.dTestValue = ucTVMSB * DM30.dBitResolution + DM30.dLowRangeAndOffset;

                                    if (DM30.dTestValue >= DM30.dTestLimitMinimum && DM30.dTestValue <= DM30.dTestLimitMaximum)
                                        DM30.szTestInterpretation = "Within Specification";
                                    else DM30.szTestInterpretation = "-OUT-OF-SPEC-";
                                }
                                else
                                {
                                    // Without a SLOT record the three values are set to -1, and
                                    // the interpretation names the missing identifier, such as
                                    // "SLOT ID 245 Not Found".
                                    DM30.dTestLimitMaximum = -1;
                                    DM30.dTestLimitMinimum = -1;
                                    DM30.dTestValue = -1;
                                    DM30.szTestInterpretation = $"SLOT ID {DM30.ulSLOTIdentifier} Not Found";
                                }

                                iDTCIndex += 12;

                                AddDM30ToList(DM30);


                            }


                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM30 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;

                    }

                // DM31 is a list of six-byte entries. Each holds SPN/FMI/CM/OC packed as in DM1,
                // then a byte of four 2-bit lamp support fields and a byte of four 2-bit flash
                // lamp fields.
                case 41728: // {a300}       DM31 - DTC to Lamp Association
                    {
                        try
                        {


                            // Each 2-bit field indexes a four-entry array, so every value 0 to 3
                            // has a label and the lookups stay inside their arrays. A lamp byte of
                            // 0x9C gives indexes 2, 1, 3 and 0.
                            string[] szMILLists = { "FO", "EFO", "MO", "EO" };
                            string[] szRSLLists = { "FO", "EFO", "MO", "EO" };
                            string[] szAWLLists = { "FO", "EFO", "MO", "EO" };
                            string[] szPLLists = { "FO", "EFO", "MO", "EO" };
                            string[] szFMILLists = { "L1", "L2", "L3", "L4" };
                            string[] szFRSLLists = { "L1", "L2", "L3", "L4" };
                            string[] szFAWLLists = { "L1", "L2", "L3", "L4" };
                            string[] szFPLLists = { "L1", "L2", "L3", "L4" };

                            DtcLampStatus DM31 = new DtcLampStatus(0);

                            DM31.ucCANChannel = sMsg.ucCANChannel;
                            // Offset of the current entry. Entries are taken while six bytes
                            // remain, so nDataLength 12 gives two entries and a shorter tail is
                            // ignored.
                            int iDTCIndex = 0;


                            DM31.bInUse = true;
                            DM31.eType = GetDTCType(sMsg.ulPGN);
                            DM31.szType = GetDTCDescription(DM31.eType);
                            DM31.ucSRC = sMsg.ucSRC;
                            DM31.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            // flat 0x6 structure                             
                            while (sMsg.nDataLength >= iDTCIndex + 6)
                            {
                                byte ucByte1 = 0; // spn lsb
                                byte ucByte2 = 0; //     middle byte
                                byte ucByte3B765 = 0; // spn msb, or combined with ucByte3 just below for spn
                                byte ucByte3B40 = 0; // fmi

                                byte ucB4B76 = 0;
                                byte ucB4B54 = 0;

                                ucByte1 = Convert.ToByte(sMsg.ucData[iDTCIndex]);
                                ucByte2 = Convert.ToByte(sMsg.ucData[iDTCIndex + 1]);
                                ucByte3B765 = Convert.ToByte((sMsg.ucData[iDTCIndex + 2] & 0xE0) >> 5);
                                ucByte3B40 = Convert.ToByte(sMsg.ucData[iDTCIndex + 2] & 0x1F);
                                ucB4B76 = Convert.ToByte((sMsg.ucData[iDTCIndex + 3] & 0x80) >> 7);
                                // ucB4B54 receives bits 6-0 of the fourth byte, which is stored as
                                // the occurrence count.
                                ucB4B54 = Convert.ToByte(sMsg.ucData[iDTCIndex + 3] & 0x7F);
                                DM31.Spn = Convert.ToUInt32((ucByte3B765 << 16) | (ucByte2 << 8) | ucByte1);
                                DM31.Fmi = ucByte3B40;
                                DM31.ucConversionMethod = ucB4B76;
                                DM31.ucOccurrenceCount = ucB4B54;
                                DM31.szSAESPNDescription = LookupSAESPNDescription(DM31.Spn);
                                DM31.szSAEFMIDescription = LookupSAEFMIDescription(DM31.Fmi);
                                DM31.szOEMSPNDescription = LookupOEMSPNDescription(DM31.Spn);
                                DM31.szOEMFMIDescription = LookupOEMFMIDescription(DM31.Fmi);

                                DM31.ucDTCxMalfunctionIndicatorLampSupportStatus = Convert.ToByte((sMsg.ucData[iDTCIndex + 4] & 0xC0) >> 6);
                                DM31.ucDTCxRedStopLampSupportStatus = Convert.ToByte((sMsg.ucData[iDTCIndex + 4] & 0x30) >> 4);
                                DM31.ucDTCxAmberWarningLampSupportStatus = Convert.ToByte((sMsg.ucData[iDTCIndex + 4] & 0x0C) >> 2);
                                DM31.ucDTCxProtectLampSupportStatus = Convert.ToByte(sMsg.ucData[iDTCIndex + 4] & 0x03);
                                DM31.ucDTCxFlashMalfunctionIndicatorLampSupportStatus = Convert.ToByte((sMsg.ucData[iDTCIndex + 5] & 0xC0) >> 6);
                                DM31.ucDTCxFlashRedStopLampSupportStatus = Convert.ToByte((sMsg.ucData[iDTCIndex + 5] & 0x30) >> 4);
                                DM31.ucDTCxFlashAmberWarningLampSupportStatus = Convert.ToByte((sMsg.ucData[iDTCIndex + 5] & 0x0C) >> 2);
                                DM31.ucDTCxFlashProtectLampSupportStatus = Convert.ToByte(sMsg.ucData[iDTCIndex + 5] & 0x03);

                                DM31.szDTCxMalfunctionIndicatorLampSupportStatus = szMILLists[DM31.ucDTCxMalfunctionIndicatorLampSupportStatus];
                                DM31.szDTCxRedStopLampSupportStatus = szRSLLists[DM31.ucDTCxRedStopLampSupportStatus];
                                DM31.szDTCxAmberWarningLampSupportStatus = szAWLLists[DM31.ucDTCxAmberWarningLampSupportStatus];
                                DM31.szDTCxProtectLampSupportStatus = szPLLists[DM31.ucDTCxProtectLampSupportStatus];
                                DM31.szDTCxFlashMalfunctionIndicatorLampSupportStatus = szFMILLists[DM31.ucDTCxFlashMalfunctionIndicatorLampSupportStatus];
                                DM31.szDTCxFlashRedStopLampSupportStatus = szFRSLLists[DM31.ucDTCxFlashRedStopLampSupportStatus];
                                DM31.szDTCxFlashAmberWarningLampSupportStatus = szFAWLLists[DM31.ucDTCxFlashAmberWarningLampSupportStatus];
                                DM31.szDTCxFlashProtectLampSupportStatus = szFPLLists[DM31.ucDTCxFlashProtectLampSupportStatus];



                                iDTCIndex += 6;


                                AddDM31ToList(DM31);

                            }

                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM31 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }
                // DM32 is a list of eight-byte entries: three SPN/FMI bytes, two 16-bit time
                // values and one single-byte time value.
                case 41472: // {A200}       DM32
                    {





                        try
                        {
                            // Entries are taken while eight bytes remain, and a new
                            // RegionalEmissions record is created for each one, so no field
                            // carries over between entries.
                            int iDTCIndex = 0;
                            while (sMsg.nDataLength >= iDTCIndex + 8)
                            {


                                RegionalEmissions DM32 = new RegionalEmissions(0);

                                DM32.ucCANChannel = sMsg.ucCANChannel;
                                DM32.bInUse = true;
                                DM32.eType = GetDTCType(sMsg.ulPGN);
                                DM32.szType = GetDTCDescription(DM32.eType);
                                DM32.ucSRC = sMsg.ucSRC;
                                DM32.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);
                                byte ucByte1 = 0; // spn lsb
                                byte ucByte2 = 0; //     middle byte
                                byte ucByte3B765 = 0; // spn msb, or combined with ucByte3 just below for spn

                                ucByte1 = Convert.ToByte(sMsg.ucData[iDTCIndex]);
                                ucByte2 = Convert.ToByte(sMsg.ucData[iDTCIndex + 1]);
                                ucByte3B765 = Convert.ToByte((sMsg.ucData[iDTCIndex + 2] & 0xE0) >> 5);
                                DM32.ulSPN = Convert.ToUInt32((ucByte3B765 << 16) | (ucByte2 << 8) | ucByte1);
                                DM32.ulFMI = Convert.ToByte(sMsg.ucData[iDTCIndex + 2] & 0x1F);
                                DM32.szSAESPNDescription = LookupSAESPNDescription(DM32.ulSPN);
                                DM32.szSAEFMIDescription = LookupSAEFMIDescription(DM32.ulFMI);
                                DM32.szOEMSPNDescription = LookupOEMSPNDescription(DM32.ulSPN);
                                DM32.szOEMFMIDescription = LookupOEMFMIDescription(DM32.ulFMI);

                                // The values at +3 and +5 are 16-bit, and the value at +7 is a
                                // single byte.
                                uint DM32ValueFive = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 3, out bOverflow);
                                uint DM32ValueSix = Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 5, out bOverflow);
                                uint DM32ValueEight = sMsg.ucData[iDTCIndex + 7];

                                // The two 16-bit values are scaled by 0.2 and the byte by 0.25,
                                // all with zero offset: raw 300 gives 60, and a byte of 40 gives
                                // 10.
                                DM32.dDTCxTotal = Convert.ToDouble((DM32ValueFive * 0.2 + 0));
                                DM32.dDTCxTotalPreviouslyActiveTime = Convert.ToDouble((DM32ValueSix * 0.2 + 0));
                                DM32.dDTCxTimeUntilDerate = Convert.ToDouble((DM32ValueEight * 0.25 + 0));

                                iDTCIndex += 8;
                                AddDM32ToList(DM32);


                            }
                        }

                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM32 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }

                // DM33 is a list of nine-byte entries: an AECD number followed by two four-byte
                // timers, unpacked through UnPackFourByteIntegerLSB and stored unscaled.
                case 41216:  // {A100}       DM33 - Emission Increasing AECD Active Time
                    {

                        try
                        {

                            EmissionIncrease DM33 = new EmissionIncrease(0);

                            DM33.ucCANChannel = sMsg.ucCANChannel;
                            DM33.bInUse = true;
                            DM33.eType = GetDTCType(sMsg.ulPGN);
                            DM33.szType = GetDTCDescription(DM33.eType);
                            DM33.ucSRC = sMsg.ucSRC;
                            DM33.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            // Entries are taken while nine bytes remain, so nDataLength 18 gives
                            // two. One EmissionIncrease variable is refilled and added for each
                            // entry.
                            int iDTCIndex = 0;

                            while (sMsg.nDataLength >= iDTCIndex + 9)
                            {


                                DM33.ucEIAECDNumber = Convert.ToByte(sMsg.ucData[iDTCIndex]);
                                DM33.ulEIAECDEngineHoursTimer1 = Convert.ToUInt32(Utilities.UnPackFourByteIntegerLSB(sMsg.ucData, iDTCIndex + 1, out bOverflow));
                                DM33.ulEIAECDEngineHoursTimer2 = Convert.ToUInt32(Utilities.UnPackFourByteIntegerLSB(sMsg.ucData, iDTCIndex + 5, out bOverflow));

                                iDTCIndex += 9;

                                AddDM33ToList(DM33);


                            }

                        }

                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM33 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;

                    }



                    



                // DM34 uses 2-bit status fields, three each in bytes 0 and 1 at bits 7-6, 5-4 and
                // 3-2, each indexing the four-entry NOxEfficiencyAreaStatusLists. Bits 1-0 of both
                // bytes and bytes 2 to 7 are stored raw. The same list labels both the NOx and the
                // PM fields.
                case 40960: // {a000}       DM34 - NTE Status
                    {

                        string[] NOxEfficiencyAreaStatusLists = { "NF", "YS", "NS", "NK" };


                        try
                        {
                            NoxStatus DM34 = new NoxStatus(0);

                            DM34.ucCANChannel = sMsg.ucCANChannel;
                            DM34.bInUse = true;
                            DM34.eType = GetDTCType(sMsg.ulPGN);
                            DM34.szType = GetDTCDescription(DM34.eType);
                            DM34.ucSRC = sMsg.ucSRC;
                            DM34.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            // Byte 0 of 0x64 (0110 0100) gives control area 1, carve-out 2 and
                            // deficiency 1, so the labels come from indexes 1, 2 and 1; the
                            // reserved bits are 0.
                            DM34.ucNOxNTEControlAreaStatus = Convert.ToByte((sMsg.ucData[0] & 0xC0) >> 6);
                            DM34.ucManufacturerSpecificNOxNTECarveoutAreaStatus = Convert.ToByte((sMsg.ucData[0] & 0x30) >> 4);
                            DM34.ucNOxNTEDeficiencyAreaStatus = Convert.ToByte((sMsg.ucData[0] & 0x0C) >> 2);
                            DM34.ucReservedByte1Bits1And2 = Convert.ToByte(sMsg.ucData[0] & 0x03);
                            DM34.szNOxNTEControlAreaStatus = NOxEfficiencyAreaStatusLists[DM34.ucNOxNTEControlAreaStatus];
                            DM34.szManufacturerSpecificNOxNTECarveoutAreaStatus = NOxEfficiencyAreaStatusLists[DM34.ucManufacturerSpecificNOxNTECarveoutAreaStatus];
                            DM34.szNOxNTEDeficiencyAreaStatus = NOxEfficiencyAreaStatusLists[DM34.ucNOxNTEDeficiencyAreaStatus];

                            DM34.ucPMNTEControlAreaStatus = Convert.ToByte((sMsg.ucData[1] & 0xC0) >> 6);
                            DM34.ucManufacturerSpecificPMNTECarveoutAreaStatus = Convert.ToByte((sMsg.ucData[1] & 0x30) >> 4);
                            DM34.ucPMNTEDeficiencyAreaStatus = Convert.ToByte((sMsg.ucData[1] & 0x0C) >> 2);
                            DM34.ucReservedByte2Bits1And2 = Convert.ToByte(sMsg.ucData[1] & 0x03);
                            DM34.szPMNTEControlAreaStatus = NOxEfficiencyAreaStatusLists[DM34.ucPMNTEControlAreaStatus];
                            DM34.szManufacturerSpecificPMNTECarveoutAreaStatus = NOxEfficiencyAreaStatusLists[DM34.ucManufacturerSpecificPMNTECarveoutAreaStatus];
                            DM34.szPMNTEDeficiencyAreaStatus = NOxEfficiencyAreaStatusLists[DM34.ucPMNTEDeficiencyAreaStatus];

                            DM34.ucReservedforSAEAssignmentByte3 = Convert.ToByte(sMsg.ucData[2]);
                            DM34.ucReservedforSAEAssignmentByte4 = Convert.ToByte(sMsg.ucData[3]);
                            DM34.ucReservedforSAEAssignmentByte5 = Convert.ToByte(sMsg.ucData[4]);
                            DM34.ucReservedforSAEAssignmentByte6 = Convert.ToByte(sMsg.ucData[5]);
                            DM34.ucReservedforSAEAssignmentByte7 = Convert.ToByte(sMsg.ucData[6]);
                            DM34.ucReservedforSAEAssignmentByte8 = Convert.ToByte(sMsg.ucData[7]);

                            AddDM34ToList(DM34);
                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM34 decoding: " + e.Message + "; " + e.StackTrace);
                        }


                        break;
                    }

                // DM36 holds a component count, a byte of indicator fields, two 16-bit values and
                // two reserved bytes.
                case 64868: // {FD64} DM36 Vehicle Roadworthiness
                    {

                        // The label arrays are rebuilt for each message. TestStatus and
                        // DisplayStrategy are indexed by 2-bit fields, and MILLight is consulted
                        // only for activation modes 0 to 3.
                        string[] TestStatus = { "NF", "YC", "NC", "NK" };
                        string[] DisplayStrategy = { "NF", "EDS", "OAC", "YC" };
                        string[] MILLight = { "NF", "FO/EFO", "MO/EO", "NS/YS" };


                        try
                        {
                            CodeStatus DM36 = new CodeStatus(0);

                            DM36.ucCANChannel = sMsg.ucCANChannel;
                            DM36.bInUse = true;
                            DM36.eType = GetDTCType(sMsg.ulPGN);
                            DM36.szType = GetDTCDescription(DM36.eType);
                            DM36.ucSRC = sMsg.ucSRC;
                            DM36.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);


                            // Byte 0 is the non-roadworthy component count, stored as is.
                            DM36.ucVehicleNonRoadworthyComponentCount = Convert.ToByte(sMsg.ucData[0]);

                            // Byte 1 splits into bits 7-6 (continuous indicator), 5-4 (display
                            // strategy) and a 4-bit activation mode in bits 3-0. The 2-bit fields
                            // index four-entry arrays directly. The activation mode can reach 15,
                            // so values of 4 or more are shown as their decimal number; low bits
                            // of 0x0A give "10".
                            DM36.ucVehicleContinuousMalfunctionIndicator = Convert.ToByte((sMsg.ucData[1] & 0xC0) >> 6);
                            DM36.ucVehicleMalfunctionIndicatorDisplayStrategy = Convert.ToByte((sMsg.ucData[1] & 0x30) >> 4);
                            DM36.ucVehicleMalfunctionIndicatorActivationMode = Convert.ToByte((sMsg.ucData[1] & 0x0F));
                            DM36.szVehicleContinuousMalfunctionIndicator = TestStatus[DM36.ucVehicleContinuousMalfunctionIndicator];
                            DM36.szVehicleMalfunctionIndicatorDisplayStrategy = DisplayStrategy[DM36.ucVehicleMalfunctionIndicatorDisplayStrategy];

                            DM36.szVehicleMalfunctionIndicatorActivationMode = DM36.ucVehicleMalfunctionIndicatorActivationMode < MILLight.Length ? MILLight[DM36.ucVehicleMalfunctionIndicatorActivationMode] : DM36.ucVehicleMalfunctionIndicatorActivationMode.ToString();
                            // Bytes 2-3 and 4-5 are unpacked as 16-bit values and stored unscaled
                            // as the incomplete monitor count and the accumulated time.
                            DM36.ulVehicleIncompleteMonitorCount = Convert.ToUInt32(Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 2, out bOverflow));
                            DM36.ulVehicleCurrentMIAccumulatedTime = Convert.ToUInt32(Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 4, out bOverflow));

                            DM36.ucReservedForSAEAssignmentByte7 = sMsg.ucData[6];
                            DM36.ucReservedForSAEAssignmentByte8 = sMsg.ucData[7];


                            AddDM36ToList(DM36);
                        }

                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM36 decoding: " + e.Message + "; " + e.StackTrace);
                        }

                        break;
                    }
                // DM37 follows DM36's layout for bytes 0 to 3, with the same three label arrays
                // and the same guard for activation modes above 3; bytes 4 to 7 are stored raw.
                case 64867: // {FD63} DM37 System Roadworthiness
                    {

                        string[] TestStatus = { "NF", "YC", "NC", "NK" };
                        string[] DisplayStrategy = { "NF", "EDS", "OAC", "YC" };
                        string[] MILLight = { "NF", "FO/EFO", "MO/EO", "NS/YS" };

                        try
                        {

                            DisplayLamp DM37 = new DisplayLamp(0);

                            DM37.ucCANChannel = sMsg.ucCANChannel;
                            DM37.bInUse = true;
                            DM37.eType = GetDTCType(sMsg.ulPGN);
                            DM37.szType = GetDTCDescription(DM37.eType);
                            DM37.ucSRC = sMsg.ucSRC;
                            DM37.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);


                            DM37.ucSystemNonRoadworthyComponentCount = Convert.ToByte(sMsg.ucData[0]);

                            DM37.ucSystemContinuousMalfunctionIndicator = Convert.ToByte((sMsg.ucData[1] & 0xC0) >> 6);
                            DM37.ucSystemMalfunctionIndicatorDisplayStrategy = Convert.ToByte((sMsg.ucData[1] & 0x30) >> 4);
                            DM37.ucSystemMalfunctionIndicatorActivationMode = Convert.ToByte((sMsg.ucData[1] & 0x0F));
                            DM37.szSystemContinuousMalfunctionIndicator = TestStatus[DM37.ucSystemContinuousMalfunctionIndicator];
                            DM37.szSystemMalfunctionIndicatorDisplayStrategy = DisplayStrategy[DM37.ucSystemMalfunctionIndicatorDisplayStrategy];

                            DM37.szSystemMalfunctionIndicatorActivationMode = DM37.ucSystemMalfunctionIndicatorActivationMode < MILLight.Length ? MILLight[DM37.ucSystemMalfunctionIndicatorActivationMode] : DM37.ucSystemMalfunctionIndicatorActivationMode.ToString();
                            DM37.ulSystemIncompleteMonitorCount = Convert.ToUInt32(Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 2, out bOverflow));
                            DM37.ucReservedForSAEAssignmentByte5 = sMsg.ucData[4];
                            DM37.ucReservedForSAEAssignmentByte6 = sMsg.ucData[5];
                            DM37.ucReservedForSAEAssignmentByte7 = sMsg.ucData[6];
                            DM37.ucReservedForSAEAssignmentByte8 = sMsg.ucData[7];


                            AddDM37ToList(DM37);
                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM37 decoding: " + e.Message + "; " + e.StackTrace);
                        }


                        break;
                    }
                // DM38 is treated as text. Every byte up to nDataLength becomes one character
                // through Utilities.PrintableChar, with a space as the fallback argument, appended
                // in byte order.
                case 64866:  // {FD62} DM38  Global Technical Regulations
                    {

                        try
                        {
                            ProtectionStatus decoded = new ProtectionStatus(0);

                            decoded.ucCANChannel = sMsg.ucCANChannel;
                            decoded.bInUse = true;
                            decoded.eType = GetDTCType(sMsg.ulPGN);
                            decoded.szType = GetDTCDescription(decoded.eType);
                            decoded.ucSRC = sMsg.ucSRC;
                            decoded.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);


                            decoded.szGlobalTechnicalRegulationDescription = "";
                            for (int i = 0; i < sMsg.nDataLength; i++)
                            {
                                decoded.szGlobalTechnicalRegulationDescription += Utilities.PrintableChar(sMsg.ucData[i], ' ').ToString();
                            }

                            AddDM38ToList(decoded);
                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM38 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }

                // DM39 holds a four-byte time at offset 0 scaled by 0.05 and a two-byte counter at
                // offset 4 scaled by 0.1; bytes 6 and 7 are stored raw. A raw time of 2000 gives
                // 100, and a raw counter of 250 gives 25.
                case 64865: // {FD61} DM39 Cumulative continuous MI time
                    {



                        try
                        {
                            DM39 decoded = new DM39(0);

                            decoded.ucCANChannel = sMsg.ucCANChannel;
                            decoded.bInUse = true;
                            decoded.eType = GetDTCType(sMsg.ulPGN);
                            decoded.szType = GetDTCDescription(decoded.eType);
                            decoded.ucSRC = sMsg.ucSRC;
                            decoded.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            decoded.dSystemCumulativeContinuousMITime = (Convert.ToUInt32(Utilities.UnPackFourByteIntegerLSB(sMsg.ucData, 0, out bOverflow))) * 0.05;
                            decoded.dSystemGreatestB1Counter = (Convert.ToUInt32(Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, 4, out bOverflow))) * 0.1;

                            decoded.ucReservedForSAEAssignmentByte7 = sMsg.ucData[6];
                            decoded.ucReservedForSAEAssignmentByte8 = sMsg.ucData[7];


                            AddDM39ToList(decoded);
                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM39 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }

                // DM40 is a list of five-byte entries: three SPN/FMI bytes and a 16-bit counter
                // scaled by 0.1.
                case 64864: // {FD60} DM40 Cumulative time of failure-specific DTC MIL-on
                    {

                        // Entries are taken while five bytes remain from this offset, so
                        // nDataLength 10 gives entries at 0 and 5. One DM40 variable is refilled
                        // and added for each entry.
                        int iDTCIndex = 0;

                        try
                        {

                            DM40 DM40 = new DM40(0);

                            DM40.ucCANChannel = sMsg.ucCANChannel;
                            DM40.bInUse = true;
                            DM40.eType = GetDTCType(sMsg.ulPGN);
                            DM40.szType = GetDTCDescription(DM40.eType);
                            DM40.ucSRC = sMsg.ucSRC;
                            DM40.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);




                            while (sMsg.nDataLength >= iDTCIndex + 5)
                            {

                                byte ucByte1 = 0; // spn lsb
                                byte ucByte2 = 0; //     middle byte
                                byte ucByte3B765 = 0; // spn msb, or combined with ucByte3 just below for spn
                                byte ucByte3B40 = 0; // fmi



                                ucByte1 = Convert.ToByte(sMsg.ucData[iDTCIndex]);
                                ucByte2 = Convert.ToByte(sMsg.ucData[iDTCIndex + 1]);
                                ucByte3B765 = Convert.ToByte((sMsg.ucData[iDTCIndex + 2] & 0xE0) >> 5);
                                ucByte3B40 = Convert.ToByte(sMsg.ucData[iDTCIndex + 2] & 0x1F);



                                DM40.ulSPN = Convert.ToUInt32((ucByte3B765 << 16) | (ucByte2 << 8) | ucByte1);
                                DM40.ucFMI = ucByte3B40;
                                DM40.szSAESPNDescription = LookupSAESPNDescription(DM40.ulSPN);
                                DM40.szSAEFMIDescription = LookupSAEFMIDescription(DM40.ucFMI);
                                DM40.szOEMSPNDescription = LookupOEMSPNDescription(DM40.ulSPN);
                                DM40.szOEMFMIDescription = LookupOEMFMIDescription(DM40.ucFMI);
                                // The counter is scaled by 0.1, so a raw value of 1234 becomes
                                // 123.4.
                                DM40.dFailureSpecificB1Counter = Convert.ToDouble(Utilities.UnPackTwoByteIntegerLSB(sMsg.ucData, iDTCIndex + 3, out bOverflow)) * 0.1;



                                AddDM40ToList(DM40);


                                iDTCIndex += 5;

                                if (iDTCIndex + 4 >= sMsg.nDataLength)
                                {
                                    iDTCIndex += 4;
                                }

                            }

                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM40 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }

                // DM56 is text. The first eight bytes form the model year string, and bytes 8 up
                // to nDataLength form the certification engine family name; each byte goes through
                // Utilities.PrintableChar with a space as the fallback argument.
                case 64711:  // {FCC7}        DM56 - Model Year and Certification Engine Family
                    {


                        try
                        {
                            Dm56Message DM56 = new Dm56Message(0);



                            DM56.ucCANChannel = sMsg.ucCANChannel;
                            DM56.bInUse = true;
                            DM56.eType = GetDTCType(sMsg.ulPGN);
                            DM56.szType = GetDTCDescription(DM56.eType);
                            DM56.ucSRC = sMsg.ucSRC;
                            DM56.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            DM56.szModelYear = "";
                            // The model year loop reads bytes 0-7 whatever nDataLength says, while
                            // the family-name loop stops at nDataLength, so a message of eight
                            // bytes or fewer yields an empty family name.
                            for (int i = 0; i < 8; i++)
                            {
                                DM56.szModelYear += Utilities.PrintableChar(sMsg.ucData[i], ' ').ToString();
                            }

                            DM56.szCertificationEngineFamilyName = "";
                            for (int i = 8; i < sMsg.nDataLength; i++)
                            {
                                DM56.szCertificationEngineFamilyName += Utilities.PrintableChar(sMsg.ucData[i], ' ').ToString();
                            }

                            AddDM56ToList(DM56);


                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM56 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }

                // DM57 uses only bits 1-0 of byte 0 as the warm-up sequence, indexing the
                // four-entry OBDWarmUpSequenceList; the 2-bit mask keeps the index in range.
                case 64710:  // {FCC6}        DM57 - Emissions Warm-up Status
                    {

                        string[] OBDWarmUpSequenceList = { "NF", "EPASEQ", "EPAOBD03", "YC" };


                        try
                        {
                            Dm57Message DM57 = new Dm57Message(0);



                            DM57.ucCANChannel = sMsg.ucCANChannel;
                            DM57.bInUse = true;
                            DM57.eType = GetDTCType(sMsg.ulPGN);
                            DM57.szType = GetDTCDescription(DM57.eType);
                            DM57.ucSRC = sMsg.ucSRC;
                            DM57.szSRCDescription = SRCMID.LookupSRCDescription(sMsg.ucSRC);

                            // Bits 7-2 of byte 0 are shifted down and kept as a reserved value,
                            // and bytes 1 to 7 are stored raw. A byte 0 of 0xFE gives sequence 2
                            // and reserved value 63.
                            DM57.ucEngineOBDWarmUpSequence = Convert.ToByte(sMsg.ucData[0] & 0x3);
                            DM57.szEngineOBDWarmUpSequence = OBDWarmUpSequenceList[DM57.ucEngineOBDWarmUpSequence];

                            DM57.ucReservedForSAEAssignmentByte1 = Convert.ToByte((sMsg.ucData[0] & 0xFC) >> 2);
                            DM57.ucReservedForSAEAssignmentByte2 = Convert.ToByte(sMsg.ucData[1]);
                            DM57.ucReservedForSAEAssignmentByte3 = Convert.ToByte(sMsg.ucData[2]);
                            DM57.ucReservedForSAEAssignmentByte4 = Convert.ToByte(sMsg.ucData[3]);
                            DM57.ucReservedForSAEAssignmentByte5 = Convert.ToByte(sMsg.ucData[4]);
                            DM57.ucReservedForSAEAssignmentByte6 = Convert.ToByte(sMsg.ucData[5]);
                            DM57.ucReservedForSAEAssignmentByte7 = Convert.ToByte(sMsg.ucData[6]);
                            DM57.ucReservedForSAEAssignmentByte8 = Convert.ToByte(sMsg.ucData[7]);


                            AddDM57ToList(DM57);
                        }
                        catch (Exception e)
                        {
                            Log.Logger.Error("Exception in DM57 decoding: " + e.Message + "; " + e.StackTrace);
                        }
                        break;
                    }
            }


            // Reached after any case, including PGNs with no case label and cases whose exception
            // was caught and logged.
            return true;
        }
    }
}
