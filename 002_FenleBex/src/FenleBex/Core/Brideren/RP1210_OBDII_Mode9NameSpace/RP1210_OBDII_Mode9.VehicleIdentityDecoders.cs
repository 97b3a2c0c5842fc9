/*
 * Decoders that each fill one RP1210_OBDII_Mode9INFOTYPERecord from a raw response payload,
 * writing labels into szSubINFOTYPEName and display strings into szSubINFOTYPEValue at matching
 * indexes, then setting ucNumSubINFOTYPES to the number of slots filled. They handle three kinds
 * of payload: fixed-length ASCII text, single code bytes looked up in a switch with an "Unknown:n"
 * fallback, and packed integers read through Utilities at fixed offsets and then scaled or
 * unit-converted. The record is passed by ref and filled in place, and the text decoders also
 * overwrite bytes in the caller's input array.
 */
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// Unpacks eighteen two-byte counters into a single record. InputDataLength is not
        /// consulted, so InputData must be long enough for the last read at offset 34.
        /// </summary>
        void ParseTwoByteInfo(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            // Names and values are parallel arrays, so index i of one goes with index i of the
            // other. Both arrays must already hold at least 18 slots.
            TargetData.szSubINFOTYPEName[0] = "Number Of Trips";
            TargetData.szSubINFOTYPEName[1] = "Running Time";
            TargetData.szSubINFOTYPEName[2] = "Distance";
            TargetData.szSubINFOTYPEName[3] = "MIL On Running Time";
            TargetData.szSubINFOTYPEName[4] = "MIL On Distance";
            TargetData.szSubINFOTYPEName[5] = "CL On Running Time";
            TargetData.szSubINFOTYPEName[6] = "CL On Distance";
            TargetData.szSubINFOTYPEName[7] = "Time Since Reset";
            TargetData.szSubINFOTYPEName[8] = "Fuel Used Since Reset";
            TargetData.szSubINFOTYPEName[9] = "Battery Ah Used";
            TargetData.szSubINFOTYPEName[10] = "IP:  Fuel Start";
            TargetData.szSubINFOTYPEName[11] = "IP:  Calc Air Fuel";
            TargetData.szSubINFOTYPEName[12] = "IP:  MAF";
            TargetData.szSubINFOTYPEName[13] = "IP:  Engine Total Time";
            TargetData.szSubINFOTYPEName[14] = " ";
            TargetData.szSubINFOTYPEName[15] = "Fuel Economy";
            TargetData.szSubINFOTYPEName[16] = "Max Vehicle Speed";
            TargetData.szSubINFOTYPEName[17] = "Avg Vehicle Speed";

            // Offsets step by two from 0 to 34, one per counter. Storing each result as a double
            // lets the values go straight into string.Format.
            double dwNumberOfTrips = Utilities.UnPackTwoByteIntegerMSB(InputData, 0);
            double dwRunningTime = Utilities.UnPackTwoByteIntegerMSB(InputData, 2);
            double dwDistance = Utilities.UnPackTwoByteIntegerMSB(InputData, 4);
            double dwMILTime = Utilities.UnPackTwoByteIntegerMSB(InputData, 6);
            double dwMILDistance = Utilities.UnPackTwoByteIntegerMSB(InputData, 8);
            double dwCLTime = Utilities.UnPackTwoByteIntegerMSB(InputData, 10);
            double dwCLDistance = Utilities.UnPackTwoByteIntegerMSB(InputData, 12);
            double dwResetTime = Utilities.UnPackTwoByteIntegerMSB(InputData, 14);
            double dwFuelUsed = Utilities.UnPackTwoByteIntegerMSB(InputData, 16);
            double dwBatteryUsed = Utilities.UnPackTwoByteIntegerMSB(InputData, 18);
            double dwStart = Utilities.UnPackTwoByteIntegerMSB(InputData, 20);
            double dwStoich = Utilities.UnPackTwoByteIntegerMSB(InputData, 22);
            double dwMAF = Utilities.UnPackTwoByteIntegerMSB(InputData, 24);
            double dwTotalTime = Utilities.UnPackTwoByteIntegerMSB(InputData, 26);
            double dwFuelEconomy = Utilities.UnPackTwoByteIntegerMSB(InputData, 28);
            double dwMaxVehicleSpeed = Utilities.UnPackTwoByteIntegerMSB(InputData, 30);
            double dwAvgVehicleSpeed = Utilities.UnPackTwoByteIntegerMSB(InputData, 32);
            double dwSessionFuelUsed = Utilities.UnPackTwoByteIntegerMSB(InputData, 34);

            // A double holding a whole number formats with "{0}" without a decimal part, so a raw
            // 5 shows as "5 minutes".
            TargetData.szSubINFOTYPEValue[0] = string.Format("{0}", dwNumberOfTrips);
            TargetData.szSubINFOTYPEValue[1] = string.Format("{0} minutes", dwRunningTime);
            TargetData.szSubINFOTYPEValue[2] = string.Format("{0} km", dwDistance);
            TargetData.szSubINFOTYPEValue[3] = string.Format("{0} {1}", dwMILTime, "minutes");
            TargetData.szSubINFOTYPEValue[4] = string.Format("{0} {1}", dwMILDistance, "km");
            TargetData.szSubINFOTYPEValue[5] = string.Format("{0} {1}", dwCLTime, "minutes");
            TargetData.szSubINFOTYPEValue[6] = string.Format("{0} {1}", dwCLDistance, "km");
            TargetData.szSubINFOTYPEValue[7] = string.Format("{0} {1}", dwResetTime, "minutes");
            TargetData.szSubINFOTYPEValue[8] = string.Format("{0} {1}", dwFuelUsed, "L");
            TargetData.szSubINFOTYPEValue[9] = string.Format("{0} {1}", dwBatteryUsed, "Ah");
            TargetData.szSubINFOTYPEValue[10] = string.Format("{0} {1}", dwStart, "milliseconds");
            TargetData.szSubINFOTYPEValue[11] = string.Format("{0} {1}", dwStoich, "lambda");
            TargetData.szSubINFOTYPEValue[12] = string.Format("{0} {1}", dwMAF, "%/sec");
            TargetData.szSubINFOTYPEValue[13] = string.Format("{0} {1}", dwTotalTime, "s");
            TargetData.szSubINFOTYPEValue[14] = string.Format("{0}", dwFuelEconomy);
            TargetData.szSubINFOTYPEValue[15] = string.Format("{0} {1}", dwMaxVehicleSpeed, "km/L");
            TargetData.szSubINFOTYPEValue[16] = string.Format("{0} {1}", dwAvgVehicleSpeed, "km/h");
            TargetData.szSubINFOTYPEValue[17] = string.Format("{0} {1}", dwSessionFuelUsed, "km/h");

            // Tells the consumer that slots 0 to 17 are filled.
            TargetData.ucNumSubINFOTYPES = 18;
        }

        /// <summary>
        /// Decodes a 17-character text field from the first 17 bytes of InputData. An array shorter
        /// than 17 throws IndexOutOfRangeException in the loop.
        /// </summary>
        void ParseVin(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            /* Eliminate Trailing Zeros */
            for (int i = 0; i < 17; i++)
            {
                // Every zero byte among the first 17 becomes a space, not only trailing ones.
                // Because the array is changed in place, the caller sees the spaces too.
                if (InputData[i] == 0)
                    InputData[i] = 32; /*Replace with a SPACE*/
            }

            TargetData.szSubINFOTYPEName[0] = "Make/Model";
            // ASCII decoding turns any byte above 127 into '?', so the result is always exactly 17
            // characters.
            TargetData.szSubINFOTYPEValue[0] = System.Text.Encoding.ASCII.GetString(InputData, 0, 17);

            TargetData.ucNumSubINFOTYPES = 1;
        }

        /// <summary>
        /// Same zero-to-space and ASCII steps as ParseVin, with a different label. It also rewrites
        /// the caller's first 17 bytes.
        /// </summary>
        void ParseAsciiText17(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            /* Eliminate Trailing Zeros */
            for (int i = 0; i < 17; i++)
            {
                if (InputData[i] == 0)
                    InputData[i] = 32; /*Replace with a SPACE*/
            }

            TargetData.szSubINFOTYPEName[0] = "ECM Serial Number";
            TargetData.szSubINFOTYPEValue[0] = System.Text.Encoding.ASCII.GetString(InputData, 0, 17);

            TargetData.ucNumSubINFOTYPES = 1;
        }

        /// <summary>
        /// Maps the first payload byte to a fixed name. Only codes 0, 1 and 2 are known.
        /// </summary>
        void ParseStatusByte(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            // The fallback text is built before the switch so the default case can use it. For
            // example, byte 0x07 yields "Unknown:7".
            var pData = string.Format("Unknown:{0}", InputData[0]);

            TargetData.szSubINFOTYPEName[0] = "ECU Type";

            switch (InputData[0])
            {
                case 0x00: TargetData.szSubINFOTYPEValue[0] = "Primary Cab CPC"; break;
                case 0x01: TargetData.szSubINFOTYPEValue[0] = "Secondary Cab CPC"; break;
                case 0x02: TargetData.szSubINFOTYPEValue[0] = "Primary Auxiliary CPC"; break;
                default: TargetData.szSubINFOTYPEValue[0] = pData; break;
            }

            TargetData.ucNumSubINFOTYPES = 1;
        }

        /// <summary>
        /// Reads an 11-byte text field. Zeros in those 11 bytes become spaces in place, so
        /// InputData must hold at least 11 bytes.
        /// </summary>
        void ParseAsciiText11(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            /* Eliminate Trailing Zeros */
            for (int i = 0; i < 11; i++)
            {
                if (InputData[i] == 0)
                    InputData[i] = 32; /*Replace with a SPACE*/
            }

            TargetData.szSubINFOTYPEName[0] = "J1708 VIN Number";
            TargetData.szSubINFOTYPEValue[0] = System.Text.Encoding.ASCII.GetString(InputData, 0, 11);

            TargetData.ucNumSubINFOTYPES = 1;
        }

        void ParseTwoByteValue(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            TargetData.szSubINFOTYPEName[0] = "Engine Total Hours";
            double EngTotalHours = Utilities.UnPackTwoByteIntegerMSB(InputData, 0);
            // The "0" argument always appends ".0", so a raw value of 1234 prints as "1234.0 Hr".
            TargetData.szSubINFOTYPEValue[0] = string.Format("{0}.{1} Hr", EngTotalHours, "0");
            TargetData.ucNumSubINFOTYPES = 1;
        }

        /// <summary>
        /// Reads a 12-byte text field the same way, replacing zeros in bytes 0 to 11 with spaces
        /// before decoding.
        /// </summary>
        void ParseAsciiText12(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            /* Eliminate Trailing Zeros */
            for (int i = 0; i < 12; i++)
            {
                if (InputData[i] == 0)
                    InputData[i] = 32; /*Replace with a SPACE*/
            }

            TargetData.szSubINFOTYPEName[0] = "J1708 Make";
            TargetData.szSubINFOTYPEValue[0] = System.Text.Encoding.ASCII.GetString(InputData, 0, 12);

            TargetData.ucNumSubINFOTYPES = 1;
        }

        void ParseDistanceKm(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            TargetData.szSubINFOTYPEName[0] = "J1708 Vehicle Speed";

            // Multiplying by 1.0 makes dwValue a double before it is passed to kmtomiles.
            var dwValue = (Utilities.UnPackTwoByteIntegerMSB(InputData, 0) * 1.0);

            var targetVal = Utilities.kmtomiles(dwValue);

            // The format only references {0} and {2}, so the " " arguments at positions 1 and 3
            // never appear. Output looks like "100 kph (x mph)", with x taken from kmtomiles.
            TargetData.szSubINFOTYPEValue[0] = string.Format("{0} kph ({2} mph)", dwValue, " ", targetVal, " ");
            TargetData.ucNumSubINFOTYPES = 1;
        }

        void ParseModeByte(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            var pData = string.Format("Unknown:{0}", InputData[0]);
            TargetData.szSubINFOTYPEName[0] = "Vehicle Speed Source";

            // Codes 1 and 2 map to named sources. Any other value, including 0, falls to the
            // "Unknown:n" text.
            switch (InputData[0])
            {
                case 1: TargetData.szSubINFOTYPEValue[0] = "CAN (J1939)"; break;
                case 2: TargetData.szSubINFOTYPEValue[0] = "PWM1 (J1708)"; break;
                default: TargetData.szSubINFOTYPEValue[0] = pData; break;
            }

            TargetData.ucNumSubINFOTYPES = 1;
        }

        /// <summary>
        /// Unpacks eight four-byte counters at offsets 0, 4, …, 28, so InputData must cover 32
        /// bytes.
        /// </summary>
        void ParseFourByteCounters(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            TargetData.szSubINFOTYPEName[0] = "Data2";
            TargetData.szSubINFOTYPEName[1] = "Total Hours Driven";
            TargetData.szSubINFOTYPEName[2] = "Total Distance Driven";
            TargetData.szSubINFOTYPEName[3] = "Total Distance Driven 3";
            TargetData.szSubINFOTYPEName[4] = "Idle Hours";
            TargetData.szSubINFOTYPEName[5] = "Power On Hours";
            TargetData.szSubINFOTYPEName[6] = "Hours 3";
            TargetData.szSubINFOTYPEName[7] = "Last";

            // The first four counters are shown as plain numbers with no unit or scaling.
            double tTotalTrips = Utilities.UnPackFourByteIntegerMSB(InputData, 0);
            double tTotalHoursDriven = Utilities.UnPackFourByteIntegerMSB(InputData, 4);
            double tTotalDistanceDriven = Utilities.UnPackFourByteIntegerMSB(InputData, 8);
            double tThreeTotalDistanceDriven = Utilities.UnPackFourByteIntegerMSB(InputData, 12);
            // The last four counters are passed through SecondsToDDHHMMSS, and whatever that
            // returns is formatted into the value string.
            var tIdleHours = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(InputData, 16));
            var tPowerOnHours = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(InputData, 20));
            var t3Hours = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(InputData, 24));
            var tLastDDHHMMSS = Utilities.SecondsToDDHHMMSS(Utilities.UnPackFourByteIntegerMSB(InputData, 28));

            TargetData.szSubINFOTYPEValue[0] = string.Format("{0}", tTotalTrips);
            TargetData.szSubINFOTYPEValue[1] = string.Format("{0}", tTotalHoursDriven);
            TargetData.szSubINFOTYPEValue[2] = string.Format("{0}", tTotalDistanceDriven);
            TargetData.szSubINFOTYPEValue[3] = string.Format("{0}", tThreeTotalDistanceDriven);
            TargetData.szSubINFOTYPEValue[4] = string.Format("{0}", tIdleHours);
            TargetData.szSubINFOTYPEValue[5] = string.Format("{0}", tPowerOnHours);
            TargetData.szSubINFOTYPEValue[6] = string.Format("{0}", t3Hours);
            TargetData.szSubINFOTYPEValue[7] = string.Format("{0}", tLastDDHHMMSS);

            // Eight slots, indexes 0 to 7, are filled.
            TargetData.ucNumSubINFOTYPES = 8;
        }

        /// <summary>
        /// Reads four four-byte counters at offsets 0, 4, 8 and 12 and applies a fixed scale to
        /// each. Metric values are paired with converted values where a converter is called.
        /// </summary>
        void ParseScaledCounters(byte[] InputData, int InputDataLength, ref RP1210_OBDII_Mode9INFOTYPERecord TargetData)
        {
            TargetData.szSubINFOTYPEName[0] = " Total Distance Driven";
            TargetData.szSubINFOTYPEName[1] = "Total Idle Hours";
            TargetData.szSubINFOTYPEName[2] = "Total Idle Fuel";
            TargetData.szSubINFOTYPEName[3] = "Engine Start Total (ms)";

            // Each raw unit is 0.1 km, so a raw count of 20 becomes 2 km before the miles
            // conversion.
            var dwTotalDistanceDriven = (Utilities.UnPackFourByteIntegerMSB(InputData, 0) * 0.1);
            var dwTotalDistanceDrivenMiles = Utilities.kmtomiles(dwTotalDistanceDriven);

            var dwTotalIdleHours = (Utilities.UnPackFourByteIntegerMSB(InputData, 4) * 0.1);

            // Each raw unit is 0.01 L, so a raw 100 gives 1 L, which is then passed to
            // LitersToGallons.
            var dwTotalIdleFuel = (Utilities.UnPackFourByteIntegerMSB(InputData, 8) * 0.01);
            var dwTotalIdleFuelGallons = Utilities.LitersToGallons(dwTotalIdleFuel);

            // Uses the same 0.01 scale as the idle fuel, so a raw 100 becomes 1.
            var dwStart = (Utilities.UnPackFourByteIntegerMSB(InputData, 12) * 0.01);

            // Each value uses the pattern "metric unit (converted unit)".
            TargetData.szSubINFOTYPEValue[0] = string.Format("{0} {1} ({2} {3})", dwTotalDistanceDriven, "km", dwTotalDistanceDrivenMiles, "miles");
            TargetData.szSubINFOTYPEValue[1] = string.Format("{0} {1} ({2} {3})", dwTotalIdleHours, "Hr", dwTotalIdleHours, "Hr");
            TargetData.szSubINFOTYPEValue[2] = string.Format("{0} {1} ({2} {3})", dwTotalIdleFuel, "L", dwTotalIdleFuelGallons, "g");
            TargetData.szSubINFOTYPEValue[3] = string.Format("{0} {1} ({2} {3})", dwStart, "ms", dwStart, "ms");

            // Four slots, indexes 0 to 3, are filled.
            TargetData.ucNumSubINFOTYPES = 4;
        }
    }
}
