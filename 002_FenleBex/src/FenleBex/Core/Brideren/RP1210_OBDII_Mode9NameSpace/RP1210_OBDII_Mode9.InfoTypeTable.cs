/*
 * Holds a fixed lookup table that maps each Mode $09 info type number, 0 through 255, to a display
 * description. It also holds three column headings for listing that table and a set of integers
 * marking where each block of ten info types begins. The table is a static array whose position
 * equals the info type it holds, so an info type number can index it directly. Each block start
 * picks out a run of ten entries from that array. The headings and the table are static and shared
 * by every instance, while the block starts are ordinary instance fields.
 */
using System;

namespace FenleBex.Core.Brideren.RP1210_OBDII_Mode9NameSpace
{
    public partial class RP1210_OBDII_Mode9
    {
        #region Constants

        /// <summary>
        /// Each Mode9_Info field holds the first info type of a ten-wide block, equal to the lower
        /// bound in its name. Block start s covers Mode9INFOTYPEList[s] through Mode9INFOTYPEList[s
        /// + 9]. For an info type n the block start is n - n % 10, so 37 gives 30 and 255 gives
        /// 250. These are instance fields, not static, so reading them needs an RP1210_OBDII_Mode9
        /// object. Since they are neither const nor readonly, assigning one on an object changes
        /// only that object's copy.
        /// </summary>
        public int Mode9_Info0to9 = 0;
        /// <summary>
        /// Consecutive starts differ by 10, so the 26 fields from 0 to 250 tile the whole 0 to 255
        /// range with no gap or overlap. This block runs from entry 10 ("IUMPR data for spark
        /// engines [DS OBD or DS OBDII]") to entry 19 ("Final Test Results").
        /// </summary>
        public int Mode9_Info10to19 = 10;
        public int Mode9_Info20to29 = 20;
        /// <summary>
        /// Example of the block arithmetic: info type 33 gives 33 - 33 % 10 = 33 - 3 = 30, so entry
        /// 33 ("ECU Hardware ID") falls in this block, which ends at entry 39.
        /// </summary>
        public int Mode9_Info30to39 = 30;
        public int Mode9_Info40to49 = 40;
        public int Mode9_Info50to59 = 50;
        public int Mode9_Info60to69 = 60;
        public int Mode9_Info70to79 = 70;
        /// <summary>
        /// Info type 87 gives 87 - 87 % 10 = 80, so entry 87 ("Non-Standard Message Mode $09
        /// Support") belongs to this block of entries 80 to 89.
        /// </summary>
        public int Mode9_Info80to89 = 80;
        public int Mode9_Info90to99 = 90;
        /// <summary>
        /// From here the starts need three digits but still fit in one byte. 100 / 10 = 10, so this
        /// is the eleventh block (the count starts at block 0), covering entries 100 ("In-use
        /// performance tracking for spark engines [PID $88]") to 109 ("Bin32 Calibration Integrity
        /// Check Value").
        /// </summary>
        public int Mode9_Info100to109 = 100;
        public int Mode9_Info110to119 = 110;
        public int Mode9_Info120to129 = 120;
        public int Mode9_Info130to139 = 130;
        public int Mode9_Info140to149 = 140;
        public int Mode9_Info150to159 = 150;
        public int Mode9_Info160to169 = 160;
        /// <summary>
        /// A block's position is its start divided by 10, here 170 / 10 = 17, and multiplying by 10
        /// gives back the stored value. Integer division drops the remainder, so any info type from
        /// 170 to 179 yields block 17.
        /// </summary>
        public int Mode9_Info170to179 = 170;
        public int Mode9_Info180to189 = 180;
        public int Mode9_Info190to199 = 190;
        public int Mode9_Info200to209 = 200;
        public int Mode9_Info210to219 = 210;
        public int Mode9_Info220to229 = 220;
        public int Mode9_Info230to239 = 230;
        /// <summary>
        /// Last block that holds a full ten entries, 240 to 249. Entry 249 ("Engine Serial Number
        /// [1:15]") is the highest info type inside a ten-wide block.
        /// </summary>
        public int Mode9_Info240to249 = 240;
        /// <summary>
        /// The final block starts at 250 but holds only six entries, 250 to 255, because the table
        /// ends at 255. A loop that runs from the start to start + 9 would reach 259 and pass the
        /// end of the 256-element Mode9INFOTYPEList. For this block the end must therefore be
        /// clamped at 255.
        /// </summary>
        public int Mode9_Info250to255 = 250;
        #endregion

        /// <summary>
        /// Column headings for a three-column listing of info types, at indexes 0 to 2. Being
        /// static, one array is shared by all instances. The field is not readonly and its elements
        /// are writable, so a change made through any reference is seen everywhere. Mode9INFOTYPE
        /// holds values for the first and third headings (number and description) and has no member
        /// for the second.
        /// </summary>
        public static String[] DEF_HEADER_TEXT01 = new String[]
        {
            "INFO TYPE",  "SIZE",  "DESCRIPTION"
        };

        /// <summary>
        /// One row of the info type table, pairing a number with its text. As a struct it is copied
        /// on assignment. Reading Mode9INFOTYPEList[i] into a local and editing the local leaves
        /// the array unchanged, while writing Mode9INFOTYPEList[i].szDescription edits the element
        /// in place. default(Mode9INFOTYPE) has number 0 and a null description.
        /// </summary>
        public struct Mode9INFOTYPE
        {
            /// <summary>
            /// Info type number. It is declared uint, though every value in Mode9INFOTYPEList lies
            /// between 0 and 255 and so fits in a byte. A byte converts to it implicitly, but
            /// assigning a signed int needs an explicit cast.
            /// </summary>
            public uint ucINFOTYPE;
            /// <summary>
            /// Display text for the number. Texts repeat across numbers: "ECU Name" appears at 4,
            /// 15, 24, 29, 38 and more, and "CVN length" at 8, 26, 57, 111 and more. A search by
            /// text therefore finds only the first match and cannot recover a unique number; the
            /// number is the only unique key. Casing also varies between similar texts ("Engine
            /// Serial Number" against "Engine serial number"), and default string comparison is
            /// case sensitive.
            /// </summary>
            public String szDescription;
        }

        /// <summary>
        /// Shared table of all 256 info types, built once by the static initializer the first time
        /// the type is used. Entries run in ascending order with no gaps, so
        /// Mode9INFOTYPEList[n].ucINFOTYPE equals n for every n from 0 to 255. Code can therefore
        /// index by info type instead of searching; for example, Mode9INFOTYPEList[9] gives "CVN".
        /// An index below 0 or above 255 throws IndexOutOfRangeException. When editing, keep the
        /// entries in order, since inserting or removing one shifts every later index away from its
        /// number.
        /// </summary>
        public static Mode9INFOTYPE[] Mode9INFOTYPEList = new Mode9INFOTYPE[] 
        {
            new Mode9INFOTYPE() {
                // Entry 0 is the one whose text names the supported info types. It sits first so
                // that index 0 maps to number 0, and each following entry continues that
                // one-to-one pattern up to 255, which gives the array a Length of 256. The field
                // is public, static and not readonly, so any code can replace the array or change
                // its elements for all instances.
                ucINFOTYPE = 0 ,
                szDescription = "Supported Info Types [PRN & CAL ID]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 1 ,
                szDescription = "VIN" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 2 ,
                szDescription = "In-use performance tracking for spark engines [PID $81]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 3 ,
                szDescription = "In-use performance tracking for compression engines [PID $8B]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 4 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 5 ,
                szDescription = "In-use performance tracking extension for spark engines [PID $84]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 6 ,
                szDescription = "ESN" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 7 ,
                szDescription = "In-use performance tracking for compression engines [PID $83]"
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 8 ,
                szDescription = "CVN length" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 9 ,
                szDescription = "CVN" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 10 ,
                szDescription = "IUMPR data for spark engines [DS OBD or DS OBDII]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 11 ,
                szDescription = "IUMPR data for compression engines [DS OBD or DS OBDII]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 12 ,
                szDescription = "IUMPR Denominator Condition Identifier" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 13 ,
                szDescription = "Number of emission/emission based ECUs (ECSeries)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 14 ,
                szDescription = "Percent Complete (J1939) PID$01 byte 2(1h-FFh)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 15 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 16 ,
                szDescription = "Number of emission/emission based ECUs (ECSeries)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 17 ,
                szDescription = "IUMPR data for spark engines [DS OBDII]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 18 ,
                szDescription = "IUMPR Denominator Condition Identifier" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 19 ,
                szDescription = "Final Test Results" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 20 ,
                szDescription = "Serial number (EPA specific ECU message ID's)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 21 ,
                szDescription = "Power Take Off Status" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 22 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 23 ,
                szDescription = "In-use performance tracking for spark engines [PID $8D]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 24 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 25 ,
                szDescription = "EECU eMMY_ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 26 ,
                szDescription = "CVN length" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 27 ,
                szDescription = "Engine Family" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 28 ,
                szDescription = "In-use performance tracking for compression engines [PID $8F]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 29 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 30 ,
                szDescription = "VIN" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 31 ,
                szDescription = "In-use performance tracking extension for spark engines [PID $92]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 32 ,
                szDescription = "RPS information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 33 ,
                szDescription = "ECU Hardware ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 34 ,
                szDescription = "ECU identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 35 ,
                szDescription = "CAL PRG ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 36 ,
                szDescription = "VCI Connector used to connect with vehicle." 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 37 ,
                szDescription = "In-use performance tracking for compression engines [PID $88]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 38 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 39 ,
                szDescription = "Fuel Type Identifier" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 40 ,
                szDescription = "IUMPR data for compression engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 41 ,
                szDescription = "OBD Module Information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 42 ,
                szDescription = "ECU identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 43 ,
                szDescription = "Number of supported Mode $09 InfoTypes for Msg2" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 44 ,
                szDescription = "Application data" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 45 ,
                szDescription = "Vehicle Manufacturer Data" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 46 ,
                szDescription = "In-use performance tracking for spark engines [PID $9A]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 47 ,
                szDescription = "SystemTelltale Server Configuration" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 48 ,
                szDescription = "Warning Indicator Status Controls" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 49 ,
                szDescription = "In-use performance tracking for spark engines [PID $8E]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 50 ,
                szDescription = "Engine hardware ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 51 ,
                szDescription = "Vehicle maximum speed limit" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 52 ,
                szDescription = "ECU Functional Name (ASCII length)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 53 ,
                szDescription = "Warning Indicator Status Controls" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 54 ,
                szDescription = "Power Deration" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 55 ,
                szDescription = "Engine serial number" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 56 ,
                szDescription = "Multiple Message Support" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 57 ,
                szDescription = "CVN length" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 58 ,
                szDescription = "In-use performance tracking for spark engines [PID $8E]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 59 ,
                szDescription = "Bin32 Calibration Data" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 60 ,
                szDescription = "Available Mode $09 InfoTypes for Msg2" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 61 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 62 ,
                szDescription = "General Purpose Request" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 63 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 64 ,
                szDescription = "General Purpose Response" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 65 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 66 ,
                szDescription = "Write Memory Name Specification" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 67 ,
                szDescription = "Emission information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 68 ,
                szDescription = "OBD system monitoring information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 69 ,
                szDescription = "ECU identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 70 ,
                szDescription = "VIN" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 71 ,
                szDescription = "CAL CHK" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 72 ,
                szDescription = "WWH OBD Extended Diagnostic Registry" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 73 ,
                szDescription = "Power Control Unit (PCU) System Status" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 74 ,
                szDescription = "OBD Module Information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 75 ,
                szDescription = "Engine Serial Number" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 76 ,
                szDescription = "Computer Hardware Part Number" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 77 ,
                szDescription = "Lamp Bitmask" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 78 ,
                szDescription = "In-use performance tracking for spark engines [PID $8B]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 79 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 80 ,
                szDescription = "Data File Write Pre-requisite Verification" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 81 ,
                szDescription = "Data File Write Request" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 82 ,
                szDescription = "General Purpose Request" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 83 ,
                szDescription = "External Test Equipment Configuration Information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 84 ,
                szDescription = "Calibration certification ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 85 ,
                szDescription = "Calibration certification authority ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 86 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 87 ,
                szDescription = "Non-Standard Message Mode $09 Support" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 88 ,
                szDescription = "External Test Configuration Information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 89 ,
                szDescription = "External Test Configuration Support" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 90 ,
                szDescription = "ECU Identification Information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 91 ,
                szDescription = "CVN" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 92 ,
                szDescription = "OBD system monitoring information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 93 ,
                szDescription = "Engine Serial Number" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 94 ,
                szDescription = "In-use performance tracking extension for spark engines [PID $93]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 95 ,
                szDescription = "In-use performance tracking for compression engines [PID $89]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 96 ,
                szDescription = "WWH OBD Diagnostic Readiness Group B data" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 97 ,
                szDescription = "In-use performance tracking for spark engines [PID $8C]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 98 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 99 ,
                szDescription = "In-use performance tracking for spark engines [PID $89]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 100 ,
                szDescription = "In-use performance tracking for spark engines [PID $88]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 101 ,
                szDescription = "RPS information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 102 ,
                szDescription = "IUMPR data for compression engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 103 ,
                szDescription = "ECU identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 104 ,
                szDescription = "In-use performance tracking for compression engines [PID $84]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 105 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 106 ,
                szDescription = "Emission information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 107 ,
                szDescription = "Emission information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 108 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 109 ,
                szDescription = "Bin32 Calibration Integrity Check Value" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 110 ,
                szDescription = "ECU Hardware ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 111 ,
                szDescription = "CVN length" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 112 ,
                szDescription = "Engine exhaust temperature regeneration information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 113 ,
                szDescription = "Vehicle model information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 114 ,
                szDescription = "Master broadcasting" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 115 ,
                szDescription = "In-use performance tracking for compression engines [PID $8D]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 116 ,
                szDescription = "In-use performance tracking for spark engines [PID $95]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 117 ,
                szDescription = "In-use performance tracking extension for compression engines [PID $95]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 118 ,
                szDescription = "ECU serial number information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 119 ,
                szDescription = "WWH OBD Extended Diagnostic Registry" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 120 ,
                szDescription = "Engine hardware ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 121 ,
                szDescription = "Vehicle model identification number" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 122 ,
                szDescription = "Computer Hardware Part Number" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 123 ,
                szDescription = "In-use performance tracking for compression engines [PID $83]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 124 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 125 ,
                szDescription = "Play Data File Records" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 126 ,
                szDescription = "Warning Indicator Status Control" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 127 ,
                szDescription = "Engine hardware ID date" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 128 ,
                szDescription = "Emission information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 129 ,
                szDescription = "VIN" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 130 ,
                szDescription = "Data File Write Request" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 131 ,
                szDescription = "ECU boot information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 132 ,
                szDescription = "In-use performance tracking for compression engines [PID $81]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 133 ,
                szDescription = "Emission information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 134 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 135 ,
                szDescription = "Computer Hardware Part Number" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 136 ,
                szDescription = "Engine serial number - octets (1 to 31)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 137 ,
                szDescription = "Hardware diagnostics" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 138 ,
                szDescription = "ECU identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 139 ,
                szDescription = "In-use performance tracking for spark engines [PID $8B]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 140 ,
                szDescription = "In-use performance tracking extension for compression engines [PID $90]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 141 ,
                szDescription = "Engine hardware ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 142 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 143 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 144 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 145 ,
                szDescription = "Engine hardware ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 146 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 147 ,
                szDescription = "IUMPR Denominator Condition Identifier" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 148 ,
                szDescription = "Import data specification" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 149 ,
                szDescription = "Calibration certification ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 150 ,
                szDescription = "ECU serial number information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 151 ,
                szDescription = "Engine Serial Number [28:31]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 152 ,
                szDescription = "In-use performance tracking for compression engines [PID $93]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 153 ,
                szDescription = "Vehicle Architecture" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 154 ,
                szDescription = "IUMPR data for compression engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 155 ,
                szDescription = "Engine hardware ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 156 ,
                szDescription = "In-use performance tracking for compression engines [PID $8A]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 157 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 158 ,
                szDescription = "Vehicle Architecture" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 159 ,
                szDescription = "In-use performance tracking for compression engines [PID $8F]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 160 ,
                szDescription = "Boot software hardware identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 161 ,
                szDescription = "Fuel Type Identifier [5:6]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 162 ,
                szDescription = "Emission information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 163 ,
                szDescription = "ECU software release date" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 164 ,
                szDescription = "ECU Functional Name (ASCII Length)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 165 ,
                szDescription = "In-use performance tracking for spark engines [PID $8A]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 166 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 167 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 168 ,
                szDescription = "RPS information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 169 ,
                szDescription = "System/telltale server configuration" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 170 ,
                szDescription = "WWH-OBD system monitoring information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 171 ,
                szDescription = "Data File Write Response" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 172 ,
                szDescription = "CVN length" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 173 ,
                szDescription = "IUMPR data for compression engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 174 ,
                szDescription = "CVN for message 2025 message" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 175 ,
                szDescription = "WWH-OBD engine system monitor configuration" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 176 ,
                szDescription = "CVN length" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 177 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 178 ,
                szDescription = "In-use performance tracking extension for compression engines [PID $91]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 179 ,
                szDescription = "VIO Connector used to connect with vehicle" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 180 ,
                szDescription = "Engine Serial Number [1:15]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 181 ,
                szDescription = "Power Take Off Status" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 182 ,
                szDescription = "ECU identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 183 ,
                szDescription = "Fuel Type Identifier" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 184 ,
                szDescription = "Importance of JE results" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 185 ,
                szDescription = "Computer Hardware Part Number as 20 ASCII characters (included & modified by J.D. 10/28/15)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 186 ,
                szDescription = "IUMPR data for compression engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 187 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 188 ,
                szDescription = "Component and system identification" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 189 ,
                szDescription = "Engine hardware ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 190 ,
                szDescription = "ECU Functional Name (Length)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 191 ,
                szDescription = "Power Control Unit (PCU) building block information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 192 ,
                szDescription = "ECU identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 193 ,
                szDescription = "Software release date" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 194 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 195 ,
                szDescription = "Vehicle Architecture" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 196 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 197 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 198 ,
                szDescription = "IUMPR data for compression engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 199 ,
                szDescription = "In-use performance tracking for compression engines [PID $8C]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 200 ,
                szDescription = "Vehicle Architecture" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 201 ,
                szDescription = "Engine serial number - characters (1 to 16)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 202 ,
                szDescription = "ECU boot hardware identification" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 203 ,
                szDescription = "IUMPR Denominator Condition Identifier [4]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 204 ,
                szDescription = "OBD Module Information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 205 ,
                szDescription = "Engine Serial Number [28:31]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 206 ,
                szDescription = "Calibration Data File" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 207 ,
                szDescription = "Computer Hardware Part Number" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 208 ,
                szDescription = "Calibration ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 209 ,
                szDescription = "Transmission identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 210 ,
                szDescription = "Master broadcasting data" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 211 ,
                szDescription = "General Purpose Request" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 212 ,
                szDescription = "ECU Identification Information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 213 ,
                szDescription = "Bin 32 Calibration Integrity Check Value" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 214 ,
                szDescription = "CVN" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 215 ,
                szDescription = "Fuel Type Identifier" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 216 ,
                szDescription = "Vehicle identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 217 ,
                szDescription = "IUMPR data for compression engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 218 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 219 ,
                szDescription = "Master broadcasting data" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 220 ,
                szDescription = "Vehicle identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 221 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 222 ,
                szDescription = "In-use performance tracking for compression engines [PID $95]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 223 ,
                szDescription = "Engine Family" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 224 ,
                szDescription = "ECU serial number information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 225 ,
                szDescription = "ECU identification information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 226 ,
                szDescription = "OBD-II M3 Monitor Performance Data" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 227 ,
                szDescription = "Emission information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 228 ,
                szDescription = "IUMPR data for compression engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 229 ,
                szDescription = "In-use performance tracking for spark engines [PID $93]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 230 ,
                szDescription = "ECU boot software" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 231 ,
                szDescription = "Master broadcasting data" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 232 ,
                szDescription = "Importance of JE results" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 233 ,
                szDescription = "Delete all entries in table" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 234 ,
                szDescription = "Emission information (larger block count)" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 235 ,
                szDescription = "Engine Serial Number [1:15]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 236 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 237 ,
                szDescription = "IUMPR data for spark engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 238 ,
                szDescription = "Emergency repair index" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 239 ,
                szDescription = "CVN length" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 240 ,
                szDescription = "CVN length" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 241 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 242 ,
                szDescription = "CAL PRG ID" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 243 ,
                szDescription = "CCVN" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 244 ,
                szDescription = "CAL CHK" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 245 ,
                szDescription = "Small Data Write Operation supported by ECU" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 246 ,
                szDescription = "Power deration" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 247 ,
                szDescription = "Master Broadcasting" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 248 ,
                szDescription = "SPN Conversion Method" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 249 ,
                szDescription = "Engine Serial Number [1:15]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 250 ,
                szDescription = "ECU Name" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 251 ,
                szDescription = "CVN length" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 252 ,
                szDescription = "IUMPR data for compression engines" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 253 ,
                szDescription = "In-use performance tracking extension for spark engines [PID $91]" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 254 ,
                szDescription = "OBD system monitoring information" 
            },
            new Mode9INFOTYPE() {
                ucINFOTYPE = 255 ,
                szDescription = "Non-standard message mode $09 support" 
            }            
        };
    }
}
