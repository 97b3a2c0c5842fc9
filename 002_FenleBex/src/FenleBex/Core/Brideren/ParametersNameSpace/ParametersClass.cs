using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using FenleBex.Core.Brideren.DatabaseNameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;
using static FenleBex.Core.Brideren.DatabaseNameSpace.DatabaseClass;

namespace FenleBex.Core.Brideren.ParametersNameSpace
{
    /// <summary>
    /// Live J1939 and J1587 parameter values. Every received PGN is split into its SPNs and every
    /// J1587 PID is scaled with the records of the program database; the values are kept per
    /// source address (J1939) or MID (J1587).
    /// </summary>
    public class ParametersClass
    {
        /// <summary>
        /// Value string of a parameter that has never been received (the parameter lists skip it).
        /// </summary>
        public const string DefaultValue = "-";

        private GlobalsClass globals;

        /// <summary>
        /// J1939 values, one per source address, PGN and SPN.
        /// </summary>
        public ConcurrentDictionary<J1939ParameterEntry, EngineParameter> EngineParameters = new ConcurrentDictionary<J1939ParameterEntry, EngineParameter>();

        /// <summary>
        /// J1587 values, one per MID and PID.
        /// </summary>
        public ConcurrentDictionary<J1587ParameterEntry, PidParameter> PidParameters = new ConcurrentDictionary<J1587ParameterEntry, PidParameter>();

        // Database caches: SPN records per PGN (a PGN the database lacks holds an empty set), all
        // SLOT records, and the PID records (a PID the database lacks holds ulPID 0xffffffff).
        private Dictionary<uint, Dictionary<uint, J1939DatabasePGNSPNRecord>> tJ1939Database = new Dictionary<uint, Dictionary<uint, J1939DatabasePGNSPNRecord>>();
        private J1939DatabaseSLOTRecord[] tJ1939Slot = new J1939DatabaseSLOTRecord[0];
        private Dictionary<uint, J1587DatabasePIDRecord> tJ1587Database = new Dictionary<uint, J1587DatabasePIDRecord>();

        public ParametersClass(ref GlobalsClass G)
        {
            globals = G;
        }

        /// <summary>
        /// Empties both value dictionaries and reloads the database caches for a new session.
        /// </summary>
        public void Initialize()
        {
            EngineParameters.Clear();
            PidParameters.Clear();

            lock (tJ1587Database)
            {
                tJ1587Database.Clear();
            }
            lock (tJ1939Database)
            {
                tJ1939Database.Clear();
                J1939Database.J1939DatabaseSeeder.LoadPgnDatabase(ref tJ1939Database);

                if (!globals.cDB.ReadAllJ1939DatabaseSLOTRecords(out J1939DatabaseSLOTRecord[] tSlots))
                {
                    tSlots = new J1939DatabaseSLOTRecord[0];
                }
                J1939Database.J1939DatabaseSeeder.AppendSlotRecord(ref tSlots);
                tJ1939Slot = tSlots;
            }
        }

        public bool GetSLOTRecordBySLOTID(uint ulSLOTID, out J1939DatabaseSLOTRecord sRecord)
        {
            foreach (J1939DatabaseSLOTRecord sSlot in tJ1939Slot)
            {
                if (sSlot.ulSLOTID == ulSLOTID)
                {
                    sRecord = sSlot;
                    return true;
                }
            }
            sRecord = new J1939DatabaseSLOTRecord(0);
            return false;
        }

        /// <summary>
        /// Decodes every SPN the database holds for the message's PGN. A value that is "not
        /// available" or out of range leaves the parameter as it was.
        /// </summary>
        public bool ProcessJ1939Message(RP1210Class.sJ1939Message sMsg)
        {
            Dictionary<uint, J1939DatabasePGNSPNRecord> tSPNs;

            lock (tJ1939Database)
            {
                if (!tJ1939Database.TryGetValue(sMsg.ulPGN, out tSPNs))
                {
                    tSPNs = new Dictionary<uint, J1939DatabasePGNSPNRecord>();
                    if (globals.cDB.ReadJ1939DatabaseSPNRecordsForPGN(sMsg.ulPGN, out J1939DatabasePGNSPNRecord[] sRecords))
                    {
                        foreach (J1939DatabasePGNSPNRecord sRecord in sRecords)
                        {
                            tSPNs[sRecord.ulSPN] = sRecord;
                        }
                    }
                    tJ1939Database.Add(sMsg.ulPGN, tSPNs);
                }
            }

            bool bDecoded = false;

            foreach (J1939DatabasePGNSPNRecord sRecord in tSPNs.Values)
            {
                if (!GetSLOTRecordBySLOTID(sRecord.ulSLOTID, out J1939DatabaseSLOTRecord sSLOT))
                {
                    continue;
                }

                J1939ParameterEntry sEntry = new J1939ParameterEntry(sMsg.ucSRC, sRecord.ulRow, sRecord.ulPGN, sRecord.ulSPN);
                EngineParameter cParam = EngineParameters.GetOrAdd(sEntry, key => new EngineParameter
                {
                    J1939Metadata = key,
                    SRCName = SRCMID.LookupSRCDescription(sMsg.ucSRC),
                    PGNAcronym = sRecord.szPGNAcronym,
                    PGNLabel = sRecord.szPGNLabel,
                    PGNDescription = sRecord.szPGNDescription,
                    SPNName = sRecord.szSPNName
                });

                int iBits = (int)sSLOT.ulLength * (sSLOT.szBitOrBytes.StartsWith("Bit", StringComparison.OrdinalIgnoreCase) ? 1 : 8);
                int iStartByte = sRecord.ucSPNStartByteInPGN > 0 ? sRecord.ucSPNStartByteInPGN - 1 : 0;
                int iStartBit = sRecord.ucSPNStartBitInPGN > 0 ? sRecord.ucSPNStartBitInPGN - 1 : 0;

                if (!ExtractRawValue(sMsg.ucData, sMsg.nDataLength, iStartByte, iStartBit, iBits, out ulong ulRaw))
                {
                    continue;
                }

                // All ones is "not available" (for fields of 2 bits or more).
                if (iBits >= 2 && ulRaw == MaskOfBits(iBits))
                {
                    continue;
                }

                double dMetric = ulRaw * sSLOT.dBitRes + sSLOT.dLowRangeAndOffset;

                // Raw values above the data range are error or reserved indicators.
                if (dMetric > sSLOT.dHighRange + sSLOT.dBitRes / 2)
                {
                    continue;
                }

                cParam.SetValue(dMetric, sSLOT.szUnitsMetric, ToEnglish(dMetric, sSLOT.szUnitsMetric, sSLOT.dMultiplyMetEng), sSLOT.szUnitsEnglish,
                    sSLOT.szParamType.StartsWith("Binary", StringComparison.OrdinalIgnoreCase) ? ulRaw.ToString("X") : DefaultValue);
                bDecoded = true;
            }

            return bDecoded;
        }

        /// <summary>
        /// Decodes one PID with its database record: ucPIDLength bytes, least significant first.
        /// </summary>
        public bool ProcessJ1587Message(RP1210Class.sJ1587Message sMsg)
        {
            J1587DatabasePIDRecord sRecord;

            lock (tJ1587Database)
            {
                if (!tJ1587Database.TryGetValue(sMsg.usPID, out sRecord))
                {
                    // The record is only kept when the read succeeded; otherwise the PID is unknown.
                    if (!globals.cDB.ReadJ1587DatabasePIDRecordByPID(sMsg.usPID, out sRecord))
                    {
                        sRecord = new J1587DatabasePIDRecord(0);
                    }
                    tJ1587Database.Add(sMsg.usPID, sRecord);
                }
            }

            if (sRecord.ulPID == 0xffffffff)
            {
                return false;
            }

            int iBits = 8 * (sRecord.ucPIDLength > 0 ? sRecord.ucPIDLength : sMsg.nDataLength);

            if (iBits == 0 || iBits > 64 || !ExtractRawValue(sMsg.ucData, sMsg.nDataLength, 0, 0, iBits, out ulong ulRaw))
            {
                return false;
            }

            double dRaw = ulRaw;
            if (sRecord.szSignType.StartsWith("Signed", StringComparison.OrdinalIgnoreCase) && iBits < 64 && (ulRaw >> (iBits - 1)) != 0)
            {
                dRaw = (double)ulRaw - Math.Pow(2, iBits);
            }

            double dMetric = dRaw * sRecord.dBitRes + sRecord.dLowRangeAndOffset;

            if (dMetric > sRecord.dHighRange + sRecord.dBitRes / 2)
            {
                return false;
            }

            J1587ParameterEntry sEntry = new J1587ParameterEntry(sMsg.ucMID, sRecord.ulRow, sMsg.usPID, 0);
            PidParameter cParam = PidParameters.GetOrAdd(sEntry, key => new PidParameter
            {
                J1587Metadata = key,
                MIDName = SRCMID.LookupMIDDescription(sMsg.ucMID),
                PIDName = sRecord.szPIDName,
                PIDDescription = sRecord.szPIDDesc,
                SIDDescription = ""
            });

            cParam.SetValue(dMetric, sRecord.szUnitsMetric, ToEnglish(dMetric, sRecord.szUnitsMetric, sRecord.dMultiplyMetEng), sRecord.szUnitsEnglish,
                sRecord.szPIDType.StartsWith("Binary", StringComparison.OrdinalIgnoreCase) ? ulRaw.ToString("X") : DefaultValue);

            return true;
        }

        /// <summary>
        /// The first source address sending the SPN of this PGN with a value wins.
        /// </summary>
        public bool TryGetEngineParameter(uint ulPGN, uint ulSPN, out EngineParameter engineParameter)
        {
            engineParameter = EngineParameters.Values.FirstOrDefault(p => p.J1939Metadata.PGN == ulPGN && p.J1939Metadata.SPN == ulSPN && p.EnglishValueString != DefaultValue);
            return engineParameter != null;
        }

        /// <summary>
        /// The first MID sending the PID with a value wins.
        /// </summary>
        public bool TryGetPidParameter(uint ulPID, out PidParameter pidParameter)
        {
            pidParameter = PidParameters.Values.FirstOrDefault(p => p.J1587Metadata.PID == ulPID && p.EnglishValueString != DefaultValue);
            return pidParameter != null;
        }

        /// <summary>
        /// Reads iBits bits starting at bit iStartBit of byte iStartByte, least significant byte
        /// first. False when the message is too short.
        /// </summary>
        private static bool ExtractRawValue(byte[] ucData, int nDataLength, int iStartByte, int iStartBit, int iBits, out ulong ulRaw)
        {
            ulRaw = 0;

            int iBytes = (iStartBit + iBits + 7) / 8;
            if (iBits <= 0 || iBits > 64 || iBytes > 8 || iStartByte + iBytes > nDataLength)
            {
                return false;
            }

            for (int i = 0; i < iBytes; i++)
            {
                ulRaw |= (ulong)ucData[iStartByte + i] << (8 * i);
            }
            ulRaw = (ulRaw >> iStartBit) & MaskOfBits(iBits);

            return true;
        }

        private static ulong MaskOfBits(int iBits)
        {
            return iBits >= 64 ? ulong.MaxValue : (1UL << iBits) - 1;
        }

        /// <summary>
        /// Metric to English by the record's factor; temperatures also move their zero point.
        /// </summary>
        private static double ToEnglish(double dMetric, string szUnitsMetric, double dMultiplyMetEng)
        {
            if (szUnitsMetric == "°C" || szUnitsMetric == "deg C")
            {
                return Utilities.celsiustofahrenheit(dMetric);
            }
            return dMetric * dMultiplyMetEng;
        }

        /// <summary>
        /// Identifies a J1939 value: source address, PGN and SPN. ParameterId is the row of the SPN
        /// in the database.
        /// </summary>
        public struct J1939ParameterEntry
        {
            public byte SRC { get; }
            public uint ParameterId { get; }
            public uint PGN { get; }
            public uint SPN { get; }

            public J1939ParameterEntry(byte ucSRC, uint ulParameterId, uint ulPGN, uint ulSPN)
            {
                SRC = ucSRC;
                ParameterId = ulParameterId;
                PGN = ulPGN;
                SPN = ulSPN;
            }
        }

        /// <summary>
        /// Identifies a J1587 value: MID, PID and sub-PID (SID). ParameterId is the row of the PID
        /// in the database.
        /// </summary>
        public struct J1587ParameterEntry
        {
            public byte MID { get; }
            public uint ParameterId { get; }
            public ushort PID { get; }
            public byte SID { get; }

            public J1587ParameterEntry(byte ucMID, uint ulParameterId, ushort usPID, byte ucSID)
            {
                MID = ucMID;
                ParameterId = ulParameterId;
                PID = usPID;
                SID = ucSID;
            }
        }

        /// <summary>
        /// Value strings and units shared by both protocols. Until a value arrives the strings
        /// hold DefaultValue and the units are empty.
        /// </summary>
        public abstract class ParameterValue
        {
            public double MetricValue { get; private set; }
            public string MetricUnit { get; private set; } = "";
            public string MetricValueString { get; private set; } = DefaultValue;
            public double EnglishValue { get; private set; }
            public string EnglishUnit { get; private set; } = "";
            public string EnglishValueString { get; private set; } = DefaultValue;
            public string BinaryValue { get; private set; } = DefaultValue;

            internal void SetValue(double dMetric, string szUnitsMetric, double dEnglish, string szUnitsEnglish, string szBinary)
            {
                MetricValue = dMetric;
                MetricUnit = szUnitsMetric;
                MetricValueString = dMetric.ToString("0.###");
                EnglishValue = dEnglish;
                EnglishUnit = szUnitsEnglish;
                EnglishValueString = dEnglish.ToString("0.###");
                BinaryValue = szBinary;
            }
        }

        /// <summary>
        /// One J1939 SPN value of one source address. J1939 is metric, so Value and Units are the
        /// metric ones.
        /// </summary>
        public class EngineParameter : ParameterValue
        {
            public J1939ParameterEntry J1939Metadata { get; set; }
            public string SRCName { get; set; }
            public string PGNAcronym { get; set; }
            public string PGNLabel { get; set; }
            public string PGNDescription { get; set; }
            public string SPNName { get; set; }

            public double Value => MetricValue;
            public string Units => MetricUnit;
        }

        /// <summary>
        /// One J1587 PID value of one MID. J1587 counts in English units (miles, hours, mph), so
        /// Value and Units are the English ones.
        /// </summary>
        public class PidParameter : ParameterValue
        {
            public J1587ParameterEntry J1587Metadata { get; set; }
            public string MIDName { get; set; }
            public string PIDName { get; set; }
            public string PIDDescription { get; set; }
            public string SIDDescription { get; set; }

            public double Value => EnglishValue;
            public string Units => EnglishUnit;
        }
    }
}
