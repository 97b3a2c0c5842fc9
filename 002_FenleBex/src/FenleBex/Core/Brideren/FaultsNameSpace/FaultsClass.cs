/*
 * Holds J1939 diagnostic state for one partial class: message counters, DM22 control values, unit
 * conversion factors, one array per DM message type, and a growing list of CMMNS fault codes.
 * LogCmmnsDtcs reads a received J1939 message as a CMMNS DTC report, turns each 5-byte record into
 * a CMMNS_DTC, adds any code not already in CMMNS_DTCList and logs a text summary of the whole
 * message. CMMNS_DTCList has to be allocated before that method runs, because it is read and
 * extended there without a null check.
 */
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;
using Serilog;
using System;
using System.Collections.Generic;
using System.Text;

namespace FenleBex.Core.Brideren.FaultsNameSpace
{
    public partial class FaultsClass
    {
        private GlobalsClass globals;

        public uint TotalMessages;

        public uint UniqueMessages;

        public static uint DM22_PGN = 49920;

        public static byte DM22_CLR_PA_REQ = 0x01;

        public static byte DM22_CLR_PA_ACK = 0x02;

        public static byte DM22_CLR_PA_NACK = 0x03;

        public static byte DM22_CLR_ACT_REQ = 0x11;

        public static byte DM22_CLR_ACT_ACK = 0x12;

        public static byte DM22_CLR_ACT_NACK = 0x13;

        /// <summary>
        /// Multiply kPa by this to get psi; for example, 100 kPa gives about 14.5 psi.
        /// </summary>
        public static double dkPAtoPSI = 0.145038;

        /// <summary>
        /// Used with the offset below as F = C * 1.8 + 32, so 100 °C gives 212 °F.
        /// </summary>
        public static double dCelciustoFarenheitMultiplier = 1.8;

        public static double dCelciustoFarenheitOffset = 32.0;

        public static double dKPHtoMPH = 0.621371;

        public static readonly uint[] ulGenericDTCPGNArray = { 40704, 64721, 64722, 64852, 64853, 64854, 64855, 64856, 64857, 64858, 64859, 64860, 64861, 64862, 64863, 64896, 64898, 64949, 65226, 65227, 65231, 65236 };

        public static readonly Dictionary<CMMNSDTCStatus, string> CMMNSDTCStatusStrings = new Dictionary<CMMNSDTCStatus, string>
        {
            { CMMNSDTCStatus.Active, "Active" },
            { CMMNSDTCStatus.PreviouslyActive, "Previously Active" },
            { CMMNSDTCStatus.Unknown, "Unknown" }
        };

        public ActiveFault[] DMList;

        public FreezeFrame[] DM4List;

        public ReadinessSummary[] DM5List;

        public TestResult[] DM8List;

        public SourceSpecificFault[] DM10List;

        public CalibrationInfo[] DM19List;

        public MonitorPerformance[] DM20List;

        public ReadinessDistance[] DM21List;

        public SpnSupport[] DM24List;

        public ExpandedFreezeFrame[] DM25List;

        public ReadinessStatus[] DM26List;

        public DtcCounts[] DM29List;

        public ScaledTestResult[] DM30List;

        public DtcLampStatus[] DM31List;

        public RegionalEmissions[] DM32List;

        public EmissionIncrease[] DM33List;

        public NoxStatus[] DM34List;

        public CodeStatus[] DM36List;

        public DisplayLamp[] DM37List;

        public ProtectionStatus[] DM38List;

        public DM39[] DM39List;

        public DM40[] DM40List;

        public Dm56Message[] DM56List;

        public Dm57Message[] DM57List;

        public J1587Fault[] J1587FaultList;

        public J2012Fault[] J2012FaultList;

        public List<CMMNS_DTC> CMMNS_DTCList;

        public bool bTABSFault = false;

        private void LogCmmnsDtcs(RP1210Class.sJ1939Message b)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("J1939 CMMNS DTC");
            // Byte 8 holds the reported DTC count, which is only logged; the loop below is bounded
            // by nDataLength, not by this count.
            int dtcCount = b.ucData[8];
            stringBuilder.AppendLine($"DTC Count: {dtcCount}");
            int index = 1;
            // Records are 5 bytes each and start at byte 9; for example, with nDataLength 19,
            // records at offsets 9 and 14 are read and the loop stops at 19.
            for (int offset = 9; offset < b.nDataLength - 1; offset += 5)
            {
                // Bytes offset and offset+1 form the code MSB-first, byte offset+2 is not read,
                // byte offset+3 is the count, and a zero byte at offset+4 means PreviouslyActive
                // while any other value means Active.
                CMMNS_DTC dtc = new CMMNS_DTC
                {
                    ucCANChannel = b.ucCANChannel,

                    iRawCode = Utilities.UnPackTwoByteIntegerMSB(b.ucData, offset),
                    iCount = b.ucData[(offset + 3)],
                    eStatus = ((b.ucData[(offset + 4)] == 0) ? CMMNSDTCStatus.PreviouslyActive : CMMNSDTCStatus.Active)
                };
                
                dtc.ucSRC = b.ucSRC;
                dtc.ECMName = SRCMID.LookupSRCDescription(b.ucSRC);
                dtc.sDescription = CMMNSDTCLookupTable.LookUpCMMNSCodeDescription(dtc.iRawCode);
                stringBuilder.AppendLine($"Index: {index}");
                stringBuilder.AppendLine($"Raw: {dtc.iRawCode:X5}");
                stringBuilder.AppendLine($"Fault Description: {dtc.sDescription}");
                stringBuilder.AppendLine($"Count: {dtc.iCount:X4}");
                stringBuilder.AppendLine(string.Format("Status: {0}", Enum.GetName(typeof(CMMNSDTCStatus), dtc.eStatus)));
                // Every record is logged, but one that Contains already matches is not added to
                // the list again.
                if (!CMMNS_DTCList.Contains(dtc))
                {
                    CMMNS_DTCList.Add(dtc);
                }
                index++;
            }
            // The whole message produces one log entry.
            Log.Logger.Information(stringBuilder.ToString());
        }
    }
}
