/*
 * Holds J1587 code descriptions in two static tables and looks them up. BuildPIDList fills a
 * 512-slot array by placing each PID entry at its own number, so reading a PID is a direct index.
 * J1587DTCLookup finds SID descriptions by a linear scan of the common list.
 */
using System;

public static partial class J1587SIDTables
{
    public struct SidEntry
    {
        public UInt16 SidNumber;
        public string szDescription;
    }
    public struct J1587PID
    {
        public int iPID;
        public string szDescription;
    }

    /// <summary>
    /// PIDs indexed by number (page 2 PIDs at 256 + number); unlisted PIDs have no description.
    /// </summary>
    public static readonly J1587PID[] J1587PIDList = BuildPIDList(new J1587PID[]
    {
        new J1587PID { iPID = 84, szDescription = "Road Speed" },
        new J1587PID { iPID = 91, szDescription = "Percent Accelerator Pedal Position" },
        new J1587PID { iPID = 100, szDescription = "Engine Oil Pressure" },
        new J1587PID { iPID = 102, szDescription = "Boost Pressure" },
        new J1587PID { iPID = 105, szDescription = "Intake Manifold Temperature" },
        new J1587PID { iPID = 110, szDescription = "Engine Coolant Temperature" },
        new J1587PID { iPID = 168, szDescription = "Battery Potential (Voltage)" },
        new J1587PID { iPID = 190, szDescription = "Engine Speed" },
        new J1587PID { iPID = 194, szDescription = "Transmitter System Diagnostic Code and Occurrence Count Table" },
        new J1587PID { iPID = 237, szDescription = "Vehicle Identification Number" },
        new J1587PID { iPID = 243, szDescription = "Component Identification Parameter" },
        new J1587PID { iPID = 245, szDescription = "Total Vehicle Distance" },
        new J1587PID { iPID = 247, szDescription = "Total Engine Hours" },
    });

    /// <summary>
    /// SIDs 151-254, which mean the same for every MID.
    /// </summary>
    public static readonly SidEntry[] J1587CommonSIDList = new SidEntry[]
    {
        new SidEntry { SidNumber = 151, szDescription = "System Diagnostic Code #1" },
        new SidEntry { SidNumber = 216, szDescription = "Other ECUs Have Reported Fault Codes Affecting Operation" },
        new SidEntry { SidNumber = 231, szDescription = "SAE J1939 Data Link" },
        new SidEntry { SidNumber = 240, szDescription = "Program Memory" },
        new SidEntry { SidNumber = 248, szDescription = "Proprietary Data Link" },
        new SidEntry { SidNumber = 250, szDescription = "SAE J1708 (J1587) Data Link" },
        new SidEntry { SidNumber = 251, szDescription = "Power Supply" },
        new SidEntry { SidNumber = 253, szDescription = "Calibration Memory" },
        new SidEntry { SidNumber = 254, szDescription = "Controller #1" },
    };

    /// <summary>
    /// Each entry is copied into the slot matching its iPID, so Engine Speed (190) lands at index
    /// 190. A later entry with the same number replaces an earlier one, and an iPID outside 0-511
    /// throws during static initialization.
    /// </summary>
    private static J1587PID[] BuildPIDList(J1587PID[] entries)
    {
        // Slots that no entry fills keep their default value, with iPID 0 and a null
        // szDescription.
        J1587PID[] list = new J1587PID[512];
        foreach (J1587PID entry in entries)
            list[entry.iPID] = entry;
        return list;
    }

    /// <summary>
    /// Finds the description of a subsystem identifier for a MID; returns false with an empty
    /// description when the SID is not in the table.
    /// </summary>
    public static bool J1587DTCLookup(byte ucMID, int iSID, out string szDescription)
    {
        // Matching uses only the SID number. The UInt16 is widened to int for the comparison, so a
        // negative iSID never matches. The first match is returned, for example iSID 251 gives
        // "Power Supply".
        foreach (SidEntry entry in J1587CommonSIDList)
        {
            if (entry.SidNumber == iSID)
            {
                szDescription = entry.szDescription;
                return true;
            }
        }
        szDescription = "";
        return false;
    }
}
