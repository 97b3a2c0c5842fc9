/*
 * Turns raw multi-value OBD-II Mode 1 PID payloads into display text. Each of the three decoders
 * reads fixed offsets of the byte array b. It writes a label and a formatted value into the same
 * index of the record's szSubPIDDescription and szValueBinary arrays. Last, it sets ucNumSubPIDs
 * to the number of slots it wrote. The record is passed by ref so the caller's own record receives
 * every write, and no decoder checks the length of b before indexing it.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        #region OBDII Mode 1

        /// <summary>
        /// Decodes OBD Monitoring Status since DTCs are cleared
        /// </summary>
        /// <param name="b"></param>
        /// <param name="c"></param>
        private void DecodeMultiValuePidA(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Byte 0 is split into its eight bits, each masked and shifted down to 0 or 1; for
            // b[0] = 0x05 only the bit 0 and bit 2 flags come out as 1.
            byte ComplIgnitionSpark = (byte)((b[0] & 0x01) >> 0);
            byte MisfireFuelAirSystemCompIgnitionSpark = (byte)((b[0] & 0x02) >> 1);
            byte MisfireFuelAirSystemCompCatalyst = (byte)((b[0] & 0x04) >> 2);
            byte MisfireComplHeatedCatalyst = (byte)((b[0] & 0x08) >> 3);
            byte MisfireECGeneral = (byte)((b[0] & 0x10) >> 4);
            byte MisfireACSystemRefrigerant = (byte)((b[0] & 0x20) >> 5);
            byte MisfireSecondaryAirSystem = (byte)((b[0] & 0x40) >> 6);
            byte MisfireEvaporativeSystem = (byte)((b[0] & 0x80) >> 7);
            // Description slots 0 to 7 pair with the eight byte 0 flags and slots 8 to 15 with the
            // eight scaled words, so both arrays must hold at least 16 entries.
            c.szSubPIDDescription[0] = "Compl Ignition Spark";
            c.szSubPIDDescription[1] = "Misfire Fuel Air System Compl Ignition Spark";
            c.szSubPIDDescription[2] = "Misfire Fuel Air System Compl Catalyst";
            c.szSubPIDDescription[3] = "Misfire Compl Heated Catalyst";
            c.szSubPIDDescription[4] = "Misfire EC General";
            c.szSubPIDDescription[5] = "Misfire AC System Refrigerant";
            c.szSubPIDDescription[6] = "Misfire Secondary Air System";
            c.szSubPIDDescription[7] = "Misfire Evaporative System";
            c.szSubPIDDescription[8] = "Evaporative System Monitoring";
            c.szSubPIDDescription[9] = "Heated Catalyst Monitoring";
            c.szSubPIDDescription[10] = "Catalyst Monitoring";
            c.szSubPIDDescription[11] = "AC System Refrigerant Monitoring";
            c.szSubPIDDescription[12] = "EGR System Monitoring";
            c.szSubPIDDescription[13] = "Oxygen Sensor Heater Monitoring";
            c.szSubPIDDescription[14] = "Secondary Air System Monitoring";
            c.szSubPIDDescription[15] = "Oxygen Sensor Monitoring";
            // A flag prints TRUE only when its extracted bit equals 1; any other value prints
            // FALSE.
            c.szValueBinary[0] = "Ignition Spark Supported = " + ((ComplIgnitionSpark == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[1] = "Misfire Air/Fuel Sys Supported = " + ((MisfireFuelAirSystemCompIgnitionSpark == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[2] = "Fuel Sys Supported = " + ((MisfireFuelAirSystemCompCatalyst == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[3] = "Catalyst Supported = " + ((MisfireComplHeatedCatalyst == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[4] = "Heated Catalyst Supported = " + ((MisfireECGeneral == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[5] = "E/C System Supported = " + ((MisfireACSystemRefrigerant == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[6] = "Evaporative System Supported = " + ((MisfireSecondaryAirSystem == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[7] = "Secondary Air Supported = " + ((MisfireEvaporativeSystem == 1) ? "TRUE" : "FALSE");
            // Eight words are read starting at the odd offsets 1 through 15, two bytes apart, so b
            // needs at least 17 bytes; the first four use a 0.001526 multiplier and the last four
            // 0.000122, so a raw 1000 gives 1.526 or 0.122.
            double EvaporativeSystemMonitoring = Utilities.UnPackTwoByteIntegerMSB(b, 1) * 0.001526;
            double HeatedCatalystMonitoring = Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.001526;
            double CatalystMonitoring = Utilities.UnPackTwoByteIntegerMSB(b, 5) * 0.001526;
            double ACSystemRefrigerantMonitoring = Utilities.UnPackTwoByteIntegerMSB(b, 7) * 0.001526;
            double EGRSystemMonitoring = Utilities.UnPackTwoByteIntegerMSB(b, 9) * 0.000122;
            double OxygenSensorHeaterMonitoring = Utilities.UnPackTwoByteIntegerMSB(b, 11) * 0.000122;
            double SecondaryAirSystemMonitoring = Utilities.UnPackTwoByteIntegerMSB(b, 13) * 0.000122;
            double OxygenSensorMonitoring = Utilities.UnPackTwoByteIntegerMSB(b, 15) * 0.000122;
            // The {0:f} format uses the current culture's default decimal count, commonly two, so
            // 1.526 prints as 1.53.
            c.szValueBinary[8] = string.Format("Evaporative System Monitoring: {0:f} MPH", EvaporativeSystemMonitoring);
            c.szValueBinary[9] = string.Format("Heated Catalyst Monitoring: {0:f} MPH", HeatedCatalystMonitoring);
            c.szValueBinary[10] = string.Format("Catalyst Monitoring: {0:f} MPH", CatalystMonitoring);
            c.szValueBinary[11] = string.Format("AC System Refrigerant Monitoring: {0:f} MPH", ACSystemRefrigerantMonitoring);
            c.szValueBinary[12] = string.Format("EGR System Monitoring: {0:f} MPH", EGRSystemMonitoring);
            c.szValueBinary[13] = string.Format("Oxygen Sensor Heater Monitoring: {0:f} MPH", OxygenSensorHeaterMonitoring);
            c.szValueBinary[14] = string.Format("Secondary Air System Monitoring: {0:f} MPH", SecondaryAirSystemMonitoring);
            c.szValueBinary[15] = string.Format("Oxygen Sensor Monitoring: {0:f} MPH", OxygenSensorMonitoring);
            // Records that slots 0 through 15 of both arrays were written by this decoder.
            c.ucNumSubPIDs = 16;
        }

        /// <summary>
        /// Decodes Monitor Status This Drive Cycle
        /// </summary>
        /// <param name="b"></param>
        /// <param name="c"></param>
        private void DecodeMultiValuePidB(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Unlike the previous decoder, flags come from three different bytes: bits 0 to 3 of
            // byte 0, bits 0 to 1 of byte 1 and bits 0 to 1 of byte 4; all other bits of those
            // bytes are ignored.
            byte ComplIgnitionSpark = (byte)((b[0] & 0x01) >> 0);
            byte MisfireFuelAirSystemCompIgnitionSpark = (byte)((b[0] & 0x02) >> 1);
            byte MisfireFuelAirSystemCompCatalyst = (byte)((b[0] & 0x04) >> 2);
            byte MisfireComplHeatedCatalyst = (byte)((b[0] & 0x08) >> 3);
            byte ECGeneral = (byte)((b[1] & 0x01) >> 0);
            byte ACSystemRefrigerant = (byte)((b[1] & 0x02) >> 1);
            byte SecondaryAirSystem = (byte)((b[4] & 0x01) >> 0);
            byte EvaporativeSystem = (byte)((b[4] & 0x02) >> 1);
            c.szSubPIDDescription[0] = "Compl Ignition Spark";
            c.szSubPIDDescription[1] = "Misfire Fuel Air System Compl Ignition Spark";
            c.szSubPIDDescription[2] = "Misfire Fuel Air System Compl Catalyst";
            c.szSubPIDDescription[3] = "Misfire Compl Heated Catalyst";
            c.szSubPIDDescription[4] = "Misfire EC General";
            c.szSubPIDDescription[5] = "Misfire AC System Refrigerant";
            c.szSubPIDDescription[6] = "Misfire Secondary Air System";
            c.szSubPIDDescription[7] = "Misfire Evaporative System";
            // Slots 8 and 9 carry the same label; their values are told apart only by the A and B
            // prefix in the value text.
            c.szSubPIDDescription[8] = "Scale Factor";
            c.szSubPIDDescription[9] = "Scale Factor";
            c.szValueBinary[0] = "Ignition Spark Supported = " + ((ComplIgnitionSpark == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[1] = "Misfire Air/Fuel Sys Supported = " + ((MisfireFuelAirSystemCompIgnitionSpark == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[2] = "Fuel Sys Supported = " + ((MisfireFuelAirSystemCompCatalyst == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[3] = "Catalyst Supported = " + ((MisfireComplHeatedCatalyst == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[4] = "Heated Catalyst Supported = " + ((ECGeneral == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[5] = "E/C System Supported = " + ((ACSystemRefrigerant == 1) ? "TRUE" : "FALSE");
            // The word starting at offset 2 is treated as signed and scaled by 0.01, so a decoded
            // value of -200 shows as "-2.0 %" under the one-decimal f1 format.
            double ScaleFactorA = Utilities.DecodeTwosComplementTwoBytes(Utilities.UnPackTwoByteIntegerMSB(b, 2)) * 0.01;
            c.szValueBinary[8] = string.Format("Scale Factor A: {0:f1} %", ScaleFactorA);
            // Value slots follow the descriptions, so the byte 4 flags land in slots 6 and 7 and
            // the scale factors in slots 8 and 9.
            c.szValueBinary[6] = "Evaporative System Supported = " + ((SecondaryAirSystem == 1) ? "TRUE" : "FALSE");
            c.szValueBinary[7] = "Secondary Air Supported = " + ((EvaporativeSystem == 1) ? "TRUE" : "FALSE");
            // Reading starts at offset 5, past the flag byte at offset 4, so b must hold at least
            // 7 bytes for this decoder.
            double ScaleFactorB = Utilities.DecodeTwosComplementTwoBytes(Utilities.UnPackTwoByteIntegerMSB(b, 5)) * 0.01;
            c.szValueBinary[9] = string.Format("Scale Factor B: {0:f1} %", ScaleFactorB);
            // Slots 0 through 9 are all written by this point, including slots 6 and 7, which are
            // filled after slot 8.
            c.ucNumSubPIDs = 10;
        }

        /// <summary>
        /// Decodes RPM and Torque
        /// </summary>
        /// <param name="b"></param>
        /// <param name="c"></param>
        private void DecodeMultiValuePidC(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Bit 6 of byte 0 is read with inverted sense below: 0 yields "Supported" and 1 yields
            // "Not Supported".
            byte Mode2Supported = (byte)((b[0] & 0x40) >> 6);
            c.szSubPIDDescription[0] = "Engine RPM";
            c.szSubPIDDescription[1] = "Driver Demand Percent Torque";
            c.szSubPIDDescription[2] = "Actual Engine Percent Torque";
            c.szSubPIDDescription[3] = "KPC925 J1587 Mode 2";
            // Byte 0 carries three fields: bits 0 to 1 (MSB2), bits 2 to 5 (MSB1A) and bit 6,
            // while bit 7 is never read. For example, b[0] = 0x2A gives MSB2 = 2, MSB1A = 0x28 >>
            // 2 = 10 and bit 6 = 0.
            byte MSB2 = (byte)(b[0] & 0x03);
            byte MSB1A = (byte)((b[0] & 0x3C) >> 2);
            ushort LSB2 = Utilities.UnPackTwoByteIntegerMSB(b, 1);
            // These four checks cover every value a two-bit field can take, so slot 0 is always
            // set to a single digit from 0 to 3.
            if (MSB2 == 0x00) c.szValueBinary[0] = "0";
            if (MSB2 == 0x01) c.szValueBinary[0] = "1";
            if (MSB2 == 0x02) c.szValueBinary[0] = "2";
            if (MSB2 == 0x03) c.szValueBinary[0] = "3";
            // All 16 four-bit values are mapped: 0 gives "0", 1 gives "-125", and each further
            // step adds 10 up to "15" at 0x0F. The 0x2A example lands on 0x0A, which is "-35".
            if (MSB1A == 0x00) c.szValueBinary[1] = "0";
            if (MSB1A == 0x01) c.szValueBinary[1] = "-125";
            if (MSB1A == 0x02) c.szValueBinary[1] = "-115";
            if (MSB1A == 0x03) c.szValueBinary[1] = "-105";
            if (MSB1A == 0x04) c.szValueBinary[1] = "-95";
            if (MSB1A == 0x05) c.szValueBinary[1] = "-85";
            if (MSB1A == 0x06) c.szValueBinary[1] = "-75";
            if (MSB1A == 0x07) c.szValueBinary[1] = "-65";
            if (MSB1A == 0x08) c.szValueBinary[1] = "-55";
            if (MSB1A == 0x09) c.szValueBinary[1] = "-45";
            if (MSB1A == 0x0A) c.szValueBinary[1] = "-35";
            if (MSB1A == 0x0B) c.szValueBinary[1] = "-25";
            if (MSB1A == 0x0C) c.szValueBinary[1] = "-15";
            if (MSB1A == 0x0D) c.szValueBinary[1] = "-5";
            if (MSB1A == 0x0E) c.szValueBinary[1] = "5";
            if (MSB1A == 0x0F) c.szValueBinary[1] = "15";
            // Exactly one of these two checks matches, because the shifted bit can only be 0 or 1,
            // so slot 2 is always set.
            if (Mode2Supported == 0x00) c.szValueBinary[2] = "Supported";
            if (Mode2Supported == 0x01) c.szValueBinary[2] = "Not Supported";
            // The word starting at offset 1 is shown as four-digit hex followed by decimal, so a
            // value of 500 prints as "0x01F4 (500)".
            c.szValueBinary[3] = "0x" + LSB2.ToString("X4") + " (" + LSB2.ToString() + ")";
            // Records that slots 0 through 3 of both arrays were written by this decoder.
            c.ucNumSubPIDs = 4;
        }

        #endregion OBDII Mode 1


    }
}
