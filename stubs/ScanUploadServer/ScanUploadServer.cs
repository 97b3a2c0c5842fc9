// Stand-in for the maker's scan upload (back office) server (it can't be had here), on 127.0.0.1 only.
// It takes JSON_Client's POST (any path, e.g. /uploadscandata.php) of the encrypted container
//   {"key": base64(RSA PKCS#1 v1.5 of the AES key text), "json": base64(AES-CBC of the scan JSON),
//    "filename": "<name>"}
// opens the key with its own RSA private key (scan-upload-private.pem beside this assembly; its
// public half goes in the app's RSAOperation), decrypts the data as AESOperation does (key = the
// UTF-8 bytes of the key text, IV = sixteen '0' characters), and stores the JSON as
// <filename>.json in the store folder (SCAN_STORE, else ./scans). It answers 200 when stored and
// 400 when the post can't be opened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace FenleBex.StandIns
{
    public class ScanUploadStandIn : LoopbackServer
    {
        private readonly RSA privateKey;

        /// <summary>The folder the decrypted scans are stored in.</summary>
        public string StoreFolder { get; }

        /// <summary>Every file stored, oldest first; lock the list while reading it from another thread.</summary>
        public List<string> Stored { get; } = new List<string>();

        /// <summary>
        /// Store folder given, else SCAN_STORE, else ./scans; private key file given, else
        /// SCAN_PRIVATE_KEY, else scan-upload-private.pem beside this assembly.
        /// </summary>
        public ScanUploadStandIn(string storeFolder = null, string privateKeyFile = null)
        {
            StoreFolder = PathSetting(storeFolder, "SCAN_STORE", "scans");
            privateKey = RSA.Create();
            privateKey.ImportFromPem(File.ReadAllText(PathSetting(privateKeyFile, "SCAN_PRIVATE_KEY", BesideAssembly("scan-upload-private.pem"))));
        }

        protected override void Handle(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "POST")
            {
                ReplyStatus(context, 405, "error", "POST the encrypted scan data");
                return;
            }
            string text;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }

            string name;
            string json;
            try
            {
                JsonObject container = JsonNode.Parse(text).AsObject();
                string aesKey = Encoding.UTF8.GetString(privateKey.Decrypt(Convert.FromBase64String(container["key"].ToString()), RSAEncryptionPadding.Pkcs1));
                json = Decrypt(aesKey, container["json"].ToString());
                JsonDocument.Parse(json).Dispose(); // stored only when it is JSON
                name = container["filename"]?.ToString();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[ScanUploadServer] rejected a post: " + e.Message);
                ReplyStatus(context, 400, "error", "could not open the scan data: " + e.Message);
                return;
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                name = "scan_" + DateTime.UtcNow.ToString("yyyy-MM-ddTHH-mm-ss-fffZ");
            }
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            Directory.CreateDirectory(StoreFolder);
            string file = Path.Combine(StoreFolder, name + ".json");
            File.WriteAllText(file, json);
            lock (Stored)
            {
                Stored.Add(file);
            }
            Console.Error.WriteLine("[ScanUploadServer] stored " + file);
            ReplyStatus(context, 200, "success", "stored " + name + ".json");
        }

        /// <summary>As AESOperation.Decrypt: key = UTF-8 bytes of the key text, IV = sixteen '0' (48) bytes, CBC, PKCS7.</summary>
        private static string Decrypt(string key, string cipherText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                byte[] iv = Enumerable.Repeat((byte)48, 16).ToArray();
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(cipherText), iv));
            }
        }

        protected override void ReplyFailure(HttpListenerContext context, string message)
        {
            ReplyStatus(context, 500, "error", message);
        }
    }

    internal static class Program
    {
        /// <summary>
        /// ScanUploadServer [port] [store folder]: a number is the port, anything else the store folder.
        /// Port default: SCAN_UPLOAD_PORT, else 8703. Runs until stdin closes or Ctrl-C.
        /// </summary>
        private static int Main(string[] args)
        {
            return LoopbackServer.Run(args, "SCAN_UPLOAD_PORT", 8703, a => new ScanUploadStandIn(a), s => "storing into " + s.StoreFolder);
        }
    }
}
