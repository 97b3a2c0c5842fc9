/*
 * Decodes raw OBD-II mode 1/2 PID response bytes into readable text on a PID record that the
 * caller passes by reference. Each of the three decoders reads fixed offsets of the byte array. It
 * writes a label into szSubPIDDescription and the matching decoded text into szValueBinary at the
 * same index. It then sets ucNumSubPIDs to the number of slots it filled. The decoders share no
 * state beyond that record. Callers must supply at least 5, 2 or 3 bytes respectively, and record
 * arrays with at least 3, 16 or 2 slots; otherwise the indexing throws IndexOutOfRangeException.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Splits the response into three sub-values: a control mode taken from the low four bits
        /// of b[0], and two 16-bit numbers unpacked by Utilities.UnPackTwoByteIntegerMSB from
        /// offsets 1 and 3.
        /// </summary>
        private void DecodeMultiValuePidD(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            c.szSubPIDDescription[0] = "Fuel Injection System Status (01- 04)";
            c.szSubPIDDescription[1] = "Fuel Injection System Status (05-08)";
            c.szSubPIDDescription[2] = "Fuel Injection System Status (09-12)";
            // Masking with 15 keeps bits 0-3 and ignores the upper nibble. For example, b[0] =
            // 0x42 gives 2, which selects "Closed Loop - Normal Operation". Every result 0-15
            // matches exactly one of the following branches, so slot 0 is always written.
            byte controlMode = (byte)(b[0] & 15);
            ushort scaling = Utilities.UnPackTwoByteIntegerMSB(b, 1);
            ushort measurement = Utilities.UnPackTwoByteIntegerMSB(b, 3);
            if (controlMode == 0)
            {
                c.szValueBinary[0] = "Engine Not Running";
            }
            if (controlMode == 1)
            {
                c.szValueBinary[0] = "Open Loop Due to insufficient engine temperature";
            }
            if (controlMode == 2)
            {
                c.szValueBinary[0] = "Closed Loop - Normal Operation";
            }
            if (controlMode == 3)
            {
                c.szValueBinary[0] = "Open Loop Due to engine load or fuel cut due to deceleration";
            }
            if (controlMode == 4)
            {
                c.szValueBinary[0] = "Open Loop due to system failure";
            }
            if (controlMode == 5)
            {
                c.szValueBinary[0] = "Closed Loop - Using at least one oxygen sensor to correct fuel control but there is a fault in feedback so the system is not using the oxygen sensor as its feedback for fuel control";
            }
            if (controlMode == 6)
            {
                c.szValueBinary[0] = "REMOVED";
            }
            if (controlMode == 7)
            {
                c.szValueBinary[0] = "REMOVED";
            }
            if (controlMode == 8)
            {
                c.szValueBinary[0] = "REMOVED";
            }
            if (controlMode == 9)
            {
                c.szValueBinary[0] = "OEM Defined control mode as reported in normal mode 21 PID defined by the OEM.";
            }
            if (controlMode == 10)
            {
                c.szValueBinary[0] = "REMOVED";
            }
            if (controlMode == 11)
            {
                c.szValueBinary[0] = "REMOVED";
            }
            if (controlMode == 12)
            {
                c.szValueBinary[0] = "REMOVED";
            }
            if (controlMode == 13)
            {
                c.szValueBinary[0] = "Reserved";
            }
            if (controlMode == 14)
            {
                c.szValueBinary[0] = "Reserved";
            }
            if (controlMode == 15)
            {
                c.szValueBinary[0] = "OEM Defined control mode as reported in normal mode 21 PID 48";
            }
            // The {0:0.00} format prints the integer with two decimals, and the second argument is
            // empty, so the text ends in "%/". For example, 250 gives "Scaling = 250.00%/". The
            // measurement is printed as the raw unpacked integer with no scaling.
            c.szValueBinary[1] = string.Format("Scaling = {0:0.00}%/{1}", scaling, "");
            c.szValueBinary[2] = string.Format("Measurement = {0}{1}", measurement, "");
            // Tells consumers that slots 0-2 hold valid text.
            c.ucNumSubPIDs = 3;
        }

        /// <summary>
        /// Treats b[0] and b[1] as 16 independent flags. Bit n of b[0] feeds slot n, and bit n of
        /// b[1] feeds slot 8 + n.
        /// </summary>
        private void DecodeBitFlagsPid(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Each flag is masked and shifted down to 0 or 1, so the later comparisons with 1
            // work. For example, b[0] = 0x05 gives bit0 = 1 and bit2 = 1, with the other low-byte
            // flags 0.
            byte bit0 = (byte)(b[0] & 1);
            byte bit1 = (byte)((b[0] & 2) >> 1);
            byte bit2 = (byte)((b[0] & 4) >> 2);
            byte bit3 = (byte)((b[0] & 8) >> 3);
            byte bit4 = (byte)((b[0] & 16) >> 4);
            byte bit5 = (byte)((b[0] & 32) >> 5);
            byte bit6 = (byte)((b[0] & 64) >> 6);
            byte bit7 = (byte)((b[0] & 128) >> 7);
            byte bit8 = (byte)(b[1] & 1);
            byte bit9 = (byte)((b[1] & 2) >> 1);
            byte bit10 = (byte)((b[1] & 4) >> 2);
            byte bit11 = (byte)((b[1] & 8) >> 3);
            byte bit12 = (byte)((b[1] & 16) >> 4);
            byte bit13 = (byte)((b[1] & 32) >> 5);
            byte bit14 = (byte)((b[1] & 64) >> 6);
            byte bit15 = (byte)((b[1] & 128) >> 7);
            c.szSubPIDDescription[0] = "Misfire General";
            c.szSubPIDDescription[1] = "2 Trip Detection";
            c.szSubPIDDescription[2] = "Misfire Cylinder 1 Data Available";
            c.szSubPIDDescription[3] = "Misfire Cylinder 2 Data Available";
            c.szSubPIDDescription[4] = "Misfire Cylinder 3 Data Available";
            c.szSubPIDDescription[5] = "Misfire Cylinder 4 Data Available";
            c.szSubPIDDescription[6] = "Misfire General";
            c.szSubPIDDescription[7] = "2 Trip Detection";
            c.szSubPIDDescription[8] = "Misfire Cylinder 1 Data Available";
            c.szSubPIDDescription[9] = "Misfire Cylinder 2 Data Available";
            c.szSubPIDDescription[10] = "Misfire Cylinder 3 Data Available";
            c.szSubPIDDescription[11] = "Misfire Cylinder 4 Data Available";
            c.szSubPIDDescription[12] = "Misfire Cylinder 1 Data Available";
            c.szSubPIDDescription[13] = "Misfire Cylinder 2 Data Available";
            c.szSubPIDDescription[14] = "Misfire ArrayIndexOutOfBoundsExceptioneral";
            c.szSubPIDDescription[15] = "2 Trip Detection";
            // The value wording follows a fixed pattern by slot. Slots 0, 6, 8 and 14 report
            // monitoring ENABLED/DISABLED, and slots 1, 7, 9 and 15 report continuous monitoring.
            // Slots 2-5 and 10-13 report cylinder monitoring SUPPORTED/NOT SUPPORTED. A flag of 0
            // yields DISABLED or NOT SUPPORTED.
            c.szValueBinary[0] = string.Format("Misfire Moniotoring {0}", (bit0 == 1) ? "ENABLED" : "DISABLED");
            c.szValueBinary[1] = string.Format("Misfire Monitoring continuously {0}", (bit1 == 1) ? "ENABLED" : "DISABLED");
            c.szValueBinary[2] = string.Format("Cylinder monitoring {0}", (bit2 == 1) ? "SUPPORTED" : "NOT SUPPORTED");
            c.szValueBinary[3] = string.Format("Cylinder monitoring {0}", (bit3 == 1) ? "SUPPORTED" : "NOT SUPPORTED");
            c.szValueBinary[4] = string.Format("Cylinder monitoring {0}", (bit4 == 1) ? "SUPPORTED" : "NOT SUPPORTED");
            c.szValueBinary[5] = string.Format("Cylinder monitoring {0}", (bit5 == 1) ? "SUPPORTED" : "NOT SUPPORTED");
            c.szValueBinary[6] = string.Format("Misfire Moniotoring {0}", (bit6 == 1) ? "ENABLED" : "DISABLED");
            c.szValueBinary[7] = string.Format("Misfire Monitoring continuously {0}", (bit7 == 1) ? "ENABLED" : "DISABLED");
            c.szValueBinary[8] = string.Format("Misfire Moniotoring {0}", (bit8 == 1) ? "ENABLED" : "DISABLED");
            c.szValueBinary[9] = string.Format("Misfire Monitoring continuously {0}", (bit9 == 1) ? "ENABLED" : "DISABLED");
            c.szValueBinary[10] = string.Format("Cylinder monitoring {0}", (bit10 == 1) ? "SUPPORTED" : "NOT SUPPORTED");
            c.szValueBinary[11] = string.Format("Cylinder monitoring {0}", (bit11 == 1) ? "SUPPORTED" : "NOT SUPPORTED");
            c.szValueBinary[12] = string.Format("Cylinder monitoring {0}", (bit12 == 1) ? "SUPPORTED" : "NOT SUPPORTED");
            c.szValueBinary[13] = string.Format("Cylinder monitoring {0}", (bit13 == 1) ? "SUPPORTED" : "NOT SUPPORTED");
            c.szValueBinary[14] = string.Format("Misfire Moniotoring {0}", (bit14 == 1) ? "ENABLED" : "DISABLED");
            c.szValueBinary[15] = string.Format("Misfire Monitoring continuously {0}", (bit15 == 1) ? "ENABLED" : "DISABLED");
            // All 16 slots are filled, one per bit of the two bytes.
            c.ucNumSubPIDs = 16;
        }
        /// <summary>
        /// Reads a single enable flag from bit 0 of b[0] and a 16-bit monitor value unpacked from
        /// offset 1, producing two sub-values.
        /// </summary>
        private void DecodeFlagWordPid(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte monitorEnabled = (byte)(b[0] & 1);
            c.szSubPIDDescription[0] = "Monitor Status AIR CYCLE";
            c.szSubPIDDescription[1] = "AIR CYCLE MONITORING MONITORING ENABLED";
            // Multiplying by 1.0 converts to double, and the cast brings it back to ushort. For
            // any unpacked value 0-65535 the result equals the original number, so no scaling is
            // applied.
            ushort monitorValue = (ushort)(Utilities.UnPackTwoByteIntegerMSB(b, 1) * 1.0);
            c.szValueBinary[0] = string.Format("Monitor Status {0}", (monitorEnabled == 1) ? "ENABLED" : "DISABLED");
            // The format string uses only {0}, so string.Format ignores the extra empty argument.
            c.szValueBinary[1] = string.Format("Monitor {0}", monitorValue, "");
            // Marks slots 0 and 1 as the valid output.
            c.ucNumSubPIDs = 2;
        }
    }
}
