/*
 * Finds a vehicle's VIN in the data gathered from connected components and adds detail to it
 * through three lookups, all on one background thread. The thread wakes about every five seconds.
 * It first fills CurrentVIN through FindVINInComponentData, then runs the static table lookup, the
 * NHTSA query and the DLInternet query, repeating each on later passes until it has succeeded
 * once. Results are kept in public fields for other code to read. StartVINReaderThread and
 * StopVINReaderThread control the thread through a shared manual-reset event, and Initialize
 * clears the results so that later passes search and look up again.
 */
using System;
using System.Linq;
using System.Threading;

using FenleBex.Core.Brideren.GlobalsNameSpace;
using Serilog;

using static VINClass;
using static FenleBex.Core.Brideren.ComponentsNameSpace.ComponentsClass;





namespace FenleBex.Core.Brideren.VINReaderNameSpace
{
    public class VINReaderClass
    {

        /// <summary>
        /// Decoded result of the table lookup. The NHTSA and DLInternet queries read its Vin, and
        /// NHTSA also reads its ulYear, so this must be filled before either query runs.
        /// </summary>
        public StaticVIN sWikiVIN;
        /// <summary>
        /// Fifteen name/value pairs copied out of sWikiVIN, one slot per decoded field, in the
        /// fixed order the thread loop writes them.
        /// </summary>
        public KeyValue[] kvVINSectionsWiki;
        public bool bStaticLookupSuccess;

        public bool bNHTSASuccess;
        /// <summary>
        /// The NHTSA query's out argument replaces this whole array, so after a query its length is
        /// whatever that call produced rather than the 500 allocated in the constructor.
        /// </summary>
        public KeyValue[] kvNHTSAVINList;

        public bool bDLInternetSuccess;
        public DLInternetVIN sDLInternetVIN;

        /// <summary>
        /// Empty means no VIN has been found yet, and the thread searches again on each pass while
        /// it stays empty. Once set, it is kept until Initialize clears it.
        /// </summary>
        public string CurrentVIN;

        /// <summary>
        /// These are static, so the thread and event are shared by every instance, and each
        /// construction or start replaces them.
        /// </summary>
        public static Thread tVINReaderThread = null;
        public static EventWaitHandle hVINReaderThreadShutdownEvent = null;
        public static string szVINReaderThreadName = "VIN Reader Thread";

        public static string szVINReaderShutdownEventName = "VIN Reader Shutdown Event";

        /// <summary>
        /// Shared state read by FindVINInComponentData: the J1939 and J1587 component lists, the
        /// Mode 9 and UDS data and the user-entered VIN.
        /// </summary>
        public GlobalsClass Globals;


        /// <summary>
        /// Resets every result in place so the thread loop redoes the search and all three lookups.
        /// It overwrites existing array slots without allocating new arrays, so both arrays must
        /// already exist, which the constructor ensures before calling it.
        /// </summary>
        public void Initialize()
        {
            sWikiVIN = new StaticVIN(0);
            for (int i=0;i<kvVINSectionsWiki.Length;i++)
            {
                kvVINSectionsWiki[i] = new KeyValue(0);
            }


            bNHTSASuccess = false;
            for (int i=0;i<kvNHTSAVINList.Length;i++)
            {
                kvNHTSAVINList[i] = new KeyValue(0);
            }

            bStaticLookupSuccess = false;


            bDLInternetSuccess = false;
            sDLInternetVIN = new DLInternetVIN(0);

            CurrentVIN = "";
        }

        /// <summary>
        /// Allocates the arrays, creates an unstarted thread and an unsignaled event, then clears
        /// the results. The thread runs only after StartVINReaderThread is called.
        /// </summary>
        public VINReaderClass(ref GlobalsClass G)
        {
            sWikiVIN = new StaticVIN(0);
            kvVINSectionsWiki = new KeyValue[15];
            kvNHTSAVINList = new KeyValue[500];
            sDLInternetVIN = new DLInternetVIN(0);
            CurrentVIN = "";

            Globals = G;

            tVINReaderThread = new Thread(VINReaderThread);
            tVINReaderThread.Name = szVINReaderThreadName;

            hVINReaderThreadShutdownEvent = new EventWaitHandle(false, EventResetMode.ManualReset); // unnamed: .NET on Linux does not support named events

            Initialize();
        }

        /// <summary>
        /// Thread body. Each pass waits, ensures a VIN is known, then attempts whichever lookups
        /// have not yet succeeded. The order matters because both online queries read sWikiVIN,
        /// which only the static lookup fills.
        /// </summary>
        public void VINReaderThread()
        {
            bool SUCCESS = false;
            string ERRORSTRING = "";

            Log.Logger.Information("SEED KEY THREAD STARTED");


            try
            {
                while(true)
                {
                    // Sleeps up to ten times 500 ms, about five seconds per pass, testing the
                    // event after each sleep so a stop request is noticed within roughly half a
                    // second.
                    for (int i = 0; i < 10; i++)
                    {
                        System.Threading.Thread.Sleep(500);

                        //at the start of the loop or every 500ms, we should check if the calling method is asking us to shutdown
                        if (hVINReaderThreadShutdownEvent.WaitOne(0))
                        {
                            Log.Logger.Information("VIN READER THREAD - SHUTDOWN EVENT SET - LOOP");
                            break;
                        }
                    }

                    // The inner break only leaves the wait loop; this second test is what ends the
                    // outer loop.
                    if (hVINReaderThreadShutdownEvent.WaitOne(0))
                    {
                        break;
                    }

                    //find the VIN
                    if (CurrentVIN.Length == 0)
                    {
                        SUCCESS = FindVINInComponentData(out CurrentVIN);
                        if (!SUCCESS)
                        {
                            continue;
                        }
                    }


                    // The flag is set after the copy, so these slots stay as written until
                    // Initialize clears the flag.
                    if (bStaticLookupSuccess == false)
                    {
                        SUCCESS = LookupStaticVINInformationFromWikiLookupTables(CurrentVIN, out sWikiVIN, out ERRORSTRING);
                        kvVINSectionsWiki[0].szKey = "sVIN";
                        kvVINSectionsWiki[0].szValue = sWikiVIN.Vin;

                        kvVINSectionsWiki[1].szKey = "Year";
                        kvVINSectionsWiki[1].szValue = sWikiVIN.ulYear.ToString();

                        kvVINSectionsWiki[2].szKey = "sWMIDesc";
                        kvVINSectionsWiki[2].szValue = sWikiVIN.szWMIDesc;

                        kvVINSectionsWiki[3].szKey = "sCountry";
                        kvVINSectionsWiki[3].szValue = sWikiVIN.szCountry;

                        kvVINSectionsWiki[4].szKey = "sRegion";
                        kvVINSectionsWiki[4].szValue = sWikiVIN.szRegion;

                        kvVINSectionsWiki[5].szKey = "ucPlantCode";
                        kvVINSectionsWiki[5].szValue = sWikiVIN.ucPlantCode.ToString();

                        kvVINSectionsWiki[6].szKey = "sWMI";
                        kvVINSectionsWiki[6].szValue = sWikiVIN.Wmi;

                        kvVINSectionsWiki[7].szKey = "sVDS";
                        kvVINSectionsWiki[7].szValue = sWikiVIN.VehicleDescriptor;

                        kvVINSectionsWiki[8].szKey = "sVIS";
                        kvVINSectionsWiki[8].szValue = sWikiVIN.VehicleIndicator;

                        kvVINSectionsWiki[9].szKey = "ucCheckDigit";
                        kvVINSectionsWiki[9].szValue = sWikiVIN.ucCheckDigit.ToString();

                        kvVINSectionsWiki[10].szKey = "ucCountry";
                        kvVINSectionsWiki[10].szValue = sWikiVIN.ucCountry.ToString();

                        kvVINSectionsWiki[11].szKey = "ucRegionMaker";
                        kvVINSectionsWiki[11].szValue = sWikiVIN.ucRegionMaker.ToString();

                        kvVINSectionsWiki[12].szKey = "ucVehicle";
                        kvVINSectionsWiki[12].szValue = sWikiVIN.ucVehicle.ToString();

                        kvVINSectionsWiki[13].szKey = "ucYear";
                        kvVINSectionsWiki[13].szValue = sWikiVIN.ucYear.ToString();

                        kvVINSectionsWiki[14].szKey = "szSeqNumber";
                        kvVINSectionsWiki[14].szValue = sWikiVIN.szSeqNumber;

                        bStaticLookupSuccess = true;
                    }


                    if (bNHTSASuccess == false)
                    {
                        string NHTSAData = "";
                        // On failure the flag stays false, so the query is repeated on every later
                        // pass, about every five seconds, with each failure logged.
                        bNHTSASuccess = GetNHTSAInformationForVIN(sWikiVIN.Vin, (int)sWikiVIN.ulYear, out kvNHTSAVINList, out ERRORSTRING, out NHTSAData);
                        if (bNHTSASuccess == false)
                        {
                            Log.Logger.Information("VIN READER THREAD - " + ERRORSTRING);
                        }
                    }


                    if (bDLInternetSuccess == false)
                    {
                        // Same retry pattern as the NHTSA query, keyed on the same Vin from the
                        // static lookup.
                        bDLInternetSuccess = GetDLInternetAPIInformationForVIN(sWikiVIN.Vin, out sDLInternetVIN, out ERRORSTRING);
                        if (!bDLInternetSuccess)
                        {
                            Log.Logger.Information("VIN READER THREAD - " + ERRORSTRING);
                        }
                    }
                }




            }
            catch (ThreadAbortException Error)
            {
                // Only ThreadAbortException, raised by the Abort call in StopVINReaderThread, is
                // caught here; any other exception leaves the thread method.
                Log.Logger.Error("NOTICE: ***** Seed Key Thread Killed - VINReader. Error = " + Error.Message + " **********");
            }
        }



        /// <summary>
        /// Returns true without doing anything if the thread is already running. Otherwise it
        /// builds a fresh thread, because a Thread object cannot be started twice, and a fresh
        /// unsignaled event, then starts the thread. Any exception is logged and reported as false.
        /// </summary>
        public bool StartVINReaderThread()
        {
            Log.Logger.Information("StartVINReaderThread()");
            try
            {
                if (tVINReaderThread.IsAlive == true)
                {
                    return true;
                }

                hVINReaderThreadShutdownEvent.Reset();

                tVINReaderThread = new Thread(VINReaderThread);
                tVINReaderThread.Name = szVINReaderThreadName;

                // The new event replaces the one reset above, so the new thread always starts with
                // an unsignaled event.
                hVINReaderThreadShutdownEvent = new EventWaitHandle(false, EventResetMode.ManualReset); // unnamed: .NET on Linux does not support named events

                tVINReaderThread.Start();

                Log.Logger.Information("StartVINReaderThread() - SUCCESS");
            }
            catch (Exception Error)
            {
                Log.Logger.Error("Start VIN Reader Thread - Error = " + Error.Message + " **********");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Signals the event, then polls IsAlive every 10 ms. Wait values 0 to 4 give about 50 ms
        /// of sleeping; at wait 5 Abort is called, and polling then continues until the thread has
        /// ended. Also returns true when the thread was not running.
        /// </summary>
        public bool StopVINReaderThread()
        {
            int wait = 0;

            Log.Logger.Information("StopVINReaderThread()");
            try
            {
                if (tVINReaderThread.IsAlive == true)
                {
                    //tell the thread to shutdown if it is still running
                    hVINReaderThreadShutdownEvent.Set();
                    //wait for the gracefull shutdown
                    while (tVINReaderThread.IsAlive == true)
                    {
                        //wait for ~50ms from calling set, and then abort the timer thread
                        if (wait == 5)
                        {
                            tVINReaderThread.Abort();
                        }
                        else
                        {
                            //wait the duration of the timer, before checking the IsAlive event of the thread again
                            System.Threading.Thread.Sleep(10);
                        }
                        wait++;
                    }

                    hVINReaderThreadShutdownEvent.Reset();

                    Log.Logger.Information("StopMainComponentsThread() - SUCCESS");
                }
            }
            catch (Exception Error)
            {
                Log.Logger.Error("Stop VIN Reader Thread - Error = " + Error.Message + " **********");
                return false;
            }

            return true;
        }




    





        /// <summary>
        /// Gathers one candidate VIN from each source and returns the first usable one, in priority
        /// order: J1939, J1587, Mode 9, UDS as-built data, then the user-entered VIN. szVIN is
        /// always assigned and is empty when the result is false.
        /// </summary>
        public bool FindVINInComponentData(out string szVIN)
        {
            bool SUCCESS = false;
            string szJ1939VIN = "";
            string szJ1587VIN = "";
            string szMode9VIN = "";
            string szUDSAsBuiltDataVIN = "";

            szVIN = "";


            // Takes the first in-use J1939 entry whose VIN has 17 characters and passes the
            // check-digit test; entries after it are not examined.
            for (int i = 0; i < Globals.cComponent.J1939ComponentList.Length; i++)
            {
                if (Globals.cComponent.J1939ComponentList[i].bInUse == true)
                {
                    if (Globals.cComponent.J1939ComponentList[i].szVIN != null)
                    {
                        if (Globals.cComponent.J1939ComponentList[i].szVIN.Length == 17)
                        {
                            if (CheckVINCheckDigit(Globals.cComponent.J1939ComponentList[i].szVIN))
                            {
                                szJ1939VIN = Globals.cComponent.J1939ComponentList[i].szVIN;
                                break;
                            }
                        }
                    }
                }
            }

            // Same selection as above, applied to the J1587 list.
            for (int i = 0; i < Globals.cComponent.J1587ComponentList.Length; i++)
            {
                if (Globals.cComponent.J1587ComponentList[i].bInUse == true)
                {
                    if (Globals.cComponent.J1587ComponentList[i].szVIN != null)
                    {
                        if (Globals.cComponent.J1587ComponentList[i].szVIN.Length == 17)
                        {
                            if (CheckVINCheckDigit(Globals.cComponent.J1587ComponentList[i].szVIN))
                            {
                                szJ1587VIN = Globals.cComponent.J1587ComponentList[i].szVIN;
                                break;
                            }
                        }
                    }
                }
            }


            // When cMode9 is null the call is skipped and szMode9VIN stays empty.
            Globals.cMode9?.GetVINFromMode9INFOTYPEMatrix(out szMode9VIN);

            // UDS entries are filtered only for non-empty VINs and IsValidVIN, without the
            // check-digit test used for the bus lists.
            var U = Globals.cUDSClass.UDSComponentList.Where(u => !string.IsNullOrEmpty(u.VIN)).ToList();
            for (int i = 0; i < U.Count; i++)
            {
                if(IsValidVIN(U[i].VIN))
                {
                    szUDSAsBuiltDataVIN = U[i].VIN;
                    break;
                }
            }


            // Re-checks the bus and Mode 9 candidates with IsValidVIN. A rejected candidate is
            // blanked, so it fails the length test in the selection below.
            if (!IsValidVIN(szJ1939VIN))
            {
                szJ1939VIN = "";
            }

            if (!IsValidVIN(szJ1587VIN))
            {
                szJ1587VIN = "";
            }

            if (!IsValidVIN(szMode9VIN))
            {
                szMode9VIN = "";
            }



            // A mismatch between the two bus VINs is only logged; J1939 still wins through the
            // order below. For example, with a valid J1939 VIN A and J1587 VIN B, the log names
            // both and szVIN becomes A.
            if ((szJ1939VIN.Length == 17) && (szJ1587VIN.Length == 17))
            {
                if(String.Compare(szJ1939VIN, szJ1587VIN)!=0)
                {
                    Log.Logger.Information("VIN Is Different in J1939 and J1587   --------  Using J1939 VIN  --------   Nonetheless Keeping Bothers VINs In Memory  - " + szJ1939VIN + " " + szJ1587VIN);
                }
            }

            if (szJ1939VIN.Length == 17)
            {
                szVIN = szJ1939VIN;
                Log.Logger.Information("VIN Found In J1939 - " + szVIN + " !!!!!!!!!");
                
                SUCCESS =  true;
            }
            else if (szJ1587VIN.Length == 17)
            {
                szVIN = szJ1587VIN;
                Log.Logger.Information("VIN Found In J1587 - " + szVIN + " !!!!!!!!!");
                
                SUCCESS = true;
            }
            else if (szMode9VIN.Length == 17)
            {
                szVIN = szMode9VIN;
                Log.Logger.Information("VIN Found In Mode9 - " + szVIN + " !!!!!!!!!");
                
                SUCCESS = true;
            }
            else if (szUDSAsBuiltDataVIN.Length==17)
            {
                szVIN = szUDSAsBuiltDataVIN;
                Log.Logger.Information("VIN Found in UDS AsBuilt Data - " + szVIN + " !!!!!!");

                SUCCESS = true;
            }
            else if (Globals.szUserEnteredVIN.Length == 17)
            {
                szVIN = Globals.szUserEnteredVIN;
                Log.Logger.Information("VIN Entered By USER - " + szVIN + " !!!!!!!!!");

                SUCCESS = true;
            }

            return SUCCESS;
        }




        /// <summary>
        /// Accepts a string only if it is non-empty, made entirely of letters or digits, exactly 17
        /// characters long, and not one character repeated. For example, seventeen '1' characters
        /// pass the first three tests and fail the last. No check digit is computed here.
        /// </summary>
        internal bool IsValidVIN(string szPotentialVIN)
        {
            if (string.IsNullOrEmpty(szPotentialVIN))
            {
                return false;
            }

            // char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII ones.
            if (!szPotentialVIN.All(char.IsLetterOrDigit))
            {
                return false;
            }

            if (szPotentialVIN.Length != 17)
            {
                return false;
            }

            if (szPotentialVIN.All(c => c == szPotentialVIN[0]))
            {
                return false;
            }

            return true;
        }
    }
}
