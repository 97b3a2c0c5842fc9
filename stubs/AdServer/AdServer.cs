// Stand-in for the ad server (it is not rebuilt and can't be had here), plain, on 127.0.0.1 only.
// It answers the two requests of Brideren's AdServer client:
//   GET  /api/serve?app_id=<id>&app_token=<token>
//        -> {"status":"success","message":"...","data":{id, app_id, name, placement, width, height,
//            type, url, openLink, tags}} with the one ad of the ad file
//   POST /api/<ad id>/pop  {"app_id","app_token","event","timestamp","attributes"}
//        -> {"status":"success","message":"..."}; each post is recorded (Posts, and a stderr line)
// The ad file (ad.json beside this assembly, or AD_FILE) holds the "data" object; "{BASE}" in its
// values becomes this server's base URL, and GET /images/<file> serves image files from its folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace FenleBex.StandIns
{
    /// <summary>One open/close post as received.</summary>
    public class AdPost
    {
        public string AdId { get; set; }
        public string AppId { get; set; }
        public string AppToken { get; set; }
        public string Event { get; set; }
        public string Timestamp { get; set; }
    }

    public class AdStandIn : LoopbackServer
    {
        /// <summary>The ad file served.</summary>
        public string AdFile { get; }

        /// <summary>Every open/close post received, oldest first; lock the list while reading it from another thread.</summary>
        public List<AdPost> Posts { get; } = new List<AdPost>();

        /// <summary>Ad file given, else AD_FILE, else ad.json beside this assembly.</summary>
        public AdStandIn(string adFile = null)
        {
            AdFile = PathSetting(adFile, "AD_FILE", BesideAssembly("ad.json"));
        }

        protected override void Handle(HttpListenerContext context)
        {
            string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            string method = context.Request.HttpMethod;
            if (method == "GET" && parts.Length == 2 && parts[0] == "api" && parts[1] == "serve")
            {
                ServeAd(context);
            }
            else if (method == "POST" && parts.Length == 3 && parts[0] == "api" && parts[2] == "pop")
            {
                RecordPost(context, Uri.UnescapeDataString(parts[1]));
            }
            else if (method == "GET" && parts.Length == 2 && parts[0] == "images")
            {
                SendImage(context, Uri.UnescapeDataString(parts[1]));
            }
            else
            {
                ReplyStatus(context, 404, "error", "not found");
            }
        }

        /// <summary>The ad file's object with "{BASE}" replaced in its string values.</summary>
        private JsonObject LoadAd()
        {
            JsonObject ad = JsonNode.Parse(File.ReadAllText(AdFile)).AsObject();
            foreach (string key in ad.Select(p => p.Key).ToList())
            {
                if (ad[key] is JsonValue value && value.TryGetValue(out string text))
                {
                    ad[key] = text.Replace("{BASE}", BaseUrl);
                }
            }
            return ad;
        }

        private void ServeAd(HttpListenerContext context)
        {
            JsonObject ad = LoadAd();
            Console.Error.WriteLine($"[AdServer] serving ad {ad["id"]} to app {context.Request.QueryString["app_id"]}");
            JsonObject body = new JsonObject
            {
                ["status"] = "success",
                ["message"] = "ad served",
                ["data"] = ad
            };
            Reply(context, 200, "application/json", Encoding.UTF8.GetBytes(body.ToJsonString()));
        }

        private void RecordPost(HttpListenerContext context, string adId)
        {
            string text;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }
            JsonObject post;
            try
            {
                post = JsonNode.Parse(text).AsObject();
            }
            catch (Exception e)
            {
                ReplyStatus(context, 400, "error", "body is not a JSON object: " + e.Message);
                return;
            }
            if (LoadAd()["id"]?.ToString() != adId)
            {
                ReplyStatus(context, 404, "error", "no ad " + adId);
                return;
            }

            AdPost record = new AdPost
            {
                AdId = adId,
                AppId = post["app_id"]?.ToString(),
                AppToken = post["app_token"]?.ToString(),
                Event = post["event"]?.ToString(),
                Timestamp = post["timestamp"]?.ToString()
            };
            lock (Posts)
            {
                Posts.Add(record);
            }
            Console.Error.WriteLine($"[AdServer] {record.Event} ad {record.AdId} app {record.AppId} at {record.Timestamp}");
            ReplyStatus(context, 200, "success", record.Event + " recorded");
        }

        private void SendImage(HttpListenerContext context, string name)
        {
            string file = Path.Combine(Path.GetDirectoryName(AdFile), name);
            string type = Path.GetExtension(name).ToLowerInvariant() switch
            {
                ".png" => "image/png",
                ".jpg" or ".jpeg" => "image/jpeg",
                ".gif" => "image/gif",
                _ => null
            };
            if (type == null || Path.GetFileName(name) != name || !File.Exists(file))
            {
                ReplyStatus(context, 404, "error", "no image " + name);
                return;
            }
            Reply(context, 200, type, File.ReadAllBytes(file));
        }

        protected override void ReplyFailure(HttpListenerContext context, string message)
        {
            ReplyStatus(context, 500, "error", message);
        }
    }

    internal static class Program
    {
        /// <summary>
        /// AdServer [port] [ad file]: a number is the port, anything else the ad file.
        /// Port default: AD_SERVER_PORT, else 8702. Runs until stdin closes or Ctrl-C.
        /// </summary>
        private static int Main(string[] args)
        {
            return LoopbackServer.Run(args, "AD_SERVER_PORT", 8702, a => new AdStandIn(a), s => "serving " + s.AdFile);
        }
    }
}
