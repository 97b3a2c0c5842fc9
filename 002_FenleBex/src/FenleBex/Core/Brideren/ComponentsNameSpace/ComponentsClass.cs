/*
 * Builds a table of vehicle components from incoming J1939 and J1587 messages, with one entry per
 * J1939 source address and one per J1587 MID. Each Process method first registers the sender
 * through the matching Add method, using a code that updates no fields. It then parses the payload
 * for the few identification codes it handles and passes the filled struct to the same Add method.
 * The Add methods either merge changed fields into the existing entry and update the shared
 * TotalMessages and UniqueMessages counters, or take a free slot and re-sort the array. The lookup
 * methods at the end then read the sorted arrays.
 */
using FenleBex.Core.Brideren.RP1210NameSpace;
using System;
using System.Linq;

namespace FenleBex.Core.Brideren.ComponentsNameSpace
{
    public class ComponentsClass
    {
        /// <summary>
        /// One J1939 table slot. CompareTo orders used slots first, by ascending ucSRC, so after
        /// each sort the used entries form a prefix of the array.
        /// </summary>
        public struct J1939Component : IComparable
        {
            /// <summary>
            /// False marks a free slot. The Add method fills the first free slot it finds, and
            /// CompareTo sorts free slots after every used one.
            /// </summary>
            public bool bInUse;
            public byte ucCANChannel;
            /// <summary>
            /// The key that matches messages to entries. It is 255 when a slot is built through the
            /// constructor, and 0 in an all-zero default struct.
            /// </summary>
            public byte ucSRC;
            public string szSRCDescription;
            public string szVIN;
            public string szMake;
            public string szModel;
            public string szSerialNumber;
            public string szUnitNumber;
            public string szSoftwareID;
            public string szECUPartNumber;
            public string szECUSerialNumber;
            public string szECULocation;
            public string szECUType;
            public string szECUManufacturer;

            /// <summary>
            /// Callers pass an argument, as new J1939Component(0) does. In C#, new J1939Component()
            /// without one gives the all-zero default with ucSRC 0 instead of this constructor's
            /// 255.
            /// </summary>
            public J1939Component(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                ucSRC = byte.MaxValue;
                szSRCDescription = null;
                szVIN = null;
                szMake = null;
                szModel = null;
                szSerialNumber = null;
                szUnitNumber = null;
                szSoftwareID = null;
                szECUPartNumber = null;
                szECUSerialNumber = null;
                szECULocation = null;
                szECUType = null;
                szECUManufacturer = null;
            }

            /// <summary>
            /// Returns 0 when obj is not a J1939Component. For two components, a used slot sorts
            /// before a free one, and two used slots order by ucSRC; for example SRC 0 comes before
            /// SRC 3.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is J1939Component)
                {
                    var a = (J1939Component)this;
                    var b = (J1939Component)obj;

                    // All free slots compare equal, so their order after Array.Sort is not fixed.
                    // This does not matter because free slots carry no data.
                    if (!a.bInUse && !b.bInUse)
                        return 0;
                    if (a.bInUse && !b.bInUse)
                        return -1;
                    if (!a.bInUse && b.bInUse)
                        return 1;
                    if (a.ucSRC > b.ucSRC)
                        return 1;
                    if (a.ucSRC < b.ucSRC)
                        return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// A UDS counterpart of the J1939 entry with an added BootSoftwareID and no in-use flag.
        /// Both ordering and equality look only at SRC.
        /// </summary>
        public struct UDSComponent : IComparable, IEquatable<UDSComponent>
        {
            public byte CANChannel;
            public byte SRC;
            public string SRCDescription;
            public string VIN;
            public string Make;
            public string Model;
            public string SerialNumber;
            public string UnitNumber;
            public string SoftwareID;
            public string ECUPartNumber;
            public string ECUSerialNumber;
            public string ECULocation;
            public string ECUType;
            public string ECUManufacturer;
            public string BootSoftwareID;

            /// <summary>
            /// As with the other structs, an argument must be passed to get SRC 255 rather than the
            /// all-zero default.
            /// </summary>
            public UDSComponent(int iUnused = 0)
            {
                CANChannel = 0;
                SRC = byte.MaxValue;
                SRCDescription = null;
                VIN = null;
                Make = null;
                Model = null;
                SerialNumber = null;
                UnitNumber = null;
                SoftwareID = null;
                ECUPartNumber = null;
                ECUSerialNumber = null;
                ECULocation = null;
                ECUType = null;
                ECUManufacturer = null;
                BootSoftwareID = null;
            }

            /// <summary>
            /// Orders by SRC ascending; for example SRC 0x10 sorts before 0x20. It returns 0 for a
            /// non-UDSComponent argument or an equal SRC.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is UDSComponent)
                {
                    var a = (UDSComponent)this;
                    var b = (UDSComponent)obj;

                    if (a.SRC > b.SRC)
                        return 1;
                    if (a.SRC < b.SRC)
                        return -1;
                }
                return 0;
            }

            /// <summary>
            /// Two components with the same SRC are equal even if every string field differs.
            /// </summary>
            public bool Equals(UDSComponent other)
            {
                if (this.SRC != other.SRC)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// One J1587 table slot, keyed by ucMID. It uses the same used-first, then ascending-key
        /// ordering as the J1939 slot.
        /// </summary>
        public struct J1587Component : IComparable
        {
            public bool bInUse;
            public byte ucMID;
            public string szMIDDescription;
            public string szVIN;
            public string szMake;
            public string szModel;
            public string szSerialNumber;
            public string szUnitNumber;
            public string szSoftwareID;

            public J1587Component(int iUnused = 0)
            {
                bInUse = false;
                // 255 is the unset value. ProcessJ1587Message also passes byte.MaxValue as the
                // code that only registers a MID.
                ucMID = byte.MaxValue;
                szMIDDescription = null;
                szVIN = null;
                szMake = null;
                szModel = null;
                szSerialNumber = null;
                szUnitNumber = null;
                szSoftwareID = null;
            }

            /// <summary>
            /// Mirrors the J1939 ordering with ucMID in place of ucSRC. Free slots tie, used slots
            /// come first, and a non-matching type compares as 0.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is J1587Component)
                {
                    var a = (J1587Component)this;
                    var b = (J1587Component)obj;

                    if (!a.bInUse && !b.bInUse)
                        return 0;
                    if (a.bInUse && !b.bInUse)
                        return -1;
                    if (!a.bInUse && b.bInUse)
                        return 1;
                    if (a.ucMID > b.ucMID)
                        return 1;
                    if (a.ucMID < b.ucMID)
                        return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Shared by both Add methods. It counts each message that reaches a handled code for an
        /// already listed sender, and registration-only calls are not counted.
        /// </summary>
        public uint TotalMessages;
        /// <summary>
        /// Counts the subset of those messages that changed at least one stored field. Resending
        /// the same data raises TotalMessages only.
        /// </summary>
        public uint UniqueMessages;
        /// <summary>
        /// Both arrays hold 256 slots. Because the Add methods never create a second used entry for
        /// the same byte key, 256 slots fit every possible key.
        /// </summary>
        public J1939Component[] J1939ComponentList;
        public J1587Component[] J1587ComponentList;

        /// <summary>
        /// Always returns true, whatever the PGN, even if the table is full. It does not check
        /// whether registration succeeded.
        /// </summary>
        public bool ProcessJ1939Message(RP1210Class.sJ1939Message sMsg)
        {
            var sComp = new J1939Component(0);

            var c = 0;
            sComp.ucSRC = sMsg.ucSRC;

            // UInt32.MaxValue matches no case in AddJ1939ComponentToList. An already listed sender
            // is left untouched and uncounted, and a new one is added with only its address and
            // description. This means the later call for a handled PGN always finds an existing
            // entry to merge into.
            AddJ1939ComponentToList(sComp, UInt32.MaxValue);

            switch (sMsg.ulPGN)
            {
                // Four '*'-separated fields in order: make, model, serial number and unit number.
                // For example, payload bytes "AB*CD*EF*GH*" build Make from A,B, Model from C,D,
                // and so on. A field whose loop reads no bytes stays null, so "AB**" leaves Model
                // null.
                case 65259:
                    // Make the component assignments even bigger than 6 spaces just in case there is a missing termination char *
                    if (sMsg.ucData.Length <= sMsg.nDataLength + 10)
                        Array.Resize(ref sMsg.ucData, sMsg.ucData.Length + 10);

                    // Six '*' bytes after the payload mean every field loop finds a terminator
                    // even if the sender left some out. If the payload has no '*' at all, Make
                    // takes all nDataLength bytes and the remaining fields hit a padding '*' at
                    // once and stay null.
                    sMsg.ucData[sMsg.nDataLength] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 1] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 2] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 3] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 4] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 5] = (byte)'*';

                    // Stops at the first '*' or at the array end. The += on a null string starts a
                    // new string with the first appended value.
                    for (c = 0; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szMake += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    // Steps past the '*' that ended the field, so the next loop starts on the
                    // first byte of the next field instead of stopping at once.
                    c++;

                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szModel += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szSerialNumber += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szUnitNumber += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    // Merges the four parsed fields into the sender's entry. Any that differ from
                    // the stored values replace them and count as a unique message.
                    AddJ1939ComponentToList(sComp, 65259);

                    break;
                // Five '*'-separated fields in order: ECU part number, serial number, location,
                // type and manufacturer. The six padding stars are enough to end all five fields.
                case 64965:

                    // Make the component assignment even bigger than 6 spaces just in case there is a missing termination char
                    if (sMsg.ucData.Length <= sMsg.nDataLength + 10)
                        Array.Resize(ref sMsg.ucData, sMsg.ucData.Length + 10);

                    sMsg.ucData[sMsg.nDataLength] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 1] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 2] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 3] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 4] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 5] = (byte)'*';

                    for (c = 0; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szECUPartNumber += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szECUSerialNumber += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szECULocation += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szECUType += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szECUManufacturer += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    AddJ1939ComponentToList(sComp, 64965);

                    break;
                // No padding or splitting here. Every byte from index 1 up to nDataLength, '*'
                // bytes included, is appended to one szSoftwareID, and byte 0 is skipped as the
                // length byte.
                case 65242:

                    // The software ID starts with a length byte like all the others that can contain a variable number of ID numbers but
                    // as there can be several instances of a Software ID (usually for bootloaders too) each instance is terminated with a * and then
                    // it starts over again with a length byte.  The entire list always ends with a double * terminator.
                    for (c = 1; c < sMsg.nDataLength; c++)
                    {
                        sComp.szSoftwareID += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }

                    // Add this component
                    AddJ1939ComponentToList(sComp, 65242);

                    break;

                // c is still 0 here because only one case runs per call, so the VIN scan starts at
                // the first payload byte.
                case 65260:
                    // Make the component assignment even bigger than 6 spaces just in case there is a missing termination char
                    if (sMsg.ucData.Length <= sMsg.nDataLength + 10)
                        Array.Resize(ref sMsg.ucData, sMsg.ucData.Length + 10);

                    sMsg.ucData[sMsg.nDataLength] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 1] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 2] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 3] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 4] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 5] = (byte)'*';

                    // The VIN is everything before the first '*', or before the padding when the
                    // payload has no '*'.
                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szVIN += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }

                    AddJ1939ComponentToList(sComp, 65260);

                    break;

                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Always returns true. MIDs 10 and 11 are dropped before registration, so they never get a
        /// table entry.
        /// </summary>
        public bool ProcessJ1587Message(RP1210Class.sJ1587Message sMsg)
        {
            var sComp = new J1587Component(0);

            if ((sMsg.ucMID == 10) || (sMsg.ucMID == 11))
                return true;

            sComp.ucMID = sMsg.ucMID;
            // byte.MaxValue matches no PID case in AddJ1587ComponentToList. This call only adds an
            // unseen MID with its description and never changes the counters.
            AddJ1587ComponentToList(sComp, byte.MaxValue);

            var uiIndex = 0;
            switch (sMsg.usPID)
            {
                // PIDs 233, 234 and 237 copy the whole payload from index 0 to nDataLength into
                // one field without looking for '*'.
                case 233:
                    for (; uiIndex < sMsg.nDataLength; uiIndex++)
                    {
                        sComp.szUnitNumber += Utilities.PrintableChar(sMsg.ucData[uiIndex], ' ');
                    }
                    AddJ1587ComponentToList(sComp, 233);

                    break;

                case 234:
                    for (; uiIndex < sMsg.nDataLength; uiIndex++)
                    {
                        sComp.szSoftwareID += Utilities.PrintableChar(sMsg.ucData[uiIndex], ' ');
                    }
                    AddJ1587ComponentToList(sComp, 234);
                    break;

                case 237:
                    for (; uiIndex < sMsg.nDataLength; uiIndex++)
                    {
                        sComp.szVIN += Utilities.PrintableChar(sMsg.ucData[uiIndex], ' ');
                    }
                    AddJ1587ComponentToList(sComp, 237);
                    break;

                // Three '*'-separated fields: make, model and serial number. The same six-star
                // padding ends any field that lacks a terminator.
                case 243:
                    // Make the component assignment even bigger than 6 spaces just in case there is a missing termination char
                    if (sMsg.ucData.Length <= sMsg.nDataLength + 10)
                        Array.Resize(ref sMsg.ucData, sMsg.ucData.Length + 10);

                    sMsg.ucData[sMsg.nDataLength] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 1] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 2] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 3] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 4] = (byte)'*';
                    sMsg.ucData[sMsg.nDataLength + 5] = (byte)'*';

                    int c = 0;
                    // Starts at index 1, so byte 0 of the payload is not part of the make.
                    for (c = 1; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szMake += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    if (sComp.szMake == "*NONE*")
                        sComp.szMake = "None";

                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szModel += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    for (; (c < sMsg.ucData.Length) && (sMsg.ucData[c] != (byte)'*'); c++)
                    {
                        sComp.szSerialNumber += Utilities.PrintableChar(sMsg.ucData[c], ' ');
                    }
                    c++;

                    // Merges make, model and serial number into the MID's entry. Each one that
                    // changed counts toward a unique message.
                    AddJ1587ComponentToList(sComp, 243);
                    break;

                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds every slot through the constructor, which frees it and sets the key to 255,
        /// then zeroes both counters. The existing arrays are reused, so their size stays at
        /// whatever the constructor allocated.
        /// </summary>
        public void Initialize()
        {
            for (var i = 0; i < J1939ComponentList.Length; i++)
            {
                J1939ComponentList[i] = new J1939Component(0);
            }

            for (var i = 0; i < J1587ComponentList.Length; i++)
            {
                J1587ComponentList[i] = new J1587Component(0);
            }

            TotalMessages = 0;
            UniqueMessages = 0;
        }

        /// <summary>
        /// Both arrays must exist before Initialize runs, because Initialize only walks them and
        /// does not allocate.
        /// </summary>
        public ComponentsClass(int iUnused = 0)
        {
            J1939ComponentList = new J1939Component[256];
            J1587ComponentList = new J1587Component[256];

            Initialize();
        }

        /// <summary>
        /// Returns true when the sender was already listed (after merging by PGN) or was added to a
        /// free slot. It returns false only when no slot is free. A new entry is stored as given,
        /// with no counting and no merge step.
        /// </summary>
        public bool AddJ1939ComponentToList(J1939Component sComp, UInt32 ulPGN)
        {
            // Look for a match in the list already.

            for (var i = 0; i < J1939ComponentList.Length; i++)
            {
                // A linear scan over all 256 slots. Free slots are skipped even if their key
                // matches, so only live entries are updated.
                if ((J1939ComponentList[i].bInUse == true) && (J1939ComponentList[i].ucSRC == sComp.ucSRC))
                {
                    var isUnique = false;

                    // Each handled PGN compares only its own fields, using string value equality.
                    // A null stored value against a parsed string counts as a change; for example,
                    // the first 65259 from a source moves Make from null to the parsed text.
                    switch (ulPGN)
                    {
                        case 65259:
                            TotalMessages++;
                            if (J1939ComponentList[i].szMake != sComp.szMake)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szMake = sComp.szMake;
                            }
                            if (J1939ComponentList[i].szModel != sComp.szModel)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szModel = sComp.szModel;
                            }
                            if (J1939ComponentList[i].szSerialNumber != sComp.szSerialNumber)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szSerialNumber = sComp.szSerialNumber;
                            }
                            if (J1939ComponentList[i].szUnitNumber != sComp.szUnitNumber)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szUnitNumber = sComp.szUnitNumber;
                            }
                            break;

                        case 64965:
                            TotalMessages++;
                            if (J1939ComponentList[i].szECUPartNumber != sComp.szECUPartNumber)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szECUPartNumber = sComp.szECUPartNumber;
                            }
                            if (J1939ComponentList[i].szECUSerialNumber != sComp.szECUSerialNumber)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szECUSerialNumber = sComp.szECUSerialNumber;
                            }
                            if (J1939ComponentList[i].szECULocation != sComp.szECULocation)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szECULocation = sComp.szECULocation;
                            }
                            if (J1939ComponentList[i].szECUType != sComp.szECUType)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szECUType = sComp.szECUType;
                            }
                            if (J1939ComponentList[i].szECUManufacturer != sComp.szECUManufacturer)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szECUManufacturer = sComp.szECUManufacturer;
                            }
                            break;

                        case 65242:
                            TotalMessages++;
                            if (J1939ComponentList[i].szSoftwareID != sComp.szSoftwareID)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szSoftwareID = sComp.szSoftwareID;
                            }
                            break;

                        case 65260:
                            TotalMessages++;
                            if (J1939ComponentList[i].szVIN != sComp.szVIN)
                            {
                                isUnique = true;
                                J1939ComponentList[i].szVIN = sComp.szVIN;
                            }
                            break;
                    }

                    // Many changed fields in one message still add only one to UniqueMessages.
                    if (isUnique)
                        UniqueMessages++;
                    return true;
                }
            }

            // Add it as a new item if it was not found in the list already and there is room for it
            for (var i = 0; i < J1939ComponentList.Length; i++)
            {
                // Because the array stays sorted with used slots first, the first free slot is the
                // one just past the used prefix.
                if (J1939ComponentList[i].bInUse == false)
                {
                    J1939ComponentList[i] = sComp;
                    // The description is filled only when the entry is created. Later merges never
                    // refresh it.
                    J1939ComponentList[i].szSRCDescription = SRCMID.LookupSRCDescription(sComp.ucSRC);
                    J1939ComponentList[i].bInUse = true;
                    // Sorting after each insertion keeps entries ordered by ucSRC. It also moves
                    // entries, so an index read before an Add may point to a different sender
                    // afterwards.
                    Array.Sort(J1939ComponentList);

                    return true;
                }
            }

            // No room to add the item
            return false;
        }

        /// <summary>
        /// Same flow as the J1939 version, keyed by ucMID and switched on the PID. A new entry gets
        /// its MID description, and the array is sorted after each insert.
        /// </summary>
        public bool AddJ1587ComponentToList(J1587Component sComp, byte ucPID)
        {
            // Look for a match in the list already.

            for (var i = 0; i < J1587ComponentList.Length; i++)
            {
                if ((J1587ComponentList[i].bInUse == true) && (J1587ComponentList[i].ucMID == sComp.ucMID))
                {
                    var isUnique = false;

                    // PID 243 updates make, model and serial number. 233, 234 and 237 each update
                    // one field, and any other value, including 255, changes nothing.
                    switch (ucPID)
                    {
                        case 233:
                            TotalMessages++;
                            if (J1587ComponentList[i].szUnitNumber != sComp.szUnitNumber)
                            {
                                isUnique = true;
                                J1587ComponentList[i].szUnitNumber = sComp.szUnitNumber;
                            }
                            break;

                        case 234:
                            TotalMessages++;
                            if (J1587ComponentList[i].szSoftwareID != sComp.szSoftwareID)
                            {
                                isUnique = true;
                                J1587ComponentList[i].szSoftwareID = sComp.szSoftwareID;
                            }
                            break;

                        case 243:
                            TotalMessages++;
                            if (J1587ComponentList[i].szMake != sComp.szMake)
                            {
                                isUnique = true;
                                J1587ComponentList[i].szMake = sComp.szMake;
                            }
                            if (J1587ComponentList[i].szModel != sComp.szModel)
                            {
                                isUnique = true;
                                J1587ComponentList[i].szModel = sComp.szModel;
                            }
                            if (J1587ComponentList[i].szSerialNumber != sComp.szSerialNumber)
                            {
                                isUnique = true;
                                J1587ComponentList[i].szSerialNumber = sComp.szSerialNumber;
                            }
                            break;

                        case 237:
                            TotalMessages++;
                            if (J1587ComponentList[i].szVIN != sComp.szVIN)
                            {
                                isUnique = true;
                                J1587ComponentList[i].szVIN = sComp.szVIN;
                            }
                            break;
                    }

                    if (isUnique)
                        UniqueMessages++;
                    return true;
                }
            }

            // Add it as a new item if it was not found in the list already and there is room for it
            for (var i = 0; i < J1587ComponentList.Length; i++)
            {
                if (J1587ComponentList[i].bInUse == false)
                {
                    J1587ComponentList[i] = sComp;
                    J1587ComponentList[i].szMIDDescription = SRCMID.LookupMIDDescription(sComp.ucMID);
                    J1587ComponentList[i].bInUse = true;
                    // Keeps used J1587 slots first and in ascending MID order, just as in the
                    // J1939 list.
                    Array.Sort(J1587ComponentList);

                    return true;
                }
            }

            // No room to add the item
            return false;
        }

        /// <summary>
        /// Returns the szMake of the first slot whose key matches, which may be null. It returns an
        /// empty string when no slot matches. The bool picks which table is searched.
        /// </summary>
        public string GetJ1939OrJ1587VMRSCode(byte ucSRCMID, bool bJ1939)
        {
            if (bJ1939)
            {
                for (var i = 0; i < J1939ComponentList.Length; i++)
                {
                    // The bInUse flag is not tested here. Because of the sort order, a used entry
                    // with the key is reached before any free slot.
                    if (ucSRCMID == J1939ComponentList[i].ucSRC)
                    {
                        return J1939ComponentList[i].szMake;
                    }
                }
            }
            else
            {
                for (var i = 0; i < J1587ComponentList.Length; i++)
                {
                    if (ucSRCMID == J1587ComponentList[i].ucMID)
                    {
                        return J1587ComponentList[i].szMake;
                    }
                }
            }
            // An empty string for "not found" lets callers tell it apart from a null make on a
            // matching slot.
            return "";
        }

        /// <summary>
        /// Case-insensitive substring search over used J1939 entries with a non-empty make. The
        /// make argument must not be null, since ToLower is called on it. An empty argument matches
        /// any used entry that has a make.
        /// </summary>
        public bool CheckForJ1939Make(string make)
        {
            // For example, "ab" matches a stored make "XAB" because both sides are lowered before
            // Contains.
            var matches = J1939ComponentList.Where(c => c.bInUse == true && !String.IsNullOrEmpty(c.szMake) && c.szMake.ToLower().Contains(make.ToLower())).ToList();

            return matches.Count > 0;
        }
    }
}
