/*
 * Decodes composite OBD-II Mode 1/Mode 2 responses into display strings on a PID record. In each
 * response, byte 0 is a bitmask of supported sub-PIDs, and the later bytes hold integers at fixed
 * offsets, read with the MSB unpack helpers. Each method reads flag bits from byte 0, then writes
 * one label into szSubPIDDescription and one formatted string into szValueBinary at the same
 * index. Last, it sets ucNumSubPIDs to the number of slots it filled. Values are decoded from
 * their offsets whether or not the matching support bit is set. The methods share no state, and
 * each needs b long enough for its last offset and record arrays with at least as many slots as
 * the count it sets.
 */
using System;
using Serilog;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {

        /// <summary>
        /// Supported PIDs = 0x51,0x59,0x67,0x6d,0x77,0x84
        /// </summary>
        private void DecodePressures(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // bx refers to the same array as b, not a copy; the flag reads go through bx, while
            // the value reads use b directly.
            byte[] bx = b;

            // Each mask keeps one bit of byte 0, and the shift moves that bit down to bit 0,
            // giving a 0 or 1 flag; for byte 0 = 0x05 the three flags are 1, 0 and 1.
            byte bb1 = (byte)((bx[0] & 0x01));                        // PID 0x51
            byte bb2 = (byte)((bx[0] & 0x02) >> 1);                   // PID 0x59
            byte bb3 = (byte)((bx[0] & 0x04) >> 2);                   // PID 0x67

            // Descriptions and values pair by index, so description slot 3 and value slot 3 are
            // shown together; six slots are filled here.
            c.szSubPIDDescription[0] = string.Format("PID 0x51");
            c.szSubPIDDescription[1] = string.Format("PID 0x59");
            c.szSubPIDDescription[2] = string.Format("PID 0x67");
            c.szSubPIDDescription[3] = string.Format("PID 0x6d");
            c.szSubPIDDescription[4] = string.Format("PID 0x77");
            c.szSubPIDDescription[5] = string.Format("PID 0x84");

            // Only the first three value slots carry support flags; slots 3 to 5 hold the decoded
            // pressures.
            c.szValueBinary[0] = string.Format("PID 0x51 Supported: {0}", (bb1 == 1) ? "True" : "False");
            c.szValueBinary[1] = string.Format("PID 0x59 Supported: {0}", (bb2 == 1) ? "True" : "False");
            c.szValueBinary[2] = string.Format("PID 0x67 Supported: {0}", (bb3 == 1) ? "True" : "False");

            // Only this first value goes through the two's-complement decode before the 0.01 kPa
            // scaling; the other two pressures are scaled as read.
            double pressure1 = Utilities.DecodeTwosComplementTwoBytes(Utilities.UnPackTwoByteIntegerMSB(b, 1)) * 0.01;
            double pressure1_psi = Utilities.kpatopsi(pressure1);

            // Bytes 3-4 are scaled at 0.01 kPa per count, so a raw 10132 gives 101.32 kPa; b must
            // hold at least 7 bytes to cover bytes 5-6 below.
            double pressure2 = Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.01;
            double pressure2_psi = Utilities.kpatopsi(pressure2);

            double pressure3 = Utilities.UnPackTwoByteIntegerMSB(b, 5) * 0.01;
            double pressure3_psi = Utilities.kpatopsi(pressure3);

            // Both the kPa value and its psi conversion are written with default number
            // formatting, so no rounding is applied here.
            c.szValueBinary[3] = string.Format("Pressure 1 = {0} {1} / {2} {3}", pressure1, "kPa", pressure1_psi, "psi");
            c.szValueBinary[4] = string.Format("Pressure 2 = {0} {1} / {2} {3}", pressure2, "kPa", pressure2_psi, "psi");
            c.szValueBinary[5] = string.Format("Pressure 3 = {0} {1} / {2} {3}", pressure3, "kPa", pressure3_psi, "psi");

            // Set last, so the count matches the six slots just filled.
            c.ucNumSubPIDs = 6;
        }

        /// <summary>
        /// Supported PIDs = 0x41,0x45,0x47,0x4d,0x57,0x80
        /// </summary>
        private void DecodeAlternatePressures(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Same byte layout, scaling and slot order as DecodePressures; only the PID labels
            // differ.
            byte[] bx = b;

            byte bb1 = (byte)((bx[0] & 0x01));                        // PID 0x41
            byte bb2 = (byte)((bx[0] & 0x02) >> 1);                   // PID 0x45
            byte bb3 = (byte)((bx[0] & 0x04) >> 2);                   // PID 0x47

            c.szSubPIDDescription[0] = string.Format("PID 0x41");
            c.szSubPIDDescription[1] = string.Format("PID 0x45");
            c.szSubPIDDescription[2] = string.Format("PID 0x47");
            c.szSubPIDDescription[3] = string.Format("PID 0x4d");
            c.szSubPIDDescription[4] = string.Format("PID 0x57");
            c.szSubPIDDescription[5] = string.Format("PID 0x80");

            c.szValueBinary[0] = string.Format("PID 0x41 Supported: {0}", (bb1 == 1) ? "True" : "False");
            c.szValueBinary[1] = string.Format("PID 0x45 Supported: {0}", (bb2 == 1) ? "True" : "False");
            c.szValueBinary[2] = string.Format("PID 0x47 Supported: {0}", (bb3 == 1) ? "True" : "False");

            // Signed decode for the first value, plain scaling for the second and third, each at
            // 0.01 kPa per count.
            double pressure1 = Utilities.DecodeTwosComplementTwoBytes(Utilities.UnPackTwoByteIntegerMSB(b, 1)) * 0.01;
            double pressure1_psi = Utilities.kpatopsi(pressure1);

            double pressure2 = Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.01;
            double pressure2_psi = Utilities.kpatopsi(pressure2);

            double pressure3 = Utilities.UnPackTwoByteIntegerMSB(b, 5) * 0.01;
            double pressure3_psi = Utilities.kpatopsi(pressure3);

            c.szValueBinary[3] = string.Format("Pressure 1 = {0} {1} / {2} {3}", pressure1, "kPa", pressure1_psi, "psi");
            c.szValueBinary[4] = string.Format("Pressure 2 = {0} {1} / {2} {3}", pressure2, "kPa", pressure2_psi, "psi");
            c.szValueBinary[5] = string.Format("Pressure 3 = {0} {1} / {2} {3}", pressure3, "kPa", pressure3_psi, "psi");

            c.ucNumSubPIDs = 6;

        }

        /// <summary>
        /// Supported PIDs = 0x62,0x73,0x94,0x6e,0x6f,0x72,0x29,0x2a
        /// </summary>
        private void DecodeTemperatures(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte[] bx = b;

            // Four flag bits (0 through 3) are read here instead of three, and they fill value
            // slots 0 to 3.
            byte bb1 = (byte)((bx[0] & 0x01));                        // PID 0x62
            byte bb2 = (byte)((bx[0] & 0x02) >> 1);                   // PID 0x73
            byte bb3 = (byte)((bx[0] & 0x04) >> 2);                   // PID 0x94

            byte bb4 = (byte)((bx[0] & 0x08) >> 3);                   // PID 0x6e

            c.szSubPIDDescription[0] = string.Format("PID 0x62");
            c.szSubPIDDescription[1] = string.Format("PID 0x73");
            c.szSubPIDDescription[2] = string.Format("PID 0x94");
            c.szSubPIDDescription[3] = string.Format("PID 0x6e");
            c.szSubPIDDescription[4] = string.Format("PID 0x6f");
            c.szSubPIDDescription[5] = string.Format("PID 0x72");
            c.szSubPIDDescription[6] = string.Format("PID 0x29");
            c.szSubPIDDescription[7] = string.Format("PID 0x2a");

            c.szValueBinary[0] = string.Format("PID 0x62 Supported: {0}", (bb1 == 1) ? "True" : "False");
            c.szValueBinary[1] = string.Format("PID 0x73 Supported: {0}", (bb2 == 1) ? "True" : "False");
            c.szValueBinary[2] = string.Format("PID 0x94 Supported: {0}", (bb3 == 1) ? "True" : "False");
            c.szValueBinary[3] = string.Format("PID 0x6e Supported: {0}", (bb4 == 1) ? "True" : "False");

            // Each temperature is a two-byte count at 0.1 degree C with a -40 offset, so raw 650
            // gives 650*0.1-40 = 25.0 C and raw 0 gives -40 C. The four values use bytes 1-8, so b
            // must be at least 9 bytes long.
            double intake_temp = (Utilities.UnPackTwoByteIntegerMSB(b, 1) * 0.1 - 40.0);
            double intake_temp_F = Utilities.celsiustofahrenheit(intake_temp);

            double throttle = (Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.1 - 40.0);
            double throttle_F = Utilities.celsiustofahrenheit(throttle);

            double outside = (Utilities.UnPackTwoByteIntegerMSB(b, 5) * 0.1 - 40.0);
            double outside_F = Utilities.celsiustofahrenheit(outside);

            double coolant = (Utilities.UnPackTwoByteIntegerMSB(b, 7) * 0.1 - 40.0);
            double coolant_F = Utilities.celsiustofahrenheit(coolant);

            // Temperatures fill slots 4 to 7 after the four flag slots, making eight slots in
            // total.
            c.szValueBinary[4] = string.Format("Intake Temp = {0}{1} / {2}{3}", intake_temp, "C", intake_temp_F, "F");
            c.szValueBinary[5] = string.Format("Throttle Temp = {0}{1} / {2}{3}", throttle, "C", throttle_F, "F");
            c.szValueBinary[6] = string.Format("Outside Temp = {0}{1} / {2}{3}", outside, "C", outside_F, "F");
            c.szValueBinary[7] = string.Format("Coolant Temp = {0}{1} / {2}{3}", coolant, "C", coolant_F, "F");

            c.ucNumSubPIDs = 8;

        }

        /// <summary>
        /// Supported PIDs = 0xa0,0xc2,0xd0,0xc8
        /// </summary>
        private void DecodeStatusBits2(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte[] bx = b;

            // Only byte 0 is read, so b needs just one byte, and the four flags are the whole
            // output.
            byte bb1 = (byte)((bx[0] & 0x01));                        // PID 0xa0
            byte bb2 = (byte)((bx[0] & 0x02) >> 1);                   // PID 0xc2
            byte bb3 = (byte)((bx[0] & 0x04) >> 2);                   // PID 0xd0

            byte bb4 = (byte)((bx[0] & 0x08) >> 3);                   // PID 0xc8

            c.szSubPIDDescription[0] = string.Format("PID 0xa0");
            c.szSubPIDDescription[1] = string.Format("PID 0xc2");
            c.szSubPIDDescription[2] = string.Format("PID 0xd0");
            c.szSubPIDDescription[3] = string.Format("PID 0xc8");

            c.szValueBinary[0] = string.Format("PID 0xa0 Supported: {0}", (bb1 == 1) ? "True" : "False");
            c.szValueBinary[1] = string.Format("PID 0xc2 Supported: {0}", (bb2 == 1) ? "True" : "False");
            c.szValueBinary[2] = string.Format("PID 0xd0 Supported: {0}", (bb3 == 1) ? "True" : "False");
            c.szValueBinary[3] = string.Format("PID 0xc8 Supported: {0}", (bb4 == 1) ? "True" : "False");

            // Four slots, one for each flag bit 0 to 3.
            c.ucNumSubPIDs = 4;

        }

        /// <summary>
        /// Supported PIDs = 0xb2,0xb4,0xb6,0xb8
        /// </summary>
        private void DecodeAlternateStatusBits(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte[] bx = b;

            // Same pattern as DecodeStatusBits2 with a different set of labels; bits 0 to 3 of
            // byte 0 map to slots 0 to 3.
            byte bb1 = (byte)((bx[0] & 0x01));                        // PID 0xb2
            byte bb2 = (byte)((bx[0] & 0x02) >> 1);                   // PID 0xb4
            byte bb3 = (byte)((bx[0] & 0x04) >> 2);                   // PID 0xb6

            byte bb4 = (byte)((bx[0] & 0x08) >> 3);                   // PID 0xb8

            c.szSubPIDDescription[0] = string.Format("PID 0xb2");
            c.szSubPIDDescription[1] = string.Format("PID 0xb4");
            c.szSubPIDDescription[2] = string.Format("PID 0xb6");
            c.szSubPIDDescription[3] = string.Format("PID 0xb8");

            c.szValueBinary[0] = string.Format("PID 0xb2 Supported: {0}", (bb1 == 1) ? "True" : "False");
            c.szValueBinary[1] = string.Format("PID 0xb4 Supported: {0}", (bb2 == 1) ? "True" : "False");
            c.szValueBinary[2] = string.Format("PID 0xb6 Supported: {0}", (bb3 == 1) ? "True" : "False");
            c.szValueBinary[3] = string.Format("PID 0xb8 Supported: {0}", (bb4 == 1) ? "True" : "False");

            c.ucNumSubPIDs = 4;

        }

        /// <summary>
        /// Supported PIDs = 0xa4,0x6a,0xbc
        /// </summary>
        private void DecodeRuntimeDurations(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte[] bx = b;

            // These are declared int, but each expression still yields 0 or 1, so the == 1 tests
            // below work as in the byte-typed methods.
            int bb1 = ((bx[0] & 0x01));                        // PID 0xa4
            int bb2 = (byte)((bx[0] & 0x02) >> 1);                   // PID 0x6a
            int bb3 = (byte)((bx[0] & 0x04) >> 2);                   // PID 0xbc

            c.szSubPIDDescription[0] = string.Format("PID 0xa4");
            c.szSubPIDDescription[1] = string.Format("PID 0x6a");
            c.szSubPIDDescription[2] = string.Format("PID 0xbc");
            c.szSubPIDDescription[3] = string.Format("PID 0x65");
            c.szSubPIDDescription[4] = string.Format("PID 0x66");
            c.szSubPIDDescription[5] = string.Format("PID 0x29");

            c.szValueBinary[0] = string.Format("PID 0xa4 Supported: {0}", (bb1 == 1) ? "True" : "False");
            c.szValueBinary[1] = string.Format("PID 0x6a Supported: {0}", (bb2 == 1) ? "True" : "False");
            c.szValueBinary[2] = string.Format("PID 0xbc Supported: {0}", (bb3 == 1) ? "True" : "False");

            // a4 - seconds, shown in DDHHMMSS format
            uint total_time =  Utilities.UnPackFourByteIntegerMSB(b, 1);
            // 6a - seconds, shown in DDHHMMSS format
            uint since_dtc_cleared = Utilities.UnPackFourByteIntegerMSB(b, 5);
            // bc - seconds, shown in DDHHMMSS format
            uint this_driving_cycle = Utilities.UnPackFourByteIntegerMSB(b, 9);

            // The unsigned four-byte counts are cast to int before formatting, and in an unchecked
            // context a count above 2147483647 becomes negative. The three counts come from bytes
            // 1-4, 5-8 and 9-12, so b must hold at least 13 bytes.
            String sz1 = Utilities.SecondsToDDHHMMSS((int)(total_time));
            String sz2 = Utilities.SecondsToDDHHMMSS((int)(since_dtc_cleared));
            String sz3 = Utilities.SecondsToDDHHMMSS((int)(this_driving_cycle));

            // Value slots 3 to 5 hold the three durations in the same order they were read from b.
            c.szValueBinary[3] = string.Format("Drive Time {0}", sz1);
            c.szValueBinary[4] = string.Format("Time Since DTCs Cleared {0}", sz2);
            c.szValueBinary[5] = string.Format("Time This Drive Cycle {0}", sz3);

            // Six slots in all: three flags followed by three durations.
            c.ucNumSubPIDs = 6;

        }

    }

}
