namespace FenleBex.Core.Brideren.J1939NameSpace
{
    public static class J1939
    {
        /// <summary>
        /// The text a decoded value slot holds until a value is written into it.
        /// </summary>
        public const string NULL_VALUE = "NA";
    }
}
