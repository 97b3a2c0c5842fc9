using System;

namespace FenleBex.Core.Brideren.UDSNameSpace
{
    /*
     * Place all constants and sub-structures used exclusively by UDS DTCs here.
     * 
     * Note that J2012 is the SAE J2012-1 aka SAE J2012-DA the full-fat version of the
     * SAE DTC standard.  It's in an odd place because it is part of the UDS stuff in
     * the ISOBUSLIB, but it is SPN/FMI protocol based so sits with that.
     */
    public partial class UDSClass
    {
        /*
         * UDS UdsEcmInfo
         * 
         * Structure to hold UDS in-use and capability data.
         * 
         * @param[in] bInUse If we have communicated with this ECU using UDS.
         * @param[in] ucCANChannel The CAN Channel the ECU is communicated with.
         * @param[in] ucSRC The J1939 Source Address the ECU is communicating as.
         * @param[in] ucNumberCommunicationAttempts The number of attempts to communicate with this ECU.
         * @param[in] bSupportsUDS If the ECU responds to and supports UDS.
         * @param[in] DTCFormat The Standard type used, see eUDSDTCType.
         * @param[in] iNumberOfDTCs How many DTCs the ECU has stored (informational).
         * @param[in] ucDTCTypesSupported Bitfield of DTC types supported.
         * @param[in] if the ECU supports an UDS SubFn, True by default.
         */
        public struct UdsEcmInfo
        {
            public bool bInUse;
            public byte ucCANChannel;
            public byte ucSRC;
            public byte ucNumberCommunicationAttempts;
            public bool bSupportsUDS;
            public eUDSDTCType eDTCFormat;
            public int iNumberOfDTCs;
            public byte ucDTCTypesSupported;
            public bool bSupports_0x19_0x01;
            public bool bSupports_0x19_0x02;
            public bool bSupports_0x19_0x0B;
            public bool bSupports_0x19_0x0C;
            public bool bSupports_0x19_0x0D;
            public bool bSupports_0x19_0x0E;
            public bool bSupports_0x19_0x12;
            public bool bSupports_0x19_0x13;
            public bool bSupports_0x19_0x15;
            public bool bSupports_0x19_0x42;
            public bool bSupports_0x19_0x55;

            /// <summary>
            /// Structs here cannot declare a parameterless constructor, so a defaulted parameter
            /// provides one that applies these defaults. Using new UdsEcmInfo() with no argument
            /// still calls this constructor. default(UdsEcmInfo) does not, and it leaves every
            /// capability flag false and ucSRC at 0.
            /// </summary>
            public UdsEcmInfo(int iUnused = 0)
            {
                bInUse = false;
                ucCANChannel = 0;
                ucSRC = 255;
                ucNumberCommunicationAttempts = 0;
                // UDS support and every 0x19 subfunction flag start as true. A capability is
                // assumed present until it is set to false.
                bSupportsUDS = true;
                eDTCFormat = eUDSDTCType.eUnused;
                iNumberOfDTCs = 0;
                ucDTCTypesSupported = 0;
                bSupports_0x19_0x01 = true;
                bSupports_0x19_0x02 = true;
                bSupports_0x19_0x0B = true;
                bSupports_0x19_0x0C = true;
                bSupports_0x19_0x0D = true;
                bSupports_0x19_0x0E = true;
                bSupports_0x19_0x12 = true;
                bSupports_0x19_0x13 = true;
                bSupports_0x19_0x15 = true;
                bSupports_0x19_0x42 = true;
                bSupports_0x19_0x55 = true;
            }
        }

        /*
         * UDS NegativeResponse
         * 
         * Structure to hold UDS Negative Response Codes.
         *    
         * @param[in] Code The Hex Value of the NRC as returned by the ECU.
         * @param[in] Name Short text description of the NRC.
         * @param[in] szNRCDescription Medium Length text description of the NRC.
         */
        public struct NegativeResponse
        {
            public byte Code;
            public string Name;
            public string szNRCDescription;

            /// <summary>
            /// Same defaulted-parameter pattern as UdsEcmInfo. The strings start empty rather than
            /// null.
            /// </summary>
            public NegativeResponse(int iUnused = 0)
            {
                Code = 0;
                Name = "";
                szNRCDescription = "";
            }
        }

        /*
        * UDS DTCFailureSubType
        * 
        * Structure to hold J2012/UDS DTC Failure SubTypes.
        *     
        * @param[in] ucSubType The Hex Identifier of the SubType.
        * @param[in] szSubTypeDescription The Text description of the SubType.
        *     
        */
        public struct DTCFailureSubType
        {
            public byte ucSubType;
            public string szSubTypeDescription;

            /// <summary>
            /// Same defaulted-parameter pattern. It leaves szSubTypeDescription empty rather than
            /// null.
            /// </summary>
            public DTCFailureSubType(int iUnused = 0)
            {
                ucSubType = 0;
                szSubTypeDescription = "";
            }
        }

        /*
        * UDS DtcRecord
        * 
        * Structure to hold and populate UDS Diagnostic Trouble Codes and related data.
        *    
        * @param[in] bInUse If this DTC is in use and contains valid data.
        * @param[in] eDTCType DTC Standard this structure uses, take note of the Enumeration numbering!
        * @param[in] ucCANChannel The CAN Channel the associated ECU is communicating on.
        * @param[in] ucSRC The J1939 Source Address the ECU is communicating as.
        * @param[in] ucSubfunction The associated UDS request Subfunction that generated the response.
        * @param[in] szSubfunction Textual description of the request sibfunction.
        * @param[in] szCategory Sorting field for DTCs.
        * @param[in] ulDTCRaw The raw DTC data as sent by the ECU.
        * @param[in] ucStatusRaw The raw DTC StatusByte data as sent by the ECU.
        * @param[in] szDTCStatusArray Array of messages describing the StatusByte bits .
        * @param[in] DtcCode Text version of the DTC.
        * @param[in] szDTCDescription Text Description of the DTC.
        * @param[in] FailureTypeByte Text version of the Failure Type Byte.
        * @param[in] szFTBDescription Text Description of the Failure Type Byte.
        * @param[in] ucDTCFaultDectectionCounter Internal debounce counter, used to determine age of DTC triggerring fault past and present state.
        * @param[in] ucFunctionalGroup Machine subsystem/functional group the DTC is reported under.
        * @param[in] szFunctionalGroup Text Description of the functional group.
        * @param[in] ucSeverity Supplier Defined level of severity of the DTC.
        * @param[in] szSeverity Text Description of the Severity.
        *     
        */
        public struct DtcRecord : IComparable
        {
            public bool bInUse;
            public eUDSDTCType eDTCType;
            public byte ucCANChannel;
            public byte ucSRC;
            public byte ucSubfunction;
            public string szSubfunction;
            public string szCategory;
            public uint ulDTCRaw;
            public byte ucStatusRaw;
            public string[] szDTCStatusArray;
            public string DtcCode;
            public string szDTCDescription;
            public string FailureTypeByte;
            public string szFTBDescription;
            public byte ucDTCFaultDectectionCounter;
            public byte ucFunctionalGroup;
            public string szFunctionalGroup;
            public byte ucSeverity;
            public string szSeverity;

            /// <summary>
            /// The subfunction is fixed at construction, and its text is looked up once here.
            /// Changing ucSubfunction later does not update szSubfunction.
            /// </summary>
            public DtcRecord(byte ucSF)
            {
                bInUse = false;
                eDTCType = eUDSDTCType.eUnused;
                ucCANChannel = 0;
                ucSRC = 255;
                ucSubfunction = ucSF;
                szSubfunction = UDSClass.LookupSubfunction(ucSF);
                szCategory = "";
                // These defaults (raw code 0x00FFFFFF, status 0xFF, counter, group and severity
                // 255) are the values a record holds before it is populated. bInUse stays false
                // until the caller sets it.
                ulDTCRaw = 0x00FFFFFF;
                ucStatusRaw = 0xFF;
                // Eight entries, one for each bit of the status byte.
                szDTCStatusArray = new string[8];
                DtcCode = "";
                szDTCDescription = "";
                FailureTypeByte = "";
                szFTBDescription = "";
                ucDTCFaultDectectionCounter = 255;
                ucFunctionalGroup = 255;
                szFunctionalGroup = "";
                ucSeverity = 255;
                szSeverity = "";

                // Fills every entry with an empty string, so readers of the array never see null.
                for (int i = 0; i < szDTCStatusArray.Length; i++)
                {
                    szDTCStatusArray[i] = "";
                }
            }

            /*
             * CompareTo
             *   
             * Custom sort on DTCs
             * 
             * @param[in] obj The DTC object.
             *   
             */
            public int CompareTo(object obj)
            {
                // A non-DtcRecord argument compares as equal (0), so mixing other types into a
                // sorted collection leaves their relative order unspecified.
                if (obj is DtcRecord)
                {
                    DtcRecord DTCToSort1 = this;
                    DtcRecord DTCToSort2 = (DtcRecord) obj;

                    // Sort keys, in priority order: in-use records first, then CAN channel, source
                    // address, DTC standard, request subfunction, and finally the code itself.
                    // Changing the order of these branches changes the displayed grouping.
                    if (DTCToSort1.bInUse && !DTCToSort2.bInUse)
                    {
                        return(-1);
                    }
                    else if (!DTCToSort1.bInUse && DTCToSort2.bInUse)
                    {
                        return(1);
                    }
                    else if (DTCToSort1.ucCANChannel > DTCToSort2.ucCANChannel)
                    {
                        return(1);
                    }
                    else if (DTCToSort1.ucCANChannel < DTCToSort2.ucCANChannel)
                    {
                        return(-1);
                    }
                    else if (DTCToSort1.ucSRC > DTCToSort2.ucSRC)
                    {
                        return(1);
                    }
                    else if (DTCToSort1.ucSRC < DTCToSort2.ucSRC)
                    {
                        return(-1);
                    }
                    else if (DTCToSort1.eDTCType > DTCToSort2.eDTCType)
                    {
                        return(1);
                    }
                    else if (DTCToSort1.eDTCType < DTCToSort2.eDTCType)
                    {
                        return(-1);
                    }
                    else if (DTCToSort1.ucSubfunction > DTCToSort2.ucSubfunction)
                    {
                        return(1);
                    }
                    else if (DTCToSort1.ucSubfunction < DTCToSort2.ucSubfunction)
                    {
                        return(-1);
                    }
                    else if (( DTCToSort1.eDTCType == eUDSDTCType.J1939 ) && ( DTCToSort2.eDTCType == eUDSDTCType.J1939 ))
                    {
                        /*
                         * Short Circuit, string sort '1' < '2' < '3' etc so we are just interested in which is less.
                         */
                        return ( string.Compare(DTCToSort1.DtcCode, DTCToSort2.DtcCode) );
                    }
                    else if (( DTCToSort1.eDTCType == eUDSDTCType.J2012 ) && ( DTCToSort2.eDTCType == eUDSDTCType.J2012 ))
                    {
                        /*
                         * 'P' < 'C' < 'B' < 'U'
                         */
                        char c1 = DTCToSort1.DtcCode[0];
                        // DtcCode must be non-empty for both records here, or indexing [0] throws.
                        // Every Substring(0, 5) below also requires at least five characters.
                        // Longer codes compare only on their first five characters, so codes
                        // differing only after that compare as equal.
                        char c2 = DTCToSort2.DtcCode[0];

                        // Same-letter pairs compare the five-character prefix as text, for example
                        // "P0101" before "P0420".
                        if (( c1 == 'P' ) && ( c2 == 'P' ))
                        {
                            return(string.Compare(DTCToSort1.DtcCode.Substring(0, 5), DTCToSort2.DtcCode.Substring(0, 5)));
                        }
                        if (( c1 == 'C' ) && ( c2 == 'C' ))
                        {
                            return(string.Compare(DTCToSort1.DtcCode.Substring(0, 5), DTCToSort2.DtcCode.Substring(0, 5)));
                        }
                        if (( c1 == 'B' ) && ( c2 == 'B' ))
                        {
                            return(string.Compare(DTCToSort1.DtcCode.Substring(0, 5), DTCToSort2.DtcCode.Substring(0, 5)));
                        }
                        if (( c1 == 'U' ) && ( c2 == 'U' ))
                        {
                            return(string.Compare(DTCToSort1.DtcCode.Substring(0, 5), DTCToSort2.DtcCode.Substring(0, 5)));
                        }

                        // Cross-letter ordering is P < C < B < U. This first switch returns -1
                        // when this record's letter ranks lower than the other's. A pair it does
                        // not resolve falls through to the mirrored switch below.
                        switch (c1)
                        {
                            case 'C':
                                {
                                    switch (c2)
                                    {
                                        case 'B':
                                        case 'U':
                                            {
                                                return(-1);
                                            }
                                    }

                                    break;
                                }

                            case 'B':
                                {
                                    switch (c2)
                                    {
                                        case 'U':
                                            {
                                                return(-1);
                                            }
                                    }

                                    break;
                                }

                            case 'P':
                                {
                                    switch (c2)
                                    {
                                        case 'C':
                                        case 'B':
                                        case 'U':
                                            {
                                                return(-1);
                                            }
                                    }

                                    break;
                                }
                        }

                        // Mirror of the switch above. It returns 1 when the other record's letter
                        // ranks lower. Both switches are needed because each one only checks the
                        // pairs where its own letter is the lower one.
                        switch (c2)
                        {
                            case 'C':
                                {
                                    switch (c1)
                                    {
                                        case 'B':
                                        case 'U':
                                            {
                                                return(1);
                                            }
                                    }

                                    break;
                                }
                            case 'B':
                                {
                                    switch (c1)
                                    {
                                        case 'U':
                                            {
                                                return(1);
                                            }
                                    }

                                    break;
                                }
                            case 'P':
                                {
                                    switch (c1)
                                    {
                                        case 'C':
                                        case 'B':
                                        case 'U':
                                            {
                                                return(1);
                                            }
                                    }

                                    break;
                                }
                        }

                        // Reached only when a letter is outside P, C, B, U. Such codes fall back
                        // to a plain text comparison of their prefixes.
                        return(string.Compare(DTCToSort1.DtcCode.Substring(0, 5), DTCToSort2.DtcCode.Substring(0, 5)));
                    }
                    else
                    {
                        // All other standards, or mixed J1939/J2012 cases that cannot occur after
                        // the type check, are ordered numerically by the raw DTC value. An
                        // unpopulated record keeps the 0x00FFFFFF default, which sorts after any
                        // smaller raw value.
                        if (DTCToSort1.ulDTCRaw > DTCToSort2.ulDTCRaw)
                        {
                            return(1);
                        }
                        else if (DTCToSort1.ulDTCRaw < DTCToSort2.ulDTCRaw)
                        {
                            return(-1);
                        }
                        else
                        {
                            return(0);
                        }
                    }
                }
                else
                {
                    return(0);
                }
            }
        }

        /*
        * DTC eUDSDTCType
        * 
        * Enumeration to hold the supported DTC Types.
        * Note they are ordered in the order the structure uses for sorting purposes.
        *    
        */
        public enum eUDSDTCType : int
        {
            J2012           = 0x00,
            Iso14229        = 0x01,
            J1939           = 0x02,
            Iso11992        = 0x03,
            J2012WwhObd     = 0x04,
            eUnused         = 0xFF
        }
    }
}
