using System;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using Serilog;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        /// <summary>
        /// The index into this table is the INFOTYPE byte, so entry order must match the hex codes
        /// in the trailing comments. Inserting or removing a row shifts every later description and
        /// size. A DataElements_Size of 0 marks the in-use performance types, which have no fixed
        /// element count here.
        /// </summary>
        public static readonly Mode9INFOTYPE[] Mode9INFOTYPEList = new Mode9INFOTYPE[]

        {
            new Mode9INFOTYPE { szDescription = "SUPPORTED INFORMATION TYPES                  ", DataElements_Size = 32, DataElementEnum = DataElementENUM.DEBITMAP32HL }, // 00H 32 bits
            new Mode9INFOTYPE { szDescription = "VEHICLE IDENTIFICATION NUMBER (VIN) MESSAGE COUNT", DataElements_Size = 1, DataElementEnum = DataElementENUM.DEUINT8 }, // 01H
            new Mode9INFOTYPE { szDescription = "VEHICLE IDENTIFICATION NUMBER (VIN)          ", DataElements_Size = 17, DataElementEnum = DataElementENUM.DEUINT8 }, // 02H
            new Mode9INFOTYPE { szDescription = "VEHICLE IDENTIFICATION NUMBER (VIN) SP        ", DataElements_Size = 18, DataElementEnum = DataElementENUM.DEASCII }, // 03H VIN String


            new Mode9INFOTYPE { szDescription = "CALIBRATION IDENTIFICATION MESSAGE COUNT     ", DataElements_Size = 1, DataElementEnum = DataElementENUM.DEUINT8 }, // 04H
            new Mode9INFOTYPE { szDescription = "CALIBRATION VERIFICATION NUMBERS MESSAGE COUNT", DataElements_Size = 1, DataElementEnum = DataElementENUM.DEUINT8 }, // 05H
            new Mode9INFOTYPE { szDescription = "CALIBRATION VERIFICATION NUMBER (CVN)        ", DataElements_Size = 4, DataElementEnum = DataElementENUM.DEUINT8 }, // 06H
            new Mode9INFOTYPE { szDescription = "IN-USE PERFORMANCE TRACKING MESSAGE COUNT    ", DataElements_Size = 1, DataElementEnum = DataElementENUM.DEUINT8 }, // 07H
            new Mode9INFOTYPE { szDescription = "IN-USE PERFORMANCE TRACKING                  ", DataElements_Size = 0, DataElementEnum = DataElementENUM.DEUINT8 }, // 08H
            new Mode9INFOTYPE { szDescription = "ECU NAME MESSAGE COUNT                       ", DataElements_Size = 1, DataElementEnum = DataElementENUM.DEUINT8 }, // 09H
            new Mode9INFOTYPE { szDescription = "ECU NAME STRING                              ", DataElements_Size = 20, DataElementEnum = DataElementENUM.DEINT8 }, // 0AH
            new Mode9INFOTYPE { szDescription = "In-Use Performance Type 3 Universal Current  ", DataElements_Size = 0, DataElementEnum = DataElementENUM.DEUINT8 }, // 0BH J1939 DM20 In-use Performance Type 3 Universal
            new Mode9INFOTYPE { szDescription = "In-Use Performance Type 3 General Denominator", DataElements_Size = 0, DataElementEnum = DataElementENUM.DEUINT8 }, // 0CH J1939 DM20 General Denominator for Type 3 Universal
            new Mode9INFOTYPE { szDescription = "In-Use Performance Type 3 OBD Monitor         ", DataElements_Size = 0, DataElementEnum = DataElementENUM.DEUINT8 }, // 0DH J1939 DM20 In-use Performance Type 3 OBD for Specific Monitors
            new Mode9INFOTYPE { szDescription = "In-Use Performance Type 3 Specific Ignition   ", DataElements_Size = 0, DataElementEnum = DataElementENUM.DEUINT8 }, // 0EH J1939 DM20 In-use Performance Type 3 Numerators fir OBD Monitors w/ Specific Ignition Counts.
            new Mode9INFOTYPE { szDescription = " In-Use performance tracking                 ", DataElements_Size = 0, DataElementEnum = DataElementENUM.DEUINT8 } // Used for In-Use Performance Tracking RESPONSE (Mode 8 & 9)
        };

        private GlobalsClass globals;

        /// <summary>
        /// This is the upper bound, exclusive, for the second index of Mode9ParameterMatrix.
        /// </summary>
        public const byte MAX_NUM_SUB_INFOTYPES = 0x23; // 35

        // Mode9 2 byte Matrices. NO LIST-TYPE MESSAGES!

        // add a 2-d byte matrix which mirrors the 1-byte Brideren Mode 9 Infotype structure
        // the first byte is the pid/INFOTYPE

        public const ushort MAX_NUM_INFOTYPES = 0x100; // 256

        /// <summary>
        /// The matrix is indexed [INFOTYPE, sub-INFOTYPE]. It holds 256 x 35 = 8960 references,
        /// which all start as null until a record is stored. Sub-types must stay below 35.
        /// </summary>
        public RP1210_OBDII_Mode9INFOTYPERecord[,] Mode9ParameterMatrix = 
            new RP1210_OBDII_Mode9INFOTYPERecord[MAX_NUM_INFOTYPES, MAX_NUM_SUB_INFOTYPES];

        /// <summary>
        /// Returns the table description for one INFOTYPE without its padding.
        /// </summary>
        public string GetMode9INFOTYPEDescription(byte ucINFOTYPE)
        {
            // Mode9INFOTYPEList has only 16 entries, indexed 0x00 to 0x0F, so any ucINFOTYPE of
            // 0x10 or above throws IndexOutOfRangeException. Trim() strips the padding spaces used
            // to line up the descriptions in the table.
            return Mode9INFOTYPEList[ucINFOTYPE].szDescription.Trim();
        }
    }
}
