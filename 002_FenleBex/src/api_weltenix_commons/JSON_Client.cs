/*
 * Stores scan reports as encrypted files in an outbox folder under the user's documents and posts
 * them as JSON to the scan upload endpoint; it also sends registration data to a token endpoint.
 * SaveEncryptedReport serialises a report, encrypts it with a fresh AES key that is itself
 * encrypted by RSAOperation, writes the result to the outbox and calls UploadFile. UploadFile
 * deletes a file only after a 200 or 202 reply, so failed uploads stay on disk for
 * UploadPendingFiles to retry. Registration goes through SendData, which builds the same kind of
 * HTTP/1.0 POST and lets exceptions reach its caller.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Serilog;
using FenleBex.Core.Brideren.Reporting;
using FenleBex.Core.ViewModels.Onboarding;

namespace api_weltenix_commons
{
    public static class JSON_Client
    {
        /// <summary>
        /// Expression-bodied, so the upload address is read again on every use instead of being
        /// captured once.
        /// </summary>
        static string url => FenleBex.Core.EnvironmentVariables.SCAN_UPLOAD_URL;
        /// <summary>
        /// Token endpoint address with query parameters; only SendRegistrationToSalesForce posts to
        /// it.
        /// </summary>
        static string url2 = "https://crm-instance.example/services/oauth2/token?grant_type=password" + 
            "&client_id=<CLIENT_ID>" +
            "&client_secret=<CLIENT_SECRET>" +
            "&username=<USERNAME>&password=<PASSWORD>";

        /// <summary>
        /// Posts the file's whole text as the request body and returns true only when the server
        /// answers 200 or 202.
        /// </summary>
        static internal bool UploadFile(string filename)
        {
            // Create an HTTP request:
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // Create request
                    HttpWebRequest http_request = (HttpWebRequest)WebRequest.Create(url);
                    http_request.ContentType = "application/json";
                    http_request.Method = "POST";
                    http_request.KeepAlive = false;
                    http_request.ProtocolVersion = HttpVersion.Version10;

                    // Read data from file
                    string data = System.IO.File.ReadAllText(filename);

                    // Write data to request
                    using (Stream http_requestStream = http_request.GetRequestStream())
                    {
                        // Write data
                        using (StreamWriter stw = new StreamWriter(http_requestStream))
                        {
                            stw.Write(data);
                        }
                    }

                    // Get response
                    using (HttpWebResponse http_response = (HttpWebResponse)http_request.GetResponse())
                    {
                        // GetResponse throws WebException for 4xx and 5xx replies, so those reach
                        // the catch block; the else branch only sees other codes such as 201 or
                        // 204.
                        if (http_response.StatusCode == HttpStatusCode.OK || http_response.StatusCode == HttpStatusCode.Accepted)
                        {
                            Log.Logger.Information("Scan data uploaded.");
                            // Deleting only after success keeps failed reports in the outbox for
                            // UploadPendingFiles.
                            System.IO.File.Delete(filename);
                            return true;
                        }
                        else
                        {
                            Log.Logger.Error(string.Format("Upload failed. File might still exist. Status: {0}", http_response.StatusCode));
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an unreadable file or a network error, is logged and
                // leaves the file in place.
                Log.Logger.Error(ex, "Exception encountered when uploading file. File might still exist.");
                return false;
            }
        }



        /// <summary>
        /// Returns the upload result; when the upload fails, the encrypted file stays in the
        /// outbox.
        /// </summary>
        static internal bool SaveEncryptedReport(JSON_DataItem item, string shopId)
        {
            // Serialise JSON data and encrypt:
            string serialised = JsonConvert.SerializeObject(item, Formatting.Indented);

            // Generate key and encrypt message
            string key = AESOperation.GenerateRandomKey();
            // A new key is generated for each report, and the base64 ciphertext can only be read
            // with that key.
            string json = AESOperation.Encrypt(key, serialised);

            // Combine encrypted key & shop_id with encrypted data:
            string encrypted_key = Convert.ToBase64String(RSAOperation.EncryptWithPublicKey(System.Text.Encoding.UTF8.GetBytes(key), false));
            // The time pattern uses hyphens instead of colons so it is valid in file names; two
            // reports for the same shop within the same second get the same name, and WriteAllText
            // replaces the earlier file.
            string filename = string.Format("{0}_{1}.scandata.tmp", shopId, DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH-mm-ssZ"));

            // Strip invalid characters
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                filename = filename.Replace(c, '_');

            // GetFileNameWithoutExtension drops only the last extension, so "S1_T.scandata.tmp" is
            // stored as "S1_T.scandata".
            string encrypted_data = JsonConvert.SerializeObject(new EncryptedJSONContainer { key = encrypted_key, json = json, filename = System.IO.Path.GetFileNameWithoutExtension(filename)}, Formatting.Indented);

            try
            {
                // This outbox folder is the same one UploadPendingFiles scans.
                string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "outbox", filename);

                // Ensure directory is present
                Directory.CreateDirectory(Path.GetDirectoryName(path));

                // Write to disk
                File.WriteAllText(path, encrypted_data);

                return UploadFile(path);
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, "Export failed.");
                return false;
            }
        }

        /// <summary>
        /// Retries every pending report in the outbox and stops at the first failed upload,
        /// returning false; a missing folder counts as success.
        /// </summary>
        static internal bool UploadPendingFiles()
        {
            // Load dir
            string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "outbox");

            if (Directory.Exists(path))
            {
                // Grab pending files
                foreach (var f in Directory.GetFiles(path, "*.tmp"))
                {
                    // Other *.tmp files are skipped without failing, and successful uploads are
                    // deleted inside UploadFile, so later calls do not resend them.
                    if (!string.IsNullOrEmpty(Path.GetFileName(f)))
                    {
                        // Check name (SaveEncryptedReport names them <shop id>_<date>.scandata.tmp) and upload.
                        if (Path.GetFileName(f).Trim().EndsWith(".scandata.tmp") && !UploadFile(f))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sends Sales Force data to registration server.
        /// </summary>
        /// <param name="licenseView"></param>
        /// <returns></returns>
        public static bool SendRegistrationToSalesForce(LicenseViewModel licenseView)
        {
            // Serialise JSON data:
            var data = new FenleBex.Core.Brideren.Reporting.Registration_JSON(licenseView);
            // Serialised without indentation, unlike the scan reports.
            string serialized = JsonConvert.SerializeObject(data);

            try
            {
                // Exceptions from the request, including WebException for 4xx and 5xx replies,
                // become false here without being logged.
                return SendData(serialized, url2);
            }
            catch (Exception)
            {
                return false;
            }


        }


        /// <summary>
        /// Builds a configured request for the address and hands it to the overload that sends the
        /// body.
        /// </summary>
        private static bool SendData(string json, string url)
        {
            using (var httpClient = new HttpClient())
            {
                // Create request
                HttpWebRequest http_request = GetHttpRequestObject(url);
                return SendData(json, http_request);
            }
        }

        /// <summary>
        /// Uses the same content type, method, keep-alive and HTTP/1.0 settings as UploadFile.
        /// </summary>
        private static HttpWebRequest GetHttpRequestObject(string URL)
        {
            // Create request
            HttpWebRequest http_request = (HttpWebRequest)WebRequest.Create(URL);
            http_request.ContentType = "application/json";
            http_request.Method = "POST";
            http_request.KeepAlive = false;
            http_request.ProtocolVersion = HttpVersion.Version10;
            return http_request;
        }

        /// <summary>
        /// Exceptions are not caught here; the public caller converts them to false.
        /// </summary>
        private static bool SendData(string json, HttpWebRequest http_request)
        {
            // Write data to request
            using (StreamWriter  sW = new StreamWriter(http_request.GetRequestStream()))
            {
                // Disposing the writer closes the request stream, which has to happen before
                // GetResponse is called.
                sW.Write(json);
            }

            // Get response
            using (HttpWebResponse http_response = (HttpWebResponse)http_request.GetResponse())
            {
                if (http_response.StatusCode == HttpStatusCode.OK || http_response.StatusCode == HttpStatusCode.Accepted)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }
    }
}
