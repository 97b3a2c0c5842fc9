/*
 * Fetches one advertisement description from an ad server over HTTP, reports view or open events
 * back to it, and formats both record types as text tables. GetAdvertisement sends a GET, parses
 * the JSON reply into an sAdvertisingRecord and returns its url as the local filename.
 * PostViewOrOpen sends an sPOSTViewOrOpenRecord as a JSON POST. A failed fetch latches
 * bNoInternetConnectionToAdServer, after which fetches return false without any network call.
 * Filenames that resolve inside the system temp folder are collected in lszTempFilenames and
 * deleted by the finalizer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using Serilog;


namespace FenleBex.Core.Brideren.AdServerNameSpace
{
    public class AdServer
    {
        /// <summary>
        /// Flat copy of the serve response: the top-level status and message plus each field of the
        /// data object, all kept as strings.
        /// </summary>
        public struct sAdvertisingRecord
        {
            public string sz_status;
            public string sz_message;
            public string sz_data_id;
            public string sz_data_app_id;
            public string sz_data_name;
            public string sz_data_placement;
            public string sz_data_width;
            public string sz_data_height;
            public string sz_data_type;
            public string sz_data_url;
            public string sz_data_openLink;
            public string sz_data_tags;

            /// <summary>
            /// Calling new sAdvertisingRecord(0) sets every field to an empty string, whereas
            /// default(sAdvertisingRecord) leaves them null; the int argument is ignored.
            /// </summary>
            public sAdvertisingRecord(int iUnused = 0)
            {
                sz_status = "";
                sz_message = "";
                sz_data_id = "";
                sz_data_app_id = "";
                sz_data_name = "";
                sz_data_placement = "";
                sz_data_width = "";
                sz_data_height = "";
                sz_data_type = "";
                sz_data_url = "";
                sz_data_openLink = "";
                sz_data_tags = "";
            }
        }

        /// <summary>
        /// Latched true by any exception in GetAdvertisement and cleared only by the constructor or
        /// by a caller writing this public field; while it is true, GetAdvertisement returns false
        /// with an empty szError.
        /// </summary>
        public bool bNoInternetConnectionToAdServer = false;
        /// <summary>
        /// Local files handed out by GetAdvertisement that lie under the temp folder; the finalizer
        /// deletes those still present.
        /// </summary>
        private List<string> lszTempFilenames;
        /// <summary>
        /// Returns true only when the reply parsed and its status lacks "error"; on false, sRecord
        /// may be partly filled and szError says why, or is empty when the latch skipped the
        /// request.
        /// </summary>
        public bool GetAdvertisement(string szServerURL, string szAppID, string szAppToken, out sAdvertisingRecord sRecord, out string szLocalFilename, out string szError)
        {
            Stream objStreamReceive = null;
            StreamReader objStreamReader = null;
            string iInputURL = "";
            sRecord = new sAdvertisingRecord(0);
            szLocalFilename = "";
            szError = "";
            if (bNoInternetConnectionToAdServer == true)
            {
                return false;
            }
            // With host "srv", id "A1" and token "T9" this yields
            // "srv/api/serve?app_id=A1&app_token=T9"; a trailing slash on szServerURL would give a
            // double slash.
            iInputURL = string.Format("{0}/api/serve?app_id={1}&app_token={2}", szServerURL, szAppID, szAppToken);
            try
            {
                WebRequest _webRequest = WebRequest.Create(iInputURL);
                _webRequest.ContentType = "application/json";
                _webRequest.Credentials = CredentialCache.DefaultCredentials;
                objStreamReceive = _webRequest.GetResponse().GetResponseStream();
                objStreamReader = new StreamReader(objStreamReceive);
                string szResponse = objStreamReader.ReadToEnd();
                // Reader and stream are released before parsing, so a parse failure below finds
                // both null in the catch block.
                if (objStreamReader != null)
                {
                    objStreamReader.Close();
                    objStreamReader.Dispose();
                    objStreamReader = null;
                }
                if (objStreamReceive != null)
                {
                    objStreamReceive.Close();
                    objStreamReceive.Dispose();
                    objStreamReceive = null;
                }
                JObject jResponse = JObject.Parse(szResponse);
                // A missing status or message key makes the indexer return null, so ToString
                // throws and the catch latches the no-connection flag just as a network failure
                // would.
                sRecord.sz_status = jResponse["status"].ToString();
                sRecord.sz_message = jResponse["message"].ToString();
                // Ordinal, case-sensitive substring test: "error" or "server_error" fails the
                // call, but "Error" does not.
                if (sRecord.sz_status.Contains("error") == true)
                {
                    szError = string.Format("AdServer Error! {0}", sRecord.sz_message);
                    return false;
                }
                // Re-parsing the data token's text requires data to be a JSON object; a missing or
                // non-object data value throws and is treated as a failure.
                JObject jData = JObject.Parse(jResponse["data"].ToString());
                sRecord.sz_data_id = jData["id"].ToString();
                sRecord.sz_data_app_id = jData["app_id"].ToString();
                sRecord.sz_data_name = jData["name"].ToString();
                sRecord.sz_data_placement = jData["placement"].ToString();
                // Numbers come through as their text, so width 300 becomes "300"; a non-scalar
                // value such as a tags array becomes its indented JSON text.
                sRecord.sz_data_width = jData["width"].ToString();
                sRecord.sz_data_height = jData["height"].ToString();
                sRecord.sz_data_type = jData["type"].ToString();
                sRecord.sz_data_url = jData["url"].ToString();
                sRecord.sz_data_openLink = jData["openLink"].ToString();
                sRecord.sz_data_tags = jData["tags"].ToString();
                // The url value is returned unchanged as the local filename, and it is tracked for
                // deletion only when IsInTempFolder resolves it inside the temp folder.
                szLocalFilename = sRecord.sz_data_url;
                if (IsInTempFolder(szLocalFilename))
                {
                    lszTempFilenames.Add(szLocalFilename);
                }
            }
            catch (Exception ex)
            {
                // Every exception latches the flag, including bad JSON and an HTTP error status
                // thrown by GetResponse, so a single failure stops all later fetches from this
                // instance.
                bNoInternetConnectionToAdServer = true;
                szError = "Fail to get Advertisement URL from server - " + ex.Message + " - Stop network transactions with ad-server";
                if (objStreamReader != null)
                {
                    objStreamReader.Close();
                    objStreamReader = null;
                }
                if (objStreamReceive != null)
                {
                    objStreamReceive.Close();
                    objStreamReceive = null;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// The event reported to the ad server when the user opens an ad.
        /// </summary>
        public const string eACTION_OPEN = "open";

        public struct sPOSTViewOrOpenRecord
        {
            public string sz_appID;
            public string sz_appToken;
            public string sz_event;
            public string sz_timestamp;
            public string sz_attributes_null;

            public sPOSTViewOrOpenRecord(int iUnused = 0)
            {
                sz_appID = "";
                sz_appToken = "";
                sz_event = "";
                sz_timestamp = "";
                sz_attributes_null = "";
            }
        }

        /// <summary>
        /// Posts to {szServerURL}/api/{szAdsID}/pop and returns true when the reply's status lacks
        /// "error". It neither reads nor sets bNoInternetConnectionToAdServer, so failures here
        /// don't stop later calls.
        /// </summary>
        public bool PostViewOrOpen(string szServerURL, string szAdsID, sPOSTViewOrOpenRecord sRecord, out string szError)
        {
            HttpWebRequest httpRequest = null;

            string szBody = "";

            szError = "";
            try
            {
                // Doubled braces emit literal { and }. attributes is always the JSON literal null,
                // and sz_attributes_null is not read.
                szBody = string.Format("{{\"app_id\": \"{0}\", \"app_token\": \"{1}\", \"event\": \"{2}\", \"timestamp\": \"{3}\", \"attributes\": null }}",
                                    sRecord.sz_appID,
                                    sRecord.sz_appToken,
                                    sRecord.sz_event,
                                    sRecord.sz_timestamp);
                httpRequest = (HttpWebRequest)WebRequest.Create(String.Format("{0}/api/{1}/pop", szServerURL, szAdsID));

                httpRequest.ContentType = "application/json";
                httpRequest.Method = "POST";
                // The using block writes and closes the request stream before GetResponse sends
                // the request.
                using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    streamWriter.Write(szBody);
                }
                using (var streamReader = new StreamReader(((HttpWebResponse)httpRequest.GetResponse()).GetResponseStream()))
                {
                    JObject jResponse = JObject.Parse(streamReader.ReadToEnd());
                    string szStatus = jResponse["status"].ToString();
                    string szMessage = jResponse["message"].ToString();
                    if (szStatus.Contains("error") == true)
                    {
                        szError = string.Format("PostViewOrOpen() Error! {0}", szMessage);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                szError = "PostViewOrOpen() Exception error! - " + ex.Message + " - Request aborted";
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Builds a fixed-width text table with a status block followed by a data block, each line
        /// ending in \n; szOut is replaced, not appended to.
        /// </summary>
        public void PrintAdvertisingRecord(sAdvertisingRecord sRecord, out string szOut)
        {
            szOut = "";
            szOut += string.Format("                                               \n");
            szOut += string.Format("-----------------------------------------------\n");
            szOut += string.Format(" > status  | {0}\n", sRecord.sz_status);
            szOut += string.Format(" > message | {0}\n", sRecord.sz_message);
            szOut += string.Format("-----------------------------------------------\n");
            szOut += string.Format("                                               \n");
            szOut += string.Format("-----------------------------------------------\n");
            szOut += string.Format(" > id        | {0}\n", sRecord.sz_data_id);
            szOut += string.Format(" > app_id    | {0}\n", sRecord.sz_data_app_id);
            szOut += string.Format(" > name      | {0}\n", sRecord.sz_data_name);
            szOut += string.Format(" > placement | {0}\n", sRecord.sz_data_placement);
            szOut += string.Format(" > width     | {0}\n", sRecord.sz_data_width);
            szOut += string.Format(" > height    | {0}\n", sRecord.sz_data_height);
            szOut += string.Format(" > type      | {0}\n", sRecord.sz_data_type);
            szOut += string.Format(" > url       | {0}\n", sRecord.sz_data_url);
            szOut += string.Format(" > openLink  | {0}\n", sRecord.sz_data_openLink);
            szOut += string.Format(" > tags      | {0}\n", sRecord.sz_data_tags);
            szOut += string.Format("-----------------------------------------------\n");
            szOut += string.Format("                                               \n");
        }

        /// <summary>
        /// Uses the same layout for a post record and always prints attributes as null.
        /// </summary>
        public void PrintPOSTViewOrOpenRecord(sPOSTViewOrOpenRecord sRecord, out string szOut)
        {
            szOut = "";
            szOut += string.Format("                                               \n");
            szOut += string.Format("-----------------------------------------------\n");
            szOut += string.Format(" > app_id      | {0}\n", sRecord.sz_appID);
            szOut += string.Format(" > app_token   | {0}\n", sRecord.sz_appToken);
            szOut += string.Format(" > event       | {0}\n", sRecord.sz_event);
            szOut += string.Format(" > timestamp   | {0}\n", sRecord.sz_timestamp);
            szOut += string.Format(" > attributes  | null\n");
            szOut += string.Format("-----------------------------------------------\n");
            szOut += string.Format("POSTViewOrOpen \n");
            szOut += string.Format("-----------------------------------------------\n");
            szOut += string.Format("                                               \n");
        }

        /// <summary>
        /// Returns true when szPath, made absolute against the current directory, starts with the
        /// temp folder path.
        /// </summary>
        private static bool IsInTempFolder(string szPath)
        {
            try
            {
                if (string.IsNullOrEmpty(szPath))
                {
                    return false;
                }
                string szTempDir = Path.GetFullPath(Path.GetTempPath());
                // The trailing separator rejects sibling folders that share the prefix: with temp
                // "/tmp/", "/tmpx/a.png" does not match while "/tmp/a.png" does.
                if (!szTempDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    szTempDir += Path.DirectorySeparatorChar;
                }
                string szFullPath = Path.GetFullPath(szPath);
                // The ordinal comparison is case-sensitive, so a differently cased spelling of the
                // temp path returns false.
                return szFullPath.StartsWith(szTempDir, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public AdServer()
        {
            lszTempFilenames = new List<string>();
            lszTempFilenames = new List<string>();
            bNoInternetConnectionToAdServer = false;
        }

        /// <summary>
        /// Runs on the finalizer thread when the instance is collected, so the garbage collector
        /// decides when deletion happens. A file that can't be deleted is logged and skipped, and
        /// the remaining files are still tried.
        /// </summary>
        ~AdServer()
        {
            foreach (string szTempFilename in lszTempFilenames)
            {
                if (File.Exists(szTempFilename))
                {
                    try
                    {
                        File.Delete(szTempFilename);
                    }
                    catch (Exception ex)
                    {
                        Log.Logger.Error(string.Format("Couldn't delete temp graphics file {0} (File probably locked) - {1}", szTempFilename, ex.Message));
                    }
                }
            }
        }
    }
}
