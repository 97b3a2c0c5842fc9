/*
 * Tracks ECUs seen on the bus and exchanges UDS requests with them through an RP1210 adapter.
 * J1939 traffic registers each source address and CAN channel in the fixed 256-slot sECMListArray.
 * ReadDataByIdentifier identification replies fill UDSComponentList entries keyed by source
 * address. Each request method builds its frame in a 4105-byte buffer, sends it, then polls
 * ReadMessage until a matching positive reply arrives or the time limit passes, appending a text
 * trace to szOut. The methods share udsLock, so only one request/reply exchange runs at a time on
 * an instance, and every exit path releases it.
 */
#region

using FenleBex.Core.Brideren;
using FenleBex.Core.Brideren.ComponentsNameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;
using System;
using System.Collections.Generic;
using System.Threading;

#endregion

namespace FenleBex.Core.Brideren.UDSNameSpace
{
    public partial class UDSClass
    {
        #region Fields

        public readonly List<ComponentsClass.UDSComponent> UDSComponentList;
        private GlobalsClass globals;
        /// <summary>
        /// Held for the whole send-and-wait cycle of each request method. A .NET Mutex must be
        /// released by the thread that acquired it, so a request has to finish on its calling
        /// thread.
        /// </summary>
        private Mutex udsLock;
        /// <summary>
        /// Fixed table of 256 ECU slots. AddECMToECMListOrFindExisting treats a slot as free only
        /// when its ucSRC is 0xFF.
        /// </summary>
        public UdsEcmInfo[] sECMListArray;

        public DtcRecord[] UDSDTCList;

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the lists, replaces the lock with a new unowned Mutex and resets every ECU slot
        /// with new UdsEcmInfo(0). The constructor calls it after allocating the arrays, and the
        /// slot loop needs sECMListArray to already exist.
        /// </summary>
        public void Initialize()
        {
            UDSComponentList.Clear();

            InitializeLists();

            udsLock = new Mutex(false);
            for (var b = 0; b < sECMListArray.Length; b++)
            {
                sECMListArray[b] = new UdsEcmInfo(0);
            }

            UDSComponentList.Clear();

            InitializeLists();
        }

        public UDSClass(ref GlobalsClass G)
        {
            udsLock = new Mutex(false);
            sECMListArray = new UdsEcmInfo[256];
            UDSDTCList = new DtcRecord[2048];

            UDSComponentList = new List<ComponentsClass.UDSComponent>();

            globals = G;

            Initialize();
        }

        ~UDSClass()
        {
        }

        /// <summary>
        /// Returns the slot index for a source/channel pair, or -1. The first pass returns an exact
        /// match on both channel and source. The second pass claims the lowest slot whose ucSRC is
        /// 0xFF, marks it in use and stores the pair. Example: with every slot free, a call with
        /// (0x00, 1) claims slot 0, and a later call with the same pair returns 0 from the first
        /// pass. A call with ucSRC 0xFF and a matching channel returns a free slot from the first
        /// pass without claiming it.
        /// </summary>
        public int AddECMToECMListOrFindExisting(byte ucSRC, byte ucCANChannel)
        {
            for (var b = 0; b < sECMListArray.Length; b++)
            {
                if (sECMListArray[b].ucCANChannel == ucCANChannel && sECMListArray[b].ucSRC == ucSRC)
                {
                    return b;
                }
            }

            for (var b = 0; b < sECMListArray.Length; b++)
            {
                if (sECMListArray[b].ucSRC == 0xFF)
                {
                    sECMListArray[b].bInUse = true;

                    sECMListArray[b].ucSRC = ucSRC;
                    sECMListArray[b].ucCANChannel = ucCANChannel;

                    return b;
                }
            }

            return -1;
        }

        /// <summary>
        /// Keeps the identification of a positive ReadDataByIdentifier (0x22) reply for one of the
        /// standard 0xF1xx identifiers, laid out like the other replies: the echoed header with the
        /// source at byte 9, the reply service at byte 11 and the identifier at bytes 12..13.
        /// </summary>
        public bool Process_ComponentInfo_0x22_0xF1(byte ucSRC, byte[] ucTxRxBuffer, int nMsgLength)
        {
            // At least 15 bytes are required, so the value below has at least one byte at index
            // 14. Replies from another source, other services and identifiers outside 0xF1xx are
            // rejected before anything changes.
            if (nMsgLength < 15 || ucTxRxBuffer[9] != ucSRC ||
                ucTxRxBuffer[11] != (0x40 + UDS_S_0x22_ReadDataByIdentifier) || ucTxRxBuffer[12] != 0xF1)
            {
                return false;
            }

            // Everything from byte 14 to the end is the value. Example: nMsgLength 20 reads bytes
            // 14..19 as six ASCII characters, then strips NULs and spaces from both ends.
            string szValue = System.Text.Encoding.ASCII.GetString(ucTxRxBuffer, 14, nMsgLength - 14).Trim('\0', ' ');
            int iIndex = UDSComponentList.FindIndex(c => c.SRC == ucSRC);
            // An unknown source gets a new component whose channel comes from the first ECU slot
            // with the same source address.
            ComponentsClass.UDSComponent component = iIndex < 0 ? new ComponentsClass.UDSComponent(0) { SRC = ucSRC, CANChannel = Array.Find(sECMListArray, e => e.ucSRC == ucSRC).ucCANChannel } : UDSComponentList[iIndex];

            // The low identifier byte picks the field to fill. An unlisted identifier returns
            // false before the component is added, so it leaves no empty entry behind.
            switch (ucTxRxBuffer[13])
            {
                case 0x90: component.VIN = szValue; break;
                case 0x8C: component.ECUSerialNumber = szValue; break;
                case 0x87: component.ECUPartNumber = szValue; break;
                case 0x88: component.SoftwareID = szValue; break;
                case 0x8A: component.ECUManufacturer = szValue; break;
                case 0x80: component.BootSoftwareID = szValue; break;
                case 0x97: component.ECUType = szValue; break;
                default: return false;
            }

            // The component is written back at its index even when it already existed, so the list
            // holds the updated value.
            if (iIndex < 0)
                UDSComponentList.Add(component);
            else
                UDSComponentList[iIndex] = component;
            return true;
        }

        /// <summary>
        /// Only registers the sender's address and channel. The slot index, including -1 when the
        /// table is full, is discarded, and the method returns true either way.
        /// </summary>
        public bool ProcessJ1939Message(RP1210Class.sJ1939Message sMsg)
        {
            AddECMToECMListOrFindExisting(sMsg.ucSRC, sMsg.ucCANChannel);

            return true;
        }

        public static NegativeResponse LookupNRC(byte ucCode)
        {
            // The raw code is used directly as the index into NRCList.
            return NRCList[ucCode];
        }

        public short StartDefaultDiagnosticSession_0x10_0x01(short nClientID, RP1210Class cRP1210,
            byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
        {
            var ucBuff = new byte[4105];
            short sSize;
            short nRetVal;
            // Released on every return below; any new exit path must release it too, or later
            // requests block forever.
            udsLock.WaitOne();

            szOut = "";

            // Bytes 0..5 form the request header. Byte 3 carries the target and byte 4 carries
            // 241; a reply is accepted only if it echoes these with the two address bytes swapped.
            ucBuff[0] = 1;
            ucBuff[1] = 24;
            ucBuff[2] = 218;
            ucBuff[3] = ucTargetAddress;
            ucBuff[4] = 241;

            ucBuff[5] = 2;

            ucBuff[6] = UDSClass.UDS_S_0x10_DiagnosticSessionControl;
            ucBuff[7] = UDSClass.UDS_0x10_0x01_defaultSession;
            // Header plus service and subfunction bytes.
            sSize = 8;


            // Send a UDS Request PGN 0xDA----
            nRetVal = cRP1210.pRP1210_SendMessage(nClientID, ucBuff, sSize, 0, 0);
            // A send failure returns the adapter's code unchanged, without waiting for a reply.
            if (nRetVal != 0)
            {
                szOut += string.Format("UDS: UDS Diagnostic Session Control RP1210_SendMessage Error {0}", nRetVal);

                udsLock.ReleaseMutex();
                return nRetVal;
            }

            string szRxTx;
            // The buffer still holds the sent request here, so the trace records it before
            // ReadMessage reuses the same buffer for replies.
            cRP1210.PrintRxTxISO15765MessageRaw(nClientID, Defines.UDS_RX_FLAG, ucBuff, sSize, out szRxTx);

            szOut += szRxTx;

            Thread.Sleep(10);

            // The deadline is fixed once, so unrelated traffic does not extend the wait. Expiry
            // returns 143.
            var dtTimeout = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
            while (true)
            {
                var CurrTime = DateTime.Now;
                if (CurrTime.CompareTo(dtTimeout) > 0)
                {
                    szOut += string.Format("UDS: UDS Diagnostic Session Control timeout");

                    udsLock.ReleaseMutex();
                    return 143;
                }
                // Polls without blocking. A result of 0 means nothing arrived, and the loop spins
                // again at once.
                nRetVal = cRP1210.pRP1210_ReadMessage(nClientID, ucBuff, (short)ucBuff.Length, 0);
                if (nRetVal == 0)
                {
                    continue;
                }
                if (nRetVal < 0)
                {
                    // Negative codes other than -142 are ignored and polling continues. Only -142
                    // ends the wait early.
                    if (-nRetVal != 142)
                    {
                        continue;
                    }
                    szOut += string.Format("UDS: UDS Diagnostic Session Control RP1210_ReadMessage Error {0}", nRetVal);
                    udsLock.ReleaseMutex();
                    return nRetVal;
                }

                // Only frames with byte 4 equal to 0 are traced.
                if (ucBuff[4] == 0)
                {
                    cRP1210.PrintRxTxISO15765MessageRaw(nClientID, Defines.UDS_RX_FLAG, ucBuff, nRetVal,
                        out szRxTx);
                    szOut += szRxTx;
                }

                // A positive reply echoes the header from byte 5 with source 241 and target
                // swapped. It carries 64 plus the service ID at byte 11 and the requested
                // subfunction at byte 12. A negative reply has 0x7F at byte 11, fails this test,
                // and so ends only by timeout with 143.
                if (ucBuff[4] == 0 &&
                    ucBuff[5] == 1 &&
                    ucBuff[6] == 24 &&
                    ucBuff[7] == 218 &&
                    ucBuff[8] == 241 &&
                    ucBuff[9] == ucTargetAddress &&
                    ucBuff[11] == 64 + UDSClass.UDS_S_0x10_DiagnosticSessionControl &&
                    ucBuff[12] == UDSClass.UDS_0x10_0x01_defaultSession)
                {
                    break;
                }
            }
            udsLock.ReleaseMutex();
            return 0;
        }

        /// <summary>
        /// Same send, trace and wait sequence as the default-session request. Only the subfunction
        /// byte differs, both in the request and in the reply check.
        /// </summary>
        public short StartExtendedDiagnosticSession_0x10_0x03(short nClientID, RP1210Class cRP1210,
            byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
        {
            var ucBuff = new byte[4105];
            short sSize;
            short nRetVal;
            udsLock.WaitOne();

            szOut = "";

            ucBuff[0] = 1;
            ucBuff[1] = 24;
            ucBuff[2] = 218;
            ucBuff[3] = ucTargetAddress;
            ucBuff[4] = 241;

            ucBuff[5] = 2;

            ucBuff[6] = UDSClass.UDS_S_0x10_DiagnosticSessionControl;
            ucBuff[7] = UDSClass.UDS_0x10_0x03_extendedDiagnosticSession;
            sSize = 8;


            // Send a UDS Request PGN 0xDA----
            nRetVal = cRP1210.pRP1210_SendMessage(nClientID, ucBuff, sSize, 0, 0);
            if (nRetVal != 0)
            {
                szOut += string.Format("UDS: UDS Diagnostic Session Control RP1210_SendMessage Error {0}", nRetVal);

                udsLock.ReleaseMutex();
                return nRetVal;
            }

            string szRxTx;
            cRP1210.PrintRxTxISO15765MessageRaw(nClientID, Defines.UDS_RX_FLAG, ucBuff, sSize, out szRxTx);

            szOut += szRxTx;

            Thread.Sleep(10);

            var dtTimeout = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
            while (true)
            {
                var CurrTime = DateTime.Now;
                if (CurrTime.CompareTo(dtTimeout) > 0)
                {
                    szOut += string.Format("UDS: UDS Diagnostic Session Control timeout");

                    udsLock.ReleaseMutex();
                    return 143;
                }
                nRetVal = cRP1210.pRP1210_ReadMessage(nClientID, ucBuff, (short)ucBuff.Length, 0);
                if (nRetVal == 0)
                {
                    continue;
                }
                if (nRetVal < 0)
                {
                    if (-nRetVal != 142)
                    {
                        continue;
                    }
                    szOut += string.Format("UDS: UDS Diagnostic Session Control RP1210_ReadMessage Error {0}", nRetVal);
                    udsLock.ReleaseMutex();
                    return nRetVal;
                }

                if (ucBuff[4] == 0)
                {
                    cRP1210.PrintRxTxISO15765MessageRaw(nClientID, Defines.UDS_RX_FLAG, ucBuff, nRetVal,
                        out szRxTx);

                    szOut += szRxTx;
                }

                // The reply must echo the extended-session subfunction. A positive reply for a
                // different session is skipped, and the method keeps waiting.
                if (ucBuff[4] == 0 &&
                    ucBuff[5] == 1 &&
                    ucBuff[6] == 24 &&
                    ucBuff[7] == 218 &&
                    ucBuff[8] == 241 &&
                    ucBuff[9] == ucTargetAddress &&
                    ucBuff[11] == 64 + UDSClass.UDS_S_0x10_DiagnosticSessionControl &&
                    ucBuff[12] == UDSClass.UDS_0x10_0x03_extendedDiagnosticSession)
                {
                    break;
                }
            }
            udsLock.ReleaseMutex();
            return 0;
        }

        /// <summary>
        /// Sends ClearDiagnosticInformation with a three-byte group or DTC. It then waits, under
        /// the shared lock, for the positive reply from the target, returning 0, the adapter's
        /// error code, or 143 on timeout.
        /// </summary>
        public short ClearDiagnosticInformation_0x14(short nClientID, uint ulGroupOrDTC, RP1210Class cRP1210,
            byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
        {
            var ucBuff = new byte[4105];
            short sSize;
            short nRetVal;
            udsLock.WaitOne();

            szOut = "";

            ucBuff[0] = 1;
            ucBuff[1] = 24;
            ucBuff[2] = 218;
            ucBuff[3] = ucTargetAddress;
            ucBuff[4] = 241;

            ucBuff[5] = 2;

            ucBuff[6] = UDSClass.UDS_S_0x14_ClearDiagnosticInformation;

            // Only the low 24 bits are sent, most significant byte first, in bytes 7..9. Example:
            // 0x01ABCDEF is sent as AB CD EF.
            Utilities.CreateThreeByteIntegerMSB(
                ulGroupOrDTC & 0xFFFFFF /*This is a 3 byte DTC value*/, ref ucBuff, 7);

            // Header, service byte and three DTC bytes.
            sSize = 10;


            // Send a UDS Request PGN 0xDA
            nRetVal = cRP1210.pRP1210_SendMessage(nClientID, ucBuff, sSize, 0, 0);
            if (nRetVal != 0)
            {
                szOut += string.Format("UDS: UDS Clear Diagnostic Information DTC {0}", nRetVal);
                udsLock.ReleaseMutex();
                return nRetVal;
            }

            string szRxTx;
            cRP1210.PrintRxTxISO15765MessageRaw(nClientID, Defines.UDS_RX_FLAG, ucBuff, sSize, out szRxTx);
            szOut += szRxTx;

            Thread.Sleep(10);

            var dtTimeout = DateTime.Now.AddSeconds(iNumSecsForUDSRead);
            while (true)
            {
                var CurrTime = DateTime.Now;
                if (CurrTime.CompareTo(dtTimeout) > 0)
                {
                    szOut += string.Format("UDS: UDS Clear Diagnostic Information timeout");
                    udsLock.ReleaseMutex();
                    return 143;
                }
                nRetVal = cRP1210.pRP1210_ReadMessage(nClientID, ucBuff, (short)ucBuff.Length, 0);
                if (nRetVal == 0)
                {
                    continue;
                }
                if (nRetVal < 0)
                {
                    if (-nRetVal != 142)
                    {
                        continue;
                    }
                    szOut += string.Format("UDS: UDS Clear Diagnostic Information read {0}", nRetVal);
                    udsLock.ReleaseMutex();
                    return nRetVal;
                }

                if (ucBuff[4] == 0)
                {
                    cRP1210.PrintRxTxISO15765MessageRaw(nClientID, Defines.UDS_RX_FLAG, ucBuff, nRetVal,
                        out szRxTx);
                    szOut += szRxTx;

                    // Unlike the session requests, this test sits inside the trace branch and
                    // checks no byte after the reply service. Any positive 0x14 reply from the
                    // target ends the wait.
                    if (
                        ucBuff[4] == 0 &&
                        ucBuff[5] == 1 &&
                        ucBuff[6] == 24 &&
                        ucBuff[7] == 218 &&
                        ucBuff[8] == 241 &&
                        ucBuff[9] == ucTargetAddress &&
                        ucBuff[11] == 64 + UDSClass.UDS_S_0x14_ClearDiagnosticInformation
                    )
                    {
                        break;
                    }
                }
            }
            udsLock.ReleaseMutex();
            return 0;
        }

        #endregion
    }
}
