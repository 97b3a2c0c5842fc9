/*
 * Keeps a fixed table of message rows, one for each distinct message identity seen on a channel.
 * Each row holds how often that message arrived, the gap between its last two arrivals, and its
 * latest bytes as raw data and as hex text. Each Process method turns one RP1210 message into a
 * RawData value and passes it to AddorUpdateRawDataList. That method either updates the matching
 * row or fills the first unused row and re-sorts, so used rows stay packed ahead of unused ones.
 */
using FenleBex.Core.Brideren.RP1210NameSpace;
using System;

namespace FenleBex.Core.Brideren.RawDataNameSpace
{
    public class RawDataClass
    {
        /// <summary>
        /// Fixed capacity of RawDataList; once every row is used, messages with a new identity are
        /// rejected rather than replacing older rows.
        /// </summary>
        public const int MAX_RAW_DATA_ENTRIES = (200);
        /// <summary>
        /// Divides the difference of two raw timestamps to give dDelta; the constructor sets
        /// 1000.0, so a gap of 250 timestamp units becomes 0.25. Changing it only affects deltas
        /// computed afterwards.
        /// </summary>
        public double dVDATimestampWeightDivisor;
        /// <summary>
        /// Member order matters: CompareTo sorts rows by this enum's value after the channel type,
        /// and eUnused is the value of a freshly initialized row.
        /// </summary>
        public enum eProtocolType
        {
            eUnused,
            eCAN,
            eJ1939,
            eJ1708
        }
        /// <summary>
        /// Stays eUnused for non-CAN rows; the same CAN ID with different types is matched and
        /// sorted as two separate rows.
        /// </summary>
        public enum eCANType
        {
            eUnused,
            eSTD,
            eEXT
        }
        /// <summary>
        /// One table row, a value type: copying an element out of RawDataList copies its fields but
        /// still shares its ucData array, so updates must write through the array index. Which
        /// identity fields matter depends on eProtocolType: SRC and PGN for J1939, MID and PID for
        /// J1708, CAN type and ID for CAN.
        /// </summary>
        public struct RawData : IComparable
        {
            public RP1210Class.eChannelType eChannelType;
            public eProtocolType eProtocolType;
            public eCANType eCANType;
            /// <summary>
            /// How many times this identity has been stored; a new row starts at 1 and each
            /// matching update adds one.
            /// </summary>
            public UInt32 ulCounter;
            public UInt32 ulCurrentTimestamp;
            public Double dDelta;
            public UInt32 ulPGN;
            public byte ucSRC;
            public byte ucDST;
            public byte ucMID;
            public UInt16 usPID;
            public UInt32 ulCANID;
            /// <summary>
            /// Count of valid bytes in ucData; the array can be longer, such as the 2048-byte
            /// buffer of an initialized row.
            /// </summary>
            public Int16 nDataLength;
            public byte[] ucData;
            /// <summary>
            /// Each payload byte as two uppercase hex digits plus a space, so bytes 0x0A 0xFF give
            /// "0A FF " with a trailing space.
            /// </summary>
            public String szDataString;
            // constructor 
            public RawData(int iMessageLength)
            {
                eChannelType = RP1210Class.eChannelType.eUnused;
                this.eProtocolType = eProtocolType.eUnused;
                this.eCANType = eCANType.eUnused;
                ulCounter = 0;
                ulCurrentTimestamp = 0;
                dDelta = 0;
                ulPGN = 0;
                ucSRC = 0;
                ucDST = 0;
                ucMID = 0;
                usPID = 0;
                ulCANID = 0;
                nDataLength = 0;
                // Buffer size is the caller's: Initialize asks for 2048 bytes, the Process methods
                // for the message length.
                ucData = new byte[iMessageLength];
                szDataString = "";
            }
            // comparable interface
            public int CompareTo(Object obj)
            {
                // Ordering used by Array.Sort: used rows before unused ones, then ascending
                // channel type, protocol type and the protocol's identity keys. An argument that
                // is not a RawData compares as equal.
                if (obj is RawData)
                {
                    RawData sLocalRawData = this;
                    RawData sComparedRawData = (RawData)obj;

                    //
                    // if both are unused return a 0
                    if (sLocalRawData.eChannelType == RP1210Class.eChannelType.eUnused && sComparedRawData.eChannelType == RP1210Class.eChannelType.eUnused)
                    {
                        return 0;
                    }
                    // see if they are used and one is unused
                    if (sLocalRawData.eChannelType != RP1210Class.eChannelType.eUnused && sComparedRawData.eChannelType == RP1210Class.eChannelType.eUnused)
                    {
                        // Placing used rows first keeps the table packed after each sort, so
                        // unused rows always follow the used ones.
                        return -1;
                    }
                    // compare them
                    if (sLocalRawData.eChannelType == RP1210Class.eChannelType.eUnused && sComparedRawData.eChannelType != RP1210Class.eChannelType.eUnused)
                    {
                        return 1;
                    }
                    //
                    // see if the channelType is used
                    if (sLocalRawData.eChannelType > sComparedRawData.eChannelType)
                    {
                        return 1;
                    }
                    if (sLocalRawData.eChannelType < sComparedRawData.eChannelType)
                    {
                        return -1;
                    }
                    // check the protocol
                    if (sLocalRawData.eProtocolType > sComparedRawData.eProtocolType)
                    {
                        return 1;
                    }
                    if (sLocalRawData.eProtocolType < sComparedRawData.eProtocolType)
                    {
                        return -1;
                    }
                    //
                    // see if J1939
                    // check the protocol
                    if (sLocalRawData.eProtocolType == eProtocolType.eJ1939)
                    {
                        // J1939 rows are ordered by source address, then PGN; for example SRC 0
                        // with PGN 65265 sorts before SRC 3 with PGN 61444.
                        if (sLocalRawData.ucSRC > sComparedRawData.ucSRC)
                        {
                            return 1;
                        }
                        if (sLocalRawData.ucSRC < sComparedRawData.ucSRC)
                        {
                            return -1;
                        }
                        if (sLocalRawData.ulPGN > sComparedRawData.ulPGN)
                        {
                            return 1;
                        }
                        if (sLocalRawData.ulPGN < sComparedRawData.ulPGN)
                        {
                            return -1;
                        }
                        // if they are all the same return 0
                        return 0;
                    }
                    //
                    // see if J1708
                    // check the protocol
                    if (sLocalRawData.eProtocolType == eProtocolType.eJ1708)
                    {
                        // J1708 rows are ordered by MID, then PID.
                        if (sLocalRawData.ucMID > sComparedRawData.ucMID)
                        {
                            return 1;
                        }
                        if (sLocalRawData.ucMID < sComparedRawData.ucMID)
                        {
                            return -1;
                        }
                        if (sLocalRawData.usPID > sComparedRawData.usPID)
                        {
                            return 1;
                        }
                        if (sLocalRawData.usPID < sComparedRawData.usPID)
                        {
                            return -1;
                        }
                        // if they are all the same return 0
                        return 0;
                    }
                    //
                    // see if CAN
                    // check the protocol
                    if (sLocalRawData.eProtocolType == eProtocolType.eCAN)
                    {
                        // CAN rows put standard identifiers (eSTD) before extended ones (eEXT),
                        // then order by CAN ID.
                        if (sLocalRawData.eCANType > sComparedRawData.eCANType)
                        {
                            return 1;
                        }
                        if (sLocalRawData.eCANType < sComparedRawData.eCANType)
                        {
                            return -1;
                        }
                        if (sLocalRawData.ulCANID > sComparedRawData.ulCANID)
                        {
                            return 1;
                        }
                        if (sLocalRawData.ulCANID < sComparedRawData.ulCANID)
                        {
                            return -1;
                        }
                        // if they are all the same return 0
                        return 0;
                    }
                    // A used row whose protocol is eUnused has no further key, so such rows
                    // compare equal.
                    return 0;
                }
                // if not got to 0
                return 0;
            }
        }

        public RawData[] RawDataList;
        /// <summary>
        /// Sets the default divisor and fills the table with empty rows, so no element is left with
        /// a null ucData buffer.
        /// </summary>
        public RawDataClass(int iUnused = 0)
        {
            dVDATimestampWeightDivisor = 1000.0;
            RawDataList = new RawData[MAX_RAW_DATA_ENTRIES];
            Initialize();
        }
        /// <summary>
        /// Two passes: first update a row with the same channel, protocol and identity key in
        /// place; otherwise store the value in the first unused row. Returns false only when
        /// nothing matches and all 200 rows are used.
        /// </summary>
        public bool AddorUpdateRawDataList(RawData sRD)
        {
            int b;
            for (b = 0; b < MAX_RAW_DATA_ENTRIES; b++)
            {
                // see if the channel and protocol match
                if ((RawDataList[b].eChannelType == sRD.eChannelType) && (RawDataList[b].eProtocolType == sRD.eProtocolType))
                {
                    //
                    // if J1939 see if the pgn and src match
                    if ((sRD.eProtocolType == RawDataClass.eProtocolType.eJ1939) &&
                        (RawDataList[b].ucSRC == sRD.ucSRC) && (RawDataList[b].ulPGN == sRD.ulPGN))
                    {
                        // increment the counter
                        RawDataList[b].ulCounter++;
                        // A row with no earlier message has no earlier timestamp, so no gap is reported.
                        if (RawDataList[b].ulCounter == 1)
                        {
                            // if counter was 0 make the delta 0
                            RawDataList[b].dDelta = 0;
                        }
                        else
                        {
                            // else calculate the delta in double seconds
                            RawDataList[b].dDelta = (double)(sRD.ulCurrentTimestamp - RawDataList[b].ulCurrentTimestamp) / dVDATimestampWeightDivisor;
                        }
                        // The stored timestamp is replaced only after the delta is computed, since
                        // the delta needs the previous value. The subtraction is unsigned, so a
                        // new timestamp below the stored one wraps to a difference near 2^32
                        // instead of going negative.
                        RawDataList[b].ulCurrentTimestamp = sRD.ulCurrentTimestamp;
                        RawDataList[b].nDataLength = sRD.nDataLength;
                        // The row takes the incoming array reference instead of copying bytes; the
                        // Process methods allocate a new array per message, so rows they fill do
                        // not share buffers.
                        RawDataList[b].ucData = sRD.ucData;
                        RawDataList[b].szDataString = sRD.szDataString;
                        return true;
                    }
                    if ((sRD.eProtocolType == RawDataClass.eProtocolType.eCAN) &&
                        (RawDataList[b].eCANType == sRD.eCANType) && (RawDataList[b].ulCANID == sRD.ulCANID))
                    {
                        // increment the counter
                        RawDataList[b].ulCounter++;
                        // Same counter and delta rule as the J1939 branch; a row with counter 3
                        // and timestamp 5000 that receives timestamp 5100 ends with counter 4 and
                        // delta 0.1 at the default divisor.
                        if (RawDataList[b].ulCounter == 1)
                        {
                            // if counter was 0 make the delta 0
                            RawDataList[b].dDelta = 0;
                        }
                        else
                        {
                            // else calculate the delta in double seconds
                            RawDataList[b].dDelta = (double)(sRD.ulCurrentTimestamp - RawDataList[b].ulCurrentTimestamp) / dVDATimestampWeightDivisor;
                        }
                        RawDataList[b].ulCurrentTimestamp = sRD.ulCurrentTimestamp;
                        RawDataList[b].nDataLength = sRD.nDataLength;
                        RawDataList[b].ucData = sRD.ucData;
                        RawDataList[b].szDataString = sRD.szDataString;
                        return true;
                    }
                    // see if the MID and PID match
                    if ((sRD.eProtocolType == RawDataClass.eProtocolType.eJ1708) &&
                        (RawDataList[b].ucMID == sRD.ucMID) && (RawDataList[b].usPID == sRD.usPID))
                    {
                        // increment the counter
                        RawDataList[b].ulCounter++;
                        // Same counter, delta and field update as the other two branches, keyed by
                        // MID and PID.
                        if (RawDataList[b].ulCounter == 1)
                        {
                            // if counter was 0 make the delta 0
                            RawDataList[b].dDelta = 0;
                        }
                        else
                        {
                            // else calculate the delta in double seconds
                            RawDataList[b].dDelta = (double)(sRD.ulCurrentTimestamp - RawDataList[b].ulCurrentTimestamp) / dVDATimestampWeightDivisor;
                        }
                        RawDataList[b].ulCurrentTimestamp = sRD.ulCurrentTimestamp;
                        RawDataList[b].nDataLength = sRD.nDataLength;
                        RawDataList[b].ucData = sRD.ucData;
                        RawDataList[b].szDataString = sRD.szDataString;
                        return true;
                    }
                }
            }
            //
            // if not found then look for an empty
            //
            for (b = 0; b < MAX_RAW_DATA_ENTRIES; b++)
            {
                // An unused row is recognized only by its channel type; because the table is kept
                // sorted, this is the first row after the used ones.
                if (RawDataList[b].eChannelType == RP1210Class.eChannelType.eUnused)
                {
                    //
                    // since the search for existing entries are done first
                    // just put it in the free location and sort
                    sRD.ulCounter = 1;
                    // The stored value brings its own ucData array, replacing the row's 2048-byte
                    // buffer.
                    RawDataList[b] = sRD;
                    // Sorting after each insert restores CompareTo order. Updates never change a
                    // row's channel, protocol or keys, so they need no sort.
                    Array.Sort(RawDataList);
                    //
                    return true;
                }
            }
            // if got to here then table is full
            return false;
        }

        /// <summary>
        /// Copies a J1939 message's addresses, PGN, timestamp and payload into a new row value and
        /// adds or updates it. Returns true even when the table was full. Buffer.BlockCopy throws
        /// if nDataLength exceeds the length of sMsg.ucData.
        /// </summary>
        public Boolean ProcessJ1939Message(RP1210Class.eChannelType eChannelType, eProtocolType eProtocolType, RP1210Class.sJ1939Message sMsg)
        {
            RawData sRD = new RawData(sMsg.nDataLength);
            sRD.eChannelType = eChannelType;
            sRD.eProtocolType = eProtocolType;
            sRD.ulCurrentTimestamp = sMsg.ulTimeStamp;
            sRD.ulPGN = sMsg.ulPGN;
            sRD.ucSRC = sMsg.ucSRC;
            sRD.ucDST = sMsg.ucDST;
            sRD.nDataLength = sMsg.nDataLength;
            Buffer.BlockCopy(sMsg.ucData, 0, sRD.ucData, 0, sMsg.nDataLength);
            //
            // build up the data string in one byte groups with a space in between each byte group
            for (int n = 0; n < sMsg.nDataLength; n++)
            {
                // String concatenation per byte; 8 payload bytes give a 24-character string.
                sRD.szDataString += sMsg.ucData[n].ToString("X2") + " ";
            }
            AddorUpdateRawDataList(sRD);
            return true;
        }
        /// <summary>
        /// Same flow as ProcessJ1939Message, keyed by MID and PID; ulPGN, ucSRC and ucDST stay 0.
        /// </summary>
        public Boolean ProcessJ1587Message(RP1210Class.eChannelType eChannelType, eProtocolType eProtocolType, RP1210Class.sJ1587Message sMsg)
        {
            RawData sRD = new RawData(sMsg.nDataLength);
            sRD.eChannelType = eChannelType;
            sRD.eProtocolType = eProtocolType;
            sRD.ulCurrentTimestamp = sMsg.ulTimeStamp;
            sRD.ucMID = sMsg.ucMID;
            sRD.usPID = sMsg.usPID;
            sRD.nDataLength = sMsg.nDataLength;
            Buffer.BlockCopy(sMsg.ucData, 0, sRD.ucData, 0, sMsg.nDataLength);
            //
            // build up the data string in one byte groups with a space in between each byte group
            for (int n = 0; n < sMsg.nDataLength; n++)
            {
                sRD.szDataString += sMsg.ucData[n].ToString("X2") + " ";
            }
            AddorUpdateRawDataList(sRD);
            return true;
        }
        /// <summary>
        /// Same flow again, keyed by CAN type and identifier; J1939 and J1708 fields stay 0.
        /// </summary>
        public Boolean ProcessCANMessage(RP1210Class.eChannelType eChannelType, eProtocolType eProtocolType, RP1210Class.sCANMessage sMsg)
        {
            RawData sRD = new RawData(sMsg.nDataLength);
            sRD.eChannelType = eChannelType;
            sRD.eProtocolType = eProtocolType;
            sRD.ulCurrentTimestamp = sMsg.ulTimeStamp;
            // Only 0 means standard; any nonzero ucCANType, not just 1, is treated as extended.
            if (sMsg.ucCANType == 0)
            {
                sRD.eCANType = eCANType.eSTD;
            }
            else
            {
                sRD.eCANType = eCANType.eEXT;
            }
            sRD.ulCANID = sMsg.ulCANID;
            sRD.nDataLength = sMsg.nDataLength;
            Buffer.BlockCopy(sMsg.ucData, 0, sRD.ucData, 0, sMsg.nDataLength);
            //
            // build up the data string in one byte groups with a space in between each byte group
            for (int n = 0; n < sMsg.nDataLength; n++)
            {
                sRD.szDataString += sMsg.ucData[n].ToString("X2") + " ";
            }
            AddorUpdateRawDataList(sRD);
            return true;
        }

        /// <summary>
        /// Resets every row to an empty RawData with a 2048-byte buffer and channel eUnused,
        /// clearing all counters and deltas; a later call empties the table.
        /// </summary>
        public void Initialize()
        {
            // start removing messages
            for (int b = 0; b < MAX_RAW_DATA_ENTRIES; b++)
            {
                // set all to unused
                RawDataList[b] = new RawData(2048);
            }
        }
    }
}
