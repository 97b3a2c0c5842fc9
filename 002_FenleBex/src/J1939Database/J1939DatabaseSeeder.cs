/*
 * Seeds two J1939 lookup tables: LoadPgnDatabase fills a dictionary keyed by PGN whose values map
 * SPN to record, and AppendSlotRecord grows a SLOT array by one entry. The single PGN 65364 record
 * carries SLOT ID 1000, the same ID that AppendSlotRecord adds, which links the two tables. Two
 * factory helpers build the records, and J1939DatabaseAdd then stamps the PGN fields onto them
 * before storing them.
 */
using System;
using System.Collections.Generic;
using static FenleBex.Core.Brideren.DatabaseNameSpace.DatabaseClass;

namespace J1939Database
{
    internal class J1939DatabaseSeeder
    {
        private static J1939DatabasePGNSPNRecord J1939DBSetRecData(uint ulSPN, string szSPNName, string szSPNDescription, string szSPNUnits, byte ucSPNStartByteInPGN, uint ulSLOTID)
        {
            J1939DatabasePGNSPNRecord SetJ1939DatabasePGNSPNRecord = new J1939DatabasePGNSPNRecord();

            SetJ1939DatabasePGNSPNRecord.ulSPN = ulSPN;
            // Every record built here gets these fixed document names, whatever SPN it describes.
            SetJ1939DatabasePGNSPNRecord.szSPNDocument = "RP1587_2016_rev_Feb_2017.pdf";
            SetJ1939DatabasePGNSPNRecord.szPGNDocument = "RP1583";
            SetJ1939DatabasePGNSPNRecord.szSPNName = szSPNName;
            SetJ1939DatabasePGNSPNRecord.szSPNDescription = szSPNDescription;
            SetJ1939DatabasePGNSPNRecord.szSPNUnits = szSPNUnits;
            SetJ1939DatabasePGNSPNRecord.ucSPNStartByteInPGN = ucSPNStartByteInPGN;
            SetJ1939DatabasePGNSPNRecord.ulSLOTID = ulSLOTID;

            return SetJ1939DatabasePGNSPNRecord;
        }

        private static Dictionary<uint, J1939DatabasePGNSPNRecord> J1939DatabaseAdd(uint ulPGN, string szPGNLabel, ref Dictionary<uint, Dictionary<uint, J1939DatabasePGNSPNRecord>> tJ1939Database, J1939DatabasePGNSPNRecord[] tJ1939DatabasePGNSPN)
        {
            Dictionary<uint, J1939DatabasePGNSPNRecord> tJ1939PGNSPNDatabaseAdd = new Dictionary<uint, J1939DatabasePGNSPNRecord>();

            // Writes the PGN, the label and an empty description into each supplied record before
            // storing it, so callers only need to fill in the SPN-level fields.
            for (int ulRecOn = 0; ulRecOn < tJ1939DatabasePGNSPN.Length; ulRecOn++)
            {
                tJ1939DatabasePGNSPN[ulRecOn].ulPGN = ulPGN;
                tJ1939DatabasePGNSPN[ulRecOn].szPGNLabel = szPGNLabel;
                tJ1939DatabasePGNSPN[ulRecOn].szPGNDescription = "";

                // The inner dictionary is keyed by SPN, so two records with the same SPN make
                // Dictionary.Add throw ArgumentException.
                tJ1939PGNSPNDatabaseAdd.Add(tJ1939DatabasePGNSPN[ulRecOn].ulSPN, tJ1939DatabasePGNSPN[ulRecOn]);
            }

            // The outer Add throws if the PGN is already present, so running LoadPgnDatabase on an
            // already loaded dictionary fails rather than merging.
            tJ1939Database.Add(ulPGN, tJ1939PGNSPNDatabaseAdd);

            return tJ1939PGNSPNDatabaseAdd;
        }

        public static void LoadPgnDatabase(ref Dictionary<uint, Dictionary<uint, J1939DatabasePGNSPNRecord>> tJ1939Database)
        {
            // Uses SPN 0, start byte 1 and SLOT ID 1000, which ties this entry to the record that
            // AppendSlotRecord creates.
            J1939DatabaseAdd(65364, "Time/Date", ref tJ1939Database,
            new J1939DatabasePGNSPNRecord[] {
                J1939DBSetRecData((uint)0, "Time/Date", "N/A", "00:00:00.00 to 23:59:59.99, 3, 96 Bytes", 1, 1000)
            });
        }

        private static J1939DatabaseSLOTRecord J1939DBSetSLOTRecord(uint ulSLOTID, string szParamType, uint ulLength, string szBitOrBytes, string szUnitsEnglish, string szUnitsMetric, double dLowRangeAndOffset, double dHighRange, double dBitRes, double dMultiplyMetEng)
        {
            J1939DatabaseSLOTRecord SetJ1939DatabaseSLOTRecord = new J1939DatabaseSLOTRecord();

            SetJ1939DatabaseSLOTRecord.ulSLOTID = ulSLOTID;
            SetJ1939DatabaseSLOTRecord.szParamType = szParamType;
            SetJ1939DatabaseSLOTRecord.ulLength = ulLength;
            SetJ1939DatabaseSLOTRecord.szBitOrBytes = szBitOrBytes;
            SetJ1939DatabaseSLOTRecord.szUnitsEnglish = szUnitsEnglish;
            SetJ1939DatabaseSLOTRecord.szUnitsMetric = szUnitsMetric;
            SetJ1939DatabaseSLOTRecord.dLowRangeAndOffset = dLowRangeAndOffset;
            SetJ1939DatabaseSLOTRecord.dHighRange = dHighRange;
            SetJ1939DatabaseSLOTRecord.dBitRes = dBitRes;
            SetJ1939DatabaseSLOTRecord.dMultiplyMetEng = dMultiplyMetEng;

            return SetJ1939DatabaseSLOTRecord;
        }

        /// <summary>
        /// Appends the extra time-of-day SLOT record that is not found in the J1939 standard.
        /// </summary>
        /// <param name="tJ1939Slot">J1939 Slot data</param>
        public static void AppendSlotRecord(ref J1939DatabaseSLOTRecord[] tJ1939Slot)
        {
            int ulSLOT_Load = 0;

            //SLOT_1000 = Time of Day
            ulSLOT_Load = tJ1939Slot.Length;
            // Array.Resize allocates a new array, which is why the parameter is ref. For example,
            // a 5-element array becomes 6 elements and the new record lands at index 5. Each call
            // appends another SLOT 1000, so calling it twice leaves a duplicate ID.
            Array.Resize(ref tJ1939Slot, ulSLOT_Load + 1);
            // Describes a 2-bit field with range 0 to 65535, resolution 1, offset 0 and
            // metric-to-English multiplier 1.
            tJ1939Slot[ulSLOT_Load++] = J1939DBSetSLOTRecord(1000, "time", 2, "Bit", "24h:mi:sec:1/100", "3 Chars", 0, 65535, 1, 1);
        }
    }
}
