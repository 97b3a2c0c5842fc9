namespace FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace
{
    public static class LocalClass
    {
        /// <summary>
        /// Prefix for the OBD-II DTC lines written to the log and the program trace.
        /// </summary>
        public const string szLogOBDII = "OBDII: ";
    }
}
