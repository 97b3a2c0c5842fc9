/*
 * Turns raw OBD-II Mode 1/2 response bytes into display text in a PID record. Each method reads
 * on/off flags from the leading byte or bytes, unpacks fixed-offset one- or two-byte values
 * through Utilities helpers and scales some of them. It writes labels into szSubPIDDescription and
 * formatted values into szValueBinary, then sets ucNumSubPIDs. The methods share no state, and
 * each writes to the caller's record through its ref parameter. Each one indexes the buffer and
 * both arrays at fixed positions with no length checks, so the caller must supply a long enough
 * buffer and large enough arrays.
 */
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Uses flag bits in b[0] and b[1] plus five two-byte words at offsets 2, 4, 6, 8 and 10,
        /// so the buffer must reach past offset 10, and both record arrays need at least 15 slots.
        /// </summary>
        void DecodeStatusBits4(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Each mask keeps one bit and the shift moves it to bit 0, so every flag is 0 or 1;
            // for example b[0] = 0x05 gives upBit 1, rxBit 0 and trBit 1.
            byte upBit = (byte)((b[0] & 0x01) >> 0);
            byte rxBit = (byte)((b[0] & 0x02) >> 1);
            byte trBit = (byte)((b[0] & 0x04) >> 2);
            byte icBit = (byte)((b[0] & 0x08) >> 3);
            byte fBit = (byte)((b[0] & 0x10) >> 4);
            byte ufBit = (byte)((b[0] & 0x20) >> 5);

            //Reserved
            //Reserved

            byte ioscBit = (byte)((b[1] & 0x01) >> 0);

            //Reserved
            //Reserved
            //Reserved

            //Reserved
            //Reserved
            //Reserved
            //Reserved

            c.szSubPIDDescription[0] = "Components";
            c.szSubPIDDescription[1] = "Upstream";
            c.szSubPIDDescription[2] = "Downstream";
            c.szSubPIDDescription[3] = "Closed System";
            c.szSubPIDDescription[4] = "Misfire";
            c.szSubPIDDescription[5] = "Fuel System";
            c.szSubPIDDescription[6] = "Comprehensive component";
            c.szSubPIDDescription[7] = "Reserved";
            c.szSubPIDDescription[8] = "Reserved";
            c.szSubPIDDescription[9] = "Reserved";
            c.szSubPIDDescription[10] = "Reserved";
            c.szSubPIDDescription[11] = "Reserved";
            c.szSubPIDDescription[12] = "Reserved";
            c.szSubPIDDescription[13] = "Reserved";
            c.szSubPIDDescription[14] = "Reserved";

            // The words are read in buffer order (support, support, complete, complete, count),
            // but they are written out below in a different order, pairing each support word with
            // its complete word.
            ushort MisfireCylinders1To32Support = (ushort)Utilities.UnPackTwoByteIntegerMSB(b, 2);
            ushort ComprehensiveComponentSupport = (ushort)Utilities.UnPackTwoByteIntegerMSB(b, 4);
            ushort MisfireCylinders1To32Complete = (ushort)Utilities.UnPackTwoByteIntegerMSB(b, 6);
            ushort ComprehensiveComponentComplete = (ushort)Utilities.UnPackTwoByteIntegerMSB(b, 8);
            ushort ReadinessNotCompleteForVehicleSince = (ushort)Utilities.UnPackTwoByteIntegerMSB(b, 10);

            // A flag value of 1 prints ON; the only other possible value, 0, prints OFF.
            c.szValueBinary[0] = String.Format("MIL {0}", (upBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[1] = String.Format("ER {0}", (rxBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[2] = String.Format("TR {0}", (trBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[3] = String.Format("IC {0}", (icBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[4] = String.Format("F {0}", (fBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[5] = String.Format("UF {0}", (ufBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[6] = String.Format("IOSC {0}", (ioscBit == 1 ? "ON" : "OFF"));

            // Three two-bit fields of b[1], each 0 to 3; for example b[1] = 0x2A gives ioscBit 0,
            // uncType 1 ("P"), oscBit 1 ("Intermittent") and lcBit 1 ("Contiguous").
            byte uncType = (byte)((b[1] & 0x06) >> 1);
            byte oscBit = (byte)((b[1] & 0x18) >> 3);
            byte lcBit = (byte)((b[1] & 0x60) >> 5);

            // The four tests cover every value a two-bit field can hold, so slot 7 is always set;
            // the same holds for slots 8 and 9 below.
            if (uncType == 0)
            {
                c.szValueBinary[7] = "R";
            }
            if (uncType == 1)
            {
                c.szValueBinary[7] = "P";
            }
            if (uncType == 2)
            {
                c.szValueBinary[7] = "Reserved - Undefined!";
            }
            if (uncType == 3)
            {
                c.szValueBinary[7] = "Reserved";
            }

            if (oscBit == 0)
            {
                c.szValueBinary[8] = "Non - Intermittent";
            }
            if (oscBit == 1)
            {
                c.szValueBinary[8] = "Intermittent";
            }
            if (oscBit == 2)
            {
                c.szValueBinary[8] = "Reserved - Undefined!";
            }
            if (oscBit == 3)
            {
                c.szValueBinary[8] = "Reserved";
            }

            if (lcBit == 0)
            {
                c.szValueBinary[9] = "Non - Contiguous";
            }
            if (lcBit == 1)
            {
                c.szValueBinary[9] = "Contiguous";
            }
            if (lcBit == 2)
            {
                c.szValueBinary[9] = "Reserved - Undefined!";
            }
            if (lcBit == 3)
            {
                c.szValueBinary[9] = "Reserved";
            }

            // The raw word is printed unscaled as a decimal integer with a "bits" suffix, so
            // 0x0003 prints "3 bits".
            c.szValueBinary[10] = String.Format("{0} {1}", MisfireCylinders1To32Support, "bits");
            c.szValueBinary[11] = String.Format("{0} {1}", MisfireCylinders1To32Complete, "bits");
            c.szValueBinary[12] = String.Format("{0} {1}", ComprehensiveComponentSupport, "bits");
            c.szValueBinary[13] = String.Format("{0} {1}", ComprehensiveComponentComplete, "bits");
            c.szValueBinary[14] = String.Format("{0} {1}", ReadinessNotCompleteForVehicleSince, "bits");

            // Fifteen entries, indexes 0 to 14, all of which the code above has filled in both
            // arrays.
            c.ucNumSubPIDs = 15;
        }

        /// <summary>
        /// Reads four flag bits from b[0] and four two-byte words at offsets 1, 3, 5 and 7, so the
        /// buffer must reach past offset 7, and both arrays need at least 8 slots.
        /// </summary>
        void DecodeScaledWords(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte aIndBit = (byte)((b[0] & 0x01) >> 0);
            byte aMilBit = (byte)((b[0] & 0x02) >> 1);
            byte tbIcBit = (byte)((b[0] & 0x04) >> 2);
            byte tbUpstreamBit = (byte)((b[0] & 0x08) >> 3);

            //Reserved
            //Reserved
            //Reserved
            //Reserved

            c.szSubPIDDescription[0] = "A Indicator(HEV)";
            c.szSubPIDDescription[1] = "A MIL";
            c.szSubPIDDescription[2] = "Threshold Based IC(IC version)";
            c.szSubPIDDescription[3] = "Threshold Based Upstream(IC version)";
            // Description slots 4 to 7 get empty labels; their values are the scaled ratios
            // written below.
            c.szSubPIDDescription[4] = "";
            c.szSubPIDDescription[5] = "";
            c.szSubPIDDescription[6] = "";
            c.szSubPIDDescription[7] = "";

            c.szValueBinary[0] = String.Format("A Indicator(HEV) {0}", (aIndBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[1] = String.Format("A MIL {0}", (aMilBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[2] = String.Format("Threshold Based IC(IC version) {0}", (tbIcBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[3] = String.Format("Threshold(Based) Upstream(IC version) {0}", (tbUpstreamBit == 1 ? "ON" : "OFF"));

            // The words follow the flag byte back to back at odd offsets. Each raw value is
            // multiplied by 0.0001, so a raw 10000 becomes 1 and 0xFFFF becomes 6.5535.
            double TypeFourDataOne = (double)Utilities.UnPackTwoByteIntegerMSB(b, 1) * 0.0001;
            double TypeFourDataTwo = (double)Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.0001;
            double TypeFourDataThree = (double)Utilities.UnPackTwoByteIntegerMSB(b, 5) * 0.0001;
            double TypeFourDataFour = (double)Utilities.UnPackTwoByteIntegerMSB(b, 7) * 0.0001;

            // String.Format without a format provider uses the current culture, so the decimal
            // separator in these values depends on the machine's settings.
            c.szValueBinary[4] = String.Format("{0} {1}", TypeFourDataOne, "ratio");
            c.szValueBinary[5] = String.Format("{0} {1}", TypeFourDataTwo, "ratio");
            c.szValueBinary[6] = String.Format("{0} {1}", TypeFourDataThree, "ratio");
            c.szValueBinary[7] = String.Format("{0} {1}", TypeFourDataFour, "ratio");

            c.ucNumSubPIDs = 8;
        }

        /// <summary>
        /// Reads three flag bits from b[0], a two-byte word at offset 1, one byte at offset 3 and a
        /// two-byte word at offset 4, so the buffer must reach past offset 4, and both arrays need
        /// at least 6 slots.
        /// </summary>
        void DecodeMixedScaled(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte fsobdlBit = (byte)((b[0] & 0x01));
            byte fsdBit = (byte)((b[0] & 0x02) >> 1);
            byte fsaBit = (byte)((b[0] & 0x04) >> 2);

            //Reserved
            //Reserved
            //Reserved
            //Reserved
            //Reserved

            c.szSubPIDDescription[0] = "Fan Status OBDII Light";
            c.szSubPIDDescription[1] = "Fan Status Device";
            c.szSubPIDDescription[2] = "Fan Status Aftermarket";
            c.szSubPIDDescription[3] = "Percent Fan Speed";
            c.szSubPIDDescription[4] = "Engine Cooling Fan Relay Duty Cycle";
            c.szSubPIDDescription[5] = "EGR Pintle Position Control";

            c.szValueBinary[0] = String.Format("Fan Status OBDII Light {0}", (fsobdlBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[1] = String.Format("Fan Status Device {0}", (fsdBit == 1 ? "ON" : "OFF"));
            c.szValueBinary[2] = String.Format("Fan Status Aftermarket {0}", (fsaBit == 1 ? "ON" : "OFF"));

            // Each value has its own scale: the word at offset 1 is multiplied by 0.05 (raw 2000
            // gives 100), the byte at offset 3 by 0.3921568 (raw 255 gives about 99.99998), and
            // the word at offset 4 by 0.1 (raw 1000 gives 100).
            double olOffSetPrecentFanSpeed = (double)Utilities.UnPackTwoByteIntegerMSB(b, 1) * .05;
            double olOffSetEngineCoolingFanRelayDutyCycle = (double)Utilities.UnPackOneByteIntegerMSB(b, 3) * 0.3921568;
            double olOffSetEGRPintlePostionControl = (double)Utilities.UnPackTwoByteIntegerMSB(b, 4) * .1;

            c.szValueBinary[3] = String.Format("{0} {1}", olOffSetPrecentFanSpeed, "Percent");
            c.szValueBinary[4] = String.Format("{0} {1}", olOffSetEngineCoolingFanRelayDutyCycle, "Percent");
            c.szValueBinary[5] = String.Format("{0} {1}", olOffSetEGRPintlePostionControl, "Percent");

            c.ucNumSubPIDs = 6;
        }

        /// <summary>
        /// Reads two flag bits from b[0] and two-byte words at offsets 1 and 3, so the buffer must
        /// reach past offset 3, and both arrays need at least 4 slots.
        /// </summary>
        void DecodeShortScaled(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte k0Bit = (byte)((b[0] & 0x01));
            byte k1Bit = (byte)((b[0] & 0x02) >> 1);

            //Reserved
            //Reserved
            //Reserved
            //Reserved
            //Reserved
            //Reserved

            c.szSubPIDDescription[0] = "K0";
            c.szSubPIDDescription[1] = "K1";
            c.szSubPIDDescription[2] = "K2";
            c.szSubPIDDescription[3] = "K3";

            // The value labels here add "(Low)" and "(High)", which the description labels above
            // do not have.
            c.szValueBinary[0] = String.Format("K0(Low) {0}", (k0Bit == 1 ? "ON" : "OFF"));
            c.szValueBinary[1] = String.Format("K1(High) {0}", (k1Bit == 1 ? "ON" : "OFF"));

            // Both words are multiplied by 0.0001, as in DecodeScaledWords, so a raw 25000 prints
            // as "2.5 ratio".
            double lowK0 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 1) * 0.0001;
            double highK0 = (double)Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.0001;

            c.szValueBinary[2] = String.Format("{0} {1}", lowK0, "ratio");
            c.szValueBinary[3] = String.Format("{0} {1}", highK0, "ratio");

            // Four entries: two flags at indexes 0 and 1, then the two ratios at indexes 2 and 3.
            c.ucNumSubPIDs = 4;
        }
    }
}
