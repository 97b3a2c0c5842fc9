using FenleBex.Core.Brideren.UDSNameSpace;
using Serilog;
using System;
using System.Text;

namespace FenleBex.Core.Brideren
{
    /// <summary>
    /// RP1210 return values used by name outside RP1210Class.
    /// </summary>
    public static class RP1210
    {
        public const short ERR_NOERROR = 0;
    }
}

namespace FenleBex.Core.Brideren.RP1210NameSpace
{
    /// <summary>
    /// The RP1210-style bus API. The vendor driver entry points (pRP1210_*) are loaded from an
    /// adapter DLL on a PC; a phone has none, so they stay null and their callers check for null.
    /// Frames from the MiniVDA arrive as RP1210 receive buffers and are decoded by the
    /// ConvertRawRx... methods.
    /// </summary>
    public class RP1210Class
    {
        public const int MAX_OBDII_ECMS = 16;
        public const int MAX_J1939_MESSAGE_LENGTH = 1785;
        public const int MAX_J1587_MESSAGE_LENGTH = 4096;

        public enum eChannelType
        {
            eUnused = 0,
            eCAN1 = 1,
            eCAN2 = 2,
            eCAN3 = 3,
            eJ1708 = 4
        }

        public enum sErrorCodes
        {
            ERR_NOT_INITIALIZED = 128,
            ERR_INVALID_CLIENT_ID = 129,
            ERR_CLIENT_ALREADY_CONNECTED = 130,
            ERR_CLIENT_AREA_FULL = 131,
            ERR_INVALID_DEVICE = 134,
            ERR_INVALID_PROTOCOL = 136,
            ERR_INSUFFICIENT_BUFFER = 141,
            ERR_HARDWARE_NOT_RESPONDING = 142,
            ERR_COMMAND_NOT_SUPPORTED = 143,
            ERR_INVALID_COMMAND = 144,
            ERR_CLIENT_DISCONNECTED = 148
        }

        public enum eRP1210Errors
        {
            ERR_NO_ERRORS = 0,
            ERR_RP1210_STOPPED = 142
        }

        public enum RP1210_Commands
        {
            RP1210_Reset_Device = 0,
            RP1210_Set_All_Filters_States_to_Pass = 3,
            RP1210_Set_Message_Filtering_For_J1939 = 4,
            RP1210_Set_Message_Filtering_For_CAN = 5,
            RP1210_Set_Message_Filtering_For_J1708 = 7,
            RP1210_Set_Message_Filtering_For_ISO15765 = 9,
            RP1210_Set_All_Filters_States_to_Discard = 17,
            RP1210_Set_Message_Receive = 18,
            RP1210_Set_ISO15765_Flow_Control = 34,
            RP1210_Clear_ISO15765_Flow_Control = 35,
            RP1210_Read_Direct = 255
        }

        public struct sJ1939Message
        {
            public uint ulTimeStamp;
            public uint ulPGN;
            public byte ucPriority;
            public byte ucHow;
            public byte ucSRC;
            public byte ucDST;
            public byte ucCANChannel;
            public short nDataLength;
            public byte[] ucData;

            public sJ1939Message(int iUnused)
            {
                ulTimeStamp = 0;
                ulPGN = 0;
                ucPriority = 0;
                ucHow = 0;
                ucSRC = 0;
                ucDST = 0;
                ucCANChannel = 0;
                nDataLength = 0;
                ucData = new byte[MAX_J1939_MESSAGE_LENGTH];
            }
        }

        public struct sJ1587Message
        {
            public uint ulTimeStamp;
            public byte ucMID;
            public ushort usPID;
            public short nDataLength;
            public byte[] ucData;

            public sJ1587Message(int iUnused)
            {
                ulTimeStamp = 0;
                ucMID = 0;
                usPID = 0;
                nDataLength = 0;
                ucData = new byte[MAX_J1587_MESSAGE_LENGTH];
            }
        }

        public struct sCANMessage
        {
            public uint ulTimeStamp;
            public byte ucCANType;
            public uint ulCANID;
            public short nDataLength;
            public byte[] ucData;

            public sCANMessage(int iUnused)
            {
                ulTimeStamp = 0;
                ucCANType = 0;
                ulCANID = 0;
                nDataLength = 0;
                ucData = new byte[8];
            }
        }

        // RP1210 driver entry points, with the RP1210 signatures.
        public delegate short RP1210_ClientConnect(IntPtr hwndClient, short nDeviceID, StringBuilder fpchProtocol, int lTxBufferSize, int lRcvBufferSize, short nIsAppPacketizingIncomingMsgs);
        public delegate short RP1210_ClientDisconnect(short nClientID);
        public delegate short RP1210_SendMessage(short nClientID, byte[] fpchClientMessage, short nMessageSize, short nNotifyStatusOnTx, short nBlockOnSend);
        public delegate short RP1210_ReadMessage(short nClientID, byte[] fpchAPIMessage, short nBufferSize, short nBlockOnRead);
        public delegate short RP1210_SendCommand(short nCommandNumber, short nClientID, byte[] fpchClientCommand, short nMessageSize);

        public RP1210_ClientConnect pRP1210_ClientConnect;
        public RP1210_ClientDisconnect pRP1210_ClientDisconnect;
        public RP1210_SendMessage pRP1210_SendMessage;
        public RP1210_ReadMessage pRP1210_ReadMessage;
        public RP1210_SendCommand pRP1210_SendCommand;

        public static string CANType(byte ucCANType, bool bShort)
        {
            if (ucCANType == 1)
                return bShort ? "29" : "29-bit extended CAN";
            return bShort ? "11" : "11-bit standard CAN";
        }

        /// <summary>
        /// RP1210 J1939 receive buffer: timestamp (4 bytes, most significant first), PGN (3 bytes,
        /// least significant first), how/priority, source, destination, then the data.
        /// </summary>
        public static void ConvertRawRxJ1939MessageToJ1939Structure(short nClientID, byte ucCANChannel, byte[] ucRawData, short nRawLength, out sJ1939Message sMsg)
        {
            sMsg = new sJ1939Message(0);
            sMsg.ucCANChannel = ucCANChannel;
            if (nRawLength < 10)
                return;
            sMsg.ulTimeStamp = Utilities.UnPackFourByteIntegerMSB(ucRawData, 0);
            sMsg.ulPGN = Utilities.UnPackThreeByteIntegerLSB(ucRawData, 4);
            sMsg.ucHow = ucRawData[7];
            sMsg.ucPriority = (byte)(ucRawData[7] & 0x07);
            sMsg.ucSRC = ucRawData[8];
            sMsg.ucDST = ucRawData[9];
            sMsg.nDataLength = (short)Math.Min(nRawLength - 10, MAX_J1939_MESSAGE_LENGTH);
            Array.Copy(ucRawData, 10, sMsg.ucData, 0, sMsg.nDataLength);
        }

        /// <summary>
        /// RP1210 J1708 receive buffer: timestamp (4 bytes, most significant first), MID, then the
        /// PIDs with their data. One structure is made per PID: PIDs 0-127 carry one data byte,
        /// 128-191 two, 192-253 a count byte and that many bytes (the count is not kept in ucData);
        /// PID 255 takes the next byte as a page 2 PID (256 + byte).
        /// </summary>
        public static void ConvertRawRxJ1587MessageToJ1587Structures(short nClientID, byte[] ucRawData, short nRawLength, out sJ1587Message[] sMsgs)
        {
            var list = new System.Collections.Generic.List<sJ1587Message>();
            if (nRawLength >= 5)
            {
                uint ulTimeStamp = Utilities.UnPackFourByteIntegerMSB(ucRawData, 0);
                byte ucMID = ucRawData[4];
                int i = 5;
                while (i < nRawLength)
                {
                    sJ1587Message sMsg = new sJ1587Message(0);
                    sMsg.ulTimeStamp = ulTimeStamp;
                    sMsg.ucMID = ucMID;
                    int iPID = ucRawData[i++];
                    if (iPID == 255)
                    {
                        if (i >= nRawLength)
                            break;
                        iPID = 256 + ucRawData[i++];
                    }
                    sMsg.usPID = (ushort)iPID;
                    int iLow = iPID & 0xFF;
                    int iLen;
                    if (iLow < 128)
                        iLen = 1;
                    else if (iLow < 192)
                        iLen = 2;
                    else if (iLow < 254 && i < nRawLength)
                        iLen = ucRawData[i++];
                    else
                        iLen = nRawLength - i;
                    iLen = Math.Max(0, Math.Min(iLen, nRawLength - i));
                    sMsg.nDataLength = (short)iLen;
                    Array.Copy(ucRawData, i, sMsg.ucData, 0, iLen);
                    i += iLen;
                    list.Add(sMsg);
                }
            }
            sMsgs = list.ToArray();
        }

        public void ProgramTrace(string szRoutine, string szMessage, bool bTimeStamp)
        {
            if (bTimeStamp)
                Log.Logger.Debug("{0} {1}: {2}", DateTime.Now.ToString("HH:mm:ss.fff"), szRoutine, szMessage);
            else
                Log.Logger.Debug("{0}: {1}", szRoutine, szMessage);
        }

        /// <summary>
        /// Writes one ISO 15765 buffer as text. A received buffer starts with the 4-byte timestamp
        /// and the echo byte; then, as in a transmitted one: CAN type, 4-byte CAN id, extended
        /// address, data. Returns false when the buffer is too short to hold a CAN id.
        /// </summary>
        public bool PrintRxTxISO15765MessageRaw(short nClientID, bool bRx, byte[] ucBuffer, short nLength, out string szOut)
        {
            return PrintRxTxISO15765MessageRaw(nClientID, bRx ? "Rx" : "Tx", ucBuffer, nLength, out szOut);
        }

        public bool PrintRxTxISO15765MessageRaw(short nClientID, string szRxTx, byte[] ucBuffer, short nLength, out string szOut)
        {
            int iStart = szRxTx.TrimStart().StartsWith("R", StringComparison.OrdinalIgnoreCase) ? 5 : 0;
            if (ucBuffer == null || nLength < iStart + 6 || nLength > ucBuffer.Length)
            {
                szOut = string.Format("{0} Client {1}: {2} bytes\r\n", szRxTx, nClientID, nLength);
                return false;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0} Client {1} {2} ID {3:X8} Ext {4:X2}:", szRxTx, nClientID, CANType(ucBuffer[iStart], true),
                Utilities.UnPackFourByteIntegerMSB(ucBuffer, iStart + 1), ucBuffer[iStart + 5]);
            for (int i = iStart + 6; i < nLength; i++)
                sb.Append(' ').Append(ucBuffer[i].ToString("X2"));
            sb.Append("\r\n");
            szOut = sb.ToString();
            return true;
        }

        public string LookupNRC(byte ucCode)
        {
            return UDSClass.LookupNRC(ucCode).Name;
        }

        public bool IsValidClientID(short nClientID)
        {
            return (nClientID >= 0) && (nClientID <= 127);
        }

        public void GetRP1210Error(short nErrorCode, out string szOut)
        {
            short nCode = Math.Abs(nErrorCode);
            szOut = Enum.IsDefined(typeof(sErrorCodes), (int)nCode)
                ? string.Format("RP1210 error {0} ({1})", nCode, (sErrorCodes)nCode)
                : string.Format("RP1210 error {0}", nCode);
        }

        private short SendCommand(RP1210_Commands eCommand, short nClientID, byte[] ucCommand)
        {
            if (pRP1210_SendCommand == null)
                return (short)sErrorCodes.ERR_NOT_INITIALIZED;
            return pRP1210_SendCommand((short)eCommand, nClientID, ucCommand, (short)(ucCommand?.Length ?? 0));
        }

        public short SetMessageReceive(short nClientID, bool bOn)
        {
            return SendCommand(RP1210_Commands.RP1210_Set_Message_Receive, nClientID, new byte[] { (byte)(bOn ? 1 : 0) });
        }

        public short SetAllFilterStatesToDiscard(short nClientID)
        {
            return SendCommand(RP1210_Commands.RP1210_Set_All_Filters_States_to_Discard, nClientID, null);
        }

        /// <summary>
        /// Pass filter for 29-bit ISO 15765 frames: type byte 1, 4-byte mask, 4-byte header, then
        /// zero mask and value for the extended address.
        /// </summary>
        public short Set_ISO15765_Filter_By_Mask_Header_EXT(short nClientID, uint ulMask, uint ulHeader)
        {
            byte[] ucCommand = new byte[11];
            ucCommand[0] = 1;
            Utilities.CreateFourByteIntegerMSB(ulMask, ref ucCommand, 1);
            Utilities.CreateFourByteIntegerMSB(ulHeader, ref ucCommand, 5);
            return SendCommand(RP1210_Commands.RP1210_Set_Message_Filtering_For_ISO15765, nClientID, ucCommand);
        }

        /// <summary>
        /// One flow-control pair for 29-bit ISO 15765: type byte 1, incoming CAN id, extended
        /// address, outgoing CAN id, extended address.
        /// </summary>
        public short Set_ISO15765_Flow_Control_By_Mask_Header_EXT(short nClientID, uint ulIncomingID, uint ulOutgoingID)
        {
            byte[] ucCommand = new byte[11];
            ucCommand[0] = 1;
            Utilities.CreateFourByteIntegerMSB(ulIncomingID, ref ucCommand, 1);
            Utilities.CreateFourByteIntegerMSB(ulOutgoingID, ref ucCommand, 6);
            return SendCommand(RP1210_Commands.RP1210_Set_ISO15765_Flow_Control, nClientID, ucCommand);
        }

        /// <summary>
        /// J1939 filter on one PGN: flags (PGN only), PGN (3 bytes, least significant first),
        /// priority, source and destination unused.
        /// </summary>
        public short SetJ1939PGNFilter(short nClientID, uint ulPGN)
        {
            byte[] ucCommand = new byte[7];
            ucCommand[0] = 0x01;
            Utilities.CreateThreeByteIntegerLSB(ulPGN, ref ucCommand, 1);
            return SendCommand(RP1210_Commands.RP1210_Set_Message_Filtering_For_J1939, nClientID, ucCommand);
        }

        /// <summary>
        /// Sends an OBD-II (J1979) mode/PID request over ISO 15765. 29-bit CAN (ucCANType 1)
        /// addresses 0x18DB33F1 (functional) or 0x18DA&lt;ECM&gt;&lt;tester&gt;; 11-bit CAN
        /// addresses 0x7DF (functional) or the ECM's request id. bSingleECM selects the physical
        /// address of ucDST. A PID of 0xFF sends the mode alone.
        /// </summary>
        public short J1979RequestModeAndPID_ISO15765_11or29(short nClientID, bool bSingleECM, uint ulTesterID, byte ucDST, byte ucMode, byte ucPID, byte ucCANType, out string szOut)
        {
            byte[] ucTx = new byte[8];
            uint ulCANID;
            if (ucCANType == 1)
                ulCANID = bSingleECM ? (0x18DA0000u | ((uint)ucDST << 8) | (ulTesterID & 0xFF)) : 0x18DB33F1u;
            else
                ulCANID = bSingleECM ? (uint)(0x7E0 + (ucDST & 0x07)) : 0x7DFu;
            ucTx[0] = ucCANType;
            Utilities.CreateFourByteIntegerMSB(ulCANID, ref ucTx, 1);
            ucTx[5] = 0;
            ucTx[6] = ucMode;
            short nLength = 7;
            if (ucPID != 0xFF)
            {
                ucTx[7] = ucPID;
                nLength = 8;
            }
            PrintRxTxISO15765MessageRaw(nClientID, "Tx", ucTx, nLength, out szOut);
            if (pRP1210_SendMessage == null || !IsValidClientID(nClientID))
                return (short)sErrorCodes.ERR_CLIENT_DISCONNECTED;
            return pRP1210_SendMessage(nClientID, ucTx, nLength, 0, 0);
        }
    }
}
