using System;

public static partial class J1939SPNLists
{
    public static readonly J1939SPNLists.J1939SPN[] J1939SPNArray;

    public static readonly J1939SPNLists.FMI[] J1939FMIs;

    public static Boolean J1939SPNLookup(UInt32 ulSPN, out String szSPNName)
    {
        szSPNName = "";
        Int32 b;
        // Linear scan; the first entry matching the SPN wins, and no match returns false with an
        // empty name.
        for (b = 0; b < J1939SPNArray.Length; b++)
        {
            if (ulSPN == J1939SPNArray[b].ulSPN)
            {
                szSPNName = J1939SPNArray[b].szSPNName;
                return true;
            }
        }
        return false;
    }

    public static Boolean GetFMIDescription(byte ucFMI, out String szDescription)
    {
        // Indexes directly by the FMI byte, so any value at or beyond J1939FMIs.Length throws
        // IndexOutOfRangeException; otherwise always returns true.
        szDescription = J1939FMIs[(Int32)ucFMI].szDescription;
        return true;
    }
}
