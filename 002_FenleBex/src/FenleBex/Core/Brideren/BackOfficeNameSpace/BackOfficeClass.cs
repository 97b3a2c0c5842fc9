/*
 * Runs a background thread that, once a device is connected, waits for a scan to finish, finds a
 * VIN and saves at most one encrypted scan report per connection. The thread handle and its
 * manual-reset shutdown event are static, so all instances share one worker. The constructor
 * creates an unstarted thread, StartBackOfficeThread launches a fresh one, and
 * StopBackOfficeThread signals the event, waits and then aborts. The loop polls the event at the
 * top of each pass and reads connection, scan and setting flags from the shared GlobalsClass
 * instance.
 */
using FenleBex.Core.Brideren.GlobalsNameSpace;
using api_weltenix_commons;
using Serilog;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;

namespace FenleBex.Core.Brideren.BackOfficeNameSpace
{
    public class BackOfficeClass
    {
        /// <summary>
        /// Per-connection progress of the report loop, advancing in declaration order;
        /// eReportFileReadyToSend lasts until the device disconnects.
        /// </summary>
        public enum eReportStates
        {
            eDisconnected                   = 0,
            eConnectedWaitingForScanComplete= 1,
            eWaitingVIN                     = 2,
            eReportFileReadyToSend          = 3,
        }

        public GlobalsClass Globals;
        public static Thread tBackOfficeThread                      = null;
        public static EventWaitHandle hBackOfficeThreadShutdownEvent= null;
        public static string szBackOfficeThreadName                 = "BackOfficeThread";
        public static string szBackOfficeShutdownEventName          = "BackOfficeThreadShutdown";
        internal MiniVDA.DeviceInfoClient cDeviceInfoClient;

        /// <summary>
        /// Creates the thread without starting it; because its IsAlive stays false, the first
        /// StartBackOfficeThread call replaces it with a new thread.
        /// </summary>
        public void Initialize()
        {
            tBackOfficeThread = new Thread(BackOfficeThread);
            tBackOfficeThread.Name = szBackOfficeThreadName;
            hBackOfficeThreadShutdownEvent = new EventWaitHandle(false, EventResetMode.ManualReset); // unnamed: named events throw PlatformNotSupportedException off Windows
        }

        /// <summary>
        /// Stores the GlobalsClass reference the thread reads; Initialize then overwrites the
        /// static thread and event fields shared with every other instance.
        /// </summary>
        public BackOfficeClass(ref GlobalsClass G)
        {
            this.Globals = G;
            this.Initialize();
            Serilog.Log.Logger.Information("(Back Office) BackOfficeClass Constructor");
        }

        public bool StartBackOfficeThread()
        {
            Serilog.Log.Logger.Information("(Back Office) StartBackOfficeThread()");
            try
            {
                if (tBackOfficeThread.IsAlive)
                {
                    Serilog.Log.Logger.Information("(Back Office) - Thread is already running...");
                    return true;
                }
                hBackOfficeThreadShutdownEvent.Reset();
                tBackOfficeThread = new Thread(this.BackOfficeThread);
                tBackOfficeThread.Name = szBackOfficeThreadName;
                // The replacement event starts unsignalled, so the new thread's first WaitOne(0)
                // does not see an earlier stop request.
                hBackOfficeThreadShutdownEvent = new EventWaitHandle(false, EventResetMode.ManualReset); // unnamed: named events throw PlatformNotSupportedException off Windows
                tBackOfficeThread.Start();
            }
            catch (Exception ex)
            {
                Serilog.Log.Logger.Error("(Back Office) Failed to start - " + ex.Message + " Aborting");
                return false;
            }
            Serilog.Log.Logger.Information("(Back Office) Started...");
            return true;
        }

        public bool StopBackOfficeThread()
        {
            Serilog.Log.Logger.Information("(Back Office) StopBackOfficeThread()");
            try
            {
                if (tBackOfficeThread.IsAlive)
                {
                    hBackOfficeThreadShutdownEvent.Set();
                    Serilog.Log.Logger.Information("(Back Office) - Sending shutdown to thread...");
                    // Counts passes, not milliseconds: passes 0 to 4 each sleep 10 ms, so about 50
                    // ms after the signal the sixth pass calls Abort, and later passes sleep again
                    // until the thread is gone.
                    int iWaitMs = 0;
                    while (tBackOfficeThread.IsAlive)
                    {
                        if (iWaitMs == 5)
                        {
                            tBackOfficeThread.Abort();
                            Serilog.Log.Logger.Information("(Back Office) - Thread aborted...");
                        }
                        else
                        {
                            Thread.Sleep(10);
                        }
                        iWaitMs++;
                    }
                    hBackOfficeThreadShutdownEvent.Reset();
                }
                else
                {
                    Serilog.Log.Logger.Information("(Back Office) - Cannot find thread - Nothing to stop");
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Logger.Error("() Failed to stop - " + ex.Message + " Nothing to Stop");
                return false;
            }
            Serilog.Log.Logger.Information(string.Format("(Back Office) Stop Completed - Thread State - {0}", tBackOfficeThread.IsAlive));
            return true;
        }

        /// <summary>
        /// Each pass checks the shutdown event without blocking, so a stop is noticed only after
        /// the current step and its sleep finish, which can take up to 1000 ms in the last state.
        /// </summary>
        public void BackOfficeThread()
        {
            eReportStates eState = eReportStates.eDisconnected;
            string szVIN = "";
            bool bGotVIN = false;
            Serilog.Log.Logger.Information("(Back Office) - Back Office Thread Starting...");
            JSON_Client.UploadPendingFiles();
            try
            {
                while (true)
                {
                    if (hBackOfficeThreadShutdownEvent.WaitOne(0) == true)
                    {
                        Serilog.Log.Logger.Information("(Back Office) - Back Office Thread Stopping (shutdown event signalled)");
                        break;
                    }
                    // While disconnected, the loop idles in 250 ms steps and forgets the VIN, so
                    // the next connection restarts the sequence and can produce a new report.
                    if (Globals.bIsConnectedToDevice == false)
                    {
                        System.Threading.Thread.Sleep(250);
                        eState = eReportStates.eDisconnected;
                        bGotVIN = false;
                        continue;
                    }
                    switch (eState)
                    {
                        case eReportStates.eDisconnected:
                            eState = eReportStates.eConnectedWaitingForScanComplete;
                            break;
                        case eReportStates.eConnectedWaitingForScanComplete:
                            // Stays in this state, polling every 250 ms, until Globals.wLQItPaLsK
                            // becomes true.
                            if (Globals.wLQItPaLsK == true)
                            {
                                eState = eReportStates.eWaitingVIN;
                            }
                            System.Threading.Thread.Sleep(250);
                            break;
                        case eReportStates.eWaitingVIN:
                            // bGotVIN keeps a VIN found on an earlier pass; a failed lookup
                            // retries every 100 ms while remaining in eWaitingVIN.
                            if (bGotVIN == false)
                            {
                                if (Globals.cVINReader.FindVINInComponentData(out szVIN) == false)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    break;
                                }
                                string szErrorMessage = string.Format("From FindVIN... {0}", szVIN);
                                Serilog.Log.Logger.Information("(Back Office) - " + szErrorMessage);
                                bGotVIN = true;
                            }
                            Globals.ePrePostScanReportStatus = GlobalsClass.ePrePostStatus.eReady;
                            Globals.LoadDataOptSetting();
                            // A report is built and saved only if the connection type differs from
                            // its enum default or bDataOpt is true; otherwise the status stays
                            // eReady. A true save result maps to eSent and false to eErrorSending.
                            if (Globals.eConnectionType != default(GlobalsClass.eConnectType) || Globals.bDataOpt == true)
                            {
                                bool bSendSuccess = JSON_Client.SaveEncryptedReport(ReportDataBuilder.ScanDataBuilder.CreateScanData(Globals, cDeviceInfoClient), szVIN);
                                Globals.ePrePostScanReportStatus = (bSendSuccess == true) ? GlobalsClass.ePrePostStatus.eSent : GlobalsClass.ePrePostStatus.eErrorSending;
                            }
                            // Advances whether or not a report was saved, so there is at most one
                            // save attempt per connection.
                            eState = eReportStates.eReportFileReadyToSend;
                            break;
                        // Idles in 1 s steps until a disconnect resets eState.
                        case eReportStates.eReportFileReadyToSend:
                            Thread.Sleep(1000);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (ThreadAbortException ex)
            {
                Serilog.Log.Logger.Error("(Back Office) - Caught Thread Abort Exception - " + ex.Message + " - Exiting");
            }
            Serilog.Log.Logger.Information("(Back Office) - Thread finished");
        }
    }
}
