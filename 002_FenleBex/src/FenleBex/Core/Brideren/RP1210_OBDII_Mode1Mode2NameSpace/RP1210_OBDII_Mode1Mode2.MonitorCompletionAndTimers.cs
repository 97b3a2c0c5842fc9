/*
 * Turns raw response bytes into display strings on a PID record, using one decoder per layout.
 * Each method splits leading status bytes into single bits and maps each bit to a fixed pair of
 * texts. It then converts the numeric fields that follow, using the Utilities helpers. Results go
 * into parallel szSubPIDDescription and szValueBinary slots, and ucNumSubPIDs is set to the number
 * of slots filled. Both methods take the record by ref, so their writes, including the count, land
 * in the caller's variable.
 */
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Reads a status byte at data[0], then ten numeric fields at offsets 1 through 37 in steps
        /// of four. It fills slots 0–14 of the record.
        /// </summary>
        private void DecodeStatusAndTimes(byte[] data, ref RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // Each bit is masked and shifted down to 0 or 1. For example, data[0] = 0x0B gives
            // bit0 = 1, bit1 = 1, bit2 = 0, bit3 = 1 and bit4 = 0. Bits 5–7 of the byte are not
            // read.
            byte bit0 = (byte)(data[0] & 1);
            byte bit1 = (byte)((data[0] & 2) >> 1);
            byte bit2 = (byte)((data[0] & 4) >> 2);
            byte bit3 = (byte)((data[0] & 8) >> 3);
            byte bit4 = (byte)((data[0] & 16) >> 4);
            // Formatting an empty pattern yields an empty string, so all fifteen description slots
            // are blanked. Only szValueBinary carries text for this layout.
            record.szSubPIDDescription[0] = string.Format("", new object[] { });
            record.szSubPIDDescription[1] = string.Format("", new object[] { });
            record.szSubPIDDescription[2] = string.Format("", new object[] { });
            record.szSubPIDDescription[3] = string.Format("", new object[] { });
            record.szSubPIDDescription[4] = string.Format("", new object[] { });
            record.szSubPIDDescription[5] = string.Format("", new object[] { });
            record.szSubPIDDescription[6] = string.Format("", new object[] { });
            record.szSubPIDDescription[7] = string.Format("", new object[] { });
            record.szSubPIDDescription[8] = string.Format("", new object[] { });
            record.szSubPIDDescription[9] = string.Format("", new object[] { });
            record.szSubPIDDescription[10] = string.Format("", new object[] { });
            record.szSubPIDDescription[11] = string.Format("", new object[] { });
            record.szSubPIDDescription[12] = string.Format("", new object[] { });
            record.szSubPIDDescription[13] = string.Format("", new object[] { });
            record.szSubPIDDescription[14] = string.Format("", new object[] { });
            // Slots 0–4 hold one completion text per status bit, in bit order, picked by whether
            // that bit is 1.
            record.szValueBinary[0] = string.Format("{0}", new object[]{ (bit0 == 1 ? "OBD monitoring complete" : "OBD monitoring not complete") });
            record.szValueBinary[1] = string.Format("{0}", new object[]{ (bit1 == 1 ? "Fuel system monitoring complete" : "Fuel system monitoring not complete") });
            record.szValueBinary[2] = string.Format("{0}", new object[]{ (bit2 == 1 ? "Misfire monitoring complete" : "Misfire monitoring not complete") });
            record.szValueBinary[3] = string.Format("{0}", new object[]{ (bit3 == 1 ? "Catalyst monitoring complete" : "Catalyst monitoring not complete") });
            record.szValueBinary[4] = string.Format("{0}", new object[]{ (bit4 == 1 ? "Oxygen sensor heater monitoring complete" : "Oxygen sensor heater monitoring not complete") });
            // Every field goes through the same path. Its value is unpacked starting at the given
            // offset, cast to int, and rendered by SecondsToDDHHMMSS. The offsets sit four apart
            // after the status byte, so each field starts right where the previous one's span
            // ends.
            string conv_Time = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 1));
            string conv_DistanceKM = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 5));
            string conv_Percent = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 9));
            string conv_Voltage = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 13));
            string conv_Seconds = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 17));
            string conv_Count = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 21));
            string conv_limit = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 25));

            string conv_limit4 = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 29));
            string conv_limit5 = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 33));
            string conv_limit6 = Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(data, 37));

            // Slots 5–14 take the ten converted fields in offset order: offset 1 goes to slot 5,
            // and offset 37 goes to slot 14.
            record.szValueBinary[5] = string.Format("{0}", new object[]{ conv_Time });
            record.szValueBinary[6] = string.Format("{0}", new object[]{ conv_DistanceKM });
            record.szValueBinary[7] = string.Format("{0}", new object[]{ conv_Percent });
            record.szValueBinary[8] = string.Format("{0}", new object[]{ conv_Voltage });
            record.szValueBinary[9] = string.Format("{0}", new object[]{ conv_Seconds});
            record.szValueBinary[10] = string.Format("{0}", new object[]{ conv_Count });
            record.szValueBinary[11] = string.Format("{0}", new object[] { conv_limit });
            record.szValueBinary[12] = string.Format("{0}", new object[] { conv_limit4 });
            record.szValueBinary[13] = string.Format("{0}", new object[] { conv_limit5 });
            record.szValueBinary[14] = string.Format("{0}", new object[] { conv_limit6 });
            // The count of 15 matches slots 0–14, the highest index written above.
            record.ucNumSubPIDs = 15;
        }

        /// <summary>
        /// Reads two status bytes, a single byte at data[2], and two two-byte values at offsets 3
        /// and 5. It fills slots 0–13, so data must hold at least the bytes those offsets reach.
        /// </summary>
        private void DecodeStatusAndDistance(byte[] data, ref RP1210_OBDII_Mode1Mode2PIDRecord record)
        {
            // Bits 0–6 of data[0] are read, and bit 7 is skipped.
            byte bit0 = (byte)(data[0] & 1);
            byte bit1 = (byte)((data[0] & 2) >> 1);
            byte bit2 = (byte)((data[0] & 4) >> 2);
            byte bit3 = (byte)((data[0] & 8) >> 3);
            byte bit4 = (byte)((data[0] & 16) >> 4);
            byte bit5 = (byte)((data[0] & 32) >> 5);
            byte bit6 = (byte)((data[0] & 64) >> 6);
            // The low four bits of data[1] are numbered bit8–bit11. They feed slots 7–10 right
            // after bit6, so slot numbers and bit numbers diverge from here on.
            byte bit8 = (byte)(data[1] & 1);
            byte bit9 = (byte)((data[1] & 2) >> 1);
            byte bit10 = (byte)((data[1] & 4) >> 2);
            byte bit11 = (byte)((data[1] & 8) >> 3);
            // Description slots 0–13 are blanked, and the texts live only in szValueBinary.
            record.szSubPIDDescription[0] = "";
            record.szSubPIDDescription[1] = "";
            record.szSubPIDDescription[2] = "";
            record.szSubPIDDescription[3] = "";
            record.szSubPIDDescription[4] = "";
            record.szSubPIDDescription[5] = "";
            record.szSubPIDDescription[6] = "";
            record.szSubPIDDescription[7] = "";
            record.szSubPIDDescription[8] = "";
            record.szSubPIDDescription[9] = "";
            record.szSubPIDDescription[10] = "";
            record.szSubPIDDescription[11] = "";
            record.szSubPIDDescription[12] = "";
            record.szSubPIDDescription[13] = "";
            // Each slot picks one of two fixed texts by whether its bit is 1. Slots 3 and 7 show
            // the same wording either way.
            record.szValueBinary[0] = string.Format("{0}", new object[]{ (bit0 == 1 ? "CSED / HO2S ACT. MON. ENABLED" : "CSED / HO2S ACT. MON. DISABLED") });
            record.szValueBinary[1] = string.Format("{0}", new object[]{ (bit1 == 1 ? "SUPERVISION OF FUEL SYSTEM IS ACTIVE" : "SUPERVISION OF FUEL SYSTEM IS INACTIVE") });
            record.szValueBinary[2] = string.Format("{0}", new object[]{ (bit2 == 1 ? "SUPERVISION OF MONITOR IS ACTIVE" : "SUPERVISION OF MONITOR IS INACTIVE" )});
            record.szValueBinary[3] = string.Format("{0}", new object[]{ (bit3 == 1 ? "Not supported" : "Not supported") });
            record.szValueBinary[4] = string.Format("{0}", new object[]{ (bit4 == 1 ? "Supervision of misfire detection active" : "Supervision of misfire detection inactive" )});
            record.szValueBinary[5] = string.Format("{0}", new object[]{ (bit5 == 1 ? "Supervision of EGR/VVT being active" : "Supervision of EGR/VVT being inactive" )});
            record.szValueBinary[6] = string.Format("{0}", new object[]{ (bit6 == 1 ? "Type of engine is spark ignition" : "Type of engine is compression ignition" )});
            record.szValueBinary[7] = string.Format("{0}", new object[]{ (bit8 == 1 ? "Not supported" : "Not Supported") });
            record.szValueBinary[8] = string.Format("{0}", new object[]{ (bit9 == 1 ? "AC. NON CSED MON./SEC. AIR ACT. MON. ENABLED" : "AC. NON CSED MON./SEC. AIR ACT. MON. DISABLED" )});
            record.szValueBinary[9] = string.Format("{0}", new object[]{ (bit10 == 1 ? "CATALYST MON. ENABLED" : "CATALYST MON. DISABLED") });
            record.szValueBinary[10] = string.Format("{0}", new object[]{ (bit11 == 1 ? "AC. NON CSED MON./SEC. AIR ACT. MON. CYCLE SUPPORT" : "AC. NON CSED MON./SEC. AIR ACT. MON. CYCLE NOT SUPPORT") });
            double conv_histe = data[2] * 0.392156;
            // The value is multiplied by 1, so it keeps its raw unpacked size and is only widened
            // to double for the F2 format below.
            double conv_kelvin = (double)Utilities.UnPackTwoByteIntegerMSB(data, 3) * 1;
            double conv_gs = (double)Utilities.UnPackTwoByteIntegerMSB(data, 5) * 1;
            // The km/h value is passed through Utilities.kmtomiles so slot 13 can show both units
            // side by side.
            double ags = Utilities.kmtomiles(conv_gs);
            record.szValueBinary[11] = string.Format("{0:F2} {1}", new object[] { conv_histe, "l" });
            record.szValueBinary[12] = string.Format("{0:F2} {1}", new object[] { conv_kelvin, "K" });
            // Both numbers use two decimals. The km/h figure comes first, then the converted mph
            // figure, separated by a slash.
            record.szValueBinary[13] = string.Format("{0:f2} {1} / {2:f2} {3}", new object[] { conv_gs, "km/h", ags, "mph" });
            // The count of 14 matches slots 0–13, the highest index written in this method.
            record.ucNumSubPIDs = 14;
        }
    }
}
