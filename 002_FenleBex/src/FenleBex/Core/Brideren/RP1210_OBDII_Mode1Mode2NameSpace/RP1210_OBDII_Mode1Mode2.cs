/*
 * Holds static lookup tables for OBD-II mode 1/2 PIDs and for the OBD standard names reported in
 * PID 0x1C, plus decoders that turn raw response bytes into display text on a PID record. Each
 * decoder reads its bytes from index 0 of b and fills the record passed by ref: the
 * szSubPIDDescription labels, the szValueBinary values and ucNumSubPIDs, the count of sub-PID
 * entries it set. Only DecodeStatusBits touches shared state, writing the MIL flag into globals,
 * so globals must be assigned before it runs. Some decoders write at fixed slots, while others
 * pack one entry per set bit and return the packed count.
 */
namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace
{
    public partial class RP1210_OBDII_Mode1Mode2
    {
        /// <summary>
        /// Receives bMILStatus from DecodeStatusBits; a null reference here makes that decoder
        /// throw after it has already filled its first few slots.
        /// </summary>
        private GlobalsNameSpace.GlobalsClass globals;

        /// <summary>
        /// The decoders in this file fill at most 16 value slots (DecodeSupportedBits with every
        /// bit of both bytes set), which stays below this value.
        /// </summary>
        public const byte MAX_NUM_SUB_PIDS = 32;

        /// <summary>
        /// Indexed by PID, so it holds one slot per byte value. Only the PIDs below carry a
        /// definition; every other slot stays eUnused and is handled by the binary decoders.
        /// </summary>
        public static readonly RP1210_OBDII_Mode1Mode2PIDRecord[] PIDLookupTable = NewPIDLookupTable();

        /// <summary>
        /// Builds the 256-entry table once during static initialization and assigns only the PIDs
        /// listed, so indexing by any byte value stays in range.
        /// </summary>
        private static RP1210_OBDII_Mode1Mode2PIDRecord[] NewPIDLookupTable()
        {
            var table = new RP1210_OBDII_Mode1Mode2PIDRecord[256];
            // For the numeric entries below, dMax equals dOffset plus the largest raw value times
            // dBitRes. For 0x05: -40 + 255 × 1.0 = 215. For the two-byte 0x0C: 65535 × 0.25 =
            // 16383.75. For 0x0D: 255 × 1.0 = 255.
            table[0x00] = new RP1210_OBDII_Mode1Mode2PIDRecord { ucPID = 0x00, usPIDLen = 4, ePIDType = ePIDType.eBinary, szUnitsMetric = "", szUnitsEnglish = "", szPIDDescription = "PIDs supported [01 - 20]" };
            table[0x01] = new RP1210_OBDII_Mode1Mode2PIDRecord { ucPID = 0x01, usPIDLen = 4, ePIDType = ePIDType.eBinary, szUnitsMetric = "", szUnitsEnglish = "", szPIDDescription = "Monitor status since DTCs cleared" };
            table[0x05] = new RP1210_OBDII_Mode1Mode2PIDRecord { ucPID = 0x05, usPIDLen = 1, ePIDType = ePIDType.eNumeric, eNumericRep = eNumericType.eUnsigned, dBitRes = 1.0, dOffset = -40.0, dMin = -40.0, dMax = 215.0, szUnitsMetric = "°C", szUnitsEnglish = "°F", szPIDDescription = "Engine coolant temperature" };
            table[0x0C] = new RP1210_OBDII_Mode1Mode2PIDRecord { ucPID = 0x0C, usPIDLen = 2, ePIDType = ePIDType.eNumeric, eNumericRep = eNumericType.eUnsigned, dBitRes = 0.25, dOffset = 0.0, dMin = 0.0, dMax = 16383.75, szUnitsMetric = "rpm", szUnitsEnglish = "rpm", szPIDDescription = "Engine speed" };
            table[0x0D] = new RP1210_OBDII_Mode1Mode2PIDRecord { ucPID = 0x0D, usPIDLen = 1, ePIDType = ePIDType.eNumeric, eNumericRep = eNumericType.eUnsigned, dBitRes = 1.0, dOffset = 0.0, dMin = 0.0, dMax = 255.0, szUnitsMetric = "km/h", szUnitsEnglish = "mph", szPIDDescription = "Vehicle speed" };
            table[0x1C] = new RP1210_OBDII_Mode1Mode2PIDRecord { ucPID = 0x1C, usPIDLen = 1, ePIDType = ePIDType.eBinary, szUnitsMetric = "", szUnitsEnglish = "", szPIDDescription = "OBD standards this vehicle conforms to" };
            return table;
        }

        /// <summary>
        /// Names of the OBD standards a vehicle reports in PID 0x1C, indexed by that byte; values
        /// with no name listed here read "Reserved".
        /// </summary>
        private static readonly string[] OBDStandardsTable = NewOBDStandardsTable();

        /// <summary>
        /// Every one of the 256 slots is filled, so a PID 0x1C byte can index the result directly
        /// without a bounds or null check.
        /// </summary>
        private static string[] NewOBDStandardsTable()
        {
            var table = new string[256];
            // Sets every slot to "Reserved" first, so values with no name assigned below (0, 14 to
            // 16, and 22 to 255) still return text.
            for (int i = 0; i < table.Length; i++)
            {
                table[i] = "Reserved";
            }
            table[1] = "OBD-II as defined by the CARB";
            table[2] = "OBD as defined by the EPA";
            table[3] = "OBD and OBD-II";
            table[4] = "OBD-I";
            table[5] = "Not OBD compliant";
            table[6] = "EOBD (Europe)";
            table[7] = "EOBD and OBD-II";
            table[8] = "EOBD and OBD";
            table[9] = "EOBD, OBD and OBD II";
            table[10] = "JOBD (Japan)";
            table[11] = "JOBD and OBD II";
            table[12] = "JOBD and EOBD";
            table[13] = "JOBD, EOBD, and OBD II";
            table[17] = "Engine Manufacturer Diagnostics (EMD)";
            table[18] = "Engine Manufacturer Diagnostics Enhanced (EMD+)";
            table[19] = "Heavy Duty On-Board Diagnostics (Child/Partial) (HD OBD-C)";
            table[20] = "Heavy Duty On-Board Diagnostics (HD OBD)";
            table[21] = "World Wide Harmonized OBD (WWH OBD)";
            return table;
        }

        public RP1210_OBDII_Mode1Mode2PIDRecord[,] Mode1ParameterMatrix;
        public RP1210_OBDII_Mode1Mode2PIDRecord[,] Mode2ParameterMatrix;

        /// <summary>
        /// Needs at least four bytes in b and at least 13 description and value slots on c. The
        /// first two description slots pair with the first two values. Later value slots are filled
        /// from pairs of bits passed to FormatSupportCompletion, and the number of entries written
        /// depends on bit 3 of b[1].
        /// </summary>
        private void DecodeStatusBits(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            // Byte A splits into a 7-bit DTC count and the MIL bit. For b[0] = 0x83: the count is
            // 0x83 & 0x7F = 3, and the MIL bit is (0x83 & 0x80) >> 7 = 1, which reads "ON".
            byte a1_DTC_count = (byte)((b[0] & 0x7F) >> 0);       // 7 bits
            byte a2_MIL_status = (byte)((b[0] & 0x80) >> 7);      // 1 bit
            // Each of these lines isolates one bit by masking it and then shifting it down to 0 or
            // 1, so the checks that follow compare against 1 and 0 only.
            byte a1_DTCCommandedClearedSinceLastClearSupportSpecificBits = (byte)((b[1] & 0x01) >> 0);      // 1 bit
            byte a1_MisfireMonitoringSupportedSpecificBits = (byte)((b[1] & 0x02) >> 1);        // 1 bit
            byte a1_FuelSystemMonitoringSupportedSpecificBits = (byte)((b[1] & 0x04) >> 2);     // 1 bit
            byte a1_ComprehensiveComponentMonitoringSupportedSpecificBits = (byte)((b[1] & 0x08) >> 3);     // 1 bit
            byte a2_1bits_repeated_TBD = (byte)((b[1] & 0x10) >> 4);        // 1 bit
            byte a1_SparkIgnitionEngineMonitorsSupportedSpecificBits = (byte)((b[1] & 0x20) >> 5);        // 1 bit
            byte a1_CatalystMonitoringSupportedSpecificBits = (byte)((b[1] & 0x40) >> 6);     // 1 bit
            byte a1_HeatedCatalystMonitoringSupportedSpecificBits = (byte)((b[2] & 0x01) >> 0);     // 1 bit
            byte a1_EvaporativeSystemMonitoringSupportedSpecificBits = (byte)((b[2] & 0x02) >> 1);        // 1 bit
            byte a1_SecondaryAirSystemMonitoringSupportedSpecificBits = (byte)((b[2] & 0x04) >> 2);       // 1 bit
            byte a2_2bits_repeated_TBD = (byte)((b[2] & 0x08) >> 3); // 1 bit
            byte a1_ACRefrigerantMonitoringSupportedSpecificBits = (byte)((b[2] & 0x20) >> 5);    // 1 bit
            byte a1_O2SensorMonitoringSupportedSpecificBits = (byte)((b[2] & 0x40) >> 6);     // 1 bit
            byte a1_O2SensorHeaterMonitoringSupportedSpecificBits = (byte)((b[2] & 0x80) >> 7);   // 1 bit
            byte a1_EGRVVTSystemMonitoringSupportedSpecificBits = (byte)((b[3] & 0x01) >> 0);     // 1 bit
            byte a1_ModelYear20182020_PMFilterMonitoringSupportedSpecificBits = (byte)((b[3] & 0x02) >> 1);       // 1 bit
            byte a2_bit1 = (byte)((b[3] & 0x04) >> 2);      // 1 bit
            byte a1_ModelYear20182020_ExhaustGasSensorMonitoringSupportedSpecificBits = (byte)((b[3] & 0x08) >> 3);       // 1 bit
            byte reserved4 = (byte)((b[3] & 0x20) >> 5);        // 1bit
            byte a1_ModelYear20182020_BoostPressureSystemMonitoringSupportedSpecificBits = (byte)((b[3] & 0x40) >> 6);       // 1 bit
            byte reserved3 = (byte)((b[3] & 0x80) >> 7);        // 1bit


            c.szSubPIDDescription[0] = string.Format("Status - MIL", new object[] { });
            c.szSubPIDDescription[1] = string.Format("Status - DTC C-Model Diesel Vehicle", new object[] { });
            c.szValueBinary[0] = string.Format("{0}", (a2_MIL_status == 1) ? "ON" : "Off");
            c.szValueBinary[1] = string.Format("{0}", a1_DTC_count);

            // Besides filling the record, this decoder publishes the MIL state to the shared
            // globals object.
            globals.bMILStatus = (a2_MIL_status == 1) ? true : false;

            c.szSubPIDDescription[2] = string.Format("Continuous Monitoring - Misfire Monitoring", new object[] { });
            c.szSubPIDDescription[3] = string.Format("Continuous Monitoring - Fuel Systems Monitoring", new object[] { });
            c.szSubPIDDescription[4] = string.Format("Continuous Monitoring - Comprehensive Component Monitoring", new object[] { });
            c.szSubPIDDescription[5] = string.Format("Extended Availability/Completeness - DTC Cleared Since Clear Supported", new object[] { });

            c.szValueBinary[2] = string.Format("{0}", FormatSupportCompletion(a1_DTCCommandedClearedSinceLastClearSupportSpecificBits, a2_1bits_repeated_TBD));
            c.szValueBinary[3] = string.Format("{0}", FormatSupportCompletion(a1_MisfireMonitoringSupportedSpecificBits, a1_SparkIgnitionEngineMonitorsSupportedSpecificBits));
            c.szValueBinary[4] = string.Format("{0}", FormatSupportCompletion(a1_FuelSystemMonitoringSupportedSpecificBits, a1_CatalystMonitoringSupportedSpecificBits));
            // Unlike slots 2 to 4, slot 5 is chosen directly from bit 3 of b[1] rather than
            // through FormatSupportCompletion.
            c.szValueBinary[5] = string.Format("{0}", (a1_ComprehensiveComponentMonitoringSupportedSpecificBits == 1) ? "Continuous Monitoring - received" : "Extended - not complete");

            // Bit 3 of b[1] picks the layout. When it is 0, descriptions and values fill slots 6
            // to 12 and the count is 13. When it is 1, slots 6 to 11 are filled and the count is
            // 12.
            if (a1_ComprehensiveComponentMonitoringSupportedSpecificBits == 0)
            {
                c.szSubPIDDescription[6] = string.Format("reserved-b1", new object[] { });
                c.szSubPIDDescription[7] = string.Format("Continuous Monitoring - Catalyst Monitoring", new object[] { });
                c.szSubPIDDescription[8] = string.Format("Extended Availability/Completeness - Heated Catalyst Monitoring", new object[] { });
                c.szSubPIDDescription[9] = string.Format("Extended Availability/Completeness - Evaporative Monitoring System", new object[] { });
                c.szSubPIDDescription[10] = string.Format("Extended Availability/Completeness - Secondary Air System Monitoring", new object[] { });
                c.szSubPIDDescription[11] = string.Format("Extended Availability/Completeness - A/C Refrigerant Monitoring", new object[] { });
                c.szSubPIDDescription[12] = string.Format("Extended Availability/Completeness - Oxygen Sensor Monitoring", new object[] { });

                c.szValueBinary[6] = string.Format("{0}", FormatSupportCompletion(a1_HeatedCatalystMonitoringSupportedSpecificBits, a1_EGRVVTSystemMonitoringSupportedSpecificBits));
                c.szValueBinary[7] = string.Format("{0}", FormatSupportCompletion(a1_EvaporativeSystemMonitoringSupportedSpecificBits, a1_ModelYear20182020_PMFilterMonitoringSupportedSpecificBits));
                c.szValueBinary[8] = string.Format("{0}", FormatSupportCompletion(a1_SecondaryAirSystemMonitoringSupportedSpecificBits, a2_bit1));
                c.szValueBinary[9] = string.Format("{0}", FormatSupportCompletion(a2_2bits_repeated_TBD, a1_ModelYear20182020_ExhaustGasSensorMonitoringSupportedSpecificBits));
                c.szValueBinary[10] = string.Format("{0}", FormatSupportCompletion(a1_ACRefrigerantMonitoringSupportedSpecificBits, reserved4));
                c.szValueBinary[11] = string.Format("{0}", FormatSupportCompletion(a1_O2SensorMonitoringSupportedSpecificBits, a1_ModelYear20182020_BoostPressureSystemMonitoringSupportedSpecificBits));
                c.szValueBinary[12] = string.Format("{0}", FormatSupportCompletion(a1_O2SensorHeaterMonitoringSupportedSpecificBits, reserved3));

                c.ucNumSubPIDs = 13;
            }
            else
            {
                // In this branch the value slots 8 to 11 take the bit pairs that the other branch
                // places in slots 9 to 12, and no entry for bit 2 of b[3] is written.
                c.szSubPIDDescription[6] = string.Format("Continuous Monitoring - EGR System Monitoring", new object[] { });
                c.szSubPIDDescription[7] = string.Format("Reserved in ISO 15031-5", new object[] { });
                c.szSubPIDDescription[8] = string.Format("Continuous Monitoring - Model Years 2017 and Earlier - Exhaust Gas Sensor Monitoring", new object[] { });
                c.szSubPIDDescription[9] = string.Format("Continuous Monitoring - Model Years 2017 and Earlier - PM Filter Monitoring", new object[] { });
                c.szSubPIDDescription[10] = string.Format("Continuous Monitoring - Model Years 2019 and Later - Exhaust Gas Sensor Monitoring", new object[] { });
                c.szSubPIDDescription[11] = string.Format("Continuous Monitoring - Model Years 2019 and Later - PM Filter Monitoring", new object[] { });

                c.szValueBinary[6] = string.Format("{0}", FormatSupportCompletion(a1_HeatedCatalystMonitoringSupportedSpecificBits, a1_EGRVVTSystemMonitoringSupportedSpecificBits));
                c.szValueBinary[7] = string.Format("{0}", FormatSupportCompletion(a1_EvaporativeSystemMonitoringSupportedSpecificBits, a1_ModelYear20182020_PMFilterMonitoringSupportedSpecificBits));
                c.szValueBinary[8] = string.Format("{0}", FormatSupportCompletion(a2_2bits_repeated_TBD, a1_ModelYear20182020_ExhaustGasSensorMonitoringSupportedSpecificBits));
                c.szValueBinary[9] = string.Format("{0}", FormatSupportCompletion(a1_ACRefrigerantMonitoringSupportedSpecificBits, reserved4));
                c.szValueBinary[10] = string.Format("{0}", FormatSupportCompletion(a1_O2SensorMonitoringSupportedSpecificBits, a1_ModelYear20182020_BoostPressureSystemMonitoringSupportedSpecificBits));
                c.szValueBinary[11] = string.Format("{0}", FormatSupportCompletion(a1_O2SensorHeaterMonitoringSupportedSpecificBits, reserved3));

                c.ucNumSubPIDs = 12;
            }
        }

        /// <summary>
        /// Reads two bytes from b and produces a single text entry holding the DTC code and its
        /// description.
        /// </summary>
        private void DecodeDtcPid(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte a = 0;
            ushort uFlags = 0;
            char cTypeChar = '\0';
            string szDTC = "";

            // Combines b[0] and b[1] into one 16-bit value; the top two bits give the code letter
            // and the low 14 bits give the number.
            ushort uTmp = Utilities.UnPackTwoByteIntegerMSB(b, 0);

            // 0x000C000 is 0xC000, so shifting by 14 leaves a value from 0 to 3. That value maps
            // to one of the four letter checks below, so cTypeChar is always set.
            a = (byte)((uTmp & 0x000C000) >> 14);
            uFlags = (ushort)(uTmp & 0x0003FFF);

            if (a == 0)
                cTypeChar = 'P';
            if (a == 1)
                cTypeChar = 'C';
            if (a == 2)
                cTypeChar = 'B';
            if (a == 3)
                cTypeChar = 'U';

            // A worked case: 0x4123 gives a = 1 and flags 0x0123, which formats as "C0123". When
            // the low 14 bits are all zero, szDTC stays empty and that empty code is what the
            // lookup and the value strings receive.
            if (uFlags != 0)
            {
                // "X4" pads to four hex digits, and the 14-bit value fits in them.
                szDTC = string.Format("{0}{1}", cTypeChar, uFlags.ToString("X4"));
            }

            c.szSubPIDDescription[0] = string.Format("MODEL YEAR 2018 AND LATER - Freeze DTC", new object[] { });

            string szDescription;
            ushort sSPN;
            string szConversionUnits;
            J2012DTCLists.J2012DTCLookup(szDTC, out szDescription, out sSPN, out szConversionUnits);

            // Only the first format argument is used here, so the binary slot shows the bare code
            // while the metric and English slots include the description.
            c.szValueBinary[0] = string.Format("{0}", szDTC, szDescription);
            c.szValueMetric[0] = string.Format("{0} - {1}", szDTC, szDescription);
            c.szValueEnglish[0] = string.Format("DTC = {0} - {1}", szDTC, szDescription);

            // Overwrites the record's units with "Text" because the values written above are
            // strings rather than scaled numbers.
            c.szUnitsMetric = "Text";
            c.szUnitsEnglish = "Text";

            c.ucNumSubPIDs = 1;
        }

        /// <summary>
        /// Needs at least two bytes in b and at least 16 value slots on c. Each set bit adds one
        /// label to szValueBinary, packed from slot 0 in order from bit 0 of b[0] up to bit 7 of
        /// b[1]. The count written is the number of set bits, from 0 to 16.
        /// </summary>
        private void DecodeSupportedBits(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte a_JC08_WWH_OBD_3DI_MilStatusSoftwareVersions = (byte)((b[0] & 0x01) >> 0);     // 1 bit
            byte a_DPFRegenerationSoftwareVersions = (byte)((b[0] & 0x02) >> 1);        // 1 bit
            byte a_JC08_WWH_OBD_3DI_CatParticulateMatterRegenerationSoftwareVersions = (byte)((b[0] & 0x04) >> 2);     // 1 bit
            byte a_CatParticulateMatterRegenerationSoftwareVersions = (byte)((b[0] & 0x08) >> 3);     // 1 bit
            byte a_JC08_WWH_OBD_3DI_ECMReportedPatternStatus = (byte)((b[0] & 0x10) >> 4);        // 1 bit
            byte a_JC08_WWH_OBD_3DI_ECMReportedPatternSoftware = (byte)((b[0] & 0x20) >> 5);      // 1 bit
            byte a_JC08_WWH_OBD_3DI_DlReportedPatternStatusSoftwareVersions = (byte)((b[0] & 0x40) >> 6);     // 1 bit
            byte a_JC08_WWH_OBD_3DI_DlReportedPatternSoftwaresVersions = (byte)((b[0] & 0x80) >> 7);      // 1 bit


            byte a8 = (byte)((b[1] & 0x01) >> 0);       // 1 bit
            byte a9 = (byte)((b[1] & 0x02) >> 1);       // 1 bit
            byte a10 = (byte)((b[1] & 0x04) >> 2);      // 1 bit
            byte a11 = (byte)((b[1] & 0x08) >> 3);      // 1 bit
            byte a12 = (byte)((b[1] & 0x10) >> 4);      // 1 bit
            byte a13 = (byte)((b[1] & 0x20) >> 5);      // 1 bit
            byte a14 = (byte)((b[1] & 0x40) >> 6);      // 1 bit
            byte a15 = (byte)((b[1] & 0x80) >> 7);      // 1 bit

            int cnt = 0;
            // Blanks description slots 0 to 9. The value slots past the final count are not
            // cleared and keep whatever they held before.
            for (int x = 0; x < 10; x++)
            {
                c.szSubPIDDescription[x] = string.Format("", new object[] { });
            }

            // Packing example: b[0] = 0x05 and b[1] = 0x02 give slot 0 the MIL Status label, slot
            // 1 the b6 label and slot 2 "DEF_Concentration", and the count is 3.
            if (a_JC08_WWH_OBD_3DI_MilStatusSoftwareVersions == 1)
                c.szValueBinary[cnt++] = "JC08/WWH-OBD DI (b4) - MIL Status";
            if (a_DPFRegenerationSoftwareVersions == 1)
                c.szValueBinary[cnt++] = "DPF_Regeneration";
            if (a_JC08_WWH_OBD_3DI_CatParticulateMatterRegenerationSoftwareVersions == 1)
                c.szValueBinary[cnt++] = "JC08/WWH-OBD DI (b6) - Catalyst Particulate Matter Regeneration";
            if (a_CatParticulateMatterRegenerationSoftwareVersions == 1)
                c.szValueBinary[cnt++] = "Catalyst_Particulate_Matter_Regeneration_SW_Versionsw";
            if (a_JC08_WWH_OBD_3DI_ECMReportedPatternStatus == 1)
                c.szValueBinary[cnt++] = "JC08/WWH-OBD DI (b8) - ECM Reported Pattern Status (reset by cleared or parameter change)";
            if (a_JC08_WWH_OBD_3DI_ECMReportedPatternSoftware == 1)
                c.szValueBinary[cnt++] = "JC08/WWH-OBD DI (b9) - ECM Reported Pattern Software (keep last received)";
            if (a_JC08_WWH_OBD_3DI_DlReportedPatternStatusSoftwareVersions == 1)
                c.szValueBinary[cnt++] = "JC08/WWH-OBD DI (b10) - DL Reported Pattern Status (reset by cleared or parameter change)";
            if (a_JC08_WWH_OBD_3DI_DlReportedPatternSoftwaresVersions == 1)
                c.szValueBinary[cnt++] = "JC08/WWH-OBD DI (b11) - DL  Reported Pattern Software (keep last received)";

            // Each pass stores the same reserved text in description slot 1, replacing the blank
            // set above; the value slots and cnt are not changed here.
            for (int x = cnt; x < cnt + 10; x++)
            {
                c.szSubPIDDescription[1] = string.Format("Reserved in SAE J1979-2 DRAFT (MODEL YEAR 2018 AND LATER)_5104B", new object[] { });

            }
            // Bits of b[1] continue from the current cnt, so their labels follow directly after
            // any labels from b[0] with no gap.
            if (a8 == 1)
                c.szValueBinary[cnt++] = "Powertrain_Systems_WIR_ECM_Hardware";
            if (a9 == 1)
                c.szValueBinary[cnt++] = "DEF_Concentration";
            if (a10 == 1)
                c.szValueBinary[cnt++] = "DEF_Consumption";
            if (a11 == 1)
                c.szValueBinary[cnt++] = "NExx";
            if (a12 == 1)
                c.szValueBinary[cnt++] = "ECM_VIN_Based_Communication_Engine_Flow";
            if (a13 == 1)
                c.szValueBinary[cnt++] = "EnphoRND";
            if (a14 == 1)
                c.szValueBinary[cnt++] = "ECM_VIN_Based_Communication_AES";
            if (a15 == 1)
                c.szValueBinary[cnt++] = "Driver_Advisory";

            // The cast to byte cannot overflow because at most 16 bits can be set.
            c.ucNumSubPIDs = (byte)cnt;
        }

        /// <summary>
        /// Scales each of the first two bytes as b × 0.78125 − 100. For example, 0 gives −100, 128
        /// gives 0 and 255 gives 99.21875. Each result is written with the text "kPa" and the count
        /// is fixed at 2.
        /// </summary>
        private void DecodeScaledPairA(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            double pNOx = (double)(b[0] * 0.78125) - 100.0;
            double pNOx2 = (double)(b[1] * 0.78125) - 100.0;

            c.szSubPIDDescription[0] = string.Format("SCR Inducement - DEF Slug", new object[] { });
            c.szSubPIDDescription[1] = string.Format("Reserved", new object[] { });

            c.szValueBinary[0] = string.Format("{0} {1}", pNOx, "kPa");
            c.szValueBinary[1] = string.Format("{0} {1}", pNOx2, "kPa");

            c.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Uses the same scaling and fixed two-slot layout as DecodeScaledPairA, with low and high
        /// labels in place of a reserved second slot.
        /// </summary>
        private void DecodeScaledPairB2(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            double pNOx = (double)(b[0] * 0.78125) - 100.0;
            double pNOx2 = (double)(b[1] * 0.78125) - 100.0;

            c.szSubPIDDescription[0] = string.Format("SCR Inducement - DEF Slug Low ", new object[] { });
            c.szSubPIDDescription[1] = string.Format("SCR Inducement-DEF Slug High ", new object[] { });

            c.szValueBinary[0] = string.Format("{0} {1}", pNOx, "kPa");
            c.szValueBinary[1] = string.Format("{0} {1}", pNOx2, "kPa");

            c.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Same arithmetic and the same "kPa" suffix as the other scaled-pair decoders; only the
        /// two description labels differ.
        /// </summary>
        private void DecodeScaledPairC2(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            double pNOx = (double)(b[0] * 0.78125) - 100.0;
            double pNOx2 = (double)(b[1] * 0.78125) - 100.0;

            c.szSubPIDDescription[0] = string.Format("EGR Rate - lowest ", new object[] { });
            c.szSubPIDDescription[1] = string.Format("EGR Rate - cumulative average ", new object[] { });

            c.szValueBinary[0] = string.Format("{0} {1}", pNOx, "kPa");
            c.szValueBinary[1] = string.Format("{0} {1}", pNOx2, "kPa");

            c.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Again applies b × 0.78125 − 100 to b[0] and b[1] and sets the count to 2; only the
        /// labels distinguish it from the previous three decoders.
        /// </summary>
        private void DecodeScaledPairD2(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            double pNOx = (double)(b[0] * 0.78125) - 100.0;
            double pNOx2 = (double)(b[1] * 0.78125) - 100.0;

            c.szSubPIDDescription[0] = string.Format("EGR Temp - lowest ", new object[] { });
            c.szSubPIDDescription[1] = string.Format("EGR Temp - cumulative average ", new object[] { });

            c.szValueBinary[0] = string.Format("{0} {1}", pNOx, "kPa");
            c.szValueBinary[1] = string.Format("{0} {1}", pNOx2, "kPa");

            c.ucNumSubPIDs = 2;
        }

        /// <summary>
        /// Reads only the low four bits of b[0], blanks description slots 0 to 7, and packs one
        /// name per set bit into szValueBinary. The count ranges from 0 to 4.
        /// </summary>
        private void DecodeSecondaryAirStatus(byte[] b, ref RP1210_OBDII_Mode1Mode2PIDRecord c)
        {
            byte a_EGROffPointer = (byte)((b[0] & 0x01) >> 0);      // 1 bit
            byte a_VVTOffPointer = (byte)((b[0] & 0x02) >> 1);      // 1 bit
            byte a_ThrottleOffPointer = (byte)((b[0] & 0x04) >> 2);     // 1 bit
            byte a_CrankCaseVentilationOffPointer = (byte)((b[0] & 0x08) >> 3);     // 1 bit

            int cnt = 0;
            for (int x = 0; x < 8; x++)
            {
                c.szSubPIDDescription[x] = string.Format("", new object[] { });
            }

            // Example: b[0] = 0x0A sets bits 1 and 3, so slot 0 gets the VVT name, slot 1 gets the
            // crank case name, and the count is 2.
            if (a_EGROffPointer == 1)
                c.szValueBinary[cnt++] = "ECM_PID_EGR_OFF_POINTER";
            if (a_VVTOffPointer == 1)
                c.szValueBinary[cnt++] = "ECM_PID_VVT_OFF_POINTER";
            if (a_ThrottleOffPointer == 1)
                c.szValueBinary[cnt++] = "ECM_PID_THROTTLE_OFF_POINTER";
            if (a_CrankCaseVentilationOffPointer == 1)
                c.szValueBinary[cnt++] = "ECM_PID_CRANK_CASE_PRESSURE_OFF_POINTER";

            // Slots at or past cnt in szValueBinary keep their earlier contents, so only the first
            // cnt entries come from this call.
            c.ucNumSubPIDs = (byte)cnt;
        }
    }
}
