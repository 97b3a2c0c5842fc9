/*
 * Maps numeric diagnostic trouble codes to records that pair a suspect parameter number and
 * failure mode identifier with a text description, and turns a code into its description.
 */
namespace FenleBex.Core.Brideren
{
    using System.Collections.Generic;

    public partial class CMMNSDTCLookupTable
    {
        /// <summary>
        /// Each key equals the iCode of its record, so a lookup by key and a match on the field
        /// agree.
        /// </summary>
        public static readonly Dictionary<int, CMMNS_Code> CMMNSDTCCodeDictionary = new Dictionary<int, CMMNS_Code>
        {
            { 111, new CMMNS_Code { iCode = 111, SuspectParameterNumber = 629, FailureModeIdentifier = 12, sDescription = "Engine Control Module Critical Internal Failure" } },
            { 115, new CMMNS_Code { iCode = 115, SuspectParameterNumber = 190, FailureModeIdentifier = 2, sDescription = "Engine Speed/Position Sensor Circuit Lost Both Signals" } },
            { 143, new CMMNS_Code { iCode = 143, SuspectParameterNumber = 100, FailureModeIdentifier = 18, sDescription = "Engine Oil Pressure Low" } },
            { 151, new CMMNS_Code { iCode = 151, SuspectParameterNumber = 110, FailureModeIdentifier = 0, sDescription = "Engine Coolant Temperature High" } },
        };

        public static string LookUpCMMNSCodeDescription(int code)
        {
            // Returned unchanged for any code not in the table: 200 gives "None", while 143 gives
            // "Engine Oil Pressure Low".
            string text = "None";
            if (CMMNSDTCCodeDictionary.ContainsKey(code))
            {
                text = CMMNSDTCCodeDictionary[code].sDescription;
            }
            return text;
        }
    }
}
