/*
 * Sends OBD-II requests for modes 03, 07 and 0A, and a mode 04 clear, through the RP1210 adapter
 * held in the shared GlobalsClass. It polls the adapter for replies during a timed window and
 * keeps the decoded trouble codes in three fixed 128-slot arrays, one per mode. The live polling
 * loop and the single-buffer decoder both turn each two-byte code into a letter plus four hex
 * digits, look up its description, and pass it to AddToDTCStructArray. That method drops
 * duplicates and re-sorts the array so used slots stay in front. The count and print methods only
 * read the arrays, and Initialize empties them; it runs in the constructor and at the end of each
 * clear whose read window finishes. Every ECM that replies is also registered in the shared
 * supported-PID table.
 */
using System;
using Serilog;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;

namespace FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace
{
    public class RP1210_OBDII_DTCs
    {//*********************************************************************
        #region Structs
        //*********************************************************************
        public struct OBDIIDTC : IComparable
        {
            public bool         bInUse;         //If not set then the data is not valid so don't try to push it
            public uint         ulECM;          //specific ECM
            public string       szCode;         //Shown like this --> P0010
            public string       szDescription;  //if available??? J2012

            /// <summary>
            /// Callers write new OBDIIDTC(0) because new OBDIIDTC() on a struct gives the zeroed
            /// default instead of running this constructor, and that default leaves both strings
            /// null rather than empty.
            /// </summary>
            public OBDIIDTC(int iUnused = 0)
            {   //emtpy constructor disallowed, work-around to have one here
                bInUse = false;
                ulECM = 0;
                szCode = "";
                szDescription = "";
            }

            /// <summary>
            /// Gives Array.Sort its order. In-use entries come before unused ones, then entries
            /// sort by ECM ascending, then by code text through String.Compare, which uses the
            /// current culture. For example, two in-use entries for ECM 0x10 with P0420 and P0300
            /// sort P0300 first, and an in-use entry for ECM 0x08 comes before both. Comparing with
            /// anything that is not an OBDIIDTC returns 0, which means equal.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is OBDIIDTC)
                {
                    OBDIIDTC t1 = (OBDIIDTC)this;
                    OBDIIDTC t2 = (OBDIIDTC)obj;

                    //testing for valid chunks
                    if ((t1.bInUse == true) && (t2.bInUse == false))
                        return -1;

                    if ((t1.bInUse == false) && (t2.bInUse == true))
                        return 1;

                    //They're either both valid or invalid.  Ok, now order them
                    //by ECM, then by code.
                    if (t1.ulECM > t2.ulECM)
                        return 1;

                    if (t1.ulECM < t2.ulECM)
                        return -1;

                    return String.Compare(t1.szCode, t2.szCode);
                }
                return 0;
            }
        }
        //*********************************************************************
        #endregion
        #region Variables
        //*********************************************************************
            GlobalsClass                        cG;

    //Arrays of Mode 3, Mode 7 and Mode A DTCs are managed here
            public OBDIIDTC[]                   Mode3DTCArray;
            /// <summary>
            /// Each of the three arrays is filled in place by AddToDTCStructArray, which sorts
            /// after every insert. As a result, used slots stay at the front and free slots at the
            /// end.
            /// </summary>
            public OBDIIDTC[]                   Mode7DTCArray;
            public OBDIIDTC[]                   ModeADTCArray;
        //*********************************************************************
        #endregion
        //*********************************************************************
        #region Constructors
        //*********************************************************************
            public RP1210_OBDII_DTCs(ref GlobalsClass cGPass)
            {   //Constructor
                // The arrays must exist before Initialize runs, because it writes every slot of
                // all three. The size 128 matches the fixed loop bound that every method here
                // uses.
                Mode3DTCArray                   = new OBDIIDTC[128];
                Mode7DTCArray                   = new OBDIIDTC[128];
                ModeADTCArray                   = new OBDIIDTC[128];
                cG                              = cGPass;
                Initialize();
            }
        //*********************************************************************
        #endregion
        //*********************************************************************
        #region Public methods
        //*********************************************************************
        public short RequestMode3Mode7ModeADTCs(    short       nClientID,
                                                    uint        ulTesterID,
                                                    byte        ucDST,
                                                    byte        ucCANType)
        {   //Requests the Mode 03, 07 and 0A DTCs from all ECMs and stores the responses
            //--------------------------------------------------
            byte[]                  ucModes             =   { 0x03, 0x07, 0x0A };
            // Returns 0 once each of the three modes has had its full read window. A nonzero send
            // result, or read error 142, is returned at once and skips any remaining modes.
            // Replies are matched on the mode byte, so a positive reply to an earlier mode that
            // arrives during a later window is ignored.
            short                   sRetVal             = 0;
            uint                    ulECM               = 0;
            string                  szOut               = "";
            // Starts false for the first request. Each reply unpacked below overwrites it through
            // the out argument, so later modes are sent with the value from the last reply read.
            bool                    bExtended           = false;
            //--------------------------------------------------
            //Not thread protected at pretty wide level, but it shouldn't matter much, mostly used for reporting and some internal function info.
            //--------------------------------------------------
            byte[] ucTxRxBuffer     = new byte[4105];
            //--------------------------------------------------
            //Looking for code in Modes 3, 7, and A 
            //--------------------------------------------------
            szOut += string.Format("Tester ID - {0} CAN Type - {1}", ulTesterID.ToString(cG.szOBDIIECMFormat), RP1210Class.CANType(ucCANType, false));            
            cG.cRP1210.ProgramTrace("", szOut, true);

            // Modes are handled one at a time: each mode is sent and read until its window closes
            // before the next is sent.
            foreach (byte ucMode in ucModes)
            {
                // The 0xFF argument goes with every mode request. A nonzero result is traced with
                // the two-digit mode number and returned, so later modes are never requested.
                if ((sRetVal = cG.cRP1210.J1979RequestModeAndPID_ISO15765_11or29(  nClientID, bExtended, ulTesterID, ucDST, ucMode, 0xFF, ucCANType, out szOut)) != 0)
                {
                    cG.cRP1210.ProgramTrace("", string.Format("{0},", ucMode.ToString("D2")), true);
                    return sRetVal;
                }
                else
                {
                    DateTime dStart, dEnd;
                    //read out all response messages in the buffer
                    dStart = DateTime.Now;
                    // Each mode gets a fresh read window of iNumSecsForOBDIIRead seconds, so
                    // responders that answer late in the window are still read.
                    dEnd = DateTime.Now.AddSeconds(cG.iNumSecsForOBDIIRead);

                    // With no traffic the loop keeps calling the read until the deadline passes;
                    // nothing pauses between calls.
                    while (dStart.CompareTo(dEnd) <= 0) 
                    {
                        // The clock is read again before each read, so no read starts after dEnd.
                        dStart = DateTime.Now;
                        if (dStart.CompareTo(dEnd) > 0)
                            break;
                        //Leave this call non-blocking so some of the ECMs from the previous call can chip in even if we're not getting any new
                        sRetVal = cG.cRP1210.pRP1210_ReadMessage((short)cG.nClientID_OBDII, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);

                        //nothing there waiting for us yet, so keep reading until the window closes
                        if (sRetVal == 0)
                            continue;

                        //Serious error, so bail                        
                        if (sRetVal < 0)
                        {
                            // Error 142 ends the call, whichever sign it arrives with. Every other
                            // negative return is ignored, and polling continues until the window
                            // closes.
                            if (Math.Abs(sRetVal) == 142)
                            {   //Don't say we didn't warn you!
                                cG.cRP1210.ProgramTrace("You might see a few of these in a row, it's normal if no other messages are on the bus", "", true);
                                return sRetVal;
                            }
                            continue;
                        }

                        if (sRetVal > 0)
                        {   //We got some messages back
                            // Offsets into a received message: byte 4 must be 0x00, bytes 6 to 9
                            // hold the ECM value most significant byte first, byte 11 holds the
                            // reply mode, byte 12 the code count, and code pairs start at byte 13.
                            const int   SRC_BYTE    = 4;
                            const int   ECM_BYTE    = 6;
                            const int   MODE_BYTE   = 11;
                            const int   NUM_CODES   = 12;
                            const int   CODE1       = 13;
                            // A message whose byte 4 is not zero is skipped without being traced.
                            if (ucTxRxBuffer[SRC_BYTE] != 0x00)        //Response from ECM
                                continue;

                            //Must be an ECM (or programming error) then
                            //--------------------------------------------------
                            cG.cRP1210.PrintRxTxISO15765MessageRaw(cG.nClientID_OBDII, "Receive Message 0:  ", ucTxRxBuffer, sRetVal, out szOut);                            
                            cG.cRP1210.ProgramTrace("", szOut, true);  

                            //Positive response
                            ulECM = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, ECM_BYTE, out bExtended);
                            // A CAN type of 1 keeps only the lowest byte, so 0x000007E8 becomes
                            // 0xE8. The value is stored, compared and printed in that form.
                            if (ucCANType == 1)
                                ulECM = ulECM & 0xFF;      //mask off unwanted bytes for 11-bit clients

                            // The ECM is registered for any message that passes the byte 4 check,
                            // before its mode byte is examined. ECMs that send negative or
                            // unrelated replies are therefore added too.
                            cG.cSuppPIDs.AddECMToECMArray(ulECM);           //Add to device table, we're here

                            //Look for confirmation from same ECM
                            if (ucTxRxBuffer[MODE_BYTE] == (byte)(0x40 + ucMode))
                            {   //Positive response to our mode
                                //Copy code numbers, count, DTCs
                                byte ucCount = 0;
                                // A positive reply carries the request mode plus 0x40, for example
                                // 0x43 for mode 03, 0x47 for 07 and 0x4A for 0A. The count byte
                                // that follows is capped by the loop below.
                                byte ucDTCCount = ucTxRxBuffer[NUM_CODES];
                                // Codes are read two bytes at a time from byte 13. Reading stops
                                // after ucDTCCount pairs, or when a whole pair no longer fits in
                                // the sRetVal bytes received. For example, with sRetVal 17 and a
                                // count of 3, the pairs at 13 and 15 are read, and the third,
                                // which needs bytes 17 and 18, is not.
                                int iCodeIndex = CODE1;
                                // Only a zero count gets its own trace line; nonzero counts show
                                // up as one trace line per code stored.
                                if (ucDTCCount == 0)
                                    cG.cRP1210.ProgramTrace("", string.Format("ECM {0} has {1} DTCs", ulECM.ToString(cG.szOBDIIECMFormat), ucDTCCount.ToString("D")), true);
                                //--------------------------------------------------
                                for (ucCount = 0; (ucCount < ucDTCCount) && (iCodeIndex + 1 < sRetVal); ucCount++)
                                {   //Move down dealing with each code in the list, including checking for (01,02), (03,04), etc. pair formats
                                    const ushort QUAL_MASK  = 0xC000;
                                    string szCode;

                                    // Each code starts from a fresh entry, already marked in use
                                    // and tagged with the replying ECM.
                                    OBDIIDTC    stOBDIIDTCEntry     = new OBDIIDTC(0);          
                                    stOBDIIDTCEntry.bInUse          = true;
                                    stOBDIIDTCEntry.ulECM           = ulECM;
                                    //--------------------------------------------------
                                    ushort usConvByteFL             = Utilities.UnPackTwoByteIntegerMSB(ucTxRxBuffer, iCodeIndex);
                                    // The top two bits select the system letter and the low 14
                                    // bits become the four digits, written as their hex nibbles.
                                    // For example, 0x4123 gives qualifier 1 and digits 0x0123,
                                    // which formats as C0123.
                                    byte ucDTCQual                  = (byte)((usConvByteFL & QUAL_MASK) >> 14);
                                    ushort usFirstDigits            = (ushort)(usConvByteFL & 0x3FFF);
                                    //Skip 0000 as SAE doesn't say anything about that, why show anything?
                                    if (usFirstDigits != 0)
                                    {
                                        // The letter comes from the two-bit qualifier: 0 gives P,
                                        // 1 gives C, 2 gives B and 3 gives U. A pair whose low 14
                                        // bits are zero, such as 0x0000 or 0x8000, stores nothing
                                        // and is not traced.
                                        switch (ucDTCQual)
                                        {
                                            case 0:
                                                {
                                                    szCode = String.Format("P{0}", usFirstDigits.ToString("X4"));
                                                    break;
                                                }
                                            case 1:
                                                {
                                                    szCode = String.Format("C{0}", usFirstDigits.ToString("X4"));
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    szCode = String.Format("B{0}", usFirstDigits.ToString("X4"));
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    szCode = String.Format("U{0}", usFirstDigits.ToString("X4"));
                                                    break;
                                                }
                                            default:
                                                {
                                                    szCode = String.Format("X{0}", usFirstDigits.ToString("X4"));   //Shouldn't hit this ever
                                                    break;
                                                }
                                        }
                                        
                                        stOBDIIDTCEntry.szCode  = szCode;

                                        //Check for invalid data (junk)
                                        if (String.Compare(stOBDIIDTCEntry.szCode, "X0000", false) != 0)
                                        {
                                            ushort  usDescriptionIndex      = 0;
                                            string  szDungeon               = "";

                                            // Fills the description through its out argument
                                            // before the entry is stored. The index and the last
                                            // out value are not used here.
                                            J2012DTCLists.J2012DTCLookup(stOBDIIDTCEntry.szCode, out stOBDIIDTCEntry.szDescription, out usDescriptionIndex, out szDungeon);
                                            // Returns true for a duplicate or a stored entry, and
                                            // false when the mode's 128 slots are full. The result
                                            // is not checked, and the code is traced below in
                                            // every case.
                                            AddToDTCStructArray(ulECM, ucMode, stOBDIIDTCEntry);
                                            szOut = string.Format("ECM:  0x{0},  DTC:  {1}  {2}", ulECM.ToString(cG.szOBDIIECMFormat), stOBDIIDTCEntry.szCode, stOBDIIDTCEntry.szDescription);
                                            cG.cRP1210.ProgramTrace("", szOut, true);
                                        }
                                    }

                                    //Move to the next two-byte code
                                    iCodeIndex += 2;
                                }
                            }
                            else if (ucTxRxBuffer[MODE_BYTE] == 0x7F)
                            {   //Negative response - NRC
                                // A negative reply is 0x7F, then the rejected mode, then the NRC
                                // byte. Only replies that echo the current mode are traced, and
                                // none of them store anything.
                                if (ucTxRxBuffer[MODE_BYTE + 1] == ucMode)
                                {   //We made the request
                                    const int NRC_INDEX = (MODE_BYTE + 2);

                                    byte        ucNRC       = ucTxRxBuffer[NRC_INDEX];
                                    string      szNRC       = cG.cRP1210.LookupNRC(ucNRC);
                                    //--------------------------------------------------
                                    szOut = string.Format("Negative response to Mode {0} Request:  NRC 0x{1} {2}", ucMode, ucNRC.ToString("X2"), szNRC);
                                    cG.cRP1210.ProgramTrace("", szOut, true);
                                }                                                                             
                            }
                        }
                    }
                }
            }
            // The return value does not say how many codes were found; the counts come from
            // GetNumberOfAllDTCs.
            return 0;
    }
        //-----------------------------------------------
        public bool Process_RequestMode3Mode7ModeADTCs(byte[] ucTxRxBuffer, byte ucMode)
        {   //Decodes a Mode 03, 07 or 0A DTC response and stores the codes
            //--------------------------------------------------
            const int SRC_BYTE = 4;
            // Decodes one message already held in ucTxRxBuffer instead of reading the adapter. It
            // uses the same offsets as the polling loop, but takes the CAN type from byte 5 of the
            // buffer instead of a parameter. It returns false for a buffer of 12 bytes or fewer, a
            // nonzero byte 4, or a mode byte other than 0x40 plus ucMode. The ECM is registered
            // before the mode check, so it is added even when false comes back for a mode
            // mismatch.
            const int CAN_MASK = 5;
            const int ECM_BYTE = 6;
            const int MODE_BYTE = 11;
            const int NUM_CODES = 12;
            const int CODE1 = 13;
            // A length of at least 13 ensures bytes 4 through 12 exist before any of them is read.
            if (ucTxRxBuffer.Length <= NUM_CODES)
                return false;
            if (ucTxRxBuffer[SRC_BYTE] != 0x00)        //Response from ECM
                return false;
            //--------------------------------------------------
            uint                    ulECM       = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, ECM_BYTE);
            // A byte 5 equal to 1 keeps only the lowest byte of the ECM value, as a CAN type of 1
            // does in the polling loop.
            if (ucTxRxBuffer[CAN_MASK] == 1)
                ulECM = ulECM & 0xFF;      //mask off unwanted bytes for 11-bit clients
            //Add to device table, we're here
            cG.cSuppPIDs.AddECMToECMArray(ulECM);
            //--------------------------------------------------
            //Check for confirmation of our mode from same ECM
            if (ucTxRxBuffer[MODE_BYTE] != (byte)(0x40 + ucMode))
                return false;
            //--------------------------------------------------
            byte        ucDTCCount  = ucTxRxBuffer[NUM_CODES];
            if (ucDTCCount == 0)
            {
                Log.Logger.Information("ECM " + ulECM.ToString(cG.szOBDIIECMFormat) + " has " + ucDTCCount.ToString() + " DTCs");
                return true;
            }
            //--------------------------------------------------
            //Copy code numbers, count, DTCs
            int iCodeIndex = CODE1;
            // The loop is bounded by the array's length, not by a received count, so every pair up
            // to the count that fits in the array is decoded. With a 17-byte array and a count of
            // 3, only the pairs at 13 and 15 are read.
            for (int ucCount = 0; (ucCount < ucDTCCount) && (iCodeIndex + 1 < ucTxRxBuffer.Length); ucCount++)
            {   //Move down dealing with each code in the list, including checking for (01,02), (03,04), etc. pair formats
                const ushort QUAL_MASK = 0xC000;
                //--------------------------------------------------
                OBDIIDTC        stOBDIIDTCEntry     = new OBDIIDTC(0);
                stOBDIIDTCEntry.bInUse              = true;
                stOBDIIDTCEntry.ulECM               = ulECM;
                string          szCode;
                ushort          usConvByteFL        = Utilities.UnPackTwoByteIntegerMSB(ucTxRxBuffer, iCodeIndex);
                byte            ucDTCQual           = (byte)((usConvByteFL & QUAL_MASK) >> 14);
                ushort          usFirstDigits       = (ushort)(usConvByteFL & 0x3FFF);
                //--------------------------------------------------
                //Skip 0000 as SAE doesn't say anything about that, why show anything?
                if (usFirstDigits != 0)
                {
                    // Uses the same letter mapping and zero-digit skip as the polling loop, so
                    // both paths store the same code string for the same two bytes.
                    switch (ucDTCQual)
                    {
                        case 0:
                        {   szCode = String.Format("P{0}", usFirstDigits.ToString("X4"));  break;  }
                        case 1:
                        {   szCode = String.Format("C{0}", usFirstDigits.ToString("X4"));  break;  }
                        case 2:
                        {   szCode = String.Format("B{0}", usFirstDigits.ToString("X4"));  break;  }
                        case 3:
                        {   szCode = String.Format("U{0}", usFirstDigits.ToString("X4"));  break;  }
                        default:
                        {   szCode = String.Format("X{0}", usFirstDigits.ToString("X4"));  break;  }    //Shouldn't hit this ever
                    }

                    stOBDIIDTCEntry.szCode  = szCode;

                    //Check for junk
                    if (String.Compare(stOBDIIDTCEntry.szCode, "X0000", false) != 0)
                    {
                        ushort  usDescriptionIndex          = 0;
                        string  szDungeon                   = "";

                        J2012DTCLists.J2012DTCLookup(stOBDIIDTCEntry.szCode, out stOBDIIDTCEntry.szDescription, out usDescriptionIndex, out szDungeon);
                        // An entry already stored for this ECM and code is not added again, so
                        // decoding the same message twice leaves the array unchanged.
                        AddToDTCStructArray(ulECM, ucMode, stOBDIIDTCEntry);

                        string  szOut = String.Format("ECM:  0x{0},  DTC:  {1}  {2}", ulECM.ToString(cG.szOBDIIECMFormat), szCode, stOBDIIDTCEntry.szDescription);
                        Log.Logger.Information(LocalClass.szLogOBDII + szOut);
                    }
                }                
                //Move to the next two-byte code
                iCodeIndex += 2;
            }

            // True means the message was a positive reply to ucMode. It does not mean any code was
            // stored.
            return true;
        }
        //-----------------------------------------------
        public short SendMode4ClearDTCs(      short       nClientID,
                                              uint        ulTesterID,
                                              byte        ucDST,
                                              byte        ucCANType,
                                              out uint[]  ulECMPosResponses,
                                              out uint[]  ulECMNegResponses)
        {   //Sends a Mode 04 clear DTCs request and collects the positive and negative responses

            //--------------------------------------------------
            short                   sRetVal                     = 0;
            // Mode 04 is sent with the same 0xFF argument as the DTC requests. The method returns
            // the send error, read error 142, or 0 after the read window closes.
            byte                    ucMode                      = 0x04;
            string                  szOut                       = "";
            const int               SRC_BYTE_FROM_DATA          = 6;
            const int               MODE_BYTE_FROM_DATA         = 11;
            const int               OBDII_SPECIAL_BIT           = 0xFF;
            int                     iPosResponses               = 0;
            int                     iNegResponses               = 0;
            // No byte past offset 13 is examined, so a 100-byte buffer is used, and 100 is the
            // length passed to each read.
            byte[]                  ucTxRxBuffer                = new byte[100];
            bool                    bExtended;
            //--------------------------------------------------
            //Build-up CAN response arrays
            ulECMPosResponses = new uint[RP1210Class.MAX_OBDII_ECMS];
            // Each array keeps MAX_OBDII_ECMS slots while replies are collected. At the end it is
            // cut down to the number actually filled.
            ulECMNegResponses = new uint[RP1210Class.MAX_OBDII_ECMS];
            
            for (int i = 0; i < RP1210Class.MAX_OBDII_ECMS; i++)
            {
                ulECMPosResponses[i] = 0;
                ulECMNegResponses[i] = 0;
            }

            // The shared OBD-II semaphore is held for the whole send and read window. Each of the
            // three return paths releases it first, so any new exit added here must release it
            // too.
            cG.sOBDIISemaphore.WaitOne();

            bExtended       = false;
            //---------------
            if ((sRetVal = cG.cRP1210.J1979RequestModeAndPID_ISO15765_11or29(    nClientID, 
                                                                                bExtended,
                                                                                ulTesterID,
                                                                                ucDST,
                                                                                ucMode,
                                                                                OBDII_SPECIAL_BIT,
                                                                                ucCANType,
                                                                                out szOut)) != 0)
                {   //Don't want to continue if error sending out Mode 4
                    // On a send failure the out arrays come back at full MAX_OBDII_ECMS length,
                    // all zero, and the stored codes are kept.
                    cG.sOBDIISemaphore.Release();
                    cG.cRP1210.ProgramTrace("", unchecked(ucMode.ToString("D2") + ","), true);
                    return sRetVal;
                }

                DateTime dStart;
                DateTime dEnd;
                //read out all response messages in the buffer
                dStart          = DateTime.Now;
                // This window is one second longer than the one the DTC reads use.
                dEnd            = DateTime.Now.AddSeconds(cG.iNumSecsForOBDIIRead + 1);

                while (dStart.CompareTo(dEnd) <= 0) 
                {
                    dStart = DateTime.Now;
                    if (dStart.CompareTo(dEnd) > 0)
                        break;
                    //Leave this call non-blocking so some of the ECMs from the previous call can chip in even if we're not getting any new
                    sRetVal = cG.cRP1210.pRP1210_ReadMessage((short)cG.nClientID_OBDII, ucTxRxBuffer, (short)ucTxRxBuffer.Length, 0);

                    //nothing there waiting for us, so keep polling until the window closes
                    if (sRetVal == 0)
                        continue;

                    //Serious error, so bail                    
                    if (sRetVal < 0)
                    {
                        // Error 142 returns without resizing the out arrays or calling Initialize.
                        // Both arrays keep full length with zeros after any filled slots, and the
                        // stored codes are kept.
                        if (Math.Abs(sRetVal) == 142)
                        {   //Don't say we didn't warn you!
                            cG.sOBDIISemaphore.Release();
                            cG.cRP1210.ProgramTrace("You might see a few of these in a row, it's normal if no other messages are on the bus", "", true);
                            return sRetVal;
                        }
                        continue;           
                    }

                    uint        ulECM;
                    if (sRetVal > 0)
                    {   //We got some messages back
                        const   int SRC_BYTE = 4;
                        //--------------------------------------------------
                        if (ucTxRxBuffer[SRC_BYTE] != 0x00)        //Response from ECM
                            continue;
                        //--------------------------------------------------
                        cG.cRP1210.PrintRxTxISO15765MessageRaw(cG.nClientID_OBDII, "Receive Message 0:  ", ucTxRxBuffer, sRetVal, out szOut);
                        cG.cRP1210.ProgramTrace("", szOut, true);
                        //--------------------------------------------------
                        ulECM = Utilities.UnPackFourByteIntegerMSB(ucTxRxBuffer, SRC_BYTE_FROM_DATA);
                        if (ucCANType == 1)
                            ulECM = ulECM & 0xFF;      //mask off unwanted bytes for 11-bit clients
                        //Add to device table, we're here
                        cG.cSuppPIDs.AddECMToECMArray(ulECM);
                        //--------------------------------------------------
                        //Look for positive confirmation from same ECM
                        if (ucTxRxBuffer[MODE_BYTE_FROM_DATA] == (byte)(0x40 + ucMode))
                        {   
                            // A positive reply (0x44) appends the ECM while room remains; once the
                            // array is full, further replies are only traced. Nothing checks for
                            // repeats, so an ECM that replies twice is listed twice.
                            if (iPosResponses < ulECMPosResponses.Length)
                                ulECMPosResponses[iPosResponses++] = ulECM;                            
                            //Make a local string
                            cG.cRP1210.ProgramTrace(LocalClass.szLogOBDII, String.Format("Positive response to clear DTCs from Device 0x{0}", ulECM.ToString(cG.szOBDIIECMFormat)), true);
                        }
                        else if (ucTxRxBuffer[MODE_BYTE_FROM_DATA] == 0x7F)
                        {
                            //Look for negative response from ECM - mode and NRC
                            if (ucTxRxBuffer[MODE_BYTE_FROM_DATA + 1] == ucMode)
                            {
                                // A negative reply that echoes 0x04 is listed the same way, and
                                // the NRC text looked up from byte 13 is traced.
                                if (iNegResponses < ulECMNegResponses.Length)
                                    ulECMNegResponses[iNegResponses++] = ulECM;
                                //Get byte after Mode and echoed back Mode, check for byte count
                                byte ucNRC              = ucTxRxBuffer[MODE_BYTE_FROM_DATA + 2];
                                string szNRC            = cG.cRP1210.LookupNRC(ucNRC);

                                szOut = String.Format("Negative response to Mode {0} clear DTCs NRC 0x{1} {2}", ucMode, ucNRC.ToString("X2"), szNRC);
                                cG.cRP1210.ProgramTrace("", szOut, true);                                
                            }
                        }
                    }//if (sRetVal > 0)
                }//while (dStart.CompareTo(dEnd) <= 0) 
            
                //Strip off the unused elements of the arrays
                System.Array.Resize<uint>(ref ulECMPosResponses, iPosResponses);
                // After resizing, each array holds exactly the ECMs recorded, so an empty array
                // means no reply of that kind came back. For example, three positive replies and
                // no negative ones give lengths 3 and 0.
                System.Array.Resize<uint>(ref ulECMNegResponses, iNegResponses);

                cG.sOBDIISemaphore.Release();
                // The stored mode 03, 07 and 0A codes are emptied once the window closes, whether
                // or not any ECM confirmed the clear.
                Initialize();
                return 0;
            }
        //-----------------------------------------------
        public void PrintDTCListsToString(out string szOut, bool bPrintToConsole = false)
        {   //public function to dump out all DTC lists
            //--------------------------------------------------
            szOut                   = "";
            //--------------------------------------------------
            szOut += "------------------------------------------------";
            szOut += "\r\n";                                           
            szOut += "Current and previous codes (mode 03):                ";
            // Each section walks all 128 slots and prints only in-use ones. Because
            // AddToDTCStructArray keeps each array sorted, entries appear by ECM and then by code.
            // No line break follows a header, so the first entry shares the header's line. Entries
            // end with a line feed, while section breaks use a carriage return and line feed.
            for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
            {
                if (Mode3DTCArray[ucLoopCounter].bInUse)
                {
                    szOut += string.Format("ECM:  0x{0}, DTC:  {1} {2}\n", 
                                            Mode3DTCArray[ucLoopCounter].ulECM.ToString(cG.szOBDIIECMFormat),
                                            Mode3DTCArray[ucLoopCounter].szCode,
                                            Mode3DTCArray[ucLoopCounter].szDescription);
                }
            }
            szOut += "------------------------------------------------"         ;  
            //--------------------------------------------------
            szOut += "\r\n"         ;                                   
            szOut += "Codes with freeze frame data (mode 07): ";
            for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
            {
                if (Mode7DTCArray[ucLoopCounter].bInUse)
                {
                    szOut += string.Format("ECM:  0x{0}, DTC:  {1} {2}\n",
                                            Mode7DTCArray[ucLoopCounter].ulECM.ToString(cG.szOBDIIECMFormat),
                                            Mode7DTCArray[ucLoopCounter].szCode,
                                            Mode7DTCArray[ucLoopCounter].szDescription);
                }
            }
            szOut += "------------------------------------------------"         ;
            //--------------------------------------------------
            szOut += "\r\n";                                             
            szOut += "Current codes being tested (mode 0A):                ";
            for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
            {
                if (ModeADTCArray[ucLoopCounter].bInUse)
                {
                    szOut += string.Format("ECM:  0x{0}, DTC:  {1} {2}\n",
                                            ModeADTCArray[ucLoopCounter].ulECM.ToString(cG.szOBDIIECMFormat),
                                            ModeADTCArray[ucLoopCounter].szCode,
                                            ModeADTCArray[ucLoopCounter].szDescription);
                }
            }
            // The text is always returned through szOut; writing it to the console is optional.
            if (bPrintToConsole)
                Console.WriteLine(szOut);
        }
        //-----------------------------------------------
        public int GetNumberOfAllDTCs(out int iMode3, out int iMode7, out int iModeA)
        {
            // The total is the sum of three separate scans, one per array.
            iMode3 = GetNumberOfDTCsByMode(0x03);
            iMode7 = GetNumberOfDTCsByMode(0x07);
            iModeA = GetNumberOfDTCsByMode(0x0A);
            return (iMode3 + iMode7 + iModeA);
        }
        //-----------------------------------------------
        public int GetNumberOfDTCsByMode(byte ucMode)
        {   //public function to get count of DTCs in a mode's list
            //--------------------------------------------------
            int iDTCs = 0;
            //--------------------------------------------------
            if (ucMode == 0x03)
            {
                for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
                    if (Mode3DTCArray[ucLoopCounter].bInUse)
                        iDTCs++;
                return iDTCs;
            }
            if (ucMode == 0x07)
            {
                for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
                    if (Mode7DTCArray[ucLoopCounter].bInUse)
                        iDTCs++;
                return iDTCs;
            }
            if (ucMode == 0x0A)
            {
                for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
                    if (ModeADTCArray[ucLoopCounter].bInUse)
                        iDTCs++;
                return iDTCs;
            }
            // Any mode other than 0x03, 0x07 and 0x0A returns 0 without scanning.
            return 0;
        }
        //-----------------------------------------------
        public void Initialize()
        {   //Set all things that need to be set to zeroed initial state, for starting message reads, etc.
            //--------------------------------------------------
            for (int ucByteCounter = 0; ucByteCounter < 128; ucByteCounter++)
            {
                // Every slot gets an unused entry with ECM 0 and empty strings, which is the state
                // AddToDTCStructArray treats as free.
                Mode3DTCArray[ucByteCounter]   = new OBDIIDTC(0);
                Mode7DTCArray[ucByteCounter]   = new OBDIIDTC(0);
                ModeADTCArray[ucByteCounter]   = new OBDIIDTC(0);
            }
        }
        //*********************************************************************
        #endregion
        //*********************************************************************
        #region Private methods
        //*********************************************************************
        //-----------------------------------------------
        private bool AddToDTCStructArray(uint ulECMPass, byte ucMode, OBDIIDTC stDTC)
        {   //Function to manage arrays of OBD-II DTC lists
            //--------------------------------------------------
            if (ucMode == 3)
            {
                // The duplicate scan checks ECM and code across all 128 slots. Free slots hold an
                // empty code, which a code built by the decoders never equals, so only used
                // entries can match. A match returns true and leaves the array unchanged.
                for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
                    if ((ulECMPass == Mode3DTCArray[ucLoopCounter].ulECM) && (String.Compare(stDTC.szCode, Mode3DTCArray[ucLoopCounter].szCode, false) == 0))
                        return true;

                // The first free slot is filled, then the whole array is sorted, which moves the
                // new entry among the used ones and keeps free slots last. For example, with slots
                // 0 to 4 in use, a new code lands in slot 5, and the sort may move it forward.
                // When all 128 slots are used, the method returns false and the code is not
                // stored.
                for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
                    if (!Mode3DTCArray[ucLoopCounter].bInUse)
                    {
                        Mode3DTCArray[ucLoopCounter]       = stDTC;
                        // Setting bInUse here means a stored entry always counts as used, whatever
                        // flag the caller passed in.
                        Mode3DTCArray[ucLoopCounter].bInUse = true;
                        Array.Sort<OBDIIDTC>(Mode3DTCArray);
                        return true;
                    }
                return false;
            }
            //--------------------------------------------------
            if (ucMode == 7)
            {
                // Mode 07 follows the same duplicate check, first-free insert and sort as mode 03.
                for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
                    if ((ulECMPass == Mode7DTCArray[ucLoopCounter].ulECM) && (String.Compare(stDTC.szCode, Mode7DTCArray[ucLoopCounter].szCode, false) == 0))
                        return true;

                for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
                    if (!Mode7DTCArray[ucLoopCounter].bInUse)
                    {
                        Mode7DTCArray[ucLoopCounter] = stDTC;
                        Mode7DTCArray[ucLoopCounter].bInUse = true;
                        Array.Sort<OBDIIDTC>(Mode7DTCArray);
                        return true;
                    }
                return false;
            }
            //--------------------------------------------------
            if (ucMode == 0x0A)
            {
                // Mode 0A follows the same duplicate check, first-free insert and sort as mode 03.
                for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
                    if ((ulECMPass == ModeADTCArray[ucLoopCounter].ulECM) && (String.Compare(stDTC.szCode, ModeADTCArray[ucLoopCounter].szCode, false) == 0))
                        return true;

                for (int ucLoopCounter = 0; ucLoopCounter < 128; ucLoopCounter++)
                    if (!ModeADTCArray[ucLoopCounter].bInUse)
                    {
                        ModeADTCArray[ucLoopCounter] = stDTC;
                        ModeADTCArray[ucLoopCounter].bInUse = true;
                        Array.Sort<OBDIIDTC>(ModeADTCArray);
                        return true;
                    }
                return false;
            }
            // Any mode other than 3, 7 and 0x0A stores nothing and returns false.
            return false;
        }
        //*********************************************************************
        #endregion
        //*********************************************************************
    }
}
