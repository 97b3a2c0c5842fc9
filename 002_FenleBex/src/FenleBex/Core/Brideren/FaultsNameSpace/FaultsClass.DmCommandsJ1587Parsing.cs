/*
 * Sends J1939 diagnostic clear and test commands and a J1587 clear through RP1210, parses J1587
 * fault messages, and resets the fault lists held by FaultsClass. The clear methods use a client
 * the caller has already opened. They send one directed copy to each in-use component and then one
 * to destination 0xFF. Only after those sends succeed do they drop matching entries from DMList or
 * J1587FaultList, re-sorting DMList afterwards. The DM22 method opens its own client, waits for a
 * matching reply, and removes one entry only if the command is accepted. All of these share state
 * with the rest of the class through globals (own addresses, component lists, RP1210 function
 * pointers) and the fault arrays that Initialize refills.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.RP1210NameSpace;
using Serilog;
using Serilog.Events;
using FenleBex.Core.ResourceFiles.Resx;

namespace FenleBex.Core.Brideren.FaultsNameSpace
{
    public partial class FaultsClass
    {
        //-------------------------------------------------------------------------------
        public short SendDM3DiagnosticDataClearResetofPreviouslyActiveDTCs(short nClientID, byte ucCANChan)
        {
            // Ten bytes are allocated but each send uses only the first nine: a six-byte RP1210
            // J1939 header (PGN in bytes 0-2, a fixed 0x00 in byte 3, source, destination)
            // followed by the three bytes of the DM3 PGN as data.
            byte[] ucTemp = new byte[6 + 4];
            short sRetval = 0;
            uint ulPGN = 0;
            uint ulDest;
            short nRxLen;
            byte ucPGNSrc = 0;
            byte ucDest;

            for (int i = 0; i < ucTemp.Length; i++)
                ucTemp[i] = 0x00;

            // Channels other than 1, 2 or 3 leave the source address at 0. The three checks are
            // separate ifs, so only the matching one assigns.
            if (ucCANChan == 1)
                ucPGNSrc = globals.ucJ1939Address_1;
            if (ucCANChan == 2)
                ucPGNSrc = globals.ucJ1939Address_2;
            if (ucCANChan == 3)
                ucPGNSrc = globals.ucJ1939Address_3;

            // 0xEA00 fills the frame's PGN bytes, and the DM3 PGN 0xFECC is carried as the three
            // data bytes.
            ulDest = 0xEA00;
            ulPGN = 0xFECC; //DM3

            //Send the Global packet
            for (int i = 0; i < globals.cComponent.J1939ComponentList.Length; i++)
            {
                // Only slots flagged bInUse get a directed copy. Each copy reuses the same buffer,
                // and only byte 5, the destination, changes between them.
                if (globals.cComponent.J1939ComponentList[i].bInUse)
                {
                    ucDest = globals.cComponent.J1939ComponentList[i].ucSRC;

                    ucTemp[0] = Utilities.Byte0OfUL(ulDest);
                    ucTemp[1] = Utilities.Byte1OfUL(ulDest);
                    ucTemp[2] = Utilities.Byte2OfUL(ulDest);
                    ucTemp[3] = 0x00;
                    ucTemp[4] = ucPGNSrc;
                    ucTemp[5] = ucDest;
                    ucTemp[6] = Utilities.Byte0OfUL(ulPGN);
                    ucTemp[7] = Utilities.Byte1OfUL(ulPGN);
                    ucTemp[8] = Utilities.Byte2OfUL(ulPGN);
                    nRxLen = 9;
                    if (globals.cRP1210.pRP1210_SendMessage != null)
                    {
                        // A nonzero result returns that RP1210 code at once, so later components,
                        // the 0xFF send and the DM2 clearing are all skipped.
                        sRetval = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTemp, nRxLen, 0, 0);
                        if (sRetval != 0)
                            return sRetval;
                    }
                    else
                        return (short)RP1210Class.sErrorCodes.ERR_NOT_INITIALIZED;
                }
            }

            // After the per-component sends, one more copy goes to destination 0xFF. A null send
            // pointer here is not reported: the send is skipped and the DM2 entries are still
            // cleared.
            ucDest = 0xFF;
            ucTemp[0] = Utilities.Byte0OfUL(ulDest);
            ucTemp[1] = Utilities.Byte1OfUL(ulDest);
            ucTemp[2] = Utilities.Byte2OfUL(ulDest);
            ucTemp[3] = 0x00;
            ucTemp[4] = ucPGNSrc;
            ucTemp[5] = ucDest;
            ucTemp[6] = Utilities.Byte0OfUL(ulPGN);
            ucTemp[7] = Utilities.Byte1OfUL(ulPGN);
            ucTemp[8] = Utilities.Byte2OfUL(ulPGN);
            nRxLen = 9;
            if (globals.cRP1210.pRP1210_SendMessage != null)
            {
                sRetval = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTemp, nRxLen, 0, 0);
                if (sRetval != 0)
                    return sRetval;
            }

            //Clear the DM2 List
            for (int i = 0; i < DMList.Length; i++)
            {
                if (DMList[i].bInUse)
                {
                    // Only in-use Dm2 entries are replaced with a fresh ActiveFault(0). Dm1 and
                    // every other type stay in the list.
                    if (DMList[i].eType == eDMType.Dm2)
                    {
                        DMList[i] = new ActiveFault(0);
                    }
                }
            }

            //Resort to bubble new inactive faults to the bottom of the list
            Array.Sort(DMList);

            // Zero means every attempted send returned 0 and the Dm2 entries were cleared.
            return 0;
        }

        //-------------------------------------------------------------------------------
        public short SendDM7CommandNonContinuousMonitoredTest(short nClientID, byte ucCANChan, byte ucTID, uint ulSPN, byte ucFMI, byte ucDST)
        {
            // Fourteen bytes: the six-byte header plus eight data bytes (test identifier, three
            // bytes of SPN and FMI, four 0xFF fillers). This method sends one frame to ucDST and
            // leaves every fault list untouched.
            byte[] ucTemp = new byte[6 + 8];
            uint ulPGN;
            short sRetval;
            byte ucPGNSrc = 0;

            ulPGN = 0xE300; //DM7

            if (ucCANChan == 1)
                ucPGNSrc = globals.ucJ1939Address_1;
            if (ucCANChan == 2)
                ucPGNSrc = globals.ucJ1939Address_2;
            if (ucCANChan == 3)
                ucPGNSrc = globals.ucJ1939Address_3;

            // Here the DM7 PGN goes straight into the header's PGN bytes. There is no
            // per-component loop and no 0xFF copy.
            ucTemp[0] = Utilities.Byte0OfUL(ulPGN);
            ucTemp[1] = Utilities.Byte1OfUL(ulPGN);
            ucTemp[2] = Utilities.Byte2OfUL(ulPGN);
            ucTemp[3] = 0x00;
            ucTemp[4] = ucPGNSrc;
            ucTemp[5] = ucDST;
            ucTemp[6] = ucTID;
            ucTemp[7] = Utilities.Byte0OfUL(ulSPN);
            ucTemp[8] = Utilities.Byte1OfUL(ulSPN);
            // Only the low three bits of the SPN's third byte survive, moved to bits 5-7. For
            // example, if Byte2OfUL gives 0x04, byte 9 becomes 0x80, and an FMI of 3 then makes it
            // 0x83.
            ucTemp[9] = (byte)((Utilities.Byte2OfUL(ulSPN) & 0x07) << 5);
            // The FMI is ORed in without a mask, so it must stay within 0 to 31 to leave the three
            // SPN bits intact.
            ucTemp[9] |= ucFMI;
            ucTemp[10] = 0xFF;
            ucTemp[11] = 0xFF;
            ucTemp[12] = 0xFF;
            ucTemp[13] = 0xFF;
            // sRetval holds the message length here. The send's own return code goes straight back
            // to the caller.
            sRetval = 14;
            if (globals.cRP1210.pRP1210_SendMessage != null)
                return globals.cRP1210.pRP1210_SendMessage(nClientID, ucTemp, sRetval, 0, 0);
            else
                return (short)RP1210Class.sErrorCodes.ERR_NOT_INITIALIZED;
        }

        //-------------------------------------------------------------------------------
        public short SendDM11DiagnosticDataClearResetforActiveDTCs(short nClientID, byte ucCANChan)
        {
            // Twenty bytes are allocated, but each send uses only the first nine, laid out as in
            // the DM3 method.
            byte[] ucTemp = new byte[6 + 14];
            short sRetval = 0;
            uint ulPGN = 0;
            uint ulDest;
            short nRxLen;
            byte ucPGNSrc = 0;
            byte ucDest;

            for (int i = 0; i < ucTemp.Length; i++)
                ucTemp[i] = 0x00;

            if (ucCANChan == 1)
                ucPGNSrc = globals.ucJ1939Address_1;
            if (ucCANChan == 2)
                ucPGNSrc = globals.ucJ1939Address_2;
            if (ucCANChan == 3)
                ucPGNSrc = globals.ucJ1939Address_3;

            ulDest = 0xEA00;
            // Same sequence as the DM3 method, but with the DM11 PGN in the data bytes, and it
            // clears Dm1 entries instead of Dm2.
            ulPGN = 0xFED3; //DM11

            //Send the Global packet
            for (int i = 0; i < globals.cComponent.J1939ComponentList.Length; i++)
            {
                if (globals.cComponent.J1939ComponentList[i].bInUse)
                {
                    ucDest = globals.cComponent.J1939ComponentList[i].ucSRC;

                    ucTemp[0] = Utilities.Byte0OfUL(ulDest);
                    ucTemp[1] = Utilities.Byte1OfUL(ulDest);
                    ucTemp[2] = Utilities.Byte2OfUL(ulDest);
                    ucTemp[3] = 0x00;
                    ucTemp[4] = ucPGNSrc;
                    ucTemp[5] = ucDest;
                    ucTemp[6] = Utilities.Byte0OfUL(ulPGN);
                    ucTemp[7] = Utilities.Byte1OfUL(ulPGN);
                    ucTemp[8] = Utilities.Byte2OfUL(ulPGN);
                    nRxLen = 9;
                    if (globals.cRP1210.pRP1210_SendMessage != null)
                    {
                        sRetval = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTemp, nRxLen, 0, 0);
                        if (sRetval != 0)
                            return sRetval;
                    }
                    else
                        return (short)RP1210Class.sErrorCodes.ERR_NOT_INITIALIZED;
                }
            }

            ucDest = 0xFF;
            ucTemp[0] = Utilities.Byte0OfUL(ulDest);
            ucTemp[1] = Utilities.Byte1OfUL(ulDest);
            ucTemp[2] = Utilities.Byte2OfUL(ulDest);
            ucTemp[3] = 0x00;
            ucTemp[4] = ucPGNSrc;
            ucTemp[5] = ucDest;
            ucTemp[6] = Utilities.Byte0OfUL(ulPGN);
            ucTemp[7] = Utilities.Byte1OfUL(ulPGN);
            ucTemp[8] = Utilities.Byte2OfUL(ulPGN);
            nRxLen = 9;
            // Here a null send pointer returns ERR_NOT_INITIALIZED, so the Dm1 entries are kept.
            if (globals.cRP1210.pRP1210_SendMessage != null)
            {
                sRetval = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTemp, nRxLen, 0, 0);
                if (sRetval != 0)
                    return sRetval;
            }
            else
                return (short)RP1210Class.sErrorCodes.ERR_NOT_INITIALIZED;

            //Clear the DM1 List
            for (int i = 0; i < DMList.Length; i++)
            {
                if (DMList[i].bInUse)
                {
                    // Only active (Dm1) entries are removed. Previously active Dm2 entries are
                    // left as they are.
                    if (DMList[i].eType == eDMType.Dm1)
                    {
                        DMList[i] = new ActiveFault(0);
                    }
                }
            }

            //Resort to bubble new inactive faults to the bottom of the list
            Array.Sort(DMList);

            // Zero is returned only after all sends succeeded and the Dm1 entries were cleared.
            return 0;
        }

        //-------------------------------------------------------------------------------
        public bool SendDM22IndividualClearResetOfActiveAndPreviouslyActiveDTCs(short nDeviceID,
                                                        byte ucCANChan,
                                                        uint ulCANBaud,
                                                        byte ucWaitSecs,
                                                        byte ucSRC,
                                                        byte ucEMCToClear,
                                                        byte ucControlByte,
                                                        uint ulSPN,
                                                        byte ucFMI,
                                                        out string szOut)
        {
            //2) Source is who sent the DM1. seems to NACK any source specific request
            //3) The EMCToClear only works for a source specific request
            //4) Most set the others to 0xFF
            //5) Control Byte is Bitwise Flags: And the control byte with:
            //    0x01 = Clear Previously Active DTCs for spec. SA in DM22 
            //    0x11 = Clear All Active DTCs Only for spec. SA in DM22
            byte[] ucData = new byte[0 + 13 + 4];
            // szTemp is passed to ClientConnect as its protocol string. It is built from a
            // resource format that takes the baud rate and channel.
            StringBuilder szTemp = new StringBuilder("", 256);
            short nClientID = 0;
            short sMessageLen = 0;
            short sRetval;
            // ulPGN is both the receive filter and the PGN a reply must carry to count as an
            // answer.
            uint ulPGN = DM22_PGN;
            short nRxLen;
            DateTime dtStartTime, dtEndTime;
            // The 2000-byte receive buffer matches the length passed to ReadMessage in the loop.
            byte[] ucRxData = new byte[2000];
            RP1210Class.sJ1939Message sMsg;
            bool bCommandAccepted = false;

            Log.Logger.Information("SendDM22IndividualClearResetOfActiveAndPreviouslyActiveDTCs()");

            // szOut is an out parameter, so it is assigned on every path. On success it ends up
            // empty.
            szOut = "";
            string szTemp2 = string.Format(Strings.IndividualDTCDM22_String1, ulCANBaud, ucCANChan);
            szTemp.Append(szTemp2);
            Log.Logger.Information("    " + szTemp.ToString());

            // The four RP1210 function pointers used below are checked before any connection is
            // made, so a missing one returns false without opening a client.
            if (globals.cRP1210.pRP1210_ClientConnect == null)
            {
                szOut = string.Format(Strings.IndividualDTCDM22_String2);
                Log.Logger.Information("    " + szOut);
                return false;
            }

            if (globals.cRP1210.pRP1210_SendCommand == null)
            {
                szOut = string.Format(Strings.IndividualDTCDM22_String3);
                Log.Logger.Information("    " + szOut);
                return false;
            }

            if (globals.cRP1210.pRP1210_SendMessage == null)
            {
                szOut = string.Format(Strings.IndividualDTCDM22_String4);
                Log.Logger.Information("    " + szOut);
                return false;
            }

            if (globals.cRP1210.pRP1210_ReadMessage == null)
            {
                szOut = string.Format(Strings.IndividualDTCDM22_String5);
                Log.Logger.Information("    " + szOut);
                return false;
            }

            nClientID = globals.cRP1210.pRP1210_ClientConnect(IntPtr.Zero, nDeviceID, szTemp, 0, 0, 0);
            // Client IDs from 0 to 127 count as a valid connection. Any other value, including a
            // negative error, is logged and returns false.
            if ((nClientID >= 0) && (nClientID <= 127))
            {
                szOut = string.Format(Strings.IndividualDTCDM22_String6, szTemp.ToString(), nDeviceID.ToString());
                Log.Logger.Information("    " + szOut);
            }
            else
            {
                szOut = string.Format(Strings.IndividualDTCDM22_String7, szTemp.ToString(), nDeviceID.ToString());
                Log.Logger.Information("    " + szOut);
                return false;
            }

            //Send a reset
            globals.cRP1210.pRP1210_SendCommand((short)RP1210Class.RP1210_Commands.RP1210_Reset_Device, nClientID, null, 0);

            // The PGN filter is set on this client before sending. The read loop still checks each
            // message's PGN itself.
            globals.cRP1210.SetJ1939PGNFilter(nClientID, ulPGN);
            ucData[0] = Utilities.Byte0OfUL(ulPGN);
            ucData[1] = Utilities.Byte1OfUL(ulPGN);
            ucData[2] = Utilities.Byte2OfUL(ulPGN);
            ucData[3] = 0x00;
            // Byte 4 is ucSRC as the sending address. Byte 5 is ucEMCToClear as the destination,
            // and that address is also the source a reply must come from.
            ucData[4] = ucSRC;
            ucData[5] = ucEMCToClear;
            // Data starts at byte 6: the control byte, four 0xFF bytes, then the SPN and FMI
            // packed the same way as in DM7.
            ucData[6] = ucControlByte;
            ucData[7] = 0xFF;
            ucData[8] = 0xFF;
            ucData[9] = 0xFF;
            ucData[10] = 0xFF;
            ucData[11] = Utilities.Byte0OfUL(ulSPN);
            ucData[12] = Utilities.Byte1OfUL(ulSPN);
            ucData[13] = (byte)((Utilities.Byte2OfUL(ulSPN) & 0x07) << 5);
            ucData[13] |= ucFMI;
            // Fourteen of the seventeen allocated bytes are sent.
            sMessageLen = 14;
            sRetval = globals.cRP1210.pRP1210_SendMessage(nClientID, ucData, sMessageLen, 0, 0);
            // A nonzero send result disconnects the client and returns false, with the code
            // written into szOut.
            if (sRetval != 0)
            {
                szOut = string.Format(Strings.IndividualDTCDM22_String8, sRetval);
                Log.Logger.Information("    " + szOut);
                globals.cRP1210.pRP1210_ClientDisconnect(nClientID);
                return false;
            }
            else
            {
                szOut = string.Format(Strings.IndividualDTCDM22_String9);
                Log.Logger.Information("    " + szOut);
            }

            // The deadline is wall-clock time, ucWaitSecs after the send. With 0 seconds the
            // do-while still reads once before testing it.
            dtStartTime = DateTime.Now;
            dtEndTime = dtStartTime.AddSeconds(ucWaitSecs);

            do
            {
                // The buffer and sMsg are reset before every read, so bytes from an earlier,
                // longer message cannot leak into this conversion.
                for (int i = 0; i < ucRxData.Length; i++)
                    ucRxData[i] = 0;

                sMsg = new RP1210Class.sJ1939Message(0);

                // A positive result is a received length, zero means nothing arrived, and a
                // negative value is an RP1210 error code.
                nRxLen = globals.cRP1210.pRP1210_ReadMessage(nClientID, ucRxData, 2000, 0);
                if (nRxLen > 0)
                {
                    RP1210Class.ConvertRawRxJ1939MessageToJ1939Structure(nClientID, 1, ucRxData, nRxLen, out sMsg);
                    // A reply counts only if it carries the DM22 PGN and comes from the ECU being
                    // cleared. Any other traffic is ignored and polling continues.
                    if ((sMsg.ulPGN == ulPGN) && (sMsg.ucSRC == ucEMCToClear))
                    {
                        // ucControlByte decides which acknowledge and negative-acknowledge values
                        // are looked for in the reply's first data byte.
                        if (ucControlByte == DM22_CLR_PA_REQ)
                        {
                            // The client is disconnected as soon as a matching reply arrives,
                            // before its first byte is judged.
                            globals.cRP1210.pRP1210_ClientDisconnect(nClientID);

                            if (sMsg.ucData[0] == DM22_CLR_PA_ACK)
                            {
                                szOut = "";
                                bCommandAccepted = true;
                                // break leaves the do-while with bCommandAccepted set, so the
                                // timeout branch below is skipped.
                                break;
                            }
                            else if (sMsg.ucData[0] == DM22_CLR_PA_NACK)
                            {
                                // A negative acknowledge returns false at once, with a message
                                // naming the ECU, SPN and FMI. DMList is left unchanged.
                                szOut = string.Format(Strings.IndividualDTCDM22_String10, ucEMCToClear, ulSPN, ucFMI);
                                return false;
                            }
                        }

                        if (ucControlByte == DM22_CLR_ACT_REQ)
                        {
                            globals.cRP1210.pRP1210_ClientDisconnect(nClientID);

                            if (sMsg.ucData[0] == DM22_CLR_ACT_ACK)
                            {
                                szOut = "";
                                bCommandAccepted = true;
                                break;
                            }
                            else if (sMsg.ucData[0] == DM22_CLR_ACT_NACK)
                            {
                                szOut = string.Format(Strings.IndividualDTCDM22_String11, ucEMCToClear, ulSPN, ucFMI);
                                return false;
                            }
                        }
                    }
                }
                else if (nRxLen < 0)
                {
                    // GetRP1210Error turns the negative code into text in szOut. A later pass or
                    // the timeout branch may overwrite that text.
                    globals.cRP1210.GetRP1210Error(nRxLen, out szOut);
                    Log.Logger.Information("    " + szOut + " in " + "SendDM22IndividualClearResetOfActiveAndPreviouslyActiveDTCs()");
                    // Codes are compared as absolute values, so a negated insufficient-buffer
                    // result sends a Read_Direct command and polling goes on.
                    if (Math.Abs(nRxLen) == (int)RP1210Class.sErrorCodes.ERR_INSUFFICIENT_BUFFER)
                    {
                        sRetval = globals.cRP1210.pRP1210_SendCommand((short)RP1210Class.RP1210_Commands.RP1210_Read_Direct, nClientID, null, 0);
                    }
                    else if (Math.Abs(nRxLen) == (int)RP1210Class.sErrorCodes.ERR_HARDWARE_NOT_RESPONDING)
                    {
                        // A hardware-not-responding result ends the wait at once with false,
                        // keeping the error text in szOut.
                        return false;
                    }
                }
            } while (DateTime.Now < dtEndTime);

            // When the time runs out with no matching reply, the client is disconnected here.
            if (!bCommandAccepted)
            {
                globals.cRP1210.pRP1210_ClientDisconnect(nClientID);
                szOut = string.Format(Strings.IndividualDTCDM22_String12, ucEMCToClear);
                Log.Logger.Information("    " + szOut);
                return false;
            }

            // This success text is only logged. szOut is set to empty before every true return.
            szOut = string.Format(Strings.IndividualDTCDM22_String13, ucEMCToClear, ulSPN, ucFMI);
            Log.Logger.Information("    " + szOut);

            //Remove from the DTC List
            for (int i = 0; i < DMList.Length; i++)
            {
                if (DMList[i].bInUse)
                {
                    // A previously-active clear removes only a Dm2 entry whose source, SPN and FMI
                    // all match. An active clear removes only the matching Dm1 entry.
                    if ((ucControlByte == DM22_CLR_PA_REQ) && (DMList[i].eType == eDMType.Dm2)
                        && (DMList[i].ucSRC == ucEMCToClear) && (DMList[i].ulSPN == ulSPN) && (DMList[i].ucFMI == ucFMI))
                    {
                        // Only the first matching entry is removed, and the method returns
                        // straight after re-sorting.
                        DMList[i] = new ActiveFault(0);
                        // resort to bubble new faults to the bottom of the list
                        Array.Sort(DMList);
                        szOut = "";
                        return true;
                    }
                    if ((ucControlByte == DM22_CLR_ACT_REQ) && (DMList[i].eType == eDMType.Dm1)
                        && (DMList[i].ucSRC == ucEMCToClear) && (DMList[i].ulSPN == ulSPN) && (DMList[i].ucFMI == ucFMI))
                    {
                        DMList[i] = new ActiveFault(0);
                        // resort to bubble new faults to the bottom of the list
                        Array.Sort(DMList);
                        szOut = "";
                        return true;
                    }
                }
            }

            // An accepted command still counts as success even when DMList held no matching entry.
            szOut = "";
            return true;
        }

        //-------------------------------------------------------------------------------
        public short SendDM55ClearServiceOnlyDTCs(short nClientID, byte ucCANChan)
        {
            // Ten bytes are allocated and nine are sent per frame, using the same header and data
            // layout as the DM3 and DM11 clears.
            byte[] ucTemp = new byte[6 + 4];
            short sRetval = 0;
            uint ulPGN = 0;
            uint ulDest;
            short nRxLen;
            byte ucPGNSrc = 0;
            byte ucDest;

            for (int i = 0; i < ucTemp.Length; i++)
                ucTemp[i] = 0x00;

            if (ucCANChan == 1)
                ucPGNSrc = globals.ucJ1939Address_1;
            if (ucCANChan == 2)
                ucPGNSrc = globals.ucJ1939Address_2;
            if (ucCANChan == 3)
                ucPGNSrc = globals.ucJ1939Address_3;

            ulDest = 0xEA00;
            // Same sequence as the DM11 method, with the DM55 PGN 0xFCD3 carried in the data
            // bytes.
            ulPGN = 0xFCD3; //DM55

            //Send the Global packet
            for (int i = 0; i < globals.cComponent.J1939ComponentList.Length; i++)
            {
                if (globals.cComponent.J1939ComponentList[i].bInUse)
                {
                    ucDest = globals.cComponent.J1939ComponentList[i].ucSRC;

                    ucTemp[0] = Utilities.Byte0OfUL(ulDest);
                    ucTemp[1] = Utilities.Byte1OfUL(ulDest);
                    ucTemp[2] = Utilities.Byte2OfUL(ulDest);
                    ucTemp[3] = 0x00;
                    ucTemp[4] = ucPGNSrc;
                    ucTemp[5] = ucDest;
                    ucTemp[6] = Utilities.Byte0OfUL(ulPGN);
                    ucTemp[7] = Utilities.Byte1OfUL(ulPGN);
                    ucTemp[8] = Utilities.Byte2OfUL(ulPGN);
                    nRxLen = 9;
                    if (globals.cRP1210.pRP1210_SendMessage != null)
                    {
                        sRetval = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTemp, nRxLen, 0, 0);
                        if (sRetval != 0)
                            return sRetval;
                    }
                    else
                        return (short)RP1210Class.sErrorCodes.ERR_NOT_INITIALIZED;
                }
            }

            ucDest = 0xFF;
            ucTemp[0] = Utilities.Byte0OfUL(ulDest);
            ucTemp[1] = Utilities.Byte1OfUL(ulDest);
            ucTemp[2] = Utilities.Byte2OfUL(ulDest);
            ucTemp[3] = 0x00;
            ucTemp[4] = ucPGNSrc;
            ucTemp[5] = ucDest;
            ucTemp[6] = Utilities.Byte0OfUL(ulPGN);
            ucTemp[7] = Utilities.Byte1OfUL(ulPGN);
            ucTemp[8] = Utilities.Byte2OfUL(ulPGN);
            nRxLen = 9;
            // A null pointer at this point returns ERR_NOT_INITIALIZED, so the DM53 and DM54
            // entries are kept.
            if (globals.cRP1210.pRP1210_SendMessage != null)
            {
                sRetval = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTemp, nRxLen, 0, 0);
                if (sRetval != 0)
                    return sRetval;
            }
            else
                return (short)RP1210Class.sErrorCodes.ERR_NOT_INITIALIZED;

            //Clear the DM53 and 54 Lists
            for (int i = 0; i < DMList.Length; i++)
            {
                if (DMList[i].bInUse)
                {
                    // Both Dm53 and Dm54 entries are cleared by this one command. Other types
                    // stay.
                    if ((DMList[i].eType == eDMType.Dm53) || (DMList[i].eType == eDMType.Dm54))
                    {
                        DMList[i] = new ActiveFault(0);
                    }
                }
            }
            //Resort to bubble new inactive faults to the bottom of the list
            Array.Sort(DMList);

            return 0;
        }

        //-------------------------------------------------------------------------------
        public short ClearJ1587InactiveFaults(short nClientID)
        {
            // A seven-byte frame: a leading 6, the tool's own MID, the fixed bytes 0xC3 and 0x03,
            // the target MID, then 0x00 and 0x80.
            byte[] ucTemp = new byte[3 + 4];
            short sRetval = 0;
            short nTxLen;
            byte ucSrc;
            byte ucDest;

            for (int i = 0; i < ucTemp.Length; i++)
                ucTemp[i] = 0x00;

            // The source MID comes from the J1587 address in globals. There is no channel choice
            // here, unlike the J1939 methods.
            ucSrc = globals.ucJ1587Address;

            for (int i = 0; i < globals.cComponent.J1587ComponentList.Length; i++)
            {
                if (globals.cComponent.J1587ComponentList[i].bInUse)
                {
                    // Each in-use J1587 component gets its own frame, with only byte 4 changing
                    // between sends.
                    ucDest = globals.cComponent.J1587ComponentList[i].ucMID;

                    ucTemp[0] = 6;
                    ucTemp[1] = ucSrc;
                    ucTemp[2] = 0xC3;
                    ucTemp[3] = 0x03;
                    ucTemp[4] = ucDest; //MID
                    ucTemp[5] = 0x00;
                    ucTemp[6] = 0x80;
                    nTxLen = 7;
                    if (globals.cRP1210.pRP1210_SendMessage != null)
                    {
                        // A failed send returns its code at once, leaving J1587FaultList
                        // untouched.
                        sRetval = globals.cRP1210.pRP1210_SendMessage(nClientID, ucTemp, nTxLen, 0, 0);
                        if (sRetval != 0)
                            return sRetval;
                    }
                    else
                        return (short)RP1210Class.sErrorCodes.ERR_NOT_INITIALIZED;
                }
            }

            //Clear the List
            for (int i = 0; i < J1587FaultList.Length; i++)
            {
                // Every slot is reset, whatever its MID, once all in-use components were sent to.
                // An empty component list sends nothing but still clears the list.
                J1587FaultList[i] = new J1587Fault(0);
            }

            return 0;
        }

        //*******************************************************************************
        //******************** PARSING MESSAGES  ****************************************
        //*******************************************************************************
        //-------------------------------------------------------------------------------
        public bool ProcessJ1587Message(RP1210Class.sJ1587Message sMsg)
        {
            // MID 0x0A sets the TABS fault flag and MID 0x0B clears it. Neither is parsed further.
            if (sMsg.ucMID == 0x0A)
            {
                bTABSFault = true;
                return true;
            }
            if (sMsg.ucMID == 0x0B)
            {
                bTABSFault = false;
                return true;
            }
            // MIDs below 0x80 and any PID other than 194 are accepted but produce no faults.
            if (sMsg.ucMID < 0x80)
                return true;
            if (sMsg.usPID != 194)
                return true;

            try
            {
                int i = 0;
                // Each DTC takes two or three bytes, depending on the occurrence-count flag. The
                // loop stops once the index reaches nDataLength.
                while (i < sMsg.nDataLength)
                {
                    J1587Fault sNew = new J1587Fault(0);

                    sNew.bInUse = true;
                    sNew.ucMID = sMsg.ucMID;
                    sNew.szMIDDescription = SRCMID.LookupMIDDescription(sMsg.ucMID);
                    sNew.iSPID = sMsg.ucData[i];
                    // The second byte holds flags: bit 7 means an occurrence count follows, bit 6
                    // is the status, bit 5 the standard/expanded flag, bit 4 PID versus SID, and
                    // bits 0-3 the FMI.
                    sNew.ucOccurenceCountIncluded = Convert.ToByte((sMsg.ucData[i + 1] & 0x80) >> 7);
                    sNew.ucFaultStatus = Convert.ToByte((sMsg.ucData[i + 1] & 0x40) >> 6);
                    sNew.ucStandardOrExpandedDTC = Convert.ToByte((sMsg.ucData[i + 1] & 0x20) >> 5);
                    sNew.PidOrSid = Convert.ToByte((sMsg.ucData[i + 1] & 0x10) >> 4);
                    sNew.Fmi = Convert.ToByte(sMsg.ucData[i + 1] & 0x0F);
                    sNew.szFaultStatus = (sNew.ucFaultStatus == 1) ? Strings.FMIStatus_String1 : Strings.FMIStatus_String2;
                    sNew.szStandardOrExpandedDTC = (sNew.ucStandardOrExpandedDTC == 1) ? Strings.ConType_String1 : Strings.ConType_String2;
                    sNew.PidOrSidDescription = (sNew.PidOrSid == 1) ? Strings.PIDorSID_String1 : Strings.PIDorSID_String2;
                    SRCMID.GetFMIDescription(sNew.Fmi, "J1587", out sNew.szSAEFMIDescription);
                    // When bit 5 is 0 the identifier is raised by 256. For example, data 0x6E 0xC4
                    // 0x05 gives identifier 110+256=366, status 1, PID type, FMI 4, count 5, and
                    // the index advances by 3.
                    if (sNew.ucStandardOrExpandedDTC == 0)
                        sNew.iSPID = sNew.iSPID + 256;
                    if (sNew.PidOrSid == 1)
                    {
                        //SPID Lookup
                        J1587SIDTables.J1587DTCLookup(sMsg.ucMID, sNew.iSPID, out sNew.szSAESPIDDescription);
                    }
                    else
                    {
                        // PID descriptions are read straight from J1587PIDList by identifier. An
                        // out-of-range index throws and ends parsing through the catch below.
                        sNew.szSAESPIDDescription = J1587SIDTables.J1587PIDList[sNew.iSPID].szDescription;
                    }
                    // The occurrence count is present only when bit 7 is set. Without it the count
                    // is 0 and the entry is two bytes long.
                    if (sNew.ucOccurenceCountIncluded == 1)
                    {
                        sNew.ulOccurenceCount = Convert.ToUInt16(sMsg.ucData[i + 2]);
                        i += 3;
                    }
                    else
                    {
                        sNew.ulOccurenceCount = 0;
                        i += 2;
                    }
                    // Each decoded DTC is handed to AddJ1587FaultToList before the next one is
                    // parsed.
                    AddJ1587FaultToList(sNew);
                }
            }
            catch (Exception ex)
            {
                // An exception stops parsing of the rest of the message. DTCs already added stay
                // in the list, and the method still returns true.
                Log.Logger.Information("exception in ProcessJ1587Message" + ex.Message + " " + ex.StackTrace + " ");
            }
            // Every path returns true, so callers cannot tell parsed messages from ignored ones.
            return true;
        }

        //-------------------------------------------------------------------------------
        public void Initialize()
        {
            // Every slot of each fault array is replaced with a freshly constructed entry. The
            // array lengths are left as they are.
            for (int i = 0; i < DMList.Length; i++)
            {
                DMList[i] = new ActiveFault(0);
            }
            for (int i = 0; i < DM4List.Length; i++)
            {
                DM4List[i] = new FreezeFrame(0);
            }
            for (int i = 0; i < DM5List.Length; i++)
            {
                DM5List[i] = new ReadinessSummary(0);
            }
            for (int i = 0; i < DM8List.Length; i++)
            {
                DM8List[i] = new TestResult(0);
            }
            for (int i = 0; i < DM10List.Length; i++)
            {
                DM10List[i] = new SourceSpecificFault(0);
            }
            for (int i = 0; i < DM19List.Length; i++)
            {
                DM19List[i] = new CalibrationInfo(0);
            }
            for (int i = 0; i < DM20List.Length; i++)
            {
                DM20List[i] = new MonitorPerformance(0);
            }
            for (int i = 0; i < DM21List.Length; i++)
            {
                DM21List[i] = new ReadinessDistance(0);
            }
            for (int i = 0; i < DM24List.Length; i++)
            {
                DM24List[i] = new SpnSupport(0);
            }
            for (int i = 0; i < DM25List.Length; i++)
            {
                DM25List[i] = new ExpandedFreezeFrame(0);
            }
            for (int i = 0; i < DM26List.Length; i++)
            {
                DM26List[i] = new ReadinessStatus(0);
            }
            for (int i = 0; i < DM29List.Length; i++)
            {
                DM29List[i] = new DtcCounts(0);
            }
            for (int i = 0; i < DM30List.Length; i++)
            {
                DM30List[i] = new ScaledTestResult(0);
            }
            for (int i = 0; i < DM31List.Length; i++)
            {
                DM31List[i] = new DtcLampStatus(0);
            }
            for (int i = 0; i < DM32List.Length; i++)
            {
                DM32List[i] = new RegionalEmissions(0);
            }
            for (int i = 0; i < DM33List.Length; i++)
            {
                DM33List[i] = new EmissionIncrease(0);
            }
            for (int i = 0; i < DM34List.Length; i++)
            {
                DM34List[i] = new NoxStatus(0);
            }
            for (int i = 0; i < DM36List.Length; i++)
            {
                DM36List[i] = new CodeStatus(0);
            }
            for (int i = 0; i < DM37List.Length; i++)
            {
                DM37List[i] = new DisplayLamp(0);
            }
            for (int i = 0; i < DM38List.Length; i++)
            {
                DM38List[i] = new ProtectionStatus(0);
            }
            for (int i = 0; i < DM39List.Length; i++)
            {
                DM39List[i] = new DM39(0);
            }
            for (int i = 0; i < DM40List.Length; i++)
            {
                DM40List[i] = new DM40(0);
            }
            for (int i = 0; i < DM56List.Length; i++)
            {
                DM56List[i] = new Dm56Message(0);
            }
            for (int i = 0; i < DM57List.Length; i++)
            {
                DM57List[i] = new Dm57Message(0);
            }
            for (int i = 0; i < J1587FaultList.Length; i++)
            {
                J1587FaultList[i] = new J1587Fault(0);
            }
            for (int i = 0; i < J2012FaultList.Length; i++)
            {
                J2012FaultList[i] = new J2012Fault(0);
            }
            // Besides the arrays, the CMMNS DTC list is emptied and both message counters are
            // reset to zero.
            CMMNS_DTCList.Clear();
            TotalMessages = 0;
            UniqueMessages = 0;
        }        
    }
}
