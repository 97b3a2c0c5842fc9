namespace FenleBex.Core.Brideren.UDSNameSpace
{
    public static class Defines
    {
        /// <summary>
        /// Label UDSClass passes to PrintRxTxISO15765MessageRaw for the frames it traces.
        /// </summary>
        public const string UDS_RX_FLAG = "UDS: ";
    }
}
