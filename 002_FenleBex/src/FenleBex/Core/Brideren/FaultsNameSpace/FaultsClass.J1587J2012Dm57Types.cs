using System;

namespace FenleBex.Core.Brideren.FaultsNameSpace
{
    public partial class FaultsClass
    {
        /// <summary>
        /// The integer values follow declaration order, starting at eUnused = 0. Inserting or
        /// reordering members changes every later value, so new members go at the end.
        /// </summary>
        public enum eDMType : int
        {
            eUnused, Dm1, Dm2, Dm6, Dm12, Dm23, Dm27, Dm28, Dm35, Dm41, Dm42, Dm43, Dm44, Dm45, Dm46, Dm47, Dm48, Dm49, Dm50, Dm51, Dm52, Dm53, Dm54,
            Dm4, Dm5, Dm8, Dm10, Dm19, Dm20, Dm21, Dm24, Dm25, Dm26, Dm29, Dm30, Dm31, Dm32, Dm33, Dm34, Dm36, Dm37, Dm38, Dm39, Dm40, Dm56, Dm57
        }

        /// <summary>
        /// Sorting a collection of these with the comparer below puts records in use first, then
        /// orders by ucFaultStatus, ucMID and iSPID, lowest first.
        /// </summary>
        public struct J1587Fault : IComparable
        {
            public bool bInUse;
            public byte ucMID;
            public string szMIDDescription;
            public byte ucOccurenceCountIncluded;
            public uint ulOccurenceCount;
            public byte ucFaultStatus;
            public string szFaultStatus;
            public byte ucStandardOrExpandedDTC;
            public string szStandardOrExpandedDTC;
            public byte PidOrSid;
            public string PidOrSidDescription;
            public int iSPID;
            public string szSAESPIDDescription;
            public string szOEMSPIDDescription;
            public byte Fmi;
            public string szSAEFMIDescription;
            public string szOEMFMIDescription;

            /// <summary>
            /// A struct cannot declare a parameterless constructor here, so the dummy int is what
            /// lets a constructor run at all. Writing new J1587Fault() gives the built-in zeroed
            /// value instead, with null strings rather than "----".
            /// </summary>
            public J1587Fault(int iUnused = 0)
            {
                bInUse = false;
                ucMID = 0;
                szMIDDescription = "----";
                ucOccurenceCountIncluded = 0;
                ulOccurenceCount = 0;
                ucFaultStatus = 0;
                szFaultStatus = "----";
                ucStandardOrExpandedDTC = 0;
                szStandardOrExpandedDTC = "----";
                PidOrSid = 0;
                PidOrSidDescription = "----";
                iSPID = 0;
                szSAESPIDDescription = "----";
                szOEMSPIDDescription = "----";
                Fmi = 0;
                szSAEFMIDescription = "----";
                szOEMFMIDescription = "----";

            } //End default Constructor

            /// <summary>
            /// Comparing with null or with another type returns 0, so such items count as equal
            /// rather than raising an error.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is J1587Fault)
                {
                    J1587Fault Current = this;
                    J1587Fault Other = (J1587Fault)obj;

                    // Check if both of the instances are not in use, if so, return 0
                    if (!Current.bInUse && !Other.bInUse)
                        return 0;

                    // Here we know at least one instance is in use
                    // If the current instance is in use and the other one is not in use, return -1
                    if (Current.bInUse && !Other.bInUse)
                        return -1;

                    // If the current instance is not in use and the other one is in use
                    // than the current instance is lower than the other one
                    if (!Current.bInUse && Other.bInUse)
                        return 1;

                    // A lower status byte sorts first; only in-use records reach this point.
                    if (Current.ucFaultStatus < Other.ucFaultStatus)
                        return -1;

                    if (Current.ucFaultStatus > Other.ucFaultStatus)
                        return 1;

                    // Compare by MID
                    if (Current.ucMID > Other.ucMID)
                        return 1;

                    if (Current.ucMID < Other.ucMID)
                        return -1;

                    // Compare by SID/PID
                    if (Current.iSPID > Other.iSPID)
                        return 1;

                    if (Current.iSPID < Other.iSPID)
                        return -1;


                    // Here the instances are equal
                    return 0;

                }  //End if (obj is J1587Fault)

                return 0;

            } //End int CompareTo(object obj)

        };  //End struct J1587Fault


        /// <summary>
        /// The same dummy-int constructor rule as J1587Fault applies: a plain new J2012Fault()
        /// leaves the strings null.
        /// </summary>
        public struct J2012Fault : IComparable
        {
            public bool bInUse;
            public byte ucCANChannel;
            public byte ucSRC;
            public string szSRCDescription;
            public string szActive; //Active or Inactive
            public string szCode;  //5 characters
            public string szCodeDescription;
            public byte OccurrenceCounter;
            public J2012Fault(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                ucSRC = 0;
                szSRCDescription = "----";
                szActive = "----";
                szCode = "-----";
                szCodeDescription = "---------";
                OccurrenceCounter = 0;

            } //End default Constructor

            /// <summary>
            /// There is no early exit for two unused records. Two default records still compare
            /// equal, because all their later fields hold the same placeholders. Unused records
            /// filled with other data are ordered by those fields.
            /// </summary>
            public int CompareTo(object obj)
            {

                if (obj is J2012Fault)
                {
                    J2012Fault Current = this;
                    J2012Fault Other = (J2012Fault)obj;

                    // If the current instance is in use and the other one is not in use, return -1
                    if (Current.bInUse && !Other.bInUse)
                        return -1;

                    // If the current instance is not in use and the other one is in use
                    // than the current instance is lower than the other one
                    if (!Current.bInUse && Other.bInUse)
                        return 1;


                    // string.Compare uses the current culture. With the texts "Active" and
                    // "Inactive", active records sort ahead of inactive ones. The placeholder
                    // "----" sorts before both.
                    if (string.Compare(Current.szActive, Other.szActive) > 0)
                        return 1;

                    if (string.Compare(Current.szActive, Other.szActive) < 0)
                        return -1;

                    // Compare by ucSRC
                    if (Current.ucSRC > Other.ucSRC)
                        return 1;

                    if (Current.ucSRC < Other.ucSRC)
                        return -1;


                    // Compare by Code
                    if ( string.Compare (Current.szCode, Other.szCode) > 0 )
                        return 1;

                    if ( string.Compare(Current.szCode, Other.szCode) < 0)
                        return -1;


                    // Here the instances are equal
                    return 0;

                }  //End if (obj is J2012Fault)

                return 0;

            } //End int CompareTo(object obj)



        };  //End public struct J2012Fault

        /// <summary>
        /// Values follow the short codes listed beside them; Unknown is 0x63, which is 99 decimal.
        /// </summary>
        public enum CMMNSDTCStatus : short
        {

            Active = 0x0,       //J1939-73:2018 A.4 0x00
            PreviouslyActive = 0x1,
            Unknown = 0x63      //J1939-73:2018 A.4 0x63

        };

        /// <summary>
        /// With no constructor, a new value starts with bInUse false and ucSRC 0.
        /// </summary>
        public partial struct Dm56Message : IComparable
        {
            // bInUse (true if this structure is in use) and ucSRC are declared in FaultsClass.Dm31ToDm56Records.cs.


            /// <summary>
            /// Records in use sort first, then by ucSRC ascending. Null or another type compares as
            /// equal.
            /// </summary>
            public int CompareTo(object obj)
            {

                if (obj is Dm56Message)
                {
                    Dm56Message Current = this;
                    Dm56Message Other = (Dm56Message)obj;

                    // Check if both of the instances are not in use, if so, return 0
                    if (!Current.bInUse && !Other.bInUse)
                        return 0;

                    // Here we know at least one instance is in use
                    // If the current instance is in use and the other one is not in use, return -1
                    if ( Current.bInUse && !Other.bInUse)
                        return -1;

                    // If the current instance is not in use and the other one is in use
                    // than the current instance is lower than the other one
                    if (  !Current.bInUse && Other.bInUse )
                        return 1;

                    // Only in-use pairs reach this point; two unused records have already returned
                    // 0.
                    if ( Current.ucSRC > Other.ucSRC )
                        return 1;

                    if (Current.ucSRC < Other.ucSRC)
                        return -1;

                    return 0;
                }

                return 0;

            }  //End int CompareTo(object obj)

        }; //End struct Dm56Message


        public struct Dm57Message : IComparable
        {
             public bool bInUse;  //true is bytes are valid in the structure
             public byte ucCANChannel;
             public eDMType eType;
             public string szType;

             public byte ucSRC;
             public string szSRCDescription;


             public byte ucEngineOBDWarmUpSequence;
             public string szEngineOBDWarmUpSequence;


             //==DM57 Specific Data==========
             public byte ucReservedForSAEAssignmentByte1;
             public byte ucReservedForSAEAssignmentByte2;


             public byte ucReservedForSAEAssignmentByte3;
             public byte ucReservedForSAEAssignmentByte4;


             public byte ucReservedForSAEAssignmentByte5;
             public byte ucReservedForSAEAssignmentByte6;


             public byte ucReservedForSAEAssignmentByte7;
             public byte ucReservedForSAEAssignmentByte8;

             //==Functions=====
                     
            public Dm57Message(int iUnused = 0) //Default Constructor
            {
                bInUse = false;
                ucCANChannel = 0;
                eType = eDMType.Dm57;
                szType = "DM57";
                ucSRC = 0;
                szSRCDescription = "----";
                ucEngineOBDWarmUpSequence = 0;
                szEngineOBDWarmUpSequence = "----";
                ucReservedForSAEAssignmentByte1 = 0;
                ucReservedForSAEAssignmentByte2 = 0;
                ucReservedForSAEAssignmentByte3 = 0;
                ucReservedForSAEAssignmentByte4 = 0;
                ucReservedForSAEAssignmentByte5 = 0;
                ucReservedForSAEAssignmentByte6 = 0;
                ucReservedForSAEAssignmentByte7 = 0;
                ucReservedForSAEAssignmentByte8 = 0;

            }


            /// <summary>
            /// The ordering matches Dm56Message: in-use records first, then ucSRC ascending.
            /// Channel and type do not affect the order.
            /// </summary>
            public int CompareTo(object obj)
            {

                if (obj is Dm57Message)
                {
                    Dm57Message Current = this;
                    Dm57Message Other = (Dm57Message)obj;

                    // Check if both of the instances are not in use, if so, return 0
                    if (!Current.bInUse && !Other.bInUse)
                        return 0;

                    // Here we know at least one instance is in use
                    // If the current instance is in use and the other one is not in use, return -1
                    if (Current.bInUse && !Other.bInUse)
                        return -1;

                    // If the current instance is not in use and the other one is in use
                    // than the current instance is lower than the other one
                    if (!Current.bInUse && Other.bInUse)
                        return 1;

                    // Two in-use records with the same ucSRC but different ucCANChannel compare
                    // equal, so their relative order after sorting is not fixed.
                    if (Current.ucSRC > Other.ucSRC)
                        return 1;

                    if (Current.ucSRC < Other.ucSRC)
                        return -1;

                    return 0;
                }

                return 0;

            }  //End int CompareTo(object obj)


        }; //End public struct Dm57Message

    }  //End public class FaultsClass
}
