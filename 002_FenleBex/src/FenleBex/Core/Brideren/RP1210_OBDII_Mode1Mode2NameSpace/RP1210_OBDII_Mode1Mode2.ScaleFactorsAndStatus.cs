/*
 * Decoders that turn the raw data bytes of one PID response into labelled rows of a PID record.
 * Each fills the parallel arrays szSubPIDDescription (labels) and szValueBinary (display text)
 * from index 0 upward, then sets ucNumSubPIDs to the number of rows written so callers know how
 * many slots are valid. The record is passed by ref, so the assignments land in the caller's
 * record. The caller must supply enough bytes: four for the monitor-status and four-value
 * decoders, two for the load pairs and one for the rest. Some decoders keep their computed value
 * in instance fields that every call overwrites.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Splits a four-byte status word into monitor rows, and chooses between an 11-row and a
        /// 10-row layout from one bit of the second byte. The record's arrays need at least 11
        /// slots.
        /// </summary>
        private void DecodeStatusBits3(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Each of the 32 bits of b[0]..b[3] is isolated as a 0 or 1, with bN being bit (N mod
            // 8) of byte N/8; for example, b13 is bit 5 of b[1] and b27 is bit 3 of b[3].
            byte b0 = (byte)(b[0] & 0x01);
            byte b1 = (byte)((b[0] & 0x02) >> 1);
            byte b2 = (byte)((b[0] & 0x04) >> 2);
            byte b3 = (byte)((b[0] & 0x08) >> 3);
            byte b4 = (byte)((b[0] & 0x10) >> 4);
            byte b5 = (byte)((b[0] & 0x20) >> 5);
            byte b6 = (byte)((b[0] & 0x40) >> 6);
            byte b7 = (byte)((b[0] & 0x80) >> 7);
            byte b8 = (byte)(b[1] & 0x01);
            byte b9 = (byte)((b[1] & 0x02) >> 1);
            byte b10 = (byte)((b[1] & 0x04) >> 2);
            byte b11 = (byte)((b[1] & 0x08) >> 3);
            byte b12 = (byte)((b[1] & 0x10) >> 4);
            byte b13 = (byte)((b[1] & 0x20) >> 5);
            byte b14 = (byte)((b[1] & 0x40) >> 6);
            byte b15 = (byte)((b[1] & 0x80) >> 7);
            byte b16 = (byte)(b[2] & 0x01);
            byte b17 = (byte)((b[2] & 0x02) >> 1);
            byte b18 = (byte)((b[2] & 0x04) >> 2);
            byte b19 = (byte)((b[2] & 0x08) >> 3);
            byte b20 = (byte)((b[2] & 0x10) >> 4);
            byte b21 = (byte)((b[2] & 0x20) >> 5);
            byte b22 = (byte)((b[2] & 0x40) >> 6);
            byte b23 = (byte)((b[2] & 0x80) >> 7);
            byte b24 = (byte)(b[3] & 0x01);
            byte b25 = (byte)((b[3] & 0x02) >> 1);
            byte b26 = (byte)((b[3] & 0x04) >> 2);
            byte b27 = (byte)((b[3] & 0x08) >> 3);
            byte b28 = (byte)((b[3] & 0x10) >> 4);
            byte b29 = (byte)((b[3] & 0x20) >> 5);
            byte b30 = (byte)((b[3] & 0x40) >> 6);
            byte b31 = (byte)((b[3] & 0x80) >> 7);
            c.szSubPIDDescription[0] = string.Format("MIL");
            c.szSubPIDDescription[1] = string.Format("DTCs");
            c.szSubPIDDescription[2] = string.Format("Ignition");
            c.szSubPIDDescription[3] = string.Format("Compression");
            // The first three rows pair bit k of b[1] with bit k+4 of the same byte (k = 0, 1, 2),
            // always in that argument order, whatever the layout.
            c.szValueBinary[0] = string.Format("{0}", this.FormatMonitorStatus(b8, b12));
            c.szValueBinary[1] = string.Format("{0}", this.FormatMonitorStatus(b9, b13));
            c.szValueBinary[2] = string.Format("{0}", this.FormatMonitorStatus(b10, b14));
            // Bit 3 of b[1] both names the engine type for this row and decides which row layout
            // the branch below builds.
            c.szValueBinary[3] = string.Format("{0}", ((b11 == 1) ? "Compression" : "Spark"));
            // Example: b[1] = 0x08 sets b11 to 1 and takes the else branch (10 rows), while b[1] =
            // 0x07 leaves b11 at 0 and gives 11 rows.
            if (b11 == 0)
            {
                c.szSubPIDDescription[4] = string.Format("Components");
                c.szSubPIDDescription[5] = string.Format("Fuel System");
                c.szSubPIDDescription[6] = string.Format("Misfire");
                c.szSubPIDDescription[7] = string.Format("Oxygen Sensor");
                c.szSubPIDDescription[8] = string.Format("Comp Year");
                c.szSubPIDDescription[9] = string.Format("Oxygen Sensor Heater");
                c.szSubPIDDescription[10] = string.Format("EGR/VVT/ACC");
                // Each row here pairs bit n of b[2] with bit n of b[3], using bit positions 0, 1,
                // 2, 3, 5, 6 and 7, in that order.
                c.szValueBinary[4] = string.Format("{0}", this.FormatMonitorStatus(b16, b24));
                c.szValueBinary[5] = string.Format("{0}", this.FormatMonitorStatus(b17, b25));
                c.szValueBinary[6] = string.Format("{0}", this.FormatMonitorStatus(b18, b26));
                c.szValueBinary[7] = string.Format("{0}", this.FormatMonitorStatus(b19, b27));
                c.szValueBinary[8] = string.Format("{0}", this.FormatMonitorStatus(b21, b29));
                c.szValueBinary[9] = string.Format("{0}", this.FormatMonitorStatus(b22, b30));
                c.szValueBinary[10] = string.Format("{0}", this.FormatMonitorStatus(b23, b31));
                // Four fixed rows plus seven paired rows make 11.
                c.ucNumSubPIDs = 11;

            }
            else
            {
                c.szSubPIDDescription[4] = string.Format("Components");
                c.szSubPIDDescription[5] = string.Format("Fuel Sytem");
                c.szSubPIDDescription[6] = string.Format("Misfire");
                c.szSubPIDDescription[7] = string.Format("PM Filter");
                c.szSubPIDDescription[8] = string.Format("Comp Year");
                c.szSubPIDDescription[9] = string.Format("EGR/VVT/ACC");
                // This layout pairs bit positions 0, 1, 3, 5, 6 and 7, so the row indices no
                // longer match the bit numbers: row 6 uses bit 3 and row 7 uses bit 5.
                c.szValueBinary[4] = string.Format("{0}", this.FormatMonitorStatus(b16, b24));
                c.szValueBinary[5] = string.Format("{0}", this.FormatMonitorStatus(b17, b25));
                c.szValueBinary[6] = string.Format("{0}", this.FormatMonitorStatus(b19, b27));
                c.szValueBinary[7] = string.Format("{0}", this.FormatMonitorStatus(b21, b29));
                c.szValueBinary[8] = string.Format("{0}", this.FormatMonitorStatus(b22, b30));
                c.szValueBinary[9] = string.Format("{0}", this.FormatMonitorStatus(b23, b31));
                // Four fixed rows plus six paired rows make 10.
                c.ucNumSubPIDs = 10;
            }
        }

        /// <summary>
        /// These fields hold the last values computed by DecodeFourScaledValues and are replaced on
        /// every call, so reading them later reflects only the most recent decode.
        /// </summary>
        private double FirstScaleFactor = 0;
        private double SecondScaleFactor = 0;
        private double ThirdScaleFactor = 0;
        private double ScaledPressure = 0;
        /// <summary>
        /// Turns each of four bytes into a scale value: a fixed default when the byte is zero,
        /// otherwise a ratio of the byte.
        /// </summary>
        private void DecodeFourScaledValues(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // A byte is never negative, so one of the two branches always runs. Example: 0 gives
            // 0.0000305, and 255 gives 255/65535 ≈ 0.00389.
            if (b[0] == 0) FirstScaleFactor = 0.0000305;
            else if (b[0] > 0) FirstScaleFactor = ((double)b[0] / (double)65535);
            c.szSubPIDDescription[0] = string.Format("DataLength");
            // The format string has a single placeholder, so only FirstScaleFactor appears in the
            // text.
            c.szValueBinary[0] = string.Format("{0}", FirstScaleFactor, "bytes");

            // Same rule with a different zero default. Example: b[1] = 131 gives 131/65535 ≈
            // 0.002.
            if (b[1] == 0) SecondScaleFactor = 0.000122;
            else if (b[1] > 0) SecondScaleFactor = ((double)b[1] / (double)65535);
            c.szSubPIDDescription[1] = string.Format("Distance");
            c.szValueBinary[1] = string.Format("{0}", SecondScaleFactor, "km");

            // Zero maps to 0.00390625; any other byte maps to byte/65535.
            if (b[2] == 0) ThirdScaleFactor = 0.00390625;
            else if (b[2] > 0) ThirdScaleFactor = ((double)b[2] / (double)65535);
            c.szSubPIDDescription[2] = string.Format("Lambda");
            c.szValueBinary[2] = string.Format("{0}", ThirdScaleFactor, "");

            // A zero byte maps to 1.0; otherwise the byte is scaled onto 0..10. Example: b[3] = 51
            // gives 51 × 10 / 255 = 2.0, and 255 gives 10.0.
            if (b[3] == 0) ScaledPressure = 1.0;
            else if (b[3] > 0) ScaledPressure = ((double)b[3] * (double)10) / (double)255;
            double dTIME = Utilities.kpatopsi(ScaledPressure);
            c.szSubPIDDescription[3] = string.Format("LTO2temp");
            // With one placeholder, the displayed text is ScaledPressure alone.
            c.szValueBinary[3] = string.Format("{0}", ScaledPressure, "K / ", dTIME, "C");
            c.ucNumSubPIDs = 4;
        }

        /// <summary>
        /// Last value produced by DecodeScaledOutput, overwritten on every call.
        /// </summary>
        private double ScaledOutput = 0;
        private void DecodeScaledOutput(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Zero maps to 0.01; otherwise the byte is multiplied by 10 and divided by 65535.
            // Example: 255 gives 2550/65535 ≈ 0.0389.
            if (b[0] == 0) ScaledOutput = 0.01;
            else if (b[0] > 0) ScaledOutput = ((double)b[0] * 10) / (double)65535;
            c.szSubPIDDescription[0] = string.Format("Particulates");
            c.szValueBinary[0] = string.Format("{0}", ScaledOutput, "g/s");
            c.ucNumSubPIDs = 1;
        }

        /// <summary>
        /// Maps one status byte to a named mode.
        /// </summary>
        private void DecodeStatusCode(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            c.szSubPIDDescription[0] = string.Format("PTO Status");
            // This fallback text survives only for bytes from 0x20 to 0xFF, because the switch has
            // no default. Example: 0x25 stays "PTO Status: 37".
            c.szValueBinary[0] = "PTO Status: " + b[0].ToString();
            // Several codes share a label: 0x0C and 0x0D give the same text, and 0x11, 0x1D and
            // 0x1E all give "Work/Roll".
            switch (b[0])
            {
                case 0x00: c.szValueBinary[0] = string.Format("Off"); break;
                case 0x01: c.szValueBinary[0] = string.Format("Standby"); break;
                case 0x02: c.szValueBinary[0] = string.Format("Remote"); break;
                case 0x03: c.szValueBinary[0] = string.Format("Park"); break;
                case 0x04: c.szValueBinary[0] = string.Format("Valve Mode 1"); break;
                case 0x05: c.szValueBinary[0] = string.Format("Valve Mode 2"); break;
                case 0x06: c.szValueBinary[0] = string.Format("ECTP (Primary)"); break;
                case 0x07: c.szValueBinary[0] = string.Format("ECTP (Secondary)"); break;
                case 0x08: c.szValueBinary[0] = string.Format("Variable Power Source 1"); break;
                case 0x09: c.szValueBinary[0] = string.Format("Variable Power Source 2"); break;
                case 0x0A: c.szValueBinary[0] = string.Format("RPM (Primary)"); break;
                case 0x0B: c.szValueBinary[0] = string.Format("RPM (Secondary)"); break;
                case 0x0C: c.szValueBinary[0] = string.Format("Remote Throttle/Electric Transmission"); break;
                case 0x0D: c.szValueBinary[0] = string.Format("Remote Throttle/Electric Transmission"); break;
                case 0x0E: c.szValueBinary[0] = string.Format("RPM and Speed (Primary)"); break;
                case 0x0F: c.szValueBinary[0] = string.Format("RPM and Speed (Secondary)"); break;
                case 0x10: c.szValueBinary[0] = string.Format("Reserved"); break;
                case 0x11: c.szValueBinary[0] = string.Format("Work/Roll"); break;
                case 0x12: c.szValueBinary[0] = string.Format("Sweep"); break;
                case 0x13: c.szValueBinary[0] = string.Format("Hydraulic Inlet Manifold"); break;
                case 0x14: c.szValueBinary[0] = string.Format("Controlled Pressure"); break;
                case 0x15: c.szValueBinary[0] = string.Format("Direct Control of Pump Displacemen"); break;
                case 0x16: c.szValueBinary[0] = string.Format("RPM and Pressure"); break;
                case 0x17: c.szValueBinary[0] = string.Format("RPM and Displacement"); break;
                case 0x18: c.szValueBinary[0] = string.Format("Reserved"); break;
                case 0x19: c.szValueBinary[0] = string.Format("Reserved"); break;
                case 0x1A: c.szValueBinary[0] = string.Format("Relay Cutout/Drive"); break;
                case 0x1B: c.szValueBinary[0] = string.Format("Reserved"); break;
                case 0x1C: c.szValueBinary[0] = string.Format("Reserved"); break;
                case 0x1D: c.szValueBinary[0] = string.Format("Work/Roll"); break;
                case 0x1E: c.szValueBinary[0] = string.Format("Work/Roll"); break;
                case 0x1F: c.szValueBinary[0] = string.Format("Remote with Switch"); break;
            }
            c.ucNumSubPIDs = 1;
        }

        /// <summary>
        /// Decodes two signed percentages from two bytes with an offset of −100 and a step of
        /// 0.78125 (100/128). Example: 0 gives −100, 128 gives 0, and 255 gives 99.21875.
        /// </summary>
        private void DecodeOffsetPairOne(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            c.szSubPIDDescription[0] = string.Format("Engine Load A");
            c.szSubPIDDescription[1] = string.Format("Interim Load B");
            double aLoad = ((double)b[0] * 0.78125) - 100.0;
            double BLoad = ((double)b[1] * 0.78125) - 100.0;
            c.szValueBinary[0] = string.Format("{0}", aLoad, "%");
            c.szValueBinary[1] = string.Format("{0}", BLoad, "%");
            c.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Same arithmetic and row count as DecodeOffsetPairOne; only the labels differ.
        /// </summary>
        private void DecodeOffsetPairTwo(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            c.szSubPIDDescription[0] = string.Format("Interim Load A");
            c.szSubPIDDescription[1] = string.Format("Interim Load B");
            double aLoad = ((double)b[0] * 0.78125) - 100.0;
            double BLoad = ((double)b[1] * 0.78125) - 100.0;
            c.szValueBinary[0] = string.Format("{0}", aLoad, "%");
            c.szValueBinary[1] = string.Format("{0}", BLoad, "%");
            c.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Same offset-percentage decoding of b[0] and b[1], under override labels.
        /// </summary>
        private void DecodeOffsetPairThree(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            c.szSubPIDDescription[0] = string.Format("Override Load A");
            c.szSubPIDDescription[1] = string.Format("Override Load B");
            double aLoad = ((double)b[0] * 0.78125) - 100.0;
            double BLoad = ((double)b[1] * 0.78125) - 100.0;
            c.szValueBinary[0] = string.Format("{0}", aLoad, "%");
            c.szValueBinary[1] = string.Format("{0}", BLoad, "%");
            c.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Same offset-percentage decoding of b[0] and b[1], under ignition labels.
        /// </summary>
        private void DecodeOffsetPairFour(byte[] b, ref RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            c.szSubPIDDescription[0] = string.Format("Ignition Load A");
            c.szSubPIDDescription[1] = string.Format("Ignition Load B");
            double aLoad = ((double)b[0] * 0.78125) - 100.0;
            double BLoad = ((double)b[1] * 0.78125) - 100.0;
            c.szValueBinary[0] = string.Format("{0}", aLoad, "%");
            c.szValueBinary[1] = string.Format("{0}", BLoad, "%");
            c.ucNumSubPIDs = 2;
        }
    }
}
