/*
 * Turns one OBD-II PID data response into display text. Each private decoder reads the raw bytes
 * in b, with b[0] holding flag bits and the later bytes holding values. It writes a label and a
 * value string into matching slots of the caller's record c, then sets c.ucNumSubPIDs to the
 * number of slots it filled. Slot i of szSubPIDDescription pairs with slot i of szValueBinary, so
 * both arrays must be large enough for the highest index a decoder writes.
 */
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Fills twelve slots and reads b[0] through b[5], so b needs at least six bytes. Slots 0-5
        /// come from the low six bits of b[0], slots 6-9 from single scaled bytes, and slots 10-11
        /// from bit fields in b[5].
        /// </summary>
        private void DecodeMonitorStatusPercents(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Each mask-and-shift yields 0 or 1. For example, with b[0] = 0x2D (binary 101101),
            // bits 0, 2, 3 and 5 are 1 and bits 1 and 4 are 0.
            byte A_0 = Convert.ToByte((b[0] & (0x1)));
            byte A_1 = Convert.ToByte(((b[0] & (0x2)) >> 1));
            byte A_2 = Convert.ToByte(((b[0] & (0x4)) >> 2));
            byte A_3 = Convert.ToByte(((b[0] & (0x8)) >> 3));
            byte A_4 = Convert.ToByte(((b[0] & (0x10)) >> 4));
            byte A_5 = Convert.ToByte(((b[0] & (0x20)) >> 5));

            c.szSubPIDDescription[0] = "Accelerator Pedal Position";
            c.szSubPIDDescription[1] = "Engine Percent Load at Current Speed";
            c.szSubPIDDescription[2] = "Barometric Pressure";
            c.szSubPIDDescription[3] = "Port Fuel Injected 1 Pressure";
            c.szSubPIDDescription[4] = "Intake Air Pressure";
            c.szSubPIDDescription[5] = "Exhaust Gas Recirculation Pressure";
            c.szSubPIDDescription[6] = "Intake Manifold Absolute Pressure";
            c.szSubPIDDescription[7] = "Exhaust Temperature 1";
            c.szSubPIDDescription[8] = "Exhaust Temperature 2";
            c.szSubPIDDescription[9] = "Coolant Temperature";
            c.szSubPIDDescription[10] = "Coolant Low Temp Radiator Out";
            c.szSubPIDDescription[11] = "Coolant Low Temp Radiator In";

            // A set bit reads "Yes" and a clear bit reads "No" in this method.
            c.szValueBinary[0] = string.Format("{0}", A_0 == 1 ? "Yes" : "No");
            c.szValueBinary[1] = string.Format("{0}", A_1 == 1 ? "Yes" : "No");
            c.szValueBinary[2] = string.Format("{0}", A_2 == 1 ? "Yes" : "No");
            c.szValueBinary[3] = string.Format("{0}", A_3 == 1 ? "Yes" : "No");
            c.szValueBinary[4] = string.Format("{0}", A_4 == 1 ? "Yes" : "No");
            c.szValueBinary[5] = string.Format("{0}", A_5 == 1 ? "Yes" : "No");

            // 0.392156 is roughly 100/255, which maps a byte to 0-100. For example, 255 gives
            // 99.99978 and 128 gives 50.195968.
            double Accelerator_Pedal_Position = (double)(b[1] * 0.392156);
            double Engine_Pct_Load_At_Current_Speed = (double)(b[2] * 0.392156);
            double Barometric_Pressure = (double)(b[3] * 0.392156);
            double Ambient_Air_Temperature = (double)(b[4] * 0.392156);

            // The "{0}" format prints the double unrounded, so the text looks like "50.195968%".
            // The unit after each number is fixed by this format string, not by the data.
            c.szValueBinary[6] = string.Format("{0}{1}", Accelerator_Pedal_Position, "%");
            c.szValueBinary[7] = string.Format("{0}{1}", Engine_Pct_Load_At_Current_Speed, "%");
            c.szValueBinary[8] = string.Format("{0}{1}", Barometric_Pressure, "kPa");
            c.szValueBinary[9] = string.Format("{0}{1}", Ambient_Air_Temperature, "kPa");

            // Only the low two bits of b[5] are examined. Cases 0 and 2 give "Yes" and cases 1 and
            // 3 give "No", so the result depends on bit 0 alone. The four cases cover every
            // possible value, so slot 10 is always written.
            switch (b[5] & 0x3)
            {
                case 0:
                    c.szValueBinary[10] = "Yes";
                    break;
                case 1:
                    c.szValueBinary[10] = "No";
                    break;
                case 2:
                    c.szValueBinary[10] = "Yes";
                    break;
                case 3:
                    c.szValueBinary[10] = "No";
                    break;
            }

            // Bits 2-3 of b[5] are shifted down to 0-3. For example, b[5] = 0x06 gives (0x06 &
            // 0xC) >> 2 = 1, which is "No", while slot 10 gets 0x06 & 0x3 = 2, which is "Yes".
            switch ((b[5] & 0xC) >> 2)
            {
                case 0:
                    c.szValueBinary[11] = "Yes";
                    break;
                case 1:
                    c.szValueBinary[11] = "No";
                    break;
                case 2:
                    c.szValueBinary[11] = "Yes";
                    break;
                case 3:
                    c.szValueBinary[11] = "No";
                    break;
            }
            // Callers use this count to know how many slots of each array hold data for this PID.
            c.ucNumSubPIDs = 12;
        }

        /// <summary>
        /// Fills eight slots: four flags from the low bits of b[0] and four values from b[1]-b[4].
        /// Each value uses the same 100/255 scaling as above, so b needs at least five bytes.
        /// </summary>
        private void DecodeEightSubPidPercents(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte A_0 = Convert.ToByte((b[0] & (0x1)));
            byte A_1 = Convert.ToByte(((b[0] & (0x2)) >> 1));
            byte A_2 = Convert.ToByte(((b[0] & (0x4)) >> 2));
            byte A_3 = Convert.ToByte(((b[0] & (0x8)) >> 3));

            c.szSubPIDDescription[0] = "Port Fuel Injected 1 Pressure";
            c.szSubPIDDescription[1] = "Fuel Rail Absolute Pressure";
            c.szSubPIDDescription[2] = "Exhaust Temperature 1";
            c.szSubPIDDescription[3] = "Exhaust Temperature 2";
            c.szSubPIDDescription[4] = "Coolant Temperature";
            c.szSubPIDDescription[5] = "Coolant Low Temp Radiator Out";
            c.szSubPIDDescription[6] = "Coolant Low Temp Radiator In";
            c.szSubPIDDescription[7] = "Ambient Air Temperature";

            // Bit 0 is inverted here, so a set bit prints "No". Bits 1-3 print "Yes" when set.
            c.szValueBinary[0] = string.Format("{0}", A_0 == 1 ? "No" : "Yes");
            c.szValueBinary[1] = string.Format("{0}", A_1 == 1 ? "Yes" : "No");
            c.szValueBinary[2] = string.Format("{0}", A_2 == 1 ? "Yes" : "No");
            c.szValueBinary[3] = string.Format("{0}", A_3 == 1 ? "Yes" : "No");

            // For example, b[1] = 51 gives 51 * 0.392156 = 19.999956.
            double Port_Fuel_Injected_1_Pressure = (double)(b[1] * 0.392156);
            double Fuel_Rail_Absolute_Pressure = (double)(b[2] * 0.392156);
            double Boost_Pressure = (double)(b[3] * 0.392156);
            double Nox_Reagent_System_Tank_Temperature = (double)(b[4] * 0.392156);

            c.szValueBinary[4] = string.Format("{0}{1}", Port_Fuel_Injected_1_Pressure, "%");
            c.szValueBinary[5] = string.Format("{0}{1}", Fuel_Rail_Absolute_Pressure, "%");
            c.szValueBinary[6] = string.Format("{0}{1}", Boost_Pressure, "kPa");
            c.szValueBinary[7] = string.Format("{0}{1}", Nox_Reagent_System_Tank_Temperature, "kPa");

            c.ucNumSubPIDs = 8;
        }

        /// <summary>
        /// Reads b[0] for two flag bits and two 16-bit fields starting at offsets 1 and 3. Each
        /// field is scaled by 0.01 and also passed through Utilities.kpatopsi for a bracketed psi
        /// figure.
        /// </summary>
        private void DecodeScaledTwoByteValues(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte A_0 = Convert.ToByte((b[0] & (0x1)));
            byte A_1 = Convert.ToByte(((b[0] & (0x2)) >> 1));

            c.szSubPIDDescription[0] = "Turbo Speed";
            c.szSubPIDDescription[1] = "Nox Sensor Emission Control";
            c.szSubPIDDescription[2] = "Particulate Trap Inlet Pressure";
            c.szSubPIDDescription[3] = "Ambient Air Temperature";

            c.szValueBinary[0] = string.Format("{0}", A_0 == 1 ? "Yes" : "No");
            c.szValueBinary[1] = string.Format("{0}", A_1 == 1 ? "Yes" : "No");

            // If UnPackTwoByteIntegerMSB returns 10000, the scaled value is 100.
            double Turbochrgr_Compr_Outlet_Speed = (double)(Utilities.UnPackTwoByteIntegerMSB(b, 1) * 0.01);
            double Turbochrgr_Compr_Outlet_Speed_psi = Utilities.kpatopsi(Turbochrgr_Compr_Outlet_Speed);
            double Charge_Air_Cooler_Outlet_Pressure = (double)(Utilities.UnPackTwoByteIntegerMSB(b, 3) * 0.01);
            double Charge_Air_Cooler_Outlet_Pressure_Psi = Utilities.kpatopsi(Charge_Air_Cooler_Outlet_Pressure);
            // In the format, {2:N2} rounds the converted figure to two decimals, while {0} prints
            // the scaled value unrounded.
            c.szValueBinary[2] = string.Format("{0}{1}({2:N2}{3})", new object[] {Turbochrgr_Compr_Outlet_Speed, " RPM ", Turbochrgr_Compr_Outlet_Speed_psi, "psi"});
            c.szValueBinary[3] = string.Format("{0}{1}({2:N2}{3})", new object[] { Charge_Air_Cooler_Outlet_Pressure, " KPa ", Charge_Air_Cooler_Outlet_Pressure_Psi, "psi" });

            c.ucNumSubPIDs = 4;
        }

        /// <summary>
        /// Reads two flag bits and two 16-bit fields, like DecodeScaledTwoByteValues. The
        /// multiplier here is 1, so each field is shown as the raw integer.
        /// </summary>
        private void DecodeTwoByteIntegerValues(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte A_0 = Convert.ToByte((b[0] & (0x1)));
            byte A_1 = Convert.ToByte(((b[0] & (0x2)) >> 1));

            c.szSubPIDDescription[0] = "Fuel Rail Absolute Pressure";
            c.szSubPIDDescription[1] = "EGT2";
            c.szSubPIDDescription[2] = "Calculated Intake Air Flow";
            c.szSubPIDDescription[3] = "Exhaust Gas Recirculation Pressure";

            // Both flags are inverted: a set bit prints "No" and a clear bit prints "Yes".
            c.szValueBinary[0] = string.Format("{0}", A_0 == 1 ? "No" : "Yes");
            c.szValueBinary[1] = string.Format("{0}", A_1 == 1 ? "No" : "Yes");
           
            // Multiplying by 1.0000 only converts the unpacked integer to double and leaves its
            // value unchanged.
            double Fuel_Rail_Absolute_Pressure = (double)(Utilities.UnPackTwoByteIntegerMSB(b, 1) * 1.0000);
            double Exhaust_Gas_Temperature2 = (double)(Utilities.UnPackTwoByteIntegerMSB(b, 3) * 1.0000);

            c.szValueBinary[2] = string.Format("{0}{1}", Fuel_Rail_Absolute_Pressure, "%");
            c.szValueBinary[3] = string.Format("{0}{1}", Exhaust_Gas_Temperature2, " C");
           
            c.ucNumSubPIDs = 4;
        }

        /// <summary>
        /// Produces four flags from bits 0-3 of b[0] and four temperatures from b[1]-b[4], so b
        /// needs at least five bytes. Every flag here is inverted, so a set bit prints "No".
        /// </summary>
        private void DecodeTemperatureValues(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte A_0 = Convert.ToByte((b[0] & (0x1)));
            byte A_1 = Convert.ToByte(((b[0] & (0x2)) >> 1));
            byte A_2 = Convert.ToByte(((b[0] & (0x4)) >> 2));
            byte A_3 = Convert.ToByte(((b[0] & (0x8)) >> 3));

            c.szSubPIDDescription[0] = "Barometric Pressure";
            c.szSubPIDDescription[1] = "EGT1";
            c.szSubPIDDescription[2] = "EGT2";
            c.szSubPIDDescription[3] = "Desired Exhaust Gas Recirculation Position";
            c.szSubPIDDescription[4] = "Accelerator Pedal Position F-750";
            c.szSubPIDDescription[5] = "Throttle Valve A Position";
            c.szSubPIDDescription[6] = "Fuel Level";
            c.szSubPIDDescription[7] = "Exhaust Gas Recirculation Position";

            c.szValueBinary[0] = string.Format("{0}", A_0 == 1 ? "No" : "Yes");
            c.szValueBinary[1] = string.Format("{0}", A_1 == 1 ? "No" : "Yes");
            c.szValueBinary[2] = string.Format("{0}", A_2 == 1 ? "No" : "Yes");
            c.szValueBinary[3] = string.Format("{0}", A_3 == 1 ? "No" : "Yes");

            // Each byte is offset by -40, which gives a range of -40 to 215. For example, b[1] =
            // 100 gives 60, and b[1] = 0 gives -40.
            double Ambient_Air_Temperature_C = (double)(b[1] * 1.0000) - 40;
            // The Celsius value is passed to Utilities.celsiustofahrenheit, and the result is
            // shown in brackets after it.
            double Ambient_Air_Temperature_F = Utilities.celsiustofahrenheit(Ambient_Air_Temperature_C);
            double Exhaust_Gas_Temperature1_C = (double)(b[2] * 1.0000) - 40;
            double Exhaust_Gas_Temperature1_F = Utilities.celsiustofahrenheit(Exhaust_Gas_Temperature1_C);
            double Exhaust_Gas_Temperature2_C = (double)(b[3] * 1.0000) - 40;
            double Exhaust_Gas_Temperature2_F = Utilities.celsiustofahrenheit(Exhaust_Gas_Temperature2_C);
            double Water_In_Fuel_Indicator_C = (double)(b[4] * 1.0000) - 40;
            double Water_In_Fuel_Indicator_F = Utilities.celsiustofahrenheit(Water_In_Fuel_Indicator_C);
           
            // Each string shows the Celsius figure unrounded and the bracketed figure to two
            // decimals, with the unit letters taken from this format.
            c.szValueBinary[4] = string.Format("{0}{1}({2:N2}{3})", new object[] { Ambient_Air_Temperature_C, " C ", Ambient_Air_Temperature_F, " F " });
            c.szValueBinary[5] = string.Format("{0}{1}({2:N2}{3})", new object[] { Exhaust_Gas_Temperature1_C, " C ", Exhaust_Gas_Temperature1_F, " F " });
            c.szValueBinary[6] = string.Format("{0}{1}({2:N2}{3})", new object[] { Exhaust_Gas_Temperature2_C, " C ", Exhaust_Gas_Temperature2_F, " F " });
            c.szValueBinary[7] = string.Format("{0}{1}({2:N2}{3})", new object[] { Water_In_Fuel_Indicator_C, " C ", Water_In_Fuel_Indicator_F, " F " });
            // Eight slots are filled, four flags and four temperatures, so the count must stay at
            // 8 if slots are added or removed.
            c.ucNumSubPIDs = 8;
        }
    }
}
