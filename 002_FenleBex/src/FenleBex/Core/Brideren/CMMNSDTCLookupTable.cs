namespace FenleBex.Core.Brideren
{
    using System.Collections.Generic;

    public partial class CMMNSDTCLookupTable
    {
        public static readonly Dictionary<int, CMMNS_Code> CMMNSDTCCodeDictionary;

        /// <summary>
        /// Returns the matching description, or "None" when the code is absent from the dictionary.
        /// </summary>
        public static string LookUpCMMNSCodeDescription(int code)
        {
            string text = "None";
            // Checking first avoids the KeyNotFoundException the indexer throws for unknown codes.
            if (CMMNSDTCCodeDictionary.ContainsKey(code))
            {
                text = CMMNSDTCCodeDictionary[code].sDescription;
            }
            return text;
        }
    }
}
