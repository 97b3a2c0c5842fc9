/*
 * Maps a code string to its description by scanning a fixed table in order, returning whether a
 * match was found.
 */
using System;

public static partial class VmrsCodes
{
    public static readonly CodeDescription[] VMRSList = new CodeDescription[]
    {
        new CodeDescription { szCode = "013", szDescription = "Brakes" },
        new CodeDescription { szCode = "015", szDescription = "Steering" },
        new CodeDescription { szCode = "031", szDescription = "Charging System" },
        new CodeDescription { szCode = "042", szDescription = "Cooling System" },
        new CodeDescription { szCode = "043", szDescription = "Exhaust System" },
        new CodeDescription { szCode = "044", szDescription = "Fuel System" },
        new CodeDescription { szCode = "045", szDescription = "Power Plant" },
    };

    public static bool LookupVMRSCode(string szVMRSCode, out string szVMRSDescription)
    {
        // Set before the scan so that a miss returns false with this error text, e.g. "Error VMRS
        // 999".
        szVMRSDescription = string.Format("Error VMRS {0}", szVMRSCode);
        // The code is uppercased before comparing, and a null code throws here.
        szVMRSCode = szVMRSCode.ToUpper();
        for (int i = 0; i < VMRSList.Length; i++)
        {
            // Compare returns zero only on equality, so the first matching entry wins.
            if (string.Compare(szVMRSCode, VMRSList[i].szCode) == 0)
            {
                szVMRSDescription = VMRSList[i].szDescription;
                return true;
            }
        }
        return false;
    }
}
