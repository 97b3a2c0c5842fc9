using System;
using System.Collections.Generic;

public static class J2012DTCLists
{
    public static readonly Dictionary<string, string> J2012DTCArray_P = new Dictionary<string, string>
    {
        { "P0100", "Mass or Volume Air Flow Circuit" },
        { "P0115", "Engine Coolant Temperature Circuit" },
        { "P0171", "System Too Lean Bank 1" },
        { "P0300", "Random/Multiple Cylinder Misfire Detected" },
        { "P0715", "Input/Turbine Speed Sensor A Circuit" },
        { "P0420", "Catalyst System Efficiency Below Threshold Bank 1" },
        { "P2002", "Diesel Particulate Filter Efficiency Below Threshold Bank 1" },
    };
    public static readonly Dictionary<string, string> J2012DTCArray_C = new Dictionary<string, string>
    {
        { "C0035", "Left Front Wheel Speed Sensor Circuit" },
    };
    public static readonly Dictionary<string, string> J2012DTCArray_B = new Dictionary<string, string>
    {
        { "B0001", "Driver Frontal Stage 1 Deployment Control" },
    };
    public static readonly Dictionary<string, string> J2012DTCArray_U = new Dictionary<string, string>
    {
        { "U0100", "Lost Communication With ECM/PCM A" },
        { "U0101", "Lost Communication With TCM" },
    };

    public struct DtcEntry
    {
        public string szCode;
        public string szDescription;

        public DtcEntry(int iUnused = 0)
        {
            szCode = StringTable.StringTable.GetString(1225709236 >> 3 ^ 158443914);
            szDescription = StringTable.StringTable.GetString(-1482057545 ^ -1476726015);
        }
    }

    //call this with szDTC as a J2012 code (ie P1270), optionally followed by a 2 char failure type (ie P12701C)
    /*  returns true if szDTC is a well formed J2012 DTC,
     *  and false if it is not
     *  the szDTCDescription, szFailureType can be "" for unknowns
     *  usDTCRaw is set to the 14 bit code number with the P/C/B/U type in the upper 2 bits, ignoring the failure type part
     */
    public static bool J2012DTCLookup(string szDTC, out string szDTCDescription, out UInt16 usDTCRaw, out string szFailureType)
    {
        byte byDTCType = 0;
        szDTCDescription = "";
        usDTCRaw = 0;
        szFailureType = "";
        //initialize the returns to invalid/null values
        if (szDTC.Length != 5 && szDTC.Length != 7)
            return false;
        // Uppercasing lets lowercase type letters and hex digits match the type checks and table
        // keys.
        szDTC = szDTC.ToUpper();

        if (szDTC[0] == 'P')
            byDTCType = 0;
        else if (szDTC[0] == 'C')
            byDTCType = 1;
        else if (szDTC[0] == 'B')
            byDTCType = 2;
        else if (szDTC[0] == 'U')
            byDTCType = 3;
        else
            return false;
        UInt16 usFullDTCNumber = 0;
        if (Utilities.HexStringToUS(szDTC.Substring(1, 4), ref usFullDTCNumber) == false)//if the last 4 chars in the dtc isnt valid hex then die
            return false;
        // Only 14 bits fit below the 2 type bits, so values above 0x3FFF are rejected.
        if (usFullDTCNumber > 16383)//if the DTC is out of range then die
            return false;
        usDTCRaw = usFullDTCNumber;
        // For U0100 this gives 0x0100 | (3 << 14) = 0xC100; for P1270 type 0 leaves 0x1270.
        usDTCRaw |= (UInt16)((byDTCType & 0x03) << 14); //set the DTC type in the upper 2 bits

        // Only the first 5 chars are the key, so a 7 char code's failure type suffix is dropped. A
        // missing key makes TryGetValue set the description to null, not "".
        if (szDTC[0] == 'P')
            J2012DTCArray_P.TryGetValue(szDTC.Substring(0, 5), out szDTCDescription);
        if (szDTC[0] == 'C')
            J2012DTCArray_C.TryGetValue(szDTC.Substring(0, 5), out szDTCDescription);
        if (szDTC[0] == 'B')
            J2012DTCArray_B.TryGetValue(szDTC.Substring(0, 5), out szDTCDescription);
        if (szDTC[0] == 'U')
            J2012DTCArray_U.TryGetValue(szDTC.Substring(0, 5), out szDTCDescription);

        return true;
    }
}
