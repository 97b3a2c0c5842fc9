/*
 * Turns diagnostic subfunction bytes into display names and keeps the UDSDTCList table of DTC
 * records. InitializeLists puts a new DtcRecord in every slot, and then AddUDSDTCToList merges
 * incoming records into the table. A record that matches one already stored on the same CAN
 * channel replaces it in place. A new record goes into the first free slot, and the whole array is
 * then re-sorted. CheckUDSDTCsForWarningLamp reads the same table and reports whether any in-use
 * record has the top bit of its raw status set.
 */
using System;

namespace FenleBex.Core.Brideren.UDSNameSpace
{
    public partial class UDSClass
    {
        /// <summary>
        /// Static and independent of the DTC table. It maps every byte from 0x00 to 0x7F to a label
        /// through a chain of equality tests, one per value. Most of these labels are "Reserved", a
        /// few are descriptive names, and several are a hash followed by the hex value, such as
        /// "#0A". The labels are returned exactly as written, so callers that compare against them
        /// must use the same spelling.
        /// </summary>
        public static string LookupSubfunction(System.Byte ucSubfunction)
        {
            // The tests are checked in order, but each value has exactly one branch, so the order
            // does not change the result. For example, 0x05 reaches the sixth test and returns
            // "DTCExtendedDataRecordByDTCNumber".
            if (ucSubfunction == 0x00)
                return "Reserved";

            else if (ucSubfunction == 0x01)
                return "#01";

            else if (ucSubfunction == 0x02)
                return "DTCSnapshotIdentification";

            else if (ucSubfunction == 0x03)
                return "DTCSnapshotRecordByDTCNumber";

            else if (ucSubfunction == 0x04)
                return "DTCSnapshotRecordByRecordNumber";

            else if (ucSubfunction == 0x05)
                return "DTCExtendedDataRecordByDTCNumber";

            else if (ucSubfunction == 0x06)
                return "DTCExtDataRecordByRecordNumber";

            else if (ucSubfunction == 0x07)
                return "NumberOfDTCByStatusMask";

            else if (ucSubfunction == 0x08)
                return "DTCByStatusMask";

            else if (ucSubfunction == 0x09)
                return "DTCWithPermanentStatus";

            else if (ucSubfunction == 0x0A)
                return "#0A";

            else if (ucSubfunction == 0x0B)
                return "#0B";

            else if (ucSubfunction == 0x0C)
                return "#0C";

            else if (ucSubfunction == 0x0D)
                return "#0D";

            else if (ucSubfunction == 0x0E)
                return "#0E";

            else if (ucSubfunction == 0x0F)
                return "#0F";

            else if (ucSubfunction == 0x10)
                return "#10";

            else if (ucSubfunction == 0x11)
                return "#11";

            else if (ucSubfunction == 0x12)
                return "#12";

            else if (ucSubfunction == 0x13)
                return "#13";

            else if (ucSubfunction == 0x14)
                return "#14";

            else if (ucSubfunction == 0x15)
                return "#15";

            else if (ucSubfunction == 0x16)
                return "#16";

            else if (ucSubfunction == 0x17)
                return "Reserved";

            else if (ucSubfunction == 0x18)
                return "Reserved";

            else if (ucSubfunction == 0x19)
                return "Reserved";

            else if (ucSubfunction == 0x1A)
                return "Reserved";

            else if (ucSubfunction == 0x1B)
                return "Reserved";

            else if (ucSubfunction == 0x1C)
                return "Reserved";

            else if (ucSubfunction == 0x1D)
                return "Reserved";

            else if (ucSubfunction == 0x1E)
                return "Reserved";

            else if (ucSubfunction == 0x1F)
                return "Reserved";

            else if (ucSubfunction == 0x20)
                return "Reserved";

            else if (ucSubfunction == 0x21)
                return "Reserved";

            else if (ucSubfunction == 0x22)
                return "Reserved";

            else if (ucSubfunction == 0x23)
                return "Reserved";

            else if (ucSubfunction == 0x24)
                return "Reserved";

            else if (ucSubfunction == 0x25)
                return "Reserved";

            else if (ucSubfunction == 0x26)
                return "Reserved";

            else if (ucSubfunction == 0x27)
                return "Reserved";

            else if (ucSubfunction == 0x28)
                return "Reserved";

            else if (ucSubfunction == 0x29)
                return "Reserved";

            else if (ucSubfunction == 0x2A)
                return "Reserved";

            else if (ucSubfunction == 0x2B)
                return "Reserved";

            else if (ucSubfunction == 0x2C)
                return "Reserved";

            else if (ucSubfunction == 0x2D)
                return "Reserved";

            else if (ucSubfunction == 0x2E)
                return "Reserved";

            else if (ucSubfunction == 0x2F)
                return "Reserved";

            else if (ucSubfunction == 0x30)
                return "Reserved";

            else if (ucSubfunction == 0x31)
                return "Reserved";

            else if (ucSubfunction == 0x32)
                return "Reserved";

            else if (ucSubfunction == 0x33)
                return "Reserved";

            else if (ucSubfunction == 0x34)
                return "Reserved";

            else if (ucSubfunction == 0x35)
                return "Reserved";

            else if (ucSubfunction == 0x36)
                return "Reserved";

            else if (ucSubfunction == 0x37)
                return "Reserved";

            else if (ucSubfunction == 0x38)
                return "Reserved";

            else if (ucSubfunction == 0x39)
                return "Reserved";

            else if (ucSubfunction == 0x3A)
                return "Reserved";

            else if (ucSubfunction == 0x3B)
                return "Reserved";

            else if (ucSubfunction == 0x3C)
                return "Reserved";

            else if (ucSubfunction == 0x3D)
                return "Reserved";

            else if (ucSubfunction == 0x3E)
                return "Reserved";

            else if (ucSubfunction == 0x3F)
                return "Reserved";

            else if (ucSubfunction == 0x40)
                return "Reserved";

            else if (ucSubfunction == 0x41)
                return "Reserved";

            else if (ucSubfunction == 0x42)
                return "WdbiLocID";

            else if (ucSubfunction == 0x43)
                return "Reserved";

            else if (ucSubfunction == 0x44)
                return "Reserved";

            else if (ucSubfunction == 0x45)
                return "Reserved";

            else if (ucSubfunction == 0x46)
                return "Reserved";

            else if (ucSubfunction == 0x47)
                return "Reserved";

            else if (ucSubfunction == 0x48)
                return "Reserved";

            else if (ucSubfunction == 0x49)
                return "Reserved";

            else if (ucSubfunction == 0x4A)
                return "Reserved";

            else if (ucSubfunction == 0x4B)
                return "Reserved";

            else if (ucSubfunction == 0x4C)
                return "Reserved";

            else if (ucSubfunction == 0x4D)
                return "Reserved";

            else if (ucSubfunction == 0x4E)
                return "Reserved";

            else if (ucSubfunction == 0x4F)
                return "Reserved";

            else if (ucSubfunction == 0x50)
                return "Reserved";

            else if (ucSubfunction == 0x51)
                return "Reserved";

            else if (ucSubfunction == 0x52)
                return "Reserved";

            else if (ucSubfunction == 0x53)
                return "Reserved";

            else if (ucSubfunction == 0x54)
                return "Reserved";

            else if (ucSubfunction == 0x55)
                return "#55";

            else if (ucSubfunction == 0x56)
                return "Reserved";

            else if (ucSubfunction == 0x57)
                return "Reserved";

            else if (ucSubfunction == 0x58)
                return "Reserved";

            else if (ucSubfunction == 0x59)
                return "Reserved";

            else if (ucSubfunction == 0x5A)
                return "Reserved";

            else if (ucSubfunction == 0x5B)
                return "Reserved";

            else if (ucSubfunction == 0x5C)
                return "Reserved";

            else if (ucSubfunction == 0x5D)
                return "Reserved";

            else if (ucSubfunction == 0x5E)
                return "Reserved";

            else if (ucSubfunction == 0x5F)
                return "Reserved";

            else if (ucSubfunction == 0x60)
                return "Reserved";

            else if (ucSubfunction == 0x61)
                return "Reserved";

            else if (ucSubfunction == 0x62)
                return "Reserved";

            else if (ucSubfunction == 0x63)
                return "Reserved";

            else if (ucSubfunction == 0x64)
                return "Reserved";

            else if (ucSubfunction == 0x65)
                return "Reserved";

            else if (ucSubfunction == 0x66)
                return "Reserved";

            else if (ucSubfunction == 0x67)
                return "Reserved";

            else if (ucSubfunction == 0x68)
                return "Reserved";

            else if (ucSubfunction == 0x69)
                return "Reserved";

            else if (ucSubfunction == 0x6A)
                return "Reserved";

            else if (ucSubfunction == 0x6B)
                return "Reserved";

            else if (ucSubfunction == 0x6C)
                return "Reserved";

            else if (ucSubfunction == 0x6D)
                return "Reserved";

            else if (ucSubfunction == 0x6E)
                return "Reserved";

            else if (ucSubfunction == 0x6F)
                return "Reserved";

            else if (ucSubfunction == 0x70)
                return "Reserved";

            else if (ucSubfunction == 0x71)
                return "Reserved";

            else if (ucSubfunction == 0x72)
                return "Reserved";

            else if (ucSubfunction == 0x73)
                return "Reserved";

            else if (ucSubfunction == 0x74)
                return "Reserved";

            else if (ucSubfunction == 0x75)
                return "Reserved";

            else if (ucSubfunction == 0x76)
                return "Reserved";

            else if (ucSubfunction == 0x77)
                return "Reserved";

            else if (ucSubfunction == 0x78)
                return "Reserved";

            else if (ucSubfunction == 0x79)
                return "Reserved";

            else if (ucSubfunction == 0x7A)
                return "Reserved";

            else if (ucSubfunction == 0x7B)
                return "Reserved";

            else if (ucSubfunction == 0x7C)
                return "Reserved";

            else if (ucSubfunction == 0x7D)
                return "Reserved";

            else if (ucSubfunction == 0x7E)
                return "Reserved";

            else if (ucSubfunction == 0x7F)
                return "Reserved";

            // Only bytes from 0x80 through 0xFF get past the chain and reach this return.
            return "#Uknown (0x' + IntToHex(ucSubfunction, 2) + ')";
        }

        /// <summary>
        /// Replaces every slot with a freshly built DtcRecord(255), so any earlier contents are
        /// discarded. Both methods below read bInUse on every slot with no null check, so this fill
        /// comes before they run.
        /// </summary>
        public void InitializeLists()
        {
            for (int i = 0; i < UDSDTCList.Length; i++)
            {
                UDSDTCList[i] = new DtcRecord(255);
            }
        }

        /// <summary>
        /// Returns true when the record was either merged or inserted. Returns false only when no
        /// slot matched and every slot was already in use. The CAN channel is passed separately and
        /// written onto the stored slot in both cases, so the ucCANChannel value inside sUDSDTC is
        /// not used for matching.
        /// </summary>
        public bool AddUDSDTCToList(DtcRecord sUDSDTC, byte ucCANChannel)        
        {
      // Determine if same DTC is already in list.  If in list, then only need to update the info.
      // If DTC is not in list, then add it
            for (int i = 0; i < UDSDTCList.Length; i++)          
            {
              // Free slots are skipped in the first pass, so a stale record left in an unused slot
              // can never count as a match.
              if (UDSDTCList[i].bInUse == true)                  
              {
                // The channel is part of the key. For example, the same ulDTCRaw reported on
                // channel 1 and on channel 2 fills two separate slots.
                if (UDSDTCList[i].ucCANChannel == ucCANChannel)            
                { 
                  // A match needs ucSRC, ucSubfunction, ulDTCRaw and eDTCType all to be equal. Any
                  // other field, such as ucStatusRaw, may differ, and the incoming record's values
                  // then win.
                  if ((UDSDTCList[i].ucSRC == sUDSDTC.ucSRC) &&
                      (UDSDTCList[i].ucSubfunction == sUDSDTC.ucSubfunction) &&
                      (UDSDTCList[i].ulDTCRaw == sUDSDTC.ulDTCRaw) &&
                      (UDSDTCList[i].eDTCType == sUDSDTC.eDTCType))
                  {
                    // Found a match, so just update the info
                    UDSDTCList[i] = sUDSDTC;
                    // This follows the whole-record assignment, so the channel passed in overrides
                    // whatever the incoming record carried.
                    UDSDTCList[i].ucCANChannel = ucCANChannel;
                    // An update does not re-sort the table, so slot order stays as it was after
                    // the last insert.
                    return true;
                  }
                }
              }
            }

        // If code reaches this point, no match in list was found, so add it if possible
            for (int i = 0; i < UDSDTCList.Length; i++)
            {
                // The search starts from index 0 on every call. Because the table is re-sorted
                // after each insert, slot indices are not stable between calls, and callers should
                // not keep them.
                if (UDSDTCList[i].bInUse == false)
                {
                    // Copies the record into the first free slot, and the next line stamps the
                    // channel, just as in the update path.
                    UDSDTCList[i] = sUDSDTC;
                    UDSDTCList[i].ucCANChannel = ucCANChannel;
                    // Sort them
                    Array.Sort(UDSDTCList);
                    // Array.Sort reorders all slots, free ones included, using DtcRecord's own
                    // comparison. Array.Sort throws InvalidOperationException if that type
                    // provides no comparison.
                    return true;
                }
            }

            // Reached only when every slot has bInUse set and none of them matched the key.
            return false;     // Failed to add DTC to list
        }

        /// <summary>
        /// Scans the table and returns on the first in-use record that has bit 0x80 of ucStatusRaw
        /// set. For example, 0xAF &amp; 0x80 gives 0x80, so that record counts, while 0x2F &amp;
        /// 0x80 gives 0 and it does not.
        /// </summary>
        public bool CheckUDSDTCsForWarningLamp(ref bool bMILLampStatus)
        {
            for (int i = 0; i < UDSDTCList.Length; i++)
            {
                // Free slots are ignored, so their status bytes never affect the lamp result.
                if (UDSDTCList[i].bInUse)
                {
                    // Check for engine warning lamp
                    if ((UDSDTCList[i].ucStatusRaw & 0x80) == 0x80)
                    {
                        // The flag is only ever set to true here. When no record qualifies, the
                        // caller's earlier value is left unchanged, so a caller that wants a fresh
                        // answer must clear it first.
                        bMILLampStatus = true;
                        // Stops at the first qualifying record, so later slots are not examined.
                        return true;
                    }
                }
            }
            // An empty table, or one where every slot is unused, also ends here with the flag
            // untouched.
            return false;
        }       
    }
}
