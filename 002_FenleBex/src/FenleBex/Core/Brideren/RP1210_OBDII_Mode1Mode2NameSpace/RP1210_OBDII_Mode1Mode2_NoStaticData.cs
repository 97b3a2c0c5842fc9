/*
 * Decodes a status byte and four temperature readings from a raw buffer into eight labelled text
 * entries of a PID record. The four variants differ in how the temperatures are packed and in the
 * wording of the status flags. Each method reads the low four bits of b[0] as flags. It turns raw
 * temperature counts into Celsius by scaling them and subtracting 40, and pairs each with a
 * Fahrenheit figure from Utilities.celsiustofahrenheit. Slots 0 through 7 of szSubPIDDescription
 * and szValueBinary are filled before ucNumSubPIDs is set to 8. The methods share no state besides
 * the record they are given.
 */
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// This layout has two single-byte temperatures at b[1] and b[2], and two two-byte
        /// temperatures read through the unpack helper at offsets 3 and 5. Bit 2 reads as
        /// Sufficient/Insufficient. c is passed by ref, so the caller's record receives the new
        /// field values.
        /// </summary>
        void ParseMixedTemperaturePid(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Each flag is masked out of b[0] and shifted down to 0 or 1, so the comparisons below
            // test against 0x01. For example, b[0] = 0x0A gives d = 0, e = 1, g = 0 and i = 1.
            // Bits 4 to 7 are never read.
            byte d = (byte)(b[0] & 0x01);
            byte e = (byte)((b[0] & 0x02) >> 1);
            byte g = (byte)((b[0] & 0x04) >> 2);
            byte i = (byte)((b[0] & 0x08) >> 3);

            // string.Format with an empty argument array returns these labels unchanged, since
            // they contain no placeholders. The record's arrays must hold at least eight entries,
            // or these writes throw IndexOutOfRangeException.
            c.szSubPIDDescription[0] = string.Format("WAIT TO START Lamp", new object[] { });
            c.szSubPIDDescription[1] = string.Format("Exhaust Gas Sensor", new object[] { });
            c.szSubPIDDescription[2] = string.Format("Diagnosis In Progress", new object[] { });
            c.szSubPIDDescription[3] = string.Format("Emission System Readiness", new object[] { });
            c.szSubPIDDescription[4] = string.Format("Engine Coolant Temperature", new object[] { });
            c.szSubPIDDescription[5] = string.Format("Exhaust Gas Temperature", new object[] { });
            c.szSubPIDDescription[6] = string.Format("Oxygen/Lambda Sensor Position", new object[] { });
            c.szSubPIDDescription[7] = string.Format("Engine Coolant Level", new object[] { });

            // Slots 0 to 3 hold the four flags in bit order, and each prints its first word only
            // when its bit is set.
            c.szValueBinary[0] = string.Format("WAIT TO START Lamp  : {0}", d == 0x01 ? "On" : "Off");
            c.szValueBinary[1] = string.Format("Exhaust Gas Sensor : {0}", e == 0x01 ? "Error" : "No Error");
            c.szValueBinary[2] = string.Format("Diagnosis In Progress : {0}", g == 0x01 ? "Sufficient" : "Insufficient");
            c.szValueBinary[3] = string.Format("Emission System Readiness : {0}", i == 0x01 ? "Sufficient" : "Insufficient");

            // One-byte readings use a scale of 1 and an offset of -40. So b[1] = 100 gives 60 °C,
            // and the raw range 0 to 255 maps to -40 to 215 °C.
            double Data1 = (double)((double)b[1] * 1.0 - 40.0);
            double Data1F = Utilities.celsiustofahrenheit(Data1);
            double Data2 = (double)((double)b[2] * 1.0 - 40.0);
            double Data2F = Utilities.celsiustofahrenheit(Data2);
            // Two-byte readings are scaled by 0.1 before the same offset. An unpacked value of
            // 1000 gives 1000 * 0.1 - 40 = 60.0 °C.
            double Data3 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.1 - 40.0);
            double Data3F = Utilities.celsiustofahrenheit(Data3);
            double Data4 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 5) * 0.1 - 40.0);
            double Data4F = Utilities.celsiustofahrenheit(Data4);

            // Each line is given four arguments: the Celsius value, a degree sign, the Fahrenheit
            // value and a degree sign.
            c.szValueBinary[4] = string.Format("Engine Coolant Temperature : {0}{1}C {2}{3}F", new object[] { Data1, "\u00b0", Data1F, "\u00b0" });
            // No format provider is passed, so the doubles are written using the current culture's
            // number format, including its decimal separator.
            c.szValueBinary[5] = string.Format("Exhaust Gas Temperature : {0}{1}C {2}{3}F", new object[] { Data2, "\u00b0", Data2F, "\u00b0" });
            c.szValueBinary[6] = string.Format("Oxygen/Lambda Sensor Position : {0}{1}C {2}{3}F", new object[] { Data3, "\u00b0", Data3F, "\u00b0" });
            c.szValueBinary[7] = string.Format("Engine Coolant Level : {0}{1}C {2}{3}F", new object[] { Data4, "\u00b0", Data4F, "\u00b0" });

            // The count is set only after all eight slots are written. If an index throws earlier,
            // the count keeps its previous value.
            c.ucNumSubPIDs = 8;
        }

        /// <summary>
        /// This layout has all four temperatures as single bytes at b[1] through b[4], so the
        /// buffer needs at least five bytes. Bit 2 reads as In Progress/Stop.
        /// </summary>
        void ParseByteTemperaturePid(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte d = (byte)(b[0] & 0x01);
            byte e = (byte)((b[0] & 0x02) >> 1);
            byte g = (byte)((b[0] & 0x04) >> 2);
            byte i = (byte)((b[0] & 0x08) >> 3);

            c.szSubPIDDescription[0] = string.Format("WAIT TO START Lamp", new object[] { });
            c.szSubPIDDescription[1] = string.Format("Exhaust Gas Sensor", new object[] { });
            c.szSubPIDDescription[2] = string.Format("Diagnosis In Progress", new object[] { });
            c.szSubPIDDescription[3] = string.Format("Emission System Readiness", new object[] { });
            c.szSubPIDDescription[4] = string.Format("Engine Coolant Temperature", new object[] { });
            c.szSubPIDDescription[5] = string.Format("Exhaust Gas Temperature", new object[] { });
            c.szSubPIDDescription[6] = string.Format("Oxygen/Lambda Sensor Position", new object[] { });
            c.szSubPIDDescription[7] = string.Format("Engine Coolant Level", new object[] { });

            c.szValueBinary[0] = string.Format("WAIT TO START Lamp  : {0}", d == 0x01 ? "On" : "Off");
            c.szValueBinary[1] = string.Format("Exhaust Gas Sensor : {0}", e == 0x01 ? "Error" : "No Error");
            // Unlike the other variants, a set bit 2 prints In Progress and a clear bit prints
            // Stop.
            c.szValueBinary[2] = string.Format("Diagnosis In Progress : {0}", g == 0x01 ? "In Progress" : "Stop");
            c.szValueBinary[3] = string.Format("Emission System Readiness : {0}", i == 0x01 ? "Sufficient" : "Insufficient");

            double Data1 = (double)((double)b[1] * 1.0 - 40.0);
            double Data1F = Utilities.celsiustofahrenheit(Data1);
            double Data2 = (double)((double)b[2] * 1.0 - 40.0);
            double Data2F = Utilities.celsiustofahrenheit(Data2);
            // b[3] and b[4] are plain one-byte counts here. For example, b[4] = 0 gives -40 °C.
            double Data3 = (double)((double)b[3] * 1.0 - 40.0);
            double Data3F = Utilities.celsiustofahrenheit(Data3);
            double Data4 = (double)((double)b[4] * 1.0 - 40.0);
            double Data4F = Utilities.celsiustofahrenheit(Data4);

            c.szValueBinary[4] = string.Format("Engine Coolant Temperature : {0}{1}C {2}{3}F", new object[] { Data1, "\u00b0", Data1F, "\u00b0" });
            c.szValueBinary[5] = string.Format("Exhaust Gas Temperature : {0}{1}C {2}{3}F", new object[] { Data2, "\u00b0", Data2F, "\u00b0" });
            c.szValueBinary[6] = string.Format("Oxygen/Lambda Sensor Position : {0}{1}C {2}{3}F", new object[] { Data3, "\u00b0", Data3F, "\u00b0" });
            c.szValueBinary[7] = string.Format("Engine Coolant Level : {0}{1}C {2}{3}F", new object[] { Data4, "\u00b0", Data4F, "\u00b0" });

            c.ucNumSubPIDs = 8;
        }

        /// <summary>
        /// This layout has four two-byte temperatures at offsets 1, 3, 5 and 7, each at 0.1-degree
        /// resolution. Bit 3 reads as Good/Poor.
        /// </summary>
        void ParseTwoByteTemperaturePidA(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte d = (byte)(b[0] & 0x01);
            byte e = (byte)((b[0] & 0x02) >> 1);
            byte g = (byte)((b[0] & 0x04) >> 2);
            byte i = (byte)((b[0] & 0x08) >> 3);

            c.szSubPIDDescription[0] = string.Format("WAIT TO START Lamp", new object[] { });
            c.szSubPIDDescription[1] = string.Format("Exhaust Gas Sensor", new object[] { });
            c.szSubPIDDescription[2] = string.Format("Diagnosis In Progress", new object[] { });
            c.szSubPIDDescription[3] = string.Format("Emission System Readiness", new object[] { });
            c.szSubPIDDescription[4] = string.Format("Engine Coolant Temperature", new object[] { });
            c.szSubPIDDescription[5] = string.Format("Exhaust Gas Temperature", new object[] { });
            c.szSubPIDDescription[6] = string.Format("Oxygen/Lambda Sensor Position", new object[] { });
            c.szSubPIDDescription[7] = string.Format("Engine Coolant Level", new object[] { });

            c.szValueBinary[0] = string.Format("WAIT TO START Lamp  : {0}", d == 0x01 ? "On" : "Off");
            c.szValueBinary[1] = string.Format("Exhaust Gas Sensor : {0}", e == 0x01 ? "Error" : "No Error");
            c.szValueBinary[2] = string.Format("Diagnosis In Progress : {0}", g == 0x01 ? "Sufficient" : "Insufficient");
            // Bit 3 prints Good or Poor in this variant, not Sufficient or Insufficient.
            c.szValueBinary[3] = string.Format("Emission System Readiness : {0}", i == 0x01 ? "Good" : "Poor");

            // The offsets step by two, so each two-byte reading starts after the one before it.
            double Data1 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 1) * 0.1 - 40.0);
            double Data1F = Utilities.celsiustofahrenheit(Data1);
            double Data2 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.1 - 40.0);
            double Data2F = Utilities.celsiustofahrenheit(Data2);
            double Data3 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 5) * 0.1 - 40.0);
            double Data3F = Utilities.celsiustofahrenheit(Data3);
            double Data4 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 7) * 0.1 - 40.0);
            double Data4F = Utilities.celsiustofahrenheit(Data4);

            c.szValueBinary[4] = string.Format("Engine Coolant Temperature : {0}{1}C {2}{3}F", new object[] { Data1, "\u00b0", Data1F, "\u00b0" });
            c.szValueBinary[5] = string.Format("Exhaust Gas Temperature : {0}{1}C {2}{3}F", new object[] { Data2, "\u00b0", Data2F, "\u00b0" });
            c.szValueBinary[6] = string.Format("Oxygen/Lambda Sensor Position : {0}{1}C {2}{3}F", new object[] { Data3, "\u00b0", Data3F, "\u00b0" });
            c.szValueBinary[7] = string.Format("Engine Coolant Level : {0}{1}C {2}{3}F", new object[] { Data4, "\u00b0", Data4F, "\u00b0" });

            c.ucNumSubPIDs = 8;
        }

        /// <summary>
        /// The offsets and scaling match ParseTwoByteTemperaturePidA. Only the status wording
        /// differs: bit 0 prints Good/Poor and bit 3 prints On/Off.
        /// </summary>
        void ParseTwoByteTemperaturePidB(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte d = (byte)(b[0] & 0x01);
            byte e = (byte)((b[0] & 0x02) >> 1);
            byte g = (byte)((b[0] & 0x04) >> 2);
            byte i = (byte)((b[0] & 0x08) >> 3);

            c.szSubPIDDescription[0] = string.Format("WAIT TO START Lamp", new object[] { });
            c.szSubPIDDescription[1] = string.Format("Exhaust Gas Sensor", new object[] { });
            c.szSubPIDDescription[2] = string.Format("Diagnosis In Progress", new object[] { });
            c.szSubPIDDescription[3] = string.Format("Emission System Readiness", new object[] { });
            c.szSubPIDDescription[4] = string.Format("Engine Coolant Temperature", new object[] { });
            c.szSubPIDDescription[5] = string.Format("Exhaust Gas Temperature", new object[] { });
            c.szSubPIDDescription[6] = string.Format("Oxygen/Lambda Sensor Position", new object[] { });
            c.szSubPIDDescription[7] = string.Format("Engine Coolant Level", new object[] { });

            // Bit 0 prints Good/Poor here rather than On/Off, and bit 3 takes the On/Off wording
            // instead.
            c.szValueBinary[0] = string.Format("WAIT TO START Lamp  : {0}", d == 0x01 ? "Good" : "Poor");
            c.szValueBinary[1] = string.Format("Exhaust Gas Sensor : {0}", e == 0x01 ? "Error" : "No Error");
            c.szValueBinary[2] = string.Format("Diagnosis In Progress : {0}", g == 0x01 ? "Sufficient" : "Insufficient");
            c.szValueBinary[3] = string.Format("Emission System Readiness : {0}", i == 0x01 ? "On" : "Off");

            // An unpacked value of 0 gives -40.0 °C, and 400 gives 0.0 °C.
            double Data1 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 1) * 0.1 - 40.0);
            double Data1F = Utilities.celsiustofahrenheit(Data1);
            double Data2 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.1 - 40.0);
            double Data2F = Utilities.celsiustofahrenheit(Data2);
            double Data3 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 5) * 0.1 - 40.0);
            double Data3F = Utilities.celsiustofahrenheit(Data3);
            double Data4 = (double)((double)Utilities.UnPackTwoByteIntegerMSB(b, 7) * 0.1 - 40.0);
            double Data4F = Utilities.celsiustofahrenheit(Data4);

            c.szValueBinary[4] = string.Format("Engine Coolant Temperature : {0}{1}C {2}{3}F", new object[] { Data1, "\u00b0", Data1F, "\u00b0" });
            c.szValueBinary[5] = string.Format("Exhaust Gas Temperature : {0}{1}C {2}{3}F", new object[] { Data2, "\u00b0", Data2F, "\u00b0" });
            c.szValueBinary[6] = string.Format("Oxygen/Lambda Sensor Position : {0}{1}C {2}{3}F", new object[] { Data3, "\u00b0", Data3F, "\u00b0" });
            c.szValueBinary[7] = string.Format("Engine Coolant Level : {0}{1}C {2}{3}F", new object[] { Data4, "\u00b0", Data4F, "\u00b0" });

            // As in the other variants, the count is written last and matches the eight filled
            // slots.
            c.ucNumSubPIDs = 8;
        }

    }
}
