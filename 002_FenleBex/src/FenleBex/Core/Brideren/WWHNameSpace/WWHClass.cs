/*
 * Collects diagnostic trouble codes from diagnostic response messages into two fixed tables of 100
 * entries, one for J1939-style codes and one for J2012-style codes. ProcessISO15765Message is the
 * entry point. A sub-function 1 response stores a format byte for each channel and source, and the
 * later sub-function 2 response needs that byte. Each 4-byte record of that response is decoded by
 * ParseJ1939Dtc or ParseJ2012Dtc. These parsers emit one entry per status bit set. The Add methods
 * then drop exact duplicates, fill the first free slot with looked-up descriptions and re-sort the
 * table so used entries stay at the front, in the order set by each struct's CompareTo.
 */
using System;
using System.Collections.Generic;
using Versioning;

namespace FenleBex.Core.Brideren.WWHNameSpace
{
    /// <summary>
    /// Sort order puts entries in use before free ones, then sorts by ascending channel, source and
    /// SPN. FMI and status are not compared, so entries that differ only there compare equal. An
    /// argument of another type compares as 0.
    /// </summary>
    public struct WWH_J1939_DTC : IComparable
    {
        public bool bInUse;

        public byte ucChannel;

        public byte ucSRC;

        public uint ulSPN;

        public byte ucFMI;

        public DTCStatus eStatus;

        public string szSPNDescription;

        public string szFMIDescription;

        public int CompareTo(object obj)
        {
            if (obj is WWH_J1939_DTC)
            {
                var left = this;
                var right = (WWH_J1939_DTC)obj;
                if (left.bInUse && !right.bInUse)
                {
                    return -1;
                }

                if (!left.bInUse && right.bInUse)
                {
                    return 1;
                }

                if (!left.bInUse && !right.bInUse)
                {
                    return 0;
                }

                if (left.ucChannel > right.ucChannel)
                {
                    return 1;
                }
                else if (left.ucChannel < right.ucChannel)
                {
                    return -1;
                }

                if (left.ucSRC > right.ucSRC)
                {
                    return 1;
                }

                if (left.ucSRC < right.ucSRC)
                {
                    return -1;
                }

                return left.ulSPN.CompareTo(right.ulSPN);
            }

            return 0;
        }
    }

    /// <summary>
    /// Ordering matches the J1939 entry up to source. After that, codes are grouped by first letter
    /// in the order P, C, B, U. Codes sharing a letter, or with a letter outside those four, fall
    /// back to string.Compare on the whole code.
    /// </summary>
    public struct WWH_J2012_DTC : IComparable
    {
        public bool bInUse;

        public byte ucChannel;

        public byte ucSRC;

        public string szCode;

        public byte ucFTB;

        public DTCStatus eStatus;

        public string szFTB;

        public string szDTCDescription;

        public string szFTBDescription;

        /// <summary>
        /// Unlike szFTB, the failure type here is unpadded decimal, so C0123 with failure type 5
        /// gives C0123-5.
        /// </summary>
        public string FormattedCode => string.Format("{0}-{1}", szCode, ucFTB);

        public int CompareTo(object obj)
        {
            if (obj is WWH_J2012_DTC)
            {
                var left = this;
                var right = (WWH_J2012_DTC)obj;
                if (left.bInUse && !right.bInUse)
                {
                    return -1;
                }

                if (!left.bInUse && right.bInUse)
                {
                    return 1;
                }

                if (!left.bInUse && !right.bInUse)
                {
                    return 0;
                }

                if (left.ucChannel > right.ucChannel)
                {
                    return 1;
                }
                else if (left.ucChannel < right.ucChannel)
                {
                    return -1;
                }

                if (left.ucSRC > right.ucSRC)
                {
                    return 1;
                }

                if (left.ucSRC < right.ucSRC)
                {
                    return -1;
                }

                // In-use entries get szCode from ParseJ2012Dtc, which always starts it with one of
                // the four letters.
                var letter = left.szCode[0];
                var otherLetter = right.szCode[0];
                switch (letter)
                {
                    case 'P' when otherLetter == 'P':
                    case 'C' when otherLetter == 'C':
                    case 'B' when otherLetter == 'B':
                    case 'U' when otherLetter == 'U':
                        return string.Compare(left.szCode, right.szCode);
                    case 'C' when otherLetter == 'B' || otherLetter == 'U':
                    case 'B' when otherLetter == 'U':
                        return -1;
                    default:
                        // Reached only when the letters differ: P goes before any of C, B or U.
                        if (letter == 'P')
                        {
                            switch (otherLetter)
                            {
                                case 'C':
                                case 'B':
                                case 'U':
                                    return -1;
                            }
                        }

                        // Mirror of the earlier cases for when this entry has the later letter: it
                        // sorts after C when it is B or U, and after B when it is U.
                        switch (otherLetter)
                        {
                            case 'C' when letter == 'B' || letter == 'U':
                            case 'B' when letter == 'U':
                                return 1;
                        }

                        if (otherLetter == 'P')
                        {
                            switch (letter)
                            {
                                case 'C':
                                case 'B':
                                case 'U':
                                    return 1;
                            }
                        }

                        return string.Compare(left.szCode, right.szCode);
                }
            }

            return 0;
        }
    }

    public class WWHClass
    {
        public WWH_J1939_DTC[] J1939_DTCs;

        public WWH_J2012_DTC[] J2012_DTCs;

        /// <summary>
        /// Keyed by (channel, source). Each entry holds the status-availability byte in Build and
        /// the format byte in Revision, taken from the latest sub-function 1 response of that pair.
        /// Tuple compares by value, so a freshly built key finds the stored entry.
        /// </summary>
        Dictionary<Tuple<byte, byte>, VersionNumber> m_dtcSizeInfo;

        /// <summary>
        /// Marks every slot free and forgets all format records. A sub-function 2 response that
        /// arrives afterwards is therefore ignored until a new sub-function 1 response comes in.
        /// Both arrays must already be allocated, which the constructor does first.
        /// </summary>
        public void Initialize()
        {
            for (var i = 0; i < J1939_DTCs.Length; i++)
            {
                J1939_DTCs[i] = default;
                J1939_DTCs[i].bInUse = false;
            }

            for (var i = 0; i < J2012_DTCs.Length; i++)
            {
                J2012_DTCs[i] = default;
                J2012_DTCs[i].bInUse = false;
            }

            m_dtcSizeInfo = new Dictionary<Tuple<byte, byte>, VersionNumber>();
        }

        public WWHClass()
        {
            J1939_DTCs = new WWH_J1939_DTC[100];
            J2012_DTCs = new WWH_J2012_DTC[100];
            Initialize();
        }

        /// <summary>
        /// The duplicate check covers channel, source, SPN, FMI and status, so the same code with a
        /// different status gets its own slot. When all 100 slots are in use, the code is dropped
        /// silently.
        /// </summary>
        void AddJ1939Dtc(WWH_J1939_DTC dtc)
        {
            for (var i = 0; i < J1939_DTCs.Length; i++)
            {
                if (J1939_DTCs[i].bInUse && J1939_DTCs[i].ucChannel == dtc.ucChannel && J1939_DTCs[i].ucSRC == dtc.ucSRC && J1939_DTCs[i].ulSPN == dtc.ulSPN && J1939_DTCs[i].ucFMI == dtc.ucFMI && J1939_DTCs[i].eStatus == dtc.eStatus)
                {
                    return;
                }
            }

            for (var i = 0; i < J1939_DTCs.Length; i++)
            {
                if (!J1939_DTCs[i].bInUse)
                {
                    J1939SPNLists.J1939SPNLookup(dtc.ulSPN, out dtc.szSPNDescription);
                    J1939SPNLists.GetFMIDescription(dtc.ucFMI, out dtc.szFMIDescription);
                    J1939_DTCs[i] = dtc;
                    J1939_DTCs[i].bInUse = true;
                    // Sorting after each insert keeps used slots ahead of free ones, so the next
                    // free-slot search stops right after the last used entry.
                    Array.Sort(J1939_DTCs);
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the same insert rule as AddJ1939Dtc, with the code string and failure type byte in
        /// place of SPN and FMI. Codes count as the same when string.Compare reports them equal.
        /// </summary>
        void AddJ2012Dtc(WWH_J2012_DTC dtc)
        {
            for (var i = 0; i < J2012_DTCs.Length; i++)
            {
                if (J2012_DTCs[i].bInUse && J2012_DTCs[i].ucChannel == dtc.ucChannel && J2012_DTCs[i].ucSRC == dtc.ucSRC && string.Compare(J2012_DTCs[i].szCode, dtc.szCode) == 0 && J2012_DTCs[i].ucFTB == dtc.ucFTB && J2012_DTCs[i].eStatus == dtc.eStatus)
                {
                    return;
                }
            }

            for (var i = 0; i < J2012_DTCs.Length; i++)
            {
                if (!J2012_DTCs[i].bInUse)
                {
                    J2012DTCLists.J2012DTCLookup(dtc.szCode, out var description, out var _, out var _);
                    dtc.szDTCDescription = description;
                    var failureText = UDSNameSpace.UDSClass.LookupDTCFailureTypeByteInformation(dtc.ucFTB, out _, out _);
                    // The failure-type fields stay null when the lookup yields empty text.
                    // Otherwise szFTB is the byte written as two decimal digits, so 5 becomes 05.
                    if (failureText.Length > 0)
                    {
                        dtc.szFTB = $"{dtc.ucFTB:D2}";
                        dtc.szFTBDescription = string.Format("{0}", failureText);
                    }

                    J2012_DTCs[i] = dtc;
                    J2012_DTCs[i].bInUse = true;
                    Array.Sort(J2012_DTCs);
                    break;
                }
            }
        }

        /// <summary>
        /// Maps a two-bit letter index 0 to 3 onto P, C, B, U. Any other value gives a space, which
        /// never happens here because the only caller masks the index to two bits.
        /// </summary>
        static char GetCodeLetter(byte letterIndex)
        {
            var result = ' ';
            switch (letterIndex)
            {
                case 0:
                    result = 'P';
                    break;
                case 1:
                    result = 'C';
                    break;
                case 2:
                    result = 'B';
                    break;
                case 3:
                    result = 'U';
                    break;
            }

            return result;
        }

        void ParseJ2012Dtc(byte channel, byte source, byte[] message, int offset)
        {
            var dtc = new WWH_J2012_DTC
            {
                ucChannel = channel,
                ucSRC = source
            };
            // The code is read big-endian from the first two record bytes; the third byte is the
            // failure type and the fourth the status mask.
            var rawCode = (ushort)((message[offset] << 8) | message[offset + 1]);
            var failureType = message[offset + 2];
            var statusMask = message[offset + 3];
            // A zero code marks an empty record and adds nothing.
            if (rawCode == 0)
            {
                return;
            }

            // The top two bits select the letter and the low 14 bits the number; 0x4123 gives
            // letter index 1 and number 0x123, written as C0123.
            var letterIndex = (byte)((rawCode & 0xC000) >> 14);
            var codeNumber = (ushort)(rawCode & 0x3FFF);
            var letter = GetCodeLetter(letterIndex);
            // X4 prints the 14-bit number as four hex digits.
            dtc.szCode = $"{letter}{codeNumber:X4}";
            dtc.ucFTB = failureType;
            // Mask 0xD covers bits 1, 4 and 8; when none is set, the code is stored once as
            // Unknown. Otherwise each set bit adds its own entry, so a mask of 0x09 yields both an
            // Active and a PreviouslyActive entry for the same code.
            if ((statusMask & 0xD) == 0)
            {
                dtc.eStatus = DTCStatus.Unknown;
                AddJ2012Dtc(dtc);
                return;
            }

            if ((statusMask & 1) != 0)
            {
                dtc.eStatus = DTCStatus.Active;
                AddJ2012Dtc(dtc);
            }

            if ((statusMask & 4) != 0)
            {
                dtc.eStatus = DTCStatus.Pending;
                AddJ2012Dtc(dtc);
            }

            if ((statusMask & 8) != 0)
            {
                dtc.eStatus = DTCStatus.PreviouslyActive;
                AddJ2012Dtc(dtc);
            }
        }

        void ParseJ1939Dtc(byte channel, byte source, byte[] message, int offset)
        {
            var dtc = new WWH_J1939_DTC
            {
                ucChannel = channel,
                ucSRC = source
            };
            // The SPN takes the first byte as its low 8 bits, the second byte as bits 8-15 and the
            // top three bits of the third byte as bits 16-18. The low five bits of the third byte
            // are the FMI. For example, bytes 0x64, 0x00, 0x23 give SPN 0x10064 (65636) and FMI 3.
            var ulSPN = (message[offset] | ((uint)(message[offset + 1] << 8) & 0xFFFF00u)) | ((uint)(message[offset + 2] >> 5 << 16) & 0xFF0000u);
            var fmi = (byte)(message[offset + 2] & 0x1F);
            var statusMask = message[offset + 3];
            dtc.ulSPN = ulSPN;
            dtc.ucFMI = fmi;
            // Status handling matches ParseJ2012Dtc: Unknown when none of bits 1, 4 or 8 is set,
            // otherwise one entry per set bit.
            if ((statusMask & 0xD) == 0)
            {
                dtc.eStatus = DTCStatus.Unknown;
                AddJ1939Dtc(dtc);
                return;
            }

            if ((statusMask & 1) != 0)
            {
                dtc.eStatus = DTCStatus.Active;
                AddJ1939Dtc(dtc);
            }

            if ((statusMask & 4) != 0)
            {
                dtc.eStatus = DTCStatus.Pending;
                AddJ1939Dtc(dtc);
            }

            if ((statusMask & 8) != 0)
            {
                dtc.eStatus = DTCStatus.PreviouslyActive;
                AddJ1939Dtc(dtc);
            }
        }

        /// <summary>
        /// Expects at least 13 bytes: byte 9 is the source, byte 11 the service and byte 12 the
        /// sub-function. Shorter messages and services other than 89 are ignored.
        /// </summary>
        public void ProcessISO15765Message(byte ucChannel, byte[] ucMessage)
        {
            if (ucMessage.Length < 13)
            {
                return;
            }

            var source = ucMessage[9];
            var serviceId = ucMessage[11];
            var subFunction = ucMessage[12];
            // Sub-function 1 needs at least 17 bytes and records bytes 13 and 14 for this channel
            // and source, replacing any earlier record.
            if (serviceId == 89 && subFunction == 1 && ucMessage.Length >= 17)
            {
                var statusAvailability = ucMessage[13];
                var formatIdentifier = ucMessage[14];
                _ = ucMessage[15];
                _ = ucMessage[16];
                m_dtcSizeInfo[new Tuple<byte, byte>(ucChannel, source)] = new VersionNumber
                {
                    Major = ucChannel,
                    Minor = source,
                    Build = statusAvailability,
                    Revision = formatIdentifier
                };
            }
            else if (serviceId == 89 && subFunction == 2 && ucMessage.Length >= 18)
            {
                _ = ucMessage[13];
                // Records of a sub-function 2 response are decoded only after a sub-function 1
                // response from the same channel and source has been stored.
                if (!m_dtcSizeInfo.TryGetValue(new Tuple<byte, byte>(ucChannel, source), out var value))
                {
                    return;
                }

                // Records are 4 bytes long starting at index 14, and a trailing partial record is
                // skipped. A 21-byte message decodes only the record at 14, while a 22-byte
                // message decodes the records at 14 and 18.
                for (var i = 14; i + 3 < ucMessage.Length; i += 4)
                {
                    // Format byte 2 selects J1939 decoding; any other value is decoded as a J2012
                    // code.
                    switch (value.Revision)
                    {
                        case 2:
                            ParseJ1939Dtc(ucChannel, source, ucMessage, i);
                            break;
                        default:
                            ParseJ2012Dtc(ucChannel, source, ucMessage, i);
                            break;
                    }
                }
            }
        }
    }
}
