/*
 * Runs a background thread that polls a vehicle over an RP1210 client for OBD-II data and looks up
 * its VIN. The constructor stores the shared globals and calls Initialize, which builds the thread
 * and a named manual-reset shutdown event; Start launches a fresh thread and Stop signals the
 * event, then aborts the thread if it does not exit. Each loop pass waits for a client ID, checks
 * the RP1210 entry points, then sends requests on separate timers, each one under
 * Globals.sOBDIISemaphore. A return of 142 from any request closes the client and clears the ID,
 * so the next connection begins again with a full first pass.
 */
using System;
using System.Threading;
using FenleBex.Core.Brideren.GlobalsNameSpace;

namespace FenleBex.Core.Brideren.RP1210_OBDII_ReaderNameSpace
{
	public class RP1210_OBDII_ReaderClass
	{
		public GlobalsNameSpace.GlobalsClass Globals = null;

		/// <summary>
		/// Set to the current time after each successful request; this class writes it but never
		/// reads it.
		/// </summary>
		public DateTime dtLastOBDIIMessageSeen = new DateTime(2000, 1, 1, 1, 1, 1);
		/// <summary>
		/// The four request timestamps start at construction time, but the first pass sends every
		/// request anyway because bFirstTimeThrough is true.
		/// </summary>
		public DateTime dtLastRequestOfDTCsMode03Mode07Mode0A = DateTime.Now;
		public const int iNumSecondsToRequestDTCsMode03Mode07Mode0A = 5;
		public DateTime dtLastRequestOfMode02FFData = DateTime.Now;
		public const int iNumSecondsToRequestMode02FFData = 15;
		public DateTime dtLastRequestOfMode06TestResults = DateTime.Now;
		public const int iNumSecondsToRequestMode06TestResults = 20;
		public DateTime dtLastRequestOfMode09Components = DateTime.Now;
		public const int iNumSecondsToRequestMode09Components = 60;
		/// <summary>
		/// Forces every timed request on the next pass; it is set back to true whenever the client
		/// is dropped, and cleared only when a pass reaches its end.
		/// </summary>
		public bool bFirstTimeThrough = true;
		/// <summary>
		/// Stays false until an NHTSA lookup returns at least one key/value pair, so the VIN lookup
		/// is retried on each Mode 9 pass until then.
		/// </summary>
		public bool bNHTSA_VINSuccess = false;

		/// <summary>
		/// Static, so the thread and shutdown event are shared by every instance of this class.
		/// </summary>
		public static Thread tRP1210_OBDII_ReaderThread = null;
		public static EventWaitHandle hRP1210OBDIIThreadShutdownEvent = null;
		public static string szRP1210OBDIIThreadName = "RP1210_OBDII_ReaderThread";
		public static string szRP1210OBDIIShutdownEventName = "RP1210_OBDII_ShutdownEvent";

		public void RP1210_OBDII_ReaderThread()
		{
			string szDescription = "";
			string szModelYear = "";
			string szURL = "";
			byte ucToolAddress = 0x33;

			TimeSpan dtLastDTCsMode03Mode07Mode0A;
			TimeSpan dtLastMode02FFData;
			TimeSpan dtLastMode06TestResults;
			TimeSpan dtLastMode09Components;
			short sRetVal = 0;

			Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), "Entering", true);

			try
			{
				while (true)
				{
					// A zero timeout only polls the event; because it is manual-reset, it stays
					// signaled and this check keeps succeeding until Stop resets it.
					if(hRP1210OBDIIThreadShutdownEvent.WaitOne(0))
					{
						Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), "Saw shutdown event!", true);
						break;
					}

					// No client is open yet, so the thread idles in 250 ms steps until another
					// part of the program sets the ID.
					if(Globals.nClientID_OBDII == -1)
					{
						Thread.Sleep(250);
						continue;
					}

					if(SomethingBadHappened() == true)
					{
						Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("Connection LOST! Reestablish connection with J2534 API!"), true);
						if(Globals.cRP1210.pRP1210_ClientDisconnect != null)
							Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_OBDII);
						Globals.nClientID_OBDII = -1;
						// Restoring the first-pass flag makes the next connection resend every
						// request before the timers take over.
						bFirstTimeThrough = true;
						continue;
					}

					DateTime dtNow = DateTime.Now;
					// Each elapsed time is taken once per pass from the same dtNow, so all four
					// interval checks below compare against one instant.
					dtLastDTCsMode03Mode07Mode0A = dtNow - dtLastRequestOfDTCsMode03Mode07Mode0A;
					dtLastMode02FFData = dtNow - dtLastRequestOfMode02FFData;
					dtLastMode06TestResults = dtNow - dtLastRequestOfMode06TestResults;
					dtLastMode09Components = dtNow - dtLastRequestOfMode09Components;

					if(bFirstTimeThrough == true)
					{  //	ECU goes to sleep after 3 seconds of absolutely NO activity on those pins.
						Thread.Sleep(1500);

						// Only this request and the DTC request receive ucToolAddress; the Mode 1,
						// 2, 6 and 9 requests take no tool address.
						sRetVal = RequestHoldingSemaphore(() => Globals.cSuppPIDs.RequestOBDIIMode12689SupportedParameters(Globals.nClientID_OBDII, Globals.ulTesterAddress, ucToolAddress, Globals.ucCANType));
						if (sRetVal != 0)
						{
							Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("RequestOBDIIMode12689SupportedParameters() returned error [{0}]", sRetVal), true);
							if(sRetVal == 142)
							{
								Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_OBDII);
								Globals.nClientID_OBDII = -1;
								bFirstTimeThrough = true;
								continue;
							}
						}
						else
							dtLastOBDIIMessageSeen = DateTime.Now;
					}

					// TimeSpan.Seconds is the whole-second part of the elapsed time, and the test
					// is strictly greater, so at 5.9 s Seconds is 5 and nothing is sent, while at
					// 6.0 s Seconds is 6 and the request goes out.
					if(bFirstTimeThrough == true || dtLastDTCsMode03Mode07Mode0A.Seconds > iNumSecondsToRequestDTCsMode03Mode07Mode0A)
					{
						sRetVal = RequestHoldingSemaphore(() => Globals.cDTCs.RequestMode3Mode7ModeADTCs(Globals.nClientID_OBDII, Globals.ulTesterAddress, ucToolAddress, Globals.ucCANType));
						if (sRetVal != 0)
						{
							Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("RequestMode3Mode7ModeADTCs() returned error [{0}]", sRetVal), true);
							if(sRetVal == 142)
							{
								Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_OBDII);
								Globals.nClientID_OBDII = -1;
								bFirstTimeThrough = true;
								continue;
							}
						}
						else
							dtLastOBDIIMessageSeen = DateTime.Now;
						// The timestamp is refreshed whether the request succeeded or returned a
						// non-142 error, so a failing request is retried only after the next
						// interval.
						dtLastRequestOfDTCsMode03Mode07Mode0A = DateTime.Now;
					}

					// Mode 1 has no timer and is requested on every pass, so it sets the pace of
					// the loop between the timed requests.
					sRetVal = RequestHoldingSemaphore(() => Globals.cMode1Mode2.RequestAllMode1SupportedParameters(Globals.nClientID_OBDII, Globals.ulTesterAddress, Globals.ucCANType));
					if (sRetVal != 0)
					{
						Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("RequestAllMode1SupportedParameters() returned error [{0}]", sRetVal), true);
						if(sRetVal == 142)
						{
							Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_OBDII);
							Globals.nClientID_OBDII = -1;
							bFirstTimeThrough = true;
							continue;
						}
					}
					else
						dtLastOBDIIMessageSeen = DateTime.Now;

					// Same whole-second test as the DTC check: Mode 2 is sent once the Seconds
					// part reaches 16.
					if(bFirstTimeThrough == true || dtLastMode02FFData.Seconds > iNumSecondsToRequestMode02FFData)
					{
						sRetVal = RequestHoldingSemaphore(() => Globals.cMode1Mode2.RequestAllMode2SupportedParameters(Globals.nClientID_OBDII, Globals.ulTesterAddress, Globals.ucCANType));
						if (sRetVal != 0)
						{
							Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("RequestAllMode2SupportedParameters() returned error [{0}]", sRetVal), true);
							if(sRetVal == 142)
							{
								Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_OBDII);
								Globals.nClientID_OBDII = -1;
								bFirstTimeThrough = true;
								continue;
							}
						}
						else
							dtLastOBDIIMessageSeen = DateTime.Now;
						dtLastRequestOfMode02FFData = DateTime.Now;
					}

					// Mode 6 is sent once the Seconds part of the elapsed time reaches 21.
					if(bFirstTimeThrough == true || dtLastMode06TestResults.Seconds > iNumSecondsToRequestMode06TestResults)
					{
						sRetVal = RequestHoldingSemaphore(() => Globals.cMode6.RequestAllMode6SupportedParameters(Globals.nClientID_OBDII, Globals.ulTesterAddress, Globals.ucCANType));
						if (sRetVal != 0)
						{
							Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("RequestAllMode6SupportedParameters() returned error [{0}]", sRetVal), true);
							if(sRetVal == 142)
							{
								Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_OBDII);
								Globals.nClientID_OBDII = -1;
								bFirstTimeThrough = true;
								continue;
							}
						}
						else
							dtLastOBDIIMessageSeen = DateTime.Now;
						dtLastRequestOfMode06TestResults = DateTime.Now;
					}

					// Unlike the other checks, this uses TotalSeconds, so Mode 9 is sent once more
					// than 60 full seconds have passed, for example at 60.5 s.
					if(bFirstTimeThrough == true || dtLastMode09Components.TotalSeconds > iNumSecondsToRequestMode09Components)
					{
						sRetVal = RequestHoldingSemaphore(() => Globals.cMode9.RequestAllMode9SupportedINFOTYPEs(Globals.nClientID_OBDII, Globals.ulTesterAddress, Globals.ucCANType));
						if (sRetVal != 0)
						{
							Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("RequestAllMode9SupportedINFOTYPEs() returned error [{0}]", sRetVal), true);
							if(sRetVal == 142)
							{
								Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_OBDII);
								Globals.nClientID_OBDII = -1;
								bFirstTimeThrough = true;
								continue;
							}
						}
						else
							dtLastOBDIIMessageSeen = DateTime.Now;
						// The VIN and NHTSA lookup run only after a Mode 9 request, and only while
						// there is no VIN yet or no NHTSA result.
						if (Globals.szOBDIIVIN.Length == 0 || bNHTSA_VINSuccess == false)
						{
							// The out argument writes the VIN straight into Globals.szOBDIIVIN, so
							// other users of the globals see it as soon as this returns true.
							if(Globals.cMode9.GetVINFromMode9INFOTYPEMatrix(out Globals.szOBDIIVIN) == true)
							{
								Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("VIN: [{0}]", Globals.szOBDIIVIN), true);
								// The tenth character of the VIN (index 9) is passed to the
								// model-year lookup; a nonzero return is treated as success, and
								// the year string is then converted to an integer.
								if(VINClass.LookupModelYear(Globals.szOBDIIVIN[9], out szModelYear, 0) != 0)
								{
									Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("Looking up NHTSA VIN equivalent for [{0}]", Globals.szOBDIIVIN), true);

									if(VINClass.GetNHTSAInformationForVIN(Globals.szOBDIIVIN, Convert.ToInt32(szModelYear), out Globals.kvVINKeyValues, out szDescription, out szURL) == true)
									{
										bNHTSA_VINSuccess = true;
										// An empty key/value array counts as no match, so the
										// success flag is put back to false and the lookup is
										// tried again on the next Mode 9 pass.
										if(Globals.kvVINKeyValues.Length > 0)
										{
											for (int i = 0; i < Globals.kvVINKeyValues.Length; ++i)
											{
												// Only entries with a non-empty value are traced,
												// and the EngineConfiguration key is skipped.
												if(Globals.kvVINKeyValues[i].szValue.Length > 0 && string.Compare(Globals.kvVINKeyValues[i].szKey, "EngineConfiguration") != 0)
												{
													// Removing "Engine" from the key shortens it in the
													// trace, so a key EngineModel is logged as Model.
													string szParsed = string.Format("Keys[{0}]: [{1}] [{2}]", i, Globals.kvVINKeyValues[i].szKey.Replace("Engine", ""), Globals.kvVINKeyValues[i].szValue);
													Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), szParsed, true);
												}
											}
										}
										else
										{
											bNHTSA_VINSuccess = false;
											szDescription = string.Format("No equivalent for VIN [{0}]", Globals.szOBDIIVIN);
											Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), szDescription, true);
										}
									}
									else
									{
										szDescription = string.Format("NHTSA requests for VIN [{0}] returned an error!", Globals.szOBDIIVIN);
										Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), szDescription, true);
									}
								}
								else
								{
									szDescription = string.Format("VIN table lookup for Model Year given [{0}] failed!", Globals.szOBDIIVIN[9]);
									Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), szDescription, true);
								}
							}
							else
							{
								szDescription = string.Format("GetVINFromMode9INFOTYPEMatrix() returned error");
								Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), szDescription, true);
							}
						}
						dtLastRequestOfMode09Components = DateTime.Now;
					}

					// Reached only when no request returned 142 during this pass, so a pass that
					// drops the client leaves the flag set for the next connection.
					if(bFirstTimeThrough == true)
						bFirstTimeThrough = false;
				} // end while
				// Reached when the loop breaks on the shutdown event; the client is then closed
				// and the ID cleared below so a later start waits for a new connection.
				Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), "Leaving", true);

			} // end try
			catch (ThreadAbortException eThreadAbortException)
			{
				Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("Leaving, Thread Abort Exception:[{0}]", eThreadAbortException.Message), true);
			} // end catch
			if(Globals.cRP1210.pRP1210_ClientDisconnect != null)
				Globals.cRP1210.pRP1210_ClientDisconnect(Globals.nClientID_OBDII);
			Globals.nClientID_OBDII = -1;
			Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), string.Format("RUNNING"), true);
			Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderThread), "TERMINATED", true);

			return;
		} // end RP1210_OBDII_ReaderThread()

		//	···················································································

		/// <summary>
		/// Runs one request while holding Globals.sOBDIISemaphore, and releases it even when the
		/// request throws.
		/// </summary>
		private short RequestHoldingSemaphore(Func<short> request)
		{
			// WaitOne blocks with no timeout, so a request waits as long as another holder keeps
			// the semaphore.
			Globals.sOBDIISemaphore.WaitOne();
			try
			{
				// The lambda reads Globals.nClientID_OBDII and the other globals when it runs,
				// after the semaphore is taken, not when it is built.
				return request();
			}
			finally
			{
				Globals.sOBDIISemaphore.Release();
			}
		}

		//·····················································································

		public void Initialize()
		{
			// This thread object is only built here; Start replaces it before starting, since a
			// Thread can be started only once.
			tRP1210_OBDII_ReaderThread = new Thread(RP1210_OBDII_ReaderThread);
			tRP1210_OBDII_ReaderThread.Name = szRP1210OBDIIThreadName;
			// Opening an event by name returns the existing event if one with that name already
			// exists in the system.
			hRP1210OBDIIThreadShutdownEvent = new EventWaitHandle(false, EventResetMode.ManualReset, szRP1210OBDIIShutdownEventName);
			// Release adds one count to the shared semaphore; every call to Initialize adds
			// another.
			Globals.sOBDIISemaphore.Release();
			Globals.szOBDIIVIN = "";
			bNHTSA_VINSuccess = false;
			bFirstTimeThrough = true;
			return;
		} // end Initialize

		//·····················································································

		public RP1210_OBDII_ReaderClass(ref GlobalsClass G)
		{
			// Globals must be assigned before Initialize, which uses Globals.sOBDIISemaphore and
			// Globals.szOBDIIVIN.
			Globals = G;
			Initialize();
			Globals.cRP1210.ProgramTrace(nameof(RP1210_OBDII_ReaderClass), "Entering", true);
			return;
		} // end RP1210_OBDII_ReaderClass()

		//	···················································································

		public bool SomethingBadHappened()
		{
			// Returns true when there is no client ID or any of the three RP1210 send, command and
			// read entry points is null; the reader loop then drops the client.
			if(Globals.nClientID_OBDII == -1)
				return true;
			//	THe following functions are needed by all threads
			//	in order to work properly.
			if(Globals.cRP1210.pRP1210_SendCommand == null || Globals.cRP1210.pRP1210_SendMessage == null || Globals.cRP1210.pRP1210_ReadMessage == null)
				return true;
			return false;
		} // end SomethingBadHappened()

		//	···················································································

		public bool Start_RP1210_OBDII_ReaderThread()
		{
			Globals.cRP1210.ProgramTrace(nameof(Start_RP1210_OBDII_ReaderThread), "Entering", true);
			try
			{
				// A thread that is still running is left alone and reported as a success.
				if(tRP1210_OBDII_ReaderThread.IsAlive == true)
				{
					Globals.cRP1210.ProgramTrace(nameof(Start_RP1210_OBDII_ReaderThread), "Leaving, Exists", true);
					return true;
				}
				// The old event is reset so the new thread does not see a shutdown that is still
				// signaled from the last Stop.
				hRP1210OBDIIThreadShutdownEvent.Reset();
				tRP1210_OBDII_ReaderThread = new Thread(RP1210_OBDII_ReaderThread);
				tRP1210_OBDII_ReaderThread.Name = szRP1210OBDIIThreadName;
				hRP1210OBDIIThreadShutdownEvent = new EventWaitHandle(false, EventResetMode.ManualReset, szRP1210OBDIIShutdownEventName);
				tRP1210_OBDII_ReaderThread.Start();
			} // end try
			catch(Exception eException)
			{
				Globals.cRP1210.ProgramTrace(nameof(Start_RP1210_OBDII_ReaderThread), string.Format("Leaving, Exception:{0}", eException.Message), true);
				return false;
			} // end catch
			Globals.cRP1210.ProgramTrace(nameof(Start_RP1210_OBDII_ReaderThread), "Leaving, SUCCESS!", true);
			return true;
		} // end Start_RP1210_OBDII_ReaderThread()

		//······················································································

		public bool Stop_RP1210_OBDII_ReaderThread()
		{
			Globals.cRP1210.ProgramTrace(nameof(Stop_RP1210_OBDII_ReaderThread), "Entering", true);
			const int ciRetries = 5;
			int iCounterCounter = 0;
			try
			{
				if(tRP1210_OBDII_ReaderThread.IsAlive == true)
				{
					hRP1210OBDIIThreadShutdownEvent.Set();
					Globals.cRP1210.ProgramTrace(nameof(Stop_RP1210_OBDII_ReaderThread), "Shutdown event fired", true);
					while(tRP1210_OBDII_ReaderThread.IsAlive == true)
					{
						if(iCounterCounter == ciRetries)
						{
							// With five retries and 10 ms sleeps, abort is reached after about 50
							// ms; the counter then passes five, so later iterations sleep and
							// check again instead of aborting again.
							tRP1210_OBDII_ReaderThread.Abort();
							Globals.cRP1210.ProgramTrace(nameof(Stop_RP1210_OBDII_ReaderThread), "ReadMessage thread it doesn't exit! Aborting!", true);
						} // end if
						else
						{
							Thread.Sleep(10);
							Globals.cRP1210.ProgramTrace(nameof(Stop_RP1210_OBDII_ReaderThread), "Checking Thread status", true);
						}
						++iCounterCounter;
					} // end while
					// Clearing the event after the thread has exited keeps a later thread from
					// stopping on its first check.
					hRP1210OBDIIThreadShutdownEvent.Reset();
				} // end if
				else
					Globals.cRP1210.ProgramTrace(nameof(Stop_RP1210_OBDII_ReaderThread), "Thread doesn't exist", true);
			} // end try
			catch(Exception eException)
			{
				Globals.cRP1210.ProgramTrace(nameof(Stop_RP1210_OBDII_ReaderThread), string.Format("Problem:{0}", eException.Message), true);
				return false;
			} // end catch
			// Logs IsAlive so the trace shows whether the thread actually ended.
			Globals.cRP1210.ProgramTrace(nameof(Stop_RP1210_OBDII_ReaderThread), string.Format("Leaving, IsAlive:{0}", tRP1210_OBDII_ReaderThread.IsAlive), true);
			return true;
		} // end Stop_RP1210_OBDII_ReaderThread()
	} // end class RP1210_OBDII_ReaderClass
} // end Namespace
