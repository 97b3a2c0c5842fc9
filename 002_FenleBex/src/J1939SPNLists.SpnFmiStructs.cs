public static partial class J1939SPNLists
{
    public struct J1939SPN
    {
        public uint ulSPN;
        public string szSPNName;
        /// <summary>
        /// Gives szSPNName an empty string instead of the null that a default-initialized struct
        /// would hold.
        /// </summary>
        public J1939SPN(int iUnused = 0)
        {
            ulSPN = 0;
            szSPNName = "";
        }
    }

    public struct FMI
    {
        public byte ucFMI;
        public string szDescription;
    }
}
