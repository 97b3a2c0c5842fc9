/*
 * Runs a background thread that sets up ISO 15765 on up to three RP1210 clients, then keeps
 * polling each UDS-capable ECU on them with service 0x19 DTC requests. It is a polled state
 * machine: wait for any valid client ID, wait out a settle period, configure through
 * SetupISO15765, then sweep channel by channel. Client IDs, protocol names, the ECU list and the
 * RP1210 delegates live in the shared GlobalsClass. CheckToSeeIfSomethingReallyBadHappened runs
 * between steps and throws to restart the machine when that state breaks. StartUDSThread and
 * StopUDSThread drive the thread through a named shutdown event.
 */
using System;
using System.Threading;
using FenleBex.Core.Brideren.UDSNameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;
namespace FenleBex.Core.Brideren.UDSThreadNameSpace
{
    /// <summary>
    /// Each instance carries the thread logic, but the thread object and the shutdown event are
    /// static. A second instance's Initialize or StartUDSThread therefore replaces the handles the
    /// first instance created.
    /// </summary>
    public class UDSThreadClass
    {
        /// <summary>
        /// States advance in declared order from eDisconnected to eActive. The way back is the
        /// all-IDs-invalid test at the top of each pass, an exception restart, or thread exit, and
        /// each of these sets eDisconnected.
        /// </summary>
        public enum eStateMachine
        {
            eDisconnected = 0,
            eConnectedWaitingTimeout = 1,
            eInitializeISO15765 = 2,
            eActive = 3
        }
        /// <summary>
        /// Public and written from the reader thread with no lock, so a read from another thread is
        /// only a snapshot.
        /// </summary>
        public eStateMachine eState;
        public GlobalsClass Globals;
        /// <summary>
        /// The constructor sets this to true. It gates only the detailed traces: entry, exit, error
        /// and restart traces in the thread loop are written whatever its value.
        /// </summary>
        public bool bTraceOn;
        /// <summary>
        /// Each flag records that SetupISO15765 failed on that channel during the current pass of
        /// the outer loop. CheckToSeeIfSomethingReallyBadHappened uses them to tell a client ID
        /// dropped to -1 after a failed setup from one that went to -1 some other way.
        /// </summary>
        private bool bCAN1SetupFailed, bCAN2SetupFailed, bCAN3SetupFailed;
        /// <summary>
        /// Static, so all instances share it. Initialize creates an unstarted thread, and
        /// StartUDSThread builds a fresh one on each start because a Thread object cannot be
        /// started twice.
        /// </summary>
        public static Thread tUDSThread;
        /// <summary>
        /// Manual-reset, so once Set it stays signalled for every WaitOne(0) check in the loop. It
        /// stays that way until StopUDSThread or StartUDSThread resets it.
        /// </summary>
        public static EventWaitHandle hUDSThreadShutdownEvent;
        public static string szUDSThreadName = "UDS_Reader_Thread";
        /// <summary>
        /// Named, so every EventWaitHandle opened with this name refers to one underlying system
        /// event rather than a private one.
        /// </summary>
        public static string szUDSShutdownEventName = "UDS_Thread_Shutdown_Event";
        /// <summary>
        /// Compared with the Seconds component of the time since a valid ID was first seen. With
        /// 10, the move to eInitializeISO15765 comes once 11 whole seconds have elapsed.
        /// </summary>
        public static int iInitialWaitPeriod = 10;
        /// <summary>
        /// Cap for ucNumberCommunicationAttempts. An ECU's unsupported subfunctions are dropped
        /// only once its counter has reached exactly this value.
        /// </summary>
        public static int iMAX_COMM_ATTEMPTS = 50;
        /// <summary>
        /// Thread body. However the thread leaves (a shutdown check, the generic exception handler
        /// or the final break), the finally block disconnects the three clients. Each request goes
        /// to the ECU's ucSRC on channel i through that channel's client ID, and
        /// Globals.iNumSecsForUDSRead is passed unchanged to every request.
        /// </summary>
        public void UDS_ReaderThread()
        {
            string szMinorStatus = "";
            // Set when the machine leaves eDisconnected and read only in eConnectedWaitingTimeout.
            DateTime dtStart = new DateTime();
            // Reused for every call's status. Each branch tests it right after its own call, so a
            // value never carries over into the next branch.
            Int16 iStatus = 0;
            // Local copies refreshed from the globals. During setup they decide which channels are
            // configured, and setup clears a channel's copy when it fails.
            bool bValidCAN1ClientID = false,bValidCAN2ClientID = false,bValidCAN3ClientID = false;
            // Client ID of the channel being swept, taken per ECU from the matching global.
            Int16 nValidClientID = 0;
            Globals.cRP1210.ProgramTrace("UDS Class Thread Starting!", "UDS_ReaderThread", true);
            try
            {
                // One pass of this loop is one attempt at the whole state machine. The
                // InvalidOperationException handler starts a new pass; the break after the handlers
                // leaves the loop for good.
                while (true)
                {
                    // Exceptions raised anywhere in one pass land in the handlers below.
                    // InvalidOperationException, which the health check throws, restarts the pass;
                    // any other exception ends the thread.
                    try
                    {
                        //This first loop just determines if any of the valid client id's have been assigned by the main thread, if so
                        //we need to go ahead an load the ISO15765 parameters
                        eState = eStateMachine.eDisconnected;
                        // Cleared at the start of every pass, restarts included, so a setup
                        // failure from an earlier pass no longer shields a -1 client ID from the
                        // health check.
                        bCAN1SetupFailed = false;
                        bCAN2SetupFailed = false;
                        bCAN3SetupFailed = false;
                        while (true)
                        {
                            // WaitOne(0) tests the event without blocking. Returning from inside
                            // the try still runs the finally block, which releases the clients.
                            if (hUDSThreadShutdownEvent.WaitOne(0))
                            {
                                Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                return;
                            }
                            //Grab local copies of the client id's to see if any of them are valid... if so we can go ahead an configure 15765
                            bValidCAN1ClientID = Globals.cRP1210.IsValidClientID(Globals.nClientID_UDS_1);
                            // The three IDs are re-read on every pass, so an ID assigned or
                            // cleared by other code is noticed within one pass.
                            bValidCAN2ClientID = Globals.cRP1210.IsValidClientID(Globals.nClientID_UDS_2);
                            bValidCAN3ClientID = Globals.cRP1210.IsValidClientID(Globals.nClientID_UDS_3);
                            // One valid ID is enough to continue. Because this test runs before
                            // the state dispatch, losing all three IDs sends any state, eActive
                            // included, back to eDisconnected. The settle timer then starts again
                            // once an ID returns.
                            if ((bValidCAN1ClientID == false)&&(bValidCAN2ClientID == false)&&(bValidCAN3ClientID == false))
                            {
                                //None of the client IDs are valid yet so sleep for 1/2 a second to avoid busy looping
                                //and keep us in the eDisconnected state.
                                Thread.Sleep(500);
                                eState = eStateMachine.eDisconnected;
                            }
                            else
                            {
                                // First pass with a valid ID starts the settle timer. Nothing is
                                // configured yet; the passes that follow wait in
                                // eConnectedWaitingTimeout.
                                if (eStateMachine.eDisconnected == eState)
                                {
                                    dtStart = DateTime.Now;
                                    eState = eStateMachine.eConnectedWaitingTimeout;
                                    if (bTraceOn == true)
                                    {
                                        szMinorStatus = String.Format("We are connected to one of the channels now");
                                        Globals.cRP1210.ProgramTrace("eDisconnected", szMinorStatus, true);
                                    }
                                }
                                else if (eStateMachine.eConnectedWaitingTimeout == eState)
                                {
                                    //If how long it is taken us to get connected to ay ladder be... then we are going to go ahead and initialize and just sit and wait
                                    if ((DateTime.Now - dtStart).Seconds > iInitialWaitPeriod)
                                    {
                                        // Reached once the Seconds component of the elapsed time
                                        // exceeds iInitialWaitPeriod. With the 250 ms polling, a
                                        // timer started at 0 shows Seconds 11 after about 11 s, so
                                        // with 10 the move happens then. Setup itself runs on the
                                        // following pass, using ID flags read fresh at the top of
                                        // that pass.
                                        eState = eStateMachine.eInitializeISO15765;
                                        if (bTraceOn == true)
                                        {
                                            szMinorStatus = String.Format("We are fully connected to a channel");
                                            Globals.cRP1210.ProgramTrace("Fully connected", szMinorStatus, true);
                                            //Go ahead and see what ECU were supposed to be talking to
                                            for (int i = 0; i < Globals.cUDSClass.sECMListArray.Length; i++)
                                            {
                                                // The ECU list is only traced here, and only when
                                                // tracing is on; it has no effect on the state
                                                // change above.
                                                if (Globals.cUDSClass.sECMListArray[i].bInUse == true)
                                                {
                                                    szMinorStatus = String.Format("eCM List Item # {0},  SRC {1:X}, CAN Channel {2}", i, Globals.cUDSClass.sECMListArray[i].ucSRC, Globals.cUDSClass.sECMListArray[i].ucCANChannel);
                                                    Globals.cRP1210.ProgramTrace("UDS_ReaderThread", szMinorStatus, true);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Sleeping keeps the settle wait from spinning, while the
                                        // shutdown check at the top of the loop still runs about
                                        // four times a second.
                                        Thread.Sleep(250);
                                    }
                                }
                                else if (eState == eStateMachine.eInitializeISO15765)
                                {
                                    if (hUDSThreadShutdownEvent.WaitOne(0))
                                    {
                                        Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                        return;
                                    }
                                    // Channels are set up in order 1, 2, 3, using the flags read
                                    // at the top of this pass. Success on any one moves to
                                    // eActive, so one working channel is enough. If every valid
                                    // channel fails, the state stays eInitializeISO15765 and the
                                    // next pass tries again with whatever IDs are then valid.
                                    if (bValidCAN1ClientID == true)
                                    {
                                        iStatus = SetupISO15765(Globals.nClientID_UDS_1, 1);
                                        // Set on success as well as failure, so a channel that
                                        // sets up cleanly in this pass is again watched by the
                                        // health check.
                                        bCAN1SetupFailed = (iStatus != 0);
                                        if (iStatus != 0)
                                        {
                                            // The failed channel's shared ID becomes -1. The
                                            // health check ignores this -1 because of the flag set
                                            // just above.
                                            Globals.nClientID_UDS_1 = -1;
                                            bValidCAN1ClientID = false;
                                        }
                                        else
                                        {
                                            // Only a success changes the state, and a later
                                            // channel's failure in the same pass does not undo it.
                                            eState = eStateMachine.eActive;
                                        }
                                    }
                                    if (bValidCAN2ClientID == true)
                                    {
                                        iStatus = SetupISO15765(Globals.nClientID_UDS_2, 2);
                                        bCAN2SetupFailed = (iStatus != 0);
                                        if (iStatus != 0)
                                        {
                                            Globals.nClientID_UDS_2 = -1;
                                            bValidCAN2ClientID = false;
                                        }
                                        else
                                        {
                                            eState = eStateMachine.eActive;
                                        }
                                    }
                                    if (bValidCAN3ClientID == true)
                                    {
                                        iStatus = SetupISO15765(Globals.nClientID_UDS_3, 3);
                                        bCAN3SetupFailed = (iStatus != 0);
                                        if (iStatus != 0)
                                        {
                                            Globals.nClientID_UDS_3 = -1;
                                            bValidCAN3ClientID = false;
                                        }
                                        else
                                        {
                                            eState = eStateMachine.eActive;
                                        }
                                    }
                                }
                                else if (eState == eStateMachine.eActive)
                                {
                                    //There is something to do... let's figure out what it is.
                                    if (hUDSThreadShutdownEvent.WaitOne(0))
                                    {
                                        Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                        return;
                                    }
                                    //Cycle through the UDS Connections first
                                    for (byte i = 1; i <= 3; i++)
                                    {
                                        // Shutdown is polled before each channel, each ECU and
                                        // each request, so a stop takes effect at the next step
                                        // rather than at the end of a sweep. No sleep happens in
                                        // eActive, so sweeps run back to back, paced only by the
                                        // requests themselves.
                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                        {
                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                            return;
                                        }
                                        //Verify that all the UDS Globals are still valid!
                                        CheckToSeeIfSomethingReallyBadHappened();
                                        //Grab local copies of the client id's to see if any of them are valid... if so we can go ahead an configure 15765
                                        bValidCAN1ClientID = Globals.cRP1210.IsValidClientID(Globals.nClientID_UDS_1);
                                        // The IDs are re-read for every channel because other code
                                        // writes these globals between requests.
                                        bValidCAN2ClientID = Globals.cRP1210.IsValidClientID(Globals.nClientID_UDS_2);
                                        bValidCAN3ClientID = Globals.cRP1210.IsValidClientID(Globals.nClientID_UDS_3);
                                        // A channel whose ID is not valid is skipped for this
                                        // sweep only. It is polled again on a later sweep once its
                                        // ID is valid.
                                        if ((i == 1) && (bValidCAN1ClientID == false))
                                        {
                                            continue;
                                        }
                                        if ((i == 2) && (bValidCAN2ClientID == false))
                                        {
                                            continue;
                                        }
                                        if ((i == 3) && (bValidCAN3ClientID == false))
                                        {
                                            continue;
                                        }
                                        //Scan through the list of active ECU to see if there is anything that is supported
                                        for (int j = 0; j < Globals.cUDSClass.sECMListArray.Length; j++)
                                        {
                                            if (hUDSThreadShutdownEvent.WaitOne(0))
                                            {
                                                Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                return;
                                            }
                                            // Only in-use entries attached to channel i are
                                            // polled. For i of 1 to 3, the three tests below
                                            // amount to ucCANChannel == i.
                                            if (Globals.cUDSClass.sECMListArray[j].bInUse == true)
                                            {
                                                if ((i == 1) && ((Globals.cUDSClass.sECMListArray[j].ucCANChannel != 1)))
                                                {
                                                    continue;
                                                }
                                                if ((i == 2) && ((Globals.cUDSClass.sECMListArray[j].ucCANChannel != 2)))
                                                {
                                                    continue;
                                                }
                                                if ((i == 3) && ((Globals.cUDSClass.sECMListArray[j].ucCANChannel != 3)))
                                                {
                                                    continue;
                                                }
                                                //We attempt to retrieve the Client ID based upon which CAN Channel this ECU is attached to
                                                if (i == 1)
                                                {
                                                    // Each ECU is addressed through the client ID of the
                                                    // channel it sits on. nValidClientID is always set
                                                    // here because i is only ever 1, 2 or 3.
                                                    nValidClientID = Globals.nClientID_UDS_1;
                                                }
                                                if (i == 2)
                                                {
                                                    nValidClientID = Globals.nClientID_UDS_2;
                                                }
                                                if (i == 3)
                                                {
                                                    nValidClientID = Globals.nClientID_UDS_3;
                                                }

                                                //Verify that all the UDS Globals are still valid!
                                                CheckToSeeIfSomethingReallyBadHappened();
                                                //Go ahead an, figure out what this ECU supports... and then grab whatever it has to offer from an DTC physical standpoint
                                                if (Globals.cUDSClass.sECMListArray[j].bSupportsUDS == true)
                                                {
                                                    // Counts the sweeps that visited this ECU while
                                                    // bSupportsUDS was set, and stops at
                                                    // iMAX_COMM_ATTEMPTS. Example: at 49, this visit
                                                    // makes it 50, and from then on it stays 50, which
                                                    // arms the support-drop checks below on every later
                                                    // visit.
                                                    if (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts != iMAX_COMM_ATTEMPTS)
                                                    {
                                                        Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts += 1;
                                                    }
                                                    if ((Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x01 == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x02 == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0B == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0C == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0D == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0E == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x12 == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x13 == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x15 == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x42 == false) &&
                                                        (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x55 == false))
                                                    {
                                                        // Once the counter is at its cap and every
                                                        // subfunction flag is already false, the ECU is no
                                                        // longer polled at all. The flags are read before
                                                        // this visit's requests, so a flag cleared later in
                                                        // the same visit only counts on the next visit.
                                                        Globals.cUDSClass.sECMListArray[j].bSupportsUDS = false;
                                                    }
                                                    // Each supported subfunction below follows the same
                                                    // pattern: shutdown check, health check, request,
                                                    // optional trace, then the flag is dropped on a 143
                                                    // status once the attempt counter is at its cap.
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x01 == true)
                                                    {
                                                        //Go out and get the number of DTC (0x19, 0x01)
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        // 0xFF sets every bit of the DTC status mask, so the
                                                        // request is not narrowed to particular status bits.
                                                        byte ucDTCStatusMask = 0xFF;
                                                        FenleBex.Core.Brideren.UDSNameSpace.UDSClass.eUDSDTCType eDTCType = FenleBex.Core.Brideren.UDSNameSpace.UDSClass.eUDSDTCType.eUnused;
                                                        byte ucDTCTypesSupported = 0;
                                                        int iNumberOfDTCs = 0;
                                                        // Returns a status and, through out parameters, the
                                                        // DTC format, the supported-types byte and the
                                                        // count. These outputs are stored below only when
                                                        // the status is 0.
                                                        iStatus = Globals.cUDSClass.GetNumberOfAllDTCs_0x19_0x01(nValidClientID, i, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, ucDTCStatusMask, out eDTCType, out ucDTCTypesSupported, out iNumberOfDTCs, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("GetNumberOfAllDTCs_ 0x19_0x01", szMinorStatus, true);
                                                        }
                                                        if (iStatus == 143) //UDS negative response message (request out of range, etc)
                                                        {
                                                            // A negative response before the counter reaches its
                                                            // cap leaves the flag set, so the ECU is asked again
                                                            // on later sweeps. Only a 143 on a capped visit
                                                            // removes 0x01 for good.
                                                            if (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)
                                                            {
                                                                Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x01 = false;
                                                            }
                                                        }
                                                        if (iStatus == 0) //Request successful
                                                        {
                                                            // Format, types and count are copied only while
                                                            // eDTCFormat is still eUnused. Whichever of 0x01 or
                                                            // 0x12 succeeds first therefore fixes them, and the
                                                            // reads that follow in this visit receive that
                                                            // format.
                                                            if (Globals.cUDSClass.sECMListArray[j].eDTCFormat == UDSClass.eUDSDTCType.eUnused)
                                                            {
                                                                Globals.cUDSClass.sECMListArray[j].eDTCFormat = eDTCType;
                                                                Globals.cUDSClass.sECMListArray[j].ucDTCTypesSupported = ucDTCTypesSupported;
                                                                Globals.cUDSClass.sECMListArray[j].iNumberOfDTCs = iNumberOfDTCs;
                                                            }
                                                            if (bTraceOn == true)
                                                            {
                                                                szMinorStatus = String.Format("Number of DTCs at ECU {0}: {1}, {2}, {3:X}, {4}", Globals.cUDSClass.sECMListArray[j].ucSRC.ToString("X"),
                                                                    Globals.cUDSClass.sECMListArray[j].iNumberOfDTCs,
                                                                    Globals.cUDSClass.sECMListArray[j].eDTCFormat,
                                                                    Globals.cUDSClass.sECMListArray[j].ucDTCTypesSupported.ToString("X"), i);
                                                                Globals.cRP1210.ProgramTrace("GetNumberOfAllDTCs_0x19_0x01", szMinorStatus, true);
                                                            }
                                                        }
                                                    }//0x19_0x01
                                                    // 0x02 reads DTCs by status mask and passes the
                                                    // format learned from 0x01 or 0x12. If neither has
                                                    // succeeded yet, that format is still eUnused.
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x02 == true)
                                                    {
                                                        //Go out and acquire all DTCs - starting at 0x19_0x02
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        byte ucStatusMask = 0xFF;
                                                        //Read all of the DTCs in the module... and add them to the global list of system DTCs
                                                        iStatus = Globals.cUDSClass.ReadDTCsByStatusMask_0x19_0x02(nValidClientID, i, ucStatusMask, Globals.cUDSClass.sECMListArray[j].eDTCFormat, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadDTCsByStatusMask_0x19_0x02", szMinorStatus, true);
                                                        }
                                                        // 143 removes 0x02 only on a capped visit. Any other
                                                        // nonzero status leaves the flag set for the next
                                                        // sweep, and the status is used only for the trace
                                                        // and this check.
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x02 = false;
                                                        }
                                                    }
                                                    // 0x0B to 0x0E each ask for one DTC record through
                                                    // the same call, differing only in the subfunction
                                                    // constant passed.
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0B == true)
                                                    {
                                                        //Go out and acquire all DTCs - starting at 0x19_0x0B
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        // dDTC is an out argument, so the call must assign
                                                        // it, and this initial value is never the one added
                                                        // to the list.
                                                        UDSClass.DtcRecord dDTC = new UDSClass.DtcRecord(0);
                                                        //Read all of the DTCs in the module... and add them to the global list of system DTCs
                                                        iStatus = Globals.cUDSClass.ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E(nValidClientID, i, UDSClass.UDS_0x19_0x0B_reportFirstTestFailedDTC, Globals.cUDSClass.sECMListArray[j].eDTCFormat, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, out dDTC,out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E", szMinorStatus, true);
                                                        }
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0B = false;
                                                        }
                                                        // Only a successful read adds the record, tagged
                                                        // with channel i. The same rule holds in the 0x0C,
                                                        // 0x0D and 0x0E branches.
                                                        if (iStatus == 0)
                                                        {
                                                            Globals.cUDSClass.AddUDSDTCToList(dDTC, i);
                                                        }
                                                    }
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0C == true)
                                                    {
                                                        //Go out and acquire all DTCs - starting at 0x19_0x0C
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        UDSClass.DtcRecord dDTC = new UDSClass.DtcRecord(0);
                                                        //Read all of the DTCs in the module... and add them to the global list of system DTCs
                                                        iStatus = Globals.cUDSClass.ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E(nValidClientID, i, UDSClass.UDS_0x19_0x0C_reportFirstConfirmedDTC, Globals.cUDSClass.sECMListArray[j].eDTCFormat, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, out dDTC, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadFirstOrMostRecentDTC_ 0x19_0x0B_0x0C_0x0D_0x0E", szMinorStatus, true);
                                                        }
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0C = false;
                                                        }
                                                        if (iStatus == 0)
                                                        {
                                                            Globals.cUDSClass.AddUDSDTCToList(dDTC, i);
                                                        }
                                                    }
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0D == true)
                                                    {
                                                        //Go out and acquire all DTCs - starting at 0x19_0x0D
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        UDSClass.DtcRecord dDTC = new UDSClass.DtcRecord(0);
                                                        //Read all of the DTCs in the module... and add them to the global list of system DTCs
                                                        iStatus = Globals.cUDSClass.ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E(nValidClientID, i, UDSClass.UDS_0x19_0x0D_reportMostRecentTestFailedDTC, Globals.cUDSClass.sECMListArray[j].eDTCFormat, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, out dDTC, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadFirstOrMostRecentDTC_ 0x19_0x0B_0x0C_0x0D_0x0E", szMinorStatus, true);
                                                        }
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0D = false;
                                                        }
                                                        if (iStatus == 0)
                                                        {
                                                            Globals.cUDSClass.AddUDSDTCToList(dDTC, i);
                                                        }
                                                    }
                                                    // For 0x0E, a fixed ReadTimerData trace with empty
                                                    // detail is written before the request when tracing
                                                    // is on.
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0E == true)
                                                    {
                                                        //Go out and acquire all DTCs - starting at 0x19_0x0E
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadTimerData", "", true);
                                                        }
                                                        UDSClass.DtcRecord dDTC = new UDSClass.DtcRecord(0);
                                                        //Read all of the DTCs in the module... and add them to the global list of system DTCs
                                                        iStatus = Globals.cUDSClass.ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E(nValidClientID, i, UDSClass.UDS_0x19_0x0E_reportMostRecentConfirmedDTC, Globals.cUDSClass.sECMListArray[j].eDTCFormat, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, out dDTC, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadFirstOrMostRecentDTC_0x19_0x0B_0x0C_0x0D_0x0E", szMinorStatus, true);
                                                        }
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x0E = false;
                                                        }
                                                        if (iStatus == 0)
                                                        {
                                                            Globals.cUDSClass.AddUDSDTCToList(dDTC, i);
                                                        }
                                                    }
                                                    // 0x12 repeats the count request of 0x01 for EROBD
                                                    // DTCs and shares its first-success rule for storing
                                                    // format, types and count.
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x12 == true)
                                                    {
                                                        // These locals mirror those of the 0x01 branch. Each
                                                        // branch declares them in its own block, so the
                                                        // names do not clash.
                                                        byte ucDTCStatusMask = 0xFF;
                                                        FenleBex.Core.Brideren.UDSNameSpace.UDSClass.eUDSDTCType eDTCType = FenleBex.Core.Brideren.UDSNameSpace.UDSClass.eUDSDTCType.eUnused;
                                                        byte ucDTCTypesSupported = 0;
                                                        int iNumberOfDTCs = 0;

                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        //Go out and get the number of EROBD DTC (0x19, 0x12)
                                                        iStatus = Globals.cUDSClass.GetNumberOfEROBDDTCsByStatusMask_0x19_0x12(nValidClientID, 
                                                                                                                                i, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, 
                                                                                                                                ucDTCStatusMask, out eDTCType, out ucDTCTypesSupported, out iNumberOfDTCs, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("SupportsGetNumberOfEROBDDTCsByStatusMask_0x19_0x12", szMinorStatus, true);
                                                        }
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x12 = false;
                                                        }
                                                        if (iStatus == 0) //Request successful
                                                        {
                                                            if (Globals.cUDSClass.sECMListArray[j].eDTCFormat == UDSClass.eUDSDTCType.eUnused)
                                                            {
                                                                Globals.cUDSClass.sECMListArray[j].eDTCFormat = eDTCType;
                                                                Globals.cUDSClass.sECMListArray[j].ucDTCTypesSupported = ucDTCTypesSupported;
                                                                Globals.cUDSClass.sECMListArray[j].iNumberOfDTCs = iNumberOfDTCs;
                                                            }
                                                            // The summary is built on every success but traced
                                                            // only when tracing is on. It also becomes the last
                                                            // szMinorStatus of the visit.
                                                            szMinorStatus = String.Format("Number of DTCs at ECU {0}: {1}, {2}, {3:X}", Globals.cUDSClass.sECMListArray[j].ucSRC.ToString("X"),
                                                                Globals.cUDSClass.sECMListArray[j].iNumberOfDTCs,
                                                                Globals.cUDSClass.sECMListArray[j].eDTCFormat,
                                                                Globals.cUDSClass.sECMListArray[j].ucDTCTypesSupported.ToString("X"));
                                                            if (bTraceOn == true)
                                                            {
                                                                Globals.cRP1210.ProgramTrace("SupportsGetNumberOfEROBDDTCsByStatusMask_0x19_0x12", szMinorStatus, true);
                                                            }
                                                        }
                                                    }
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x13 == true)
                                                    {
                                                        byte ucDTCStatusMask = 0xFF;
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        //Go out and acquire all DTCs - starting at 0x19_0x13
                                                        
                                                        //Read all of the DTCs in the module... and add them to the global list of system DTCs
                                                        iStatus = Globals.cUDSClass.ReadEmissionsRelatedOBDDTCsByStatusMask_0x19_0x13(nValidClientID, i, ucDTCStatusMask, Globals.cUDSClass.sECMListArray[j].eDTCFormat, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadEmissionsRelatedOBDDTCsByStatusMask_0x19_0x13", szMinorStatus, true);
                                                        }
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x13 = false;
                                                        }
                                                    }
                                                    // 0x15 passes the ECU's format but no status mask.
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x15 == true)
                                                    {
                                                        //Go out and acquire all DTCs - starting at 0x19_0x15
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        //Read all of the DTCs in the module... and add them to the global list of system DTCs
                                                        iStatus = Globals.cUDSClass.ReadPermanantDTCs_0x19_0x15(nValidClientID, i, Globals.cUDSClass.sECMListArray[j].eDTCFormat, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadPermanantDTCs_0x19_0x15", szMinorStatus, true);
                                                        }
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x15 = false;
                                                        }
                                                    }
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x42 == true)
                                                    {
                                                        // The severity mask, status mask and severity mask
                                                        // record are all 0xFF and passed unchanged. This
                                                        // request and 0x55 pass no DTC format, unlike the
                                                        // other DTC reads.
                                                        byte ucDTCSeverityMask = 0xFF;
                                                        byte ucDTCStatusMask = 0xFF;
                                                        byte ucDTCSeverityMaskRecord = 0xFF;
                                                        //Go out and acquire all DTCs - starting at 0x19_0x42
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        //Read all of the DTCs in the module... and add them to the global list of system DTCs
                                                        iStatus = Globals.cUDSClass.ReadWWHOBDDTCByMaskRecord_0x19_0x42(nValidClientID, i, ucDTCSeverityMask, ucDTCStatusMask, ucDTCSeverityMaskRecord, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadWWHOBDDTCByMaskRecord_0x19_0x42", szMinorStatus, true);
                                                        }
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x42 = false;
                                                        }
                                                    }
                                                    // 0x55 passes only a 0xFF severity mask besides the
                                                    // addressing arguments.
                                                    if (Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x55 == true)
                                                    {
                                                        byte ucDTCSeverityMask = 0xFF;
                                                        //Go out and acquire all DTCs - starting at 0x19_0x55
                                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                                        {
                                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                            return;
                                                        }
                                                        //Verify that all the UDS Globals are still valid!
                                                        CheckToSeeIfSomethingReallyBadHappened();
                                                        //Read all of the DTCs in the module... and add them to the global list of system DTCs
                                                        iStatus = Globals.cUDSClass.ReadPermanentWWHOBDDTCs_0x19_0x55(nValidClientID, i, ucDTCSeverityMask, Globals.cUDSClass.sECMListArray[j].ucSRC, Globals.iNumSecsForUDSRead, out szMinorStatus);
                                                        if (bTraceOn == true)
                                                        {
                                                            Globals.cRP1210.ProgramTrace("ReadPermanentWWHOBDDTCs_0x19_0x55", szMinorStatus, true);
                                                        }
                                                        if ((iStatus == 143) && (Globals.cUDSClass.sECMListArray[j].ucNumberCommunicationAttempts == iMAX_COMM_ATTEMPTS)) //UDS negative response message (request out of range, etc)
                                                        {
                                                            Globals.cUDSClass.sECMListArray[j].bSupports_0x19_0x55 = false;
                                                        }
                                                    }
                                                    // Final checks for this ECU, so a shutdown or broken
                                                    // shared state is caught before the next ECU is
                                                    // visited, even when no subfunction ran.
                                                    if (hUDSThreadShutdownEvent.WaitOne(0))
                                                    {
                                                        Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                                        return;
                                                    }
                                                    //Verify that all the UDS Globals are still valid!
                                                    CheckToSeeIfSomethingReallyBadHappened();
                                                }
                                            }
                                        }
                                        // The same checks after each channel, before the next
                                        // channel's IDs are re-read.
                                        if (hUDSThreadShutdownEvent.WaitOne(0))
                                        {
                                            Globals.cRP1210.ProgramTrace("Exiting UDS Thread", "UDS_ReaderThread", true);
                                            return;
                                        }
                                        //Verify that all the UDS Globals are still valid!
                                        CheckToSeeIfSomethingReallyBadHappened();
                                    }
                                    // break leaves the state machine loop. Control then passes to
                                    // the break after the handlers, which ends the thread through
                                    // the finally block.
                                    if (hUDSThreadShutdownEvent.WaitOne(0))
                                    {
                                        break;
                                    }
                                }
                            }
                        }  // end of while (true)
                        Globals.cRP1210.ProgramTrace("UDS_ReaderThread", "Shutdown requested, leaving the state machine", true);
                    }
                    catch (InvalidOperationException ex)
                    {
                        //The UDS globals went bad, start the state machine over again
                        Globals.cRP1210.ProgramTrace("UDS_ReaderThread", String.Format("Restarting after error - {0}", ex.Message), true);
                        // Restarting re-runs the resets at the top of the pass: state
                        // eDisconnected and the setup flags cleared. The three IDs hold the -1 the
                        // health check wrote just before throwing.
                        continue;
                    }
                    catch (Exception ex)
                    {
                        // Any other exception is traced and falls through to the break below. The
                        // thread then ends, and the finally block releases the clients instead of
                        // retrying.
                        Globals.cRP1210.ProgramTrace("UDS_ReaderThread", String.Format("Caught Exception! - {0}", ex.Message), true);
                    }
                    break;
                }
            }
            finally
            {
                //Because we have exited this thread the communication pipes have been shutdown and closed, therefore we need to reset all the local client IDs
                if (Globals.cRP1210.pRP1210_ClientDisconnect != null)
                {
                    // Disconnect is attempted for all three IDs, including any already at -1, and
                    // only when the delegate is loaded.
                    Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_UDS_1);
                    Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_UDS_2);
                    Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_UDS_3);
                }
                // These shared IDs are reset on every exit, the shutdown path included, so Globals
                // keeps no client ID from the ended thread.
                Globals.nClientID_UDS_1 = -1;
                Globals.nClientID_UDS_2 = -1;
                Globals.nClientID_UDS_3 = -1;
                Globals.cRP1210.ProgramTrace("UDS Thread", "Exiting...", true);
                // Leaves eState at eDisconnected so code reading it after the thread ends sees the
                // first state.
                eState = eStateMachine.eDisconnected;
                if (bTraceOn == true)
                {
                    Globals.cRP1210.ProgramTrace("UDS_ReaderThread", "UDS Class Thread  Exiting!", true);
                }
            }
        } //end of UDS_ReaderThread
        /// <summary>
        /// Prepares an unstarted thread and the shutdown event and resets the state; nothing is
        /// started here. Calling it again replaces the static thread and event handles.
        /// </summary>
        public void Initialize()
        {
            tUDSThread = new Thread(new ThreadStart(UDS_ReaderThread));
            tUDSThread.Name = szUDSThreadName;
            // Created unsignalled in manual-reset mode. If an event with this name already exists,
            // the constructor opens that one, and its current signal state is kept regardless of
            // the false passed here.
            hUDSThreadShutdownEvent = new EventWaitHandle(false, EventResetMode.ManualReset, szUDSShutdownEventName);
            eState = eStateMachine.eDisconnected;
        }//end of Initialize
        /// <summary>
        /// Keeps the shared GlobalsClass, turns tracing on and prepares the thread. Globals must be
        /// assigned before the closing trace, which goes through Globals.cRP1210. The ref parameter
        /// is only read, so the caller's variable does not change.
        /// </summary>
        public UDSThreadClass(ref GlobalsClass G)
        {
            bTraceOn = true;
            Globals = G;
            Initialize();
            Globals.cRP1210.ProgramTrace("UDS Class Constructor", "Complete", true);
        }//end of UDSThreadClass constructor
        /// <summary>
        /// Returns true if the thread was already running or has just been started. It returns
        /// false only if starting threw.
        /// </summary>
        public bool StartUDSThread()
        {
            Globals.cRP1210.ProgramTrace("StartUDSThread", "Starting...", true);
            try
            {
                // An unstarted or finished thread reports IsAlive as false. Both the unstarted
                // thread from Initialize and a thread that has exited therefore lead to a fresh
                // start.
                if (tUDSThread.IsAlive)
                {
                    // Returning here leaves a running thread and its shutdown event untouched.
                    Globals.cRP1210.ProgramTrace("StartUDSThread", "Thread is already alive, will not start a new one!", true);
                    return true;
                }
                // This Reset is needed even though a new handle follows. The named event already
                // exists through the earlier handle, so the constructor below opens that same
                // event and would otherwise keep an old shutdown signal.
                hUDSThreadShutdownEvent.Reset();
                // A Thread object cannot be started twice, so a new one is built on every start.
                tUDSThread = new Thread(new ThreadStart(UDS_ReaderThread)); //recreate it again
                tUDSThread.Name = szUDSThreadName;
                hUDSThreadShutdownEvent = new EventWaitHandle(false, EventResetMode.ManualReset, szUDSShutdownEventName);
                tUDSThread.Start();
            }
            catch (Exception ex)
            {
                Globals.cRP1210.ProgramTrace("StartUDSThread", "Caught Exception! - " + ex.Message, true);
                return false;
            }
            Globals.cRP1210.ProgramTrace("StartUDSThread", "Started", true);
            return true;
        }
        /// <summary>
        /// Signals shutdown and waits for the thread to leave, aborting it if it is still alive
        /// after five short sleeps. Returns false only if a step threw.
        /// </summary>
        public bool StopUDSThread()
        {
            Globals.cRP1210.ProgramTrace("StopUDSThread", "Starting...", true);
            try
            {
                if (tUDSThread.IsAlive)
                {
                    // The thread sees this only at its next WaitOne(0) check, which can be delayed
                    // by a UDS request or driver call in progress.
                    hUDSThreadShutdownEvent.Set();
                    //Wait for the thread to gracefully shutdown
                    Globals.cRP1210.ProgramTrace("StopUDSThread", "Setting hUDSThreadShutdownEvent... waiting on Thread to Quit...", true);
                    int i = 0;
                    while (true == tUDSThread.IsAlive)
                    {
                        // Worked count: i goes from 0 to 4 with a 10 ms sleep each, about 50 ms in
                        // all. At i == 5, Abort is called once, and from i == 6 on the loop sleeps
                        // 10 ms per pass until the thread is gone.
                        if (i == 5)
                        {
                            tUDSThread.Abort();
                            Globals.cRP1210.ProgramTrace("StopUDSThread", "Had to Abort Thread...", true);
                        }
                        else
                        {
                            Thread.Sleep(10);
                            Globals.cRP1210.ProgramTrace("StopUDSThread", "Sleeping...waiting on Thread to Quit...", true);
                        }
                        i += 1;
                    }
                    // Cleared after the thread is gone, so the event is unsignalled for the next
                    // StartUDSThread.
                    hUDSThreadShutdownEvent.Reset();
                }
                else
                {
                    // Stopping a thread that is not running only traces and returns true.
                    Globals.cRP1210.ProgramTrace("StopUDSThread", "Thread is already dead!", true);
                }
            }
            catch (Exception ex)
            {
                Globals.cRP1210.ProgramTrace("StopUDSThread", "Caught Exception! - " + ex.Message, true);
                return false;
            }
            // Reports the final IsAlive, so the trace shows whether the wait ended with the thread
            // stopped.
            Globals.cRP1210.ProgramTrace("StopUDSThread", "Complete..Thread is alive:" + tUDSThread.IsAlive, true);
            return true;
        }//end of StopUDSThread
        /// <summary>
        /// Configures one client for ISO 15765 in a fixed order: receive off, all filters
        /// discarded, an extended-header filter, command 35, one flow-control entry per in-use ECU
        /// on ucCANChan, then receive on. Returns 0 on success, or the first nonzero status,
        /// stopping at that step.
        /// </summary>
        public Int16 SetupISO15765(Int16 nClientID,byte ucCANChan)
        {
            Int16 iStatus = 0;
            string s = "";
            iStatus = Globals.cRP1210.SetMessageReceive(nClientID, false); //Turn off message flow until we get things setup!
            // Only this failure is traced whatever bTraceOn is; the later failures are traced only
            // when tracing is on.
            if (iStatus != 0)
            {
                s = String.Format("SetMessageReceive(FALSE) Failed with Code {0} ", iStatus);
                Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
                return iStatus;
            }
            s = String.Format("SetMessageReceive(FALSE) Succeeded with Code:{0} ", iStatus);
            if (bTraceOn == true)
            {
                Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
            }
            //Clear any previously set ISO15765 filters
            iStatus = Globals.cRP1210.SetAllFilterStatesToDiscard(nClientID);
            // Any return from here on leaves message receive off for this client, because it is
            // turned back on only at the final step.
            if (iStatus != 0)
            {
                s = String.Format("Clearing Packet Filters Failed with Code {0} ", iStatus);
                if (bTraceOn == true)
                {
                    Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
                }
                return iStatus;
            }
            s = String.Format("Clearing Packet Filters Succeeded with Code:{0} ", iStatus);
            if (bTraceOn == true)
            {
                Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
            }
            /* 
             * In mask.                    mask always indicates to the DLL which precise 
             * bits are to be used for a comparison.  
             * In mask means to test the bit and make sure it is same as the bit in pattern. 
             * An`0'bitinthemaskmeanstotestthebitandmakesureitisopposite of the bit in the pattern.  
             * An 'x' bit in the mask means to ignore that bit  
             * m_dwFilterMask = 0xff000000: Pass:00xxxxxx PASS:000000xx Block:10xxxxxx Block: xx111111
             */
            iStatus = Globals.cRP1210.Set_ISO15765_Filter_By_Mask_Header_EXT(nClientID, (uint)0x00ff0000, (uint)0x00DA0000);
            // The mask 0x00FF0000 selects bits 16 to 23 of the 29-bit identifier, and the header
            // sets them to 0xDA. The flow-control IDs built below carry that same byte in those
            // bits.
            if (iStatus != 0)
            {
                s = String.Format("Set_ISO15765_Filter_By_Mask_Header_EXT Failed with Code:{0} ", iStatus);
                if (bTraceOn == true)
                {
                    Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
                }
                return iStatus;
            }
            s = String.Format("Set_ISO15765_Filter_By_Mask_Header_EXT Succeeded", 0);
            if (bTraceOn == true)
            {
                Globals.cRP1210.ProgramTrace("SetupISO15765", s, true); 
            }
            // This is so INIT/RESPONSE messages work...
            iStatus = Globals.cRP1210.pRP1210_SendCommand((short)35, nClientID, null, 0);
            // A failure here also stops before any flow-control entry is set.
            if (iStatus != 0)
            {
                s = String.Format("SendCommand Failed with Code:{0} ", iStatus);
                if (bTraceOn == true)
                {
                    Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
                }
                return iStatus;
            }
            s = String.Format("SendCommand Succeeded!");
            if (bTraceOn == true)
            {
                Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
            }
            // One flow-control entry per in-use ECU on this channel. With no matching entry in the
            // list, the client keeps only the filter above.
            for (int i = 0; i < Globals.cUDSClass.sECMListArray.Length; i++)
            {
                if (Globals.cUDSClass.sECMListArray[i].bInUse == false)
                {
                    continue;
                }
                //Must match the CAN Channel on which we are trying to perform this operation!
                if (ucCANChan == 1)
                {
                    // For ucCANChan of 1, 2 or 3, these checks keep only entries whose
                    // ucCANChannel equals it. For any other value none of the checks applies and
                    // every in-use entry would be configured; the thread passes only 1, 2 or 3.
                    if (Globals.cUDSClass.sECMListArray[i].ucCANChannel != 1)
                    {
                        continue;
                    }
                }
                if (ucCANChan == 2)
                {
                    if (Globals.cUDSClass.sECMListArray[i].ucCANChannel != 2)
                    {
                        continue;
                    }
                }
                if (ucCANChan == 3)
                {
                    if (Globals.cUDSClass.sECMListArray[i].ucCANChannel != 3)
                    {
                        continue;
                    }
                }
                UInt32 m_dwPass = 0x18DAF100;
                UInt32 m_dwBlock = 0x18DA00F1;
                // Worked example for ucSRC 0x3D: m_dwPass becomes 0x18DAF13D and m_dwBlock becomes
                // 0x18DA3DF1, the same two address bytes in swapped order.
                m_dwPass |= Globals.cUDSClass.sECMListArray[i].ucSRC;
                // Masking with 0xFF before the shift keeps exactly one byte, which lands in bits 8
                // to 15, where m_dwBlock is zero.
                UInt32 ucTool = ((UInt32)(Globals.cUDSClass.sECMListArray[i].ucSRC & 0xff)) << 8;
                m_dwBlock |= ucTool;
                // A failure for one ECU ends the loop, so later ECUs on the channel get no entry
                // and receive stays off.
                iStatus = Globals.cRP1210.Set_ISO15765_Flow_Control_By_Mask_Header_EXT(nClientID, m_dwPass, m_dwBlock);
                if (iStatus != 0)
                {
                    s = String.Format("Set_ISO15765_Flow_Control_By_Mask_Header_EXT({0},{1}) Failed", m_dwPass.ToString("X"), m_dwBlock.ToString("X"));
                    if (bTraceOn == true)
                    {
                        Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
                    }
                    return iStatus;
                }
                else
                {
                    s = String.Format("Set_ISO15765_Flow_Control_By_Mask_Header_EXT({0},{1}) Succeeded", m_dwPass.ToString("X"), m_dwBlock.ToString("X"));
                    if (bTraceOn == true)
                    {
                        Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
                    }
                }
            }//for i
            iStatus = Globals.cRP1210.SetMessageReceive(nClientID, true); //Turn message flow back on now that we have everything setup
            // Receive is turned back on only after every flow-control entry succeeded, and its
            // status is the method's last possible failure.
            if (iStatus != 0)
            {
                s = String.Format("SetMessageReceive(TRUE) Failed with Code:{0} ", iStatus);
                if (bTraceOn == true)
                {
                    Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
                }
                return iStatus;
            }
            else
            {
                s = String.Format("SetMessageReceive(TRUE) Succeeded with Code:{0}", iStatus);
                if (bTraceOn == true)
                {
                    Globals.cRP1210.ProgramTrace("SetupISO15765", s, true);
                }
                return 0;
            }
        }//end of SetupISO15765
        /// <summary>
        /// Health check called between the steps of the active sweep. It never returns true. On any
        /// problem it disconnects all three clients, sets their IDs to -1 and throws
        /// InvalidOperationException, which UDS_ReaderThread catches to restart; otherwise it
        /// returns false.
        /// </summary>
        public bool CheckToSeeIfSomethingReallyBadHappened()
        {
            bool bRetVal = false;
            // A channel configured for ISO15765 whose ID is -1 counts as broken, unless this
            // pass's setup failed on it, since that failure is what wrote the -1. String.Compare
            // against a null protocol string returns nonzero, so a null name never matches.
            if ( (String.Compare("ISO15765", Globals.szCAN1Protocol) == 0)&&(Globals.nClientID_UDS_1 == -1)&&(bCAN1SetupFailed == false) )
            {
                bRetVal = true;
                Globals.cRP1210.ProgramTrace("CheckToSeeIfSomethingReallyBadHappened", "ISO15765.1 Client ID is Invalid", true);
            }
            if ((String.Compare("ISO15765", Globals.szCAN2Protocol) == 0) && (Globals.nClientID_UDS_2 == -1) && (bCAN2SetupFailed == false))
            {
                bRetVal = true;
                Globals.cRP1210.ProgramTrace("CheckToSeeIfSomethingReallyBadHappened", "ISO15765.2 Client ID is Invalid", true);
            }
            if ((String.Compare("ISO15765", Globals.szCAN3Protocol) == 0) && (Globals.nClientID_UDS_3 == -1) && (bCAN3SetupFailed == false))
            {
                bRetVal = true;
                Globals.cRP1210.ProgramTrace("CheckToSeeIfSomethingReallyBadHappened", "ISO15765.3 Client ID is Invalid", true);
            }
            // A null delegate for SendCommand, SendMessage or ReadMessage is treated as broken in
            // the same way.
            if (Globals.cRP1210.pRP1210_SendCommand == null)
            {
                bRetVal = true;
                Globals.cRP1210.ProgramTrace("CheckToSeeIfSomethingReallyBadHappened", "pRP1210_SendCommand is Invalid", true);
            }
            if (Globals.cRP1210.pRP1210_SendMessage == null)
            {
                bRetVal = true;
                Globals.cRP1210.ProgramTrace("CheckToSeeIfSomethingReallyBadHappened", "pRP1210_SendMessage is Invalid", true);
            }
            if (Globals.cRP1210.pRP1210_ReadMessage == null)
            {
                bRetVal = true;
                Globals.cRP1210.ProgramTrace("CheckToSeeIfSomethingReallyBadHappened", "pRP1210_ReadMessage is Invalid", true);
            }
            // Every check traces its own problem first, so a single throw reports all the checks
            // that failed on this call.
            if (bRetVal == true)
            {
                Globals.cRP1210.ProgramTrace("CheckToSeeIfSomethingReallyBadHappened", "Things have gone crazy bad!", true);
                // Disconnect is skipped when its own delegate is null, but the IDs are reset
                // either way.
                if (Globals.cRP1210.pRP1210_ClientDisconnect != null)
                {
                    Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_UDS_1);
                    Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_UDS_2);
                    Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_UDS_3);
                }
                Globals.nClientID_UDS_1 = -1;
                Globals.nClientID_UDS_2 = -1;
                Globals.nClientID_UDS_3 = -1;
                // The handler includes this message text in its restart trace.
                throw new InvalidOperationException("Catch me!");
            }
            return false;
        }//end of CheckToSeeIfSomethingReallyBadHappened
    }
}
