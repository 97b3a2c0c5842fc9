/*
 * Maps J1939 diagnostic numbers to readable text. One table pairs suspect parameter numbers with
 * names, and a second pairs failure mode identifiers with descriptions; each table is read through
 * its own static lookup method. The SPN table is searched by value, while the FMI table is read by
 * position, so its entries must stay in numeric order with no gaps. Both arrays are built once
 * when the class is first used, and neither lookup method changes them.
 */
using System;

public static partial class J1939SPNLists
{
    /// <summary>
    /// Entries are matched by scanning, so their order does not affect results. Adding an SPN only
    /// needs a new entry here, and a duplicate number would be hidden by the earlier entry.
    /// </summary>
    public static readonly J1939SPNLists.J1939SPN[] J1939SPNArray = new J1939SPNLists.J1939SPN[]
    {
        new J1939SPNLists.J1939SPN { ulSPN = 84, szSPNName = "Wheel-Based Vehicle Speed" },
        new J1939SPNLists.J1939SPN { ulSPN = 91, szSPNName = "Accelerator Pedal Position 1" },
        new J1939SPNLists.J1939SPN { ulSPN = 100, szSPNName = "Engine Oil Pressure" },
        new J1939SPNLists.J1939SPN { ulSPN = 102, szSPNName = "Engine Intake Manifold #1 Pressure" },
        new J1939SPNLists.J1939SPN { ulSPN = 105, szSPNName = "Engine Intake Manifold 1 Temperature" },
        new J1939SPNLists.J1939SPN { ulSPN = 110, szSPNName = "Engine Coolant Temperature" },
        new J1939SPNLists.J1939SPN { ulSPN = 158, szSPNName = "Keyswitch Battery Potential" },
        new J1939SPNLists.J1939SPN { ulSPN = 168, szSPNName = "Battery Potential / Power Input 1" },
        new J1939SPNLists.J1939SPN { ulSPN = 190, szSPNName = "Engine Speed" },
        new J1939SPNLists.J1939SPN { ulSPN = 1761, szSPNName = "Aftertreatment 1 Diesel Exhaust Fluid Tank Volume" },
        new J1939SPNLists.J1939SPN { ulSPN = 3226, szSPNName = "Aftertreatment 1 Outlet NOx 1" },
        new J1939SPNLists.J1939SPN { ulSPN = 3251, szSPNName = "Aftertreatment 1 Diesel Particulate Filter Differential Pressure" },
    };

    /// <summary>
    /// Entry k must hold ucFMI k, because GetFMIDescription uses the FMI value as the array index.
    /// The 32 entries cover 0 through 31, and the reserved codes are still listed so that later
    /// positions stay aligned.
    /// </summary>
    public static readonly J1939SPNLists.FMI[] J1939FMIs = new J1939SPNLists.FMI[]
    {
        new J1939SPNLists.FMI { ucFMI = 0, szDescription = "Data Valid But Above Normal Operational Range - Most Severe Level" },
        new J1939SPNLists.FMI { ucFMI = 1, szDescription = "Data Valid But Below Normal Operational Range - Most Severe Level" },
        new J1939SPNLists.FMI { ucFMI = 2, szDescription = "Data Erratic, Intermittent Or Incorrect" },
        new J1939SPNLists.FMI { ucFMI = 3, szDescription = "Voltage Above Normal, Or Shorted To High Source" },
        new J1939SPNLists.FMI { ucFMI = 4, szDescription = "Voltage Below Normal, Or Shorted To Low Source" },
        new J1939SPNLists.FMI { ucFMI = 5, szDescription = "Current Below Normal Or Open Circuit" },
        new J1939SPNLists.FMI { ucFMI = 6, szDescription = "Current Above Normal Or Grounded Circuit" },
        new J1939SPNLists.FMI { ucFMI = 7, szDescription = "Mechanical System Not Responding Or Out Of Adjustment" },
        new J1939SPNLists.FMI { ucFMI = 8, szDescription = "Abnormal Frequency Or Pulse Width Or Period" },
        new J1939SPNLists.FMI { ucFMI = 9, szDescription = "Abnormal Update Rate" },
        new J1939SPNLists.FMI { ucFMI = 10, szDescription = "Abnormal Rate Of Change" },
        new J1939SPNLists.FMI { ucFMI = 11, szDescription = "Root Cause Not Known" },
        new J1939SPNLists.FMI { ucFMI = 12, szDescription = "Bad Intelligent Device Or Component" },
        new J1939SPNLists.FMI { ucFMI = 13, szDescription = "Out Of Calibration" },
        new J1939SPNLists.FMI { ucFMI = 14, szDescription = "Special Instructions" },
        new J1939SPNLists.FMI { ucFMI = 15, szDescription = "Data Valid But Above Normal Operating Range - Least Severe Level" },
        new J1939SPNLists.FMI { ucFMI = 16, szDescription = "Data Valid But Above Normal Operating Range - Moderately Severe Level" },
        new J1939SPNLists.FMI { ucFMI = 17, szDescription = "Data Valid But Below Normal Operating Range - Least Severe Level" },
        new J1939SPNLists.FMI { ucFMI = 18, szDescription = "Data Valid But Below Normal Operating Range - Moderately Severe Level" },
        new J1939SPNLists.FMI { ucFMI = 19, szDescription = "Received Network Data In Error" },
        new J1939SPNLists.FMI { ucFMI = 20, szDescription = "Data Drifted High" },
        new J1939SPNLists.FMI { ucFMI = 21, szDescription = "Data Drifted Low" },
        new J1939SPNLists.FMI { ucFMI = 22, szDescription = "Reserved For SAE Assignment" },
        new J1939SPNLists.FMI { ucFMI = 23, szDescription = "Reserved For SAE Assignment" },
        new J1939SPNLists.FMI { ucFMI = 24, szDescription = "Reserved For SAE Assignment" },
        new J1939SPNLists.FMI { ucFMI = 25, szDescription = "Reserved For SAE Assignment" },
        new J1939SPNLists.FMI { ucFMI = 26, szDescription = "Reserved For SAE Assignment" },
        new J1939SPNLists.FMI { ucFMI = 27, szDescription = "Reserved For SAE Assignment" },
        new J1939SPNLists.FMI { ucFMI = 28, szDescription = "Reserved For SAE Assignment" },
        new J1939SPNLists.FMI { ucFMI = 29, szDescription = "Reserved For SAE Assignment" },
        new J1939SPNLists.FMI { ucFMI = 30, szDescription = "Reserved For SAE Assignment" },
        new J1939SPNLists.FMI { ucFMI = 31, szDescription = "Condition Exists" },
    };

    /// <summary>
    /// Linear search that returns the name of the first entry whose number equals ulSPN. For
    /// example, 190 yields "Engine Speed" and true, while 999 matches nothing and leaves the name
    /// empty with false.
    /// </summary>
    public static Boolean J1939SPNLookup(UInt32 ulSPN, out String szSPNName)
    {
        // The out parameter must be assigned on every path, so the empty string is what callers
        // receive when no entry matches.
        szSPNName = "";
        Int32 b;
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

    /// <summary>
    /// Reads the description directly by position rather than searching; for example, 9 returns
    /// "Abnormal Update Rate". Values 32 through 255 fall past the last entry, so the array access
    /// throws IndexOutOfRangeException instead of returning false.
    /// </summary>
    public static Boolean GetFMIDescription(byte ucFMI, out String szDescription)
    {
        szDescription = J1939FMIs[(Int32)ucFMI].szDescription;
        // Any call that reaches this line has already found its description, so the result is
        // always true. Out-of-range input surfaces only as the exception from the array access.
        return true;
    }
}
