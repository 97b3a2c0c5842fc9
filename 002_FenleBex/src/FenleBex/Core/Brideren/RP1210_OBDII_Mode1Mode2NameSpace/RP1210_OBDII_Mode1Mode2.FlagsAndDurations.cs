/*
 * Turns a raw PID payload into parallel arrays of labels and display strings on a PID record, with
 * one method per payload layout. Each method reads flag bits from the first byte and then
 * fixed-width integers packed after it. It writes matching slots of szSubPIDDescription and
 * szValueBinary, then sets ucNumSubPIDs to the number of slots filled. The two flag-and-duration
 * decoders share one layout: five flags plus ten four-byte second counts rendered by
 * SecondsToDDHHMMSS, while the third reads eight flags and four two-byte counters. The methods use
 * only their parameters and static Utilities calls, so they can be called in any order.
 */
namespace FenleBex.Core.Brideren
{
    namespace RP1210_OBDII_Mode1Mode2NameSpace
    {
        public partial class RP1210_OBDII_Mode1Mode2
        {
            /// <summary>
            /// Fills the first 15 slots of c, so both arrays on the record must hold at least 15
            /// entries. It reads b[0] and four-byte values starting at offsets 1 through 37, so b
            /// needs at least 41 bytes for the last read. c is passed by ref so the field writes
            /// reach the caller's variable even if the record type is a value type.
            /// </summary>
            private void DecodeBitFlagsAndDurations(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
            {
                // Each flag is masked from b[0] and shifted down to 0 or 1, which is why the
                // YES/NO tests below compare against 1. For b[0] = 0x15 (binary 10101), a1 to a5
                // are 1, 0, 1, 0, 1, and bits 5 to 7 of b[0] are not read here.
                byte a1 = (byte)(b[0] & 0x01);
                byte a2 = (byte)((b[0] & 0x02) >> 1);
                byte a3 = (byte)((b[0] & 0x04) >> 2);
                byte a4 = (byte)((b[0] & 0x08) >> 3);
                byte a5 = (byte)((b[0] & 0x10) >> 4);

                //Sub PID Descriptions
                c.szSubPIDDescription[0] = $"O2 Sensor Monitor Completed Bit";
                c.szSubPIDDescription[1] = $"O2 Sensor Monitor Enabled Bit";
                c.szSubPIDDescription[2] = $"A/C Monitor Completed Bit";
                c.szSubPIDDescription[3] = $"A/C Monitor Enabled Bit";
                c.szSubPIDDescription[4] = $"Aux Input/Air Status Monitor Completed Bit";
                c.szSubPIDDescription[5] = $"Aux Input/Air Status Monitor Enabled Bit";
                c.szSubPIDDescription[6] = $"Boost Pressure Monitor Completed Bit";
                c.szSubPIDDescription[7] = $"Boost Pressure Monitor Enabled Bit";
                c.szSubPIDDescription[8] = $"EGR Monitor Completed Bit";
                c.szSubPIDDescription[9] = $"EGR Monitor Enabled Bit";
                c.szSubPIDDescription[10] = $"IAT Sensor Monitor Completed Bit";
                c.szSubPIDDescription[11] = $"IAT Sensor Monitor Enabled Bit";
                c.szSubPIDDescription[12] = $"Exhaust Gas Temperature Monitor Completed Bit";
                c.szSubPIDDescription[13] = $"Exhaust Gas Temperature Monitor Enabled Bit";
                c.szSubPIDDescription[14] = $"Catalyst Monitor - Bank 1 Completed Bit";

                //Values Binary converted to ASCII
                c.szValueBinary[0] = $"{(a1 == 1 ? "YES" : "NO")}";
                c.szValueBinary[1] = $"{(a2 == 1 ? "YES" : "NO")}";
                c.szValueBinary[2] = $"{(a3 == 1 ? "YES" : "NO")}";
                c.szValueBinary[3] = $"{(a4 == 1 ? "YES" : "NO")}";
                c.szValueBinary[4] = $"{(a5 == 1 ? "YES" : "NO")}";
                // Durations start right after the flag byte and step four bytes each: slot 5 reads
                // offset 1, slot 6 offset 5, and so on up to slot 14 at offset 37. Each integer is
                // cast to int and handed to SecondsToDDHHMMSS, so the raw value is treated as a
                // count of seconds.
                c.szValueBinary[5] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1)))}";
                c.szValueBinary[6] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1 + 4)))}";
                c.szValueBinary[7] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1 + 8)))}";
                c.szValueBinary[8] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1 + 12)))}";
                c.szValueBinary[9] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1 + 16)))}";
                c.szValueBinary[10] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1 + 20)))}";
                c.szValueBinary[11] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1 + 24)))}";
                c.szValueBinary[12] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1 + 28)))}";
                c.szValueBinary[13] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1 + 32)))}";
                c.szValueBinary[14] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1 + 36)))}";
                // Tells consumers how many slots of the two arrays hold values from this decode,
                // because this method does not clear any higher slots.
                c.ucNumSubPIDs = 15;
            }

            /// <summary>
            /// Same payload shape and record contract as DecodeBitFlagsAndDurations: one flag byte,
            /// then ten four-byte second counts ending at offset 37, 41 bytes in all. Only the
            /// labels written to szSubPIDDescription differ.
            /// </summary>
            private void DecodeAlternateBitFlagsAndDurations(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
            {
                // As in the other flag decoder, only the low five bits of b[0] are used, giving
                // YES/NO for slots 0 to 4.
                byte a1 = (byte)(b[0] & 0x01);
                byte a2 = (byte)((b[0] & 0x02) >> 1);
                byte a3 = (byte)((b[0] & 0x04) >> 2);
                byte a4 = (byte)((b[0] & 0x08) >> 3);
                byte a5 = (byte)((b[0] & 0x10) >> 4);

                //Sub PID Descriptions
                c.szSubPIDDescription[0] = $"Catalyst Monitor - Bank 1 Enabled Bit";
                c.szSubPIDDescription[1] = $"Catalyst Monitor - Bank 2 Completed Bit";
                c.szSubPIDDescription[2] = $"Catalyst Monitor - Bank 2 Enabled Bit";
                c.szSubPIDDescription[3] = $"Catalyst Monitor - Bank 1A Completed Bit";
                c.szSubPIDDescription[4] = $"Catalyst Monitor - Bank 1A Enabled Bit";
                c.szSubPIDDescription[5] = $"Catalyst Monitor - Bank 2A Completed Bit";
                c.szSubPIDDescription[6] = $"Catalyst Monitor - Bank 2A Enabled Bit";
                c.szSubPIDDescription[7] = $"Catalyst Monitor - Bank 1B Completed Bit";
                c.szSubPIDDescription[8] = $"Catalyst Monitor - Bank 1B Enabled Bit";
                c.szSubPIDDescription[9] = $"Catalyst Monitor - Bank 2B Completed Bit";
                c.szSubPIDDescription[10] = $"Catalyst Monitor - Bank 2B Enabled Bit";
                c.szSubPIDDescription[11] = $"Catalyst Monitor - Bank 1 Completed Bit";
                c.szSubPIDDescription[12] = $"Catalyst Monitor - Bank 1 Enabled Bit";
                c.szSubPIDDescription[13] = $"Catalyst Monitor - Bank 2 Completed Bit";
                c.szSubPIDDescription[14] = $"Catalyst Monitor - Bank 2 Enabled Bit";

                //Values Binary converted to ASCII
                c.szValueBinary[0] = $"{(a1 == 1 ? "YES" : "NO")}";
                c.szValueBinary[1] = $"{(a2 == 1 ? "YES" : "NO")}";
                c.szValueBinary[2] = $"{(a3 == 1 ? "YES" : "NO")}";
                c.szValueBinary[3] = $"{(a4 == 1 ? "YES" : "NO")}";
                c.szValueBinary[4] = $"{(a5 == 1 ? "YES" : "NO")}";
                // Offsets are written out here instead of as 1 + 4n, but they give the same
                // sequence 1, 5, 9 and so on up to 37.
                c.szValueBinary[5] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 1)))}";
                c.szValueBinary[6] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 5)))}";
                c.szValueBinary[7] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 9)))}";
                c.szValueBinary[8] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 13)))}";
                c.szValueBinary[9] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 17)))}";
                c.szValueBinary[10] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 21)))}";
                c.szValueBinary[11] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 25)))}";
                c.szValueBinary[12] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 29)))}";
                c.szValueBinary[13] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 33)))}";
                c.szValueBinary[14] = $"{(Utilities.SecondsToDDHHMMSS((int)Utilities.UnPackFourByteIntegerMSB(b, 37)))}";
                // Same count of 15 as the other decoder, so callers see an identical slot count
                // for both layouts.
                c.ucNumSubPIDs = 15;
            }

            /// <summary>
            /// Reads all eight bits of b[0] and then four two-byte integers at offsets 1, 3, 5 and
            /// 7, so b must hold at least 9 bytes. It fills 12 slots, so both arrays on c need at
            /// least 12 entries.
            /// </summary>
            private void DecodeTwoByteValuesAndBitFlags(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
            {
                // Bit n of b[0] becomes a(n+1). For b[0] = 0x81 only a1 and a8 are 1, giving YES
                // in slots 0 and 7 and NO in slots 1 to 6.
                byte a1 = (byte)(b[0] & 0x01);
                byte a2 = (byte)((b[0] & 0x02) >> 1);
                byte a3 = (byte)((b[0] & 0x04) >> 2);
                byte a4 = (byte)((b[0] & 0x08) >> 3);
                byte a5 = (byte)((b[0] & 0x10) >> 4);
                byte a6 = (byte)((b[0] & 0x20) >> 5);
                byte a7 = (byte)((b[0] & 0x40) >> 6);
                byte a8 = (byte)((b[0] & 0x80) >> 7);

                double a9;
                double a10;
                double a11;
                double a12;

                // Each counter spans two bytes, so consecutive offsets differ by two. The results
                // are held in doubles, which are then formatted with the "N" numeric format below.
                a9 = Utilities.UnPackTwoByteIntegerMSB(b, 1);
                a10 = Utilities.UnPackTwoByteIntegerMSB(b, 3);
                a11 = Utilities.UnPackTwoByteIntegerMSB(b, 5);
                a12 = Utilities.UnPackTwoByteIntegerMSB(b, 7);

                //Sub PID Descriptions
                c.szSubPIDDescription[0] = $"EVAP Monitor Completed Bit";
                c.szSubPIDDescription[1] = $"EVAP Monitor Enabled Bit";
                c.szSubPIDDescription[2] = $"Secondary Air System Monitor Completed Bit";
                c.szSubPIDDescription[3] = $"Secondary Air System Monitor Enabled Bit";
                c.szSubPIDDescription[4] = $"Fuel System Monitor Completed Bit";
                c.szSubPIDDescription[5] = $"Fuel System Monitor Enabled Bit";
                c.szSubPIDDescription[6] = $"Misfire Monitor Completed Bit";
                c.szSubPIDDescription[7] = $"Misfire Monitor Enabled Bit";
                c.szSubPIDDescription[8] = $"?? Counter Bit PID 10D";
                c.szSubPIDDescription[9] = $"?? Counter Bit PID 10C";
                c.szSubPIDDescription[10] = $"?? Counter Bit PID 106";
                c.szSubPIDDescription[11] = $"?? Counter Bit PID 101";

                //Values Binary converted to ASCII
                c.szValueBinary[0] = $"{(a1 == 1 ? "YES" : "NO")}";
                c.szValueBinary[1] = $"{(a2 == 1 ? "YES" : "NO")}";
                c.szValueBinary[2] = $"{(a3 == 1 ? "YES" : "NO")}";
                c.szValueBinary[3] = $"{(a4 == 1 ? "YES" : "NO")}";
                c.szValueBinary[4] = $"{(a5 == 1 ? "YES" : "NO")}";
                c.szValueBinary[5] = $"{(a6 == 1 ? "YES" : "NO")}";
                c.szValueBinary[6] = $"{(a7 == 1 ? "YES" : "NO")}";
                c.szValueBinary[7] = $"{(a8 == 1 ? "YES" : "NO")}";
                // The "N" format uses the current culture's group separator and two decimal places
                // by default, so a counter of 1234 prints as "1,234.00 Counts" under en-US.
                c.szValueBinary[8] = $"{a9.ToString($"{"N"}")} {"Counts"}";
                c.szValueBinary[9] = $"{a10.ToString($"{"N"}")} {"Counts"}";
                c.szValueBinary[10] = $"{a11.ToString($"{"N"}")} {"Counts"}";
                c.szValueBinary[11] = $"{a12.ToString($"{"N"}")} {"Counts"}";
                // Only 12 slots are filled here, so slots 12 to 14 keep whatever an earlier decode
                // into the same record left there.
                c.ucNumSubPIDs = 12;
            }
        }
    }
}
