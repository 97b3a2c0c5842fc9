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

        /// <summary>
        /// Indexed directly by a negative response code byte, so any byte value 0 to 255 is a valid
        /// index and no bounds check is needed.
        /// </summary>
        public static readonly NegativeResponse[] NRCList = new NegativeResponse[256];
        /// <summary>
        /// Sized to 256 so a one-byte failure subtype can index it directly.
        /// </summary>
        public static readonly DTCFailureSubType[] DTCFailureSubTypeArray = new DTCFailureSubType[256];
        private readonly List<ComponentsClass.UDSComponent> udsComponentStore;
        private GlobalsClass globals;
        /// <summary>
        /// Service identifiers for requests. A positive reply carries the request identifier plus
        /// 64 (0x40), which the response checks below rely on.
        /// </summary>
        public static byte UDS_S_0x10_DiagnosticSessionControl = 0x10;       //Diagnostic Session Control
        public static byte UDS_S_0x11_ECUReset = 0x11;                       //Reset ECU
        public static byte UDS_S_0x27_SecurityAccess = 0x27;                 //Security Access
        public static byte UDS_S_0x28_CommunicationControl = 0x28;           //Communication Control
        public static byte UDS_S_0x3E_TesterPresent = 0x3E;                  //Tester Present
        public static byte UDS_S_0x83_AccessTimingParameter = 0x83;          //Access Timing Parameter
        public static byte UDS_S_0x84_SecuredDataTransmission = 0x84;        //Secured Data Transmission
        public static byte UDS_S_0x85_ControlDTCSetting = 0x85;              //Control DTC Setting
        public static byte UDS_S_0x86_ResponseOnEvent = 0x86;                //Response On Event
        public static byte UDS_S_0x87_LinkControl = 0x87;                    //Link Control
        public static byte UDS_S_0x22_ReadDataByIdentifier = 0x22;           //Read Data By Identifier
        public static byte UDS_S_0x23_ReadMemoryByAddress = 0x23;            //Read Memory By Address
        public static byte UDS_S_0x24_ReadScalingDataByIdentifier = 0x24;    //Read Scaling Data By Identifier
        public static byte UDS_S_0x2A_ReadDataByPeriodicIdentifier = 0x2A;   //Read Data By Periodic Identifier
        public static byte UDS_S_0x2C_DynamicallyDefineDataIdentifier = 0x2C;//Dynamically Define Data Identifier
        public static byte UDS_S_0x2E_WriteDataByIdentifier = 0x2E;          //Write Data By Identifier
        public static byte UDS_S_0x3D_WriteMemoryByAddress = 0x3D;           //Write Memory By Address
        public static byte UDS_S_0x14_ClearDiagnosticInformation = 0x14;     //Clear Diagnostic Information
        public static byte UDS_S_0x19_ReadDTCInformation = 0x19;             //Read DTC Information
        public static byte UDS_S_0x2F_InputOutputControlByIdentifier = 0x2F; //Input Output Control By Identifier
        public static byte UDS_S_0x31_RoutineControl = 0x31;                 //Routine Control
        public static byte UDS_S_0x34_RequestDownload = 0x34;                //Request Download
        public static byte UDS_S_0x35_RequestUpload = 0x35;                  //Request Upload
        public static byte UDS_S_0x36_TransferData = 0x36;                   //Transfer Data
        public static byte UDS_S_0x37_RequestTransferExit = 0x37;            //Request Transfer Exit
        public static byte PACCAR_S_0x17_ReadDTCs = 0x17;                    //Read DTCs
        private Mutex udsLock;
        public UdsEcmInfo[] sECMListArray;

        /// <summary>
        /// Subfunction values for Diagnostic Session Control (0x10). The positive reply echoes the
        /// chosen value back, and the session methods match on that echo.
        /// </summary>
        public static byte UDS_0x10_0x01_defaultSession = 0x01;
        public static byte UDS_0x10_0x02_programmingSession = 0x02;

        public static byte UDS_0x10_0x03_extendedDiagnosticSession = 0x03;
        public static byte UDS_0x10_0x04_safetySystemDiagnosticSession = 0x04;
        public static byte UDS_0x10_0x05_Reserved = 0x05;
        public static byte UDS_0x10_0x06_Reserved = 0x06;

        public static byte UDS_0x10_0x07_Reserved = 0x07;
        public static byte UDS_0x10_0x08_Reserved = 0x08;
        public static byte UDS_0x10_0x09_Reserved = 0x09;
        public static byte UDS_0x10_0x0A_Reserved = 0x0A;
        public static byte UDS_0x10_0x0B_Reserved = 0x0B;

        public static byte UDS_0x10_0x0C_Reserved = 0x0C;
        public static byte UDS_0x10_0x0D_Reserved = 0x0D;
        public static byte UDS_0x10_0x0E_Reserved = 0x0E;
        public static byte UDS_0x10_0x0F_Reserved = 0x0F;
        public static byte UDS_0x10_0x10_Reserved = 0x10;
        public static byte UDS_0x10_0x11_Reserved = 0x11;
        public static byte UDS_0x10_0x12_Reserved = 0x12;
        public static byte UDS_0x10_0x13_Reserved = 0x13;
        public static byte UDS_0x10_0x14_Reserved = 0x14;
        public static byte UDS_0x10_0x15_Reserved = 0x15;
        public static byte UDS_0x10_0x16_Reserved = 0x16;
        public static byte UDS_0x10_0x17_Reserved = 0x17;
        public static byte UDS_0x10_0x18_Reserved = 0x18;
        public static byte UDS_0x10_0x19_Reserved = 0x19;
        public static byte UDS_0x10_0x1A_Reserved = 0x1A;
        public static byte UDS_0x10_0x1B_Reserved = 0x1B;
        public static byte UDS_0x10_0x1C_Reserved = 0x1C;
        public static byte UDS_0x10_0x1D_Reserved = 0x1D;
        public static byte UDS_0x10_0x1E_Reserved = 0x1E;
        public static byte UDS_0x10_0x1F_Reserved = 0x1F;
        public static byte UDS_0x10_0x20_Reserved = 0x20;
        public static byte UDS_0x10_0x21_Reserved = 0x21;
        public static byte UDS_0x10_0x22_Reserved = 0x22;
        public static byte UDS_0x10_0x23_Reserved = 0x23;
        public static byte UDS_0x10_0x24_Reserved = 0x24;
        public static byte UDS_0x10_0x25_Reserved = 0x25;
        public static byte UDS_0x10_0x26_Reserved = 0x26;
        public static byte UDS_0x10_0x27_Reserved = 0x27;
        public static byte UDS_0x10_0x28_Reserved = 0x28;
        public static byte UDS_0x10_0x29_Reserved = 0x29;
        public static byte UDS_0x10_0x2A_Reserved = 0x2A;
        public static byte UDS_0x10_0x2B_Reserved = 0x2B;
        public static byte UDS_0x10_0x2C_Reserved = 0x2C;
        public static byte UDS_0x10_0x2D_Reserved = 0x2D;
        public static byte UDS_0x10_0x2E_Reserved = 0x2E;
        public static byte UDS_0x10_0x2F_Reserved = 0x2F;
        public static byte UDS_0x10_0x30_Reserved = 0x30;
        public static byte UDS_0x10_0x31_Reserved = 0x31;
        public static byte UDS_0x10_0x32_Reserved = 0x32;
        public static byte UDS_0x10_0x33_Reserved = 0x33;
        public static byte UDS_0x10_0x34_Reserved = 0x34;
        public static byte UDS_0x10_0x35_Reserved = 0x35;
        public static byte UDS_0x10_0x36_Reserved = 0x36;
        public static byte UDS_0x10_0x37_Reserved = 0x37;
        public static byte UDS_0x10_0x38_Reserved = 0x38;
        public static byte UDS_0x10_0x39_Reserved = 0x39;
        public static byte UDS_0x10_0x3A_Reserved = 0x3A;
        public static byte UDS_0x10_0x3B_Reserved = 0x3B;
        public static byte UDS_0x10_0x3C_Reserved = 0x3C;
        public static byte UDS_0x10_0x3D_Reserved = 0x3D;
        public static byte UDS_0x10_0x3E_Reserved = 0x3E;
        public static byte UDS_0x10_0x3F_Reserved = 0x3F;
        public static byte UDS_0x10_0x40_Reserved = 0x40;
        public static byte UDS_0x10_0x41_Reserved = 0x41;
        public static byte UDS_0x10_0x42_Reserved = 0x42;
        public static byte UDS_0x10_0x43_Reserved = 0x43;
        public static byte UDS_0x10_0x44_Reserved = 0x44;
        public static byte UDS_0x10_0x45_Reserved = 0x45;
        public static byte UDS_0x10_0x46_Reserved = 0x46;
        public static byte UDS_0x10_0x47_Reserved = 0x47;
        public static byte UDS_0x10_0x48_Reserved = 0x48;
        public static byte UDS_0x10_0x49_Reserved = 0x49;
        public static byte UDS_0x10_0x4A_Reserved = 0x4A;
        public static byte UDS_0x10_0x4B_Reserved = 0x4B;
        public static byte UDS_0x10_0x4C_Reserved = 0x4C;
        public static byte UDS_0x10_0x4D_Reserved = 0x4D;
        public static byte UDS_0x10_0x4E_Reserved = 0x4E;
        public static byte UDS_0x10_0x4F_Reserved = 0x4F;
        public static byte UDS_0x10_0x50_Reserved = 0x50;
        public static byte UDS_0x10_0x51_Reserved = 0x51;
        public static byte UDS_0x10_0x52_Reserved = 0x52;
        public static byte UDS_0x10_0x53_Reserved = 0x53;
        public static byte UDS_0x10_0x54_Reserved = 0x54;
        public static byte UDS_0x10_0x55_Reserved = 0x55;
        public static byte UDS_0x10_0x56_Reserved = 0x56;
        public static byte UDS_0x10_0x57_Reserved = 0x57;
        public static byte UDS_0x10_0x58_Reserved = 0x58;
        public static byte UDS_0x10_0x59_Reserved = 0x59;
        public static byte UDS_0x10_0x5A_Reserved = 0x5A;
        public static byte UDS_0x10_0x5B_Reserved = 0x5B;
        public static byte UDS_0x10_0x5C_Reserved = 0x5C;
        public static byte UDS_0x10_0x5D_Reserved = 0x5D;
        public static byte UDS_0x10_0x5E_Reserved = 0x5E;

        public static byte UDS_0x10_0x5F_Reserved = 0x5F;


        /// <summary>
        /// Subfunction values for Read DTC Information (0x19).
        /// </summary>
        public static byte UDS_0x19_0x00_Reserved = 0x00;
        public static byte UDS_0x19_0x01_reportNumberOfDTCByStatusMask = 0x01;
        public static byte UDS_0x19_0x02_reportDTCByStatusMask = 0x02;
        public static byte UDS_0x19_0x03_reportDTCSnapshotIdentification = 0x03;
        public static byte UDS_0x19_0x04_reportDTCSnapshotRecordByDTCNumber = 0x04;
        public static byte UDS_0x19_0x05_reportDTCStoredDataByRecordNumber = 0x05;
        public static byte UDS_0x19_0x06_reportDTCExtendedDataRecordByDTCNumber = 0x06;
        public static byte UDS_0x19_0x07_reportNumberOfDTCBySeverityMaskRecord = 0x07;
        public static byte UDS_0x19_0x08_reportDTCBySeverityMaskRecord = 0x08;
        public static byte UDS_0x19_0x09_reportSeverityInformationOfDTC = 0x09;
        public static byte UDS_0x19_0x0A_reportSupportedDTCs = 0x0A;
        public static byte UDS_0x19_0x0B_reportFirstTestFailedDTC = 0x0B;
        public static byte UDS_0x19_0x0C_reportFirstConfirmedDTC = 0x0C;
        public static byte UDS_0x19_0x0D_reportMostRecentTestFailedDTC = 0x0D;
        public static byte UDS_0x19_0x0E_reportMostRecentConfirmedDTC = 0x0E;
        public static byte UDS_0x19_0x0F_reportMirrorMemoryDTCByStatusMask = 0x0F;
        public static byte UDS_0x19_0x10_reportMirrorMemoryDTCExtendedDataRecordByDTCNumber = 0x10;
        public static byte UDS_0x19_0x11_reportNumberOfMirrorMemoryDTCByStatusMask = 0x11;
        public static byte UDS_0x19_0x12_reportNumberOfEmissionsRelatedOBDDTCByStatusMask = 0x12;
        public static byte UDS_0x19_0x13_reportEmissionsRelatedOBDDTCByStatusMask = 0x13;
        public static byte UDS_0x19_0x14_reportDTCFaultDetectionCounter = 0x14;
        public static byte UDS_0x19_0x15_reportDTCWithPermanentStatus = 0x15;
        public static byte UDS_0x19_0x16_reportDTCExtendedDataRecordByRecordNumber = 0x16;
        public static byte UDS_0x19_0x17_Reserved = 0x17;
        public static byte UDS_0x19_0x18_Reserved = 0x18;
        public static byte UDS_0x19_0x19_Reserved = 0x19;
        public static byte UDS_0x19_0x1A_Reserved = 0x1A;
        public static byte UDS_0x19_0x1B_Reserved = 0x1B;
        public static byte UDS_0x19_0x1C_Reserved = 0x1C;
        public static byte UDS_0x19_0x1D_Reserved = 0x1D;
        public static byte UDS_0x19_0x1E_Reserved = 0x1E;
        public static byte UDS_0x19_0x1F_Reserved = 0x1F;
        public static byte UDS_0x19_0x20_Reserved = 0x20;
        public static byte UDS_0x19_0x21_Reserved = 0x21;
        public static byte UDS_0x19_0x22_Reserved = 0x22;
        public static byte UDS_0x19_0x23_Reserved = 0x23;
        public static byte UDS_0x19_0x24_Reserved = 0x24;
        public static byte UDS_0x19_0x25_Reserved = 0x25;
        public static byte UDS_0x19_0x26_Reserved = 0x26;
        public static byte UDS_0x19_0x27_Reserved = 0x27;
        public static byte UDS_0x19_0x28_Reserved = 0x28;
        public static byte UDS_0x19_0x29_Reserved = 0x29;
        public static byte UDS_0x19_0x2A_Reserved = 0x2A;
        public static byte UDS_0x19_0x2B_Reserved = 0x2B;
        public static byte UDS_0x19_0x2C_Reserved = 0x2C;
        public static byte UDS_0x19_0x2D_Reserved = 0x2D;
        public static byte UDS_0x19_0x2E_Reserved = 0x2E;
        public static byte UDS_0x19_0x2F_Reserved = 0x2F;
        public static byte UDS_0x19_0x30_Reserved = 0x30;
        public static byte UDS_0x19_0x31_Reserved = 0x31;
        public static byte UDS_0x19_0x32_Reserved = 0x32;
        public static byte UDS_0x19_0x33_Reserved = 0x33;
        public static byte UDS_0x19_0x34_Reserved = 0x34;
        public static byte UDS_0x19_0x35_Reserved = 0x35;
        public static byte UDS_0x19_0x36_Reserved = 0x36;
        public static byte UDS_0x19_0x37_Reserved = 0x37;
        public static byte UDS_0x19_0x38_Reserved = 0x38;
        public static byte UDS_0x19_0x39_Reserved = 0x39;
        public static byte UDS_0x19_0x3A_Reserved = 0x3A;
        public static byte UDS_0x19_0x3B_Reserved = 0x3B;
        public static byte UDS_0x19_0x3C_Reserved = 0x3C;
        public static byte UDS_0x19_0x3D_Reserved = 0x3D;
        public static byte UDS_0x19_0x3E_Reserved = 0x3E;
        public static byte UDS_0x19_0x3F_Reserved = 0x3F;
        public static byte UDS_0x19_0x40_Reserved = 0x40;
        public static byte UDS_0x19_0x41_Reserved = 0x41;
        public static byte UDS_0x19_0x42_reportWWHOBDDTCByMaskRecord = 0x42;
        public static byte UDS_0x19_0x43_Reserved = 0x43;
        public static byte UDS_0x19_0x44_Reserved = 0x44;
        public static byte UDS_0x19_0x45_Reserved = 0x45;
        public static byte UDS_0x19_0x46_Reserved = 0x46;
        public static byte UDS_0x19_0x47_Reserved = 0x47;
        public static byte UDS_0x19_0x48_Reserved = 0x48;
        public static byte UDS_0x19_0x49_Reserved = 0x49;
        public static byte UDS_0x19_0x4A_Reserved = 0x4A;
        public static byte UDS_0x19_0x4B_Reserved = 0x4B;
        public static byte UDS_0x19_0x4C_Reserved = 0x4C;
        public static byte UDS_0x19_0x4D_Reserved = 0x4D;
        public static byte UDS_0x19_0x4E_Reserved = 0x4E;
        public static byte UDS_0x19_0x4F_Reserved = 0x4F;
        public static byte UDS_0x19_0x50_Reserved = 0x50;
        public static byte UDS_0x19_0x51_Reserved = 0x51;
        public static byte UDS_0x19_0x52_Reserved = 0x52;
        public static byte UDS_0x19_0x53_Reserved = 0x53;
        public static byte UDS_0x19_0x54_Reserved = 0x54;
        public static byte UDS_0x19_0x55_reportWWHOBDDTCWithPermanentStatus = 0x55;
        public static byte UDS_0x19_0x56_Reserved = 0x56;
        public static byte UDS_0x19_0x57_Reserved = 0x57;
        public static byte UDS_0x19_0x58_Reserved = 0x58;
        public static byte UDS_0x19_0x59_Reserved = 0x59;
        public static byte UDS_0x19_0x5A_Reserved = 0x5A;
        public static byte UDS_0x19_0x5B_Reserved = 0x5B;
        public static byte UDS_0x19_0x5C_Reserved = 0x5C;
        public static byte UDS_0x19_0x5D_Reserved = 0x5D;
        public static byte UDS_0x19_0x5E_Reserved = 0x5E;
        public static byte UDS_0x19_0x5F_Reserved = 0x5F;
        public static byte UDS_0x19_0x60_Reserved = 0x60;
        public static byte UDS_0x19_0x61_Reserved = 0x61;
        public static byte UDS_0x19_0x62_Reserved = 0x62;
        public static byte UDS_0x19_0x63_Reserved = 0x63;
        public static byte UDS_0x19_0x64_Reserved = 0x64;
        public static byte UDS_0x19_0x65_Reserved = 0x65;
        public static byte UDS_0x19_0x66_Reserved = 0x66;
        public static byte UDS_0x19_0x67_Reserved = 0x67;
        public static byte UDS_0x19_0x68_Reserved = 0x68;
        public static byte UDS_0x19_0x69_Reserved = 0x69;
        public static byte UDS_0x19_0x6A_Reserved = 0x6A;
        public static byte UDS_0x19_0x6B_Reserved = 0x6B;
        public static byte UDS_0x19_0x6C_Reserved = 0x6C;
        public static byte UDS_0x19_0x6D_Reserved = 0x6D;
        public static byte UDS_0x19_0x6E_Reserved = 0x6E;
        public static byte UDS_0x19_0x6F_Reserved = 0x6F;
        public static byte UDS_0x19_0x70_Reserved = 0x70;
        public static byte UDS_0x19_0x71_Reserved = 0x71;
        public static byte UDS_0x19_0x72_Reserved = 0x72;
        public static byte UDS_0x19_0x73_Reserved = 0x73;
        public static byte UDS_0x19_0x74_Reserved = 0x74;
        public static byte UDS_0x19_0x75_Reserved = 0x75;
        public static byte UDS_0x19_0x76_Reserved = 0x76;
        public static byte UDS_0x19_0x77_Reserved = 0x77;
        public static byte UDS_0x19_0x78_Reserved = 0x78;
        public static byte UDS_0x19_0x79_Reserved = 0x79;
        public static byte UDS_0x19_0x7A_Reserved = 0x7A;
        public static byte UDS_0x19_0x7B_Reserved = 0x7B;
        public static byte UDS_0x19_0x7C_Reserved = 0x7C;
        public static byte UDS_0x19_0x7D_Reserved = 0x7D;
        public static byte UDS_0x19_0x7E_Reserved = 0x7E;
        public static byte UDS_0x19_0x7F_Reserved = 0x7F;

        /// <summary>
        /// Holds up to 2048 records. It is allocated once in the constructor and is not resized.
        /// </summary>
        public DtcRecord[] UDSDTCList;

        #endregion

        #region Methods

        /// <summary>
        /// Resets the component list and lookup tables and replaces every control unit slot with a
        /// fresh entry, so control units found before this call are forgotten.
        /// </summary>
        public void Initialize()
        {
            UDSComponentList.Clear();

            InitializeLists();

            udsLock = new Mutex(false);
            // Every slot must be rebuilt here, because AddECMToECMListOrFindExisting reads ucSRC
            // and ucCANChannel from each slot and would fail on a null entry.
            for (var b = 0; b < sECMListArray.Length; b++)
            {
                sECMListArray[b] = new UdsEcmInfo(0);
            }

            UDSComponentList.Clear();

            InitializeLists();
        }

        /// <summary>
        /// The array sizes must be set before Initialize runs, because Initialize fills every slot
        /// of sECMListArray.
        /// </summary>
        public UDSClass(ref GlobalsClass G)
        {
            udsLock = new Mutex(false);
            sECMListArray = new UdsEcmInfo[256];
            UDSDTCList = new DtcRecord[2048];

            udsComponentStore = new List<ComponentsClass.UDSComponent>();

            globals = G;

            Initialize();
        }

        ~UDSClass()
        {
        }

        /// <summary>
        /// Returns the slot index for the control unit identified by this source address and CAN
        /// channel pair, or -1 when all 256 slots are taken. A pair that is already listed is found
        /// again and never added twice.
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

            // A slot counts as free only while its ucSRC is 0xFF. Filling one with a real source
            // address takes it out of the free pool.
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
        /// Records the sender of every J1939 message as a known control unit. The slot index is
        /// discarded, so a full table goes unnoticed, and the method always returns true.
        /// </summary>
        public bool ProcessJ1939Message(RP1210Class.sJ1939Message sMsg)
        {
            AddECMToECMListOrFindExisting(sMsg.ucSRC, sMsg.ucCANChannel);

            return true;
        }

        /// <summary>
        /// Entries that were never filled come back as the array's default value, so callers should
        /// expect an empty result for unknown codes.
        /// </summary>
        public static NegativeResponse LookupNRC(byte ucCode)
        {
            return NRCList[ucCode];
        }

        /// <summary>
        /// Sends Diagnostic Session Control with the default session subfunction to one control
        /// unit. It then waits up to iNumSecsForUDSRead seconds for the matching positive reply.
        /// Returns 0 on success, 143 on timeout, or the adapter's error code.
        /// </summary>
        public short StartDefaultDiagnosticSession_0x10_0x01(short nClientID, RP1210Class cRP1210,
            byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
        {
            // The same buffer is used for the request and for every read. Each read overwrites the
            // request, so the request is logged before reading begins.
            var ucBuff = new byte[4105];
            short sSize;
            short nRetVal;
            // Held for the whole exchange so two requests cannot mix their replies on the shared
            // channel. Every return path below has to release it.
            udsLock.WaitOne();

            szOut = "";

            // Request layout: bytes 0 to 4 form the header, with the target address at 3 and 241
            // at 4. Byte 5 follows, and the payload starts at 6. The value 218 is 0xDA, the PGN
            // byte named in the comment below.
            ucBuff[0] = 1;
            ucBuff[1] = 24;
            ucBuff[2] = 218;
            ucBuff[3] = ucTargetAddress;
            ucBuff[4] = 241;

            ucBuff[5] = 2;

            ucBuff[6] = UDSClass.UDS_S_0x10_DiagnosticSessionControl;
            ucBuff[7] = UDSClass.UDS_0x10_0x01_defaultSession;
            // That gives 6 header bytes plus the service byte and the subfunction byte, for a
            // total of 8.
            sSize = 8;


            // Send a UDS Request PGN 0xDA----
            nRetVal = cRP1210.pRP1210_SendMessage(nClientID, ucBuff, sSize, 0, 0);
            // If the send fails, nothing is read and the lock is released before returning.
            if (nRetVal != 0)
            {
                szOut += string.Format("UDS: UDS Diagnostic Session Control RP1210_SendMessage Error {0}", nRetVal);

                udsLock.ReleaseMutex();
                return nRetVal;
            }

            string szRxTx;
            cRP1210.PrintRxTxISO15765MessageRaw(nClientID, Defines.UDS_RX_FLAG, ucBuff, sSize, out szRxTx);

            szOut += szRxTx;

            // A short pause after sending, before polling for the reply begins.
            Thread.Sleep(10);

            // The deadline uses wall-clock time, so a change to the system clock can make the wait
            // shorter or longer.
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
                // Zero means no message was available, and the loop keeps polling until the
                // deadline.
                nRetVal = cRP1210.pRP1210_ReadMessage(nClientID, ucBuff, (short)ucBuff.Length, 0);
                if (nRetVal == 0)
                {
                    continue;
                }
                if (nRetVal < 0)
                {
                    // Only error 142 ends the wait. Every other negative code is ignored and
                    // polling continues.
                    if (-nRetVal != 142)
                    {
                        continue;
                    }
                    szOut += string.Format("UDS: UDS Diagnostic Session Control RP1210_ReadMessage Error {0}", nRetVal);
                    udsLock.ReleaseMutex();
                    return nRetVal;
                }

                // Only frames with byte 4 equal to zero are added to the log. Other traffic is
                // read and discarded silently.
                if (ucBuff[4] == 0)
                {
                    cRP1210.PrintRxTxISO15765MessageRaw(nClientID, Defines.UDS_RX_FLAG, ucBuff, nRetVal,
                        out szRxTx);
                    szOut += szRxTx;
                }

                // In a reply, the request header appears shifted by 4 bytes. The addresses are
                // swapped: 241 is at 8 and the target is at 9, which reverses request bytes 3 and
                // 4. Byte 10 is not checked. The service byte at 11 must be 0x50 (0x10 + 0x40),
                // and the echoed session at 12 must be 0x01. Replies from other control units or
                // to other requests are skipped.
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
        /// Same exchange as the default session, but it asks for the extended diagnostic session
        /// (0x03). Success requires the reply to echo 0x03.
        /// </summary>
        public short StartExtendedDiagnosticSession_0x10_0x03(short nClientID, RP1210Class cRP1210,
            byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
        {
            // The request is built here and then overwritten by each read, just as in the default
            // session method.
            var ucBuff = new byte[4105];
            short sSize;
            short nRetVal;
            // Held until every return so that replies from concurrent requests cannot interleave.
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
            // If the send fails, the method returns at once and reads nothing.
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

            // The wait is measured from after the 10 ms pause, so the total time can exceed
            // iNumSecsForUDSRead by that pause.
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
                    // Only error 142 aborts. Other negative read results are treated like an empty
                    // read.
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

                // Matches a positive reply from this target only, with service byte 0x50 at 11 and
                // echoed subfunction 0x03 at 12.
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
        /// Sends Clear Diagnostic Information for one DTC or DTC group to a single control unit. It
        /// waits for the positive reply, 0x54. Return codes follow the session methods: 0 on
        /// success, 143 on timeout, or the adapter's error code.
        /// </summary>
        public short ClearDiagnosticInformation_0x14(short nClientID, uint ulGroupOrDTC, RP1210Class cRP1210,
            byte ucTargetAddress, int iNumSecsForUDSRead, out string szOut)
        {
            var ucBuff = new byte[4105];
            short sSize;
            short nRetVal;
            // The lock is released on every return path below.
            udsLock.WaitOne();

            szOut = "";

            ucBuff[0] = 1;
            ucBuff[1] = 24;
            ucBuff[2] = 218;
            ucBuff[3] = ucTargetAddress;
            ucBuff[4] = 241;

            ucBuff[5] = 2;

            ucBuff[6] = UDSClass.UDS_S_0x14_ClearDiagnosticInformation;

            // Only the low 24 bits are sent, written starting at byte 7. For example, 0x12345678
            // is masked to 0x345678 and occupies bytes 7 to 9.
            Utilities.CreateThreeByteIntegerMSB(
                ulGroupOrDTC & 0xFFFFFF /*This is a 3 byte DTC value*/, ref ucBuff, 7);

            // That gives 6 header bytes, 1 service byte and 3 DTC bytes, for a total of 10.
            sSize = 10;


            // Send a UDS Request PGN 0xDA
            nRetVal = cRP1210.pRP1210_SendMessage(nClientID, ucBuff, sSize, 0, 0);
            // If the send fails, the method returns before any read.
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
                    // Other negative codes are skipped, and only 142 stops the wait early.
                    if (-nRetVal != 142)
                    {
                        continue;
                    }
                    szOut += string.Format("UDS: UDS Clear Diagnostic Information read {0}", nRetVal);
                    udsLock.ReleaseMutex();
                    return nRetVal;
                }

                // Frames with a nonzero byte 4 are neither logged nor checked as a reply.
                if (ucBuff[4] == 0)
                {
                    cRP1210.PrintRxTxISO15765MessageRaw(nClientID, Defines.UDS_RX_FLAG, ucBuff, nRetVal,
                        out szRxTx);
                    szOut += szRxTx;

                    // Unlike the session methods, this check has no subfunction byte to compare.
                    // Any positive 0x54 reply from the target ends the wait, whatever DTC it
                    // refers to.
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
