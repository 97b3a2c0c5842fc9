using System;

public static partial class J1587SIDTables
{
    /// <summary>
    /// One record per subsystem identifier, pairing its number with description text.
    /// </summary>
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
}
