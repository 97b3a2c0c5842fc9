// Stand-in for the adapter maker's firmware update server (it can't be had here), on 127.0.0.1 only.
// It answers FirmwareUpdater's two requests:
//   GET /fenlebex/checkforupgrade?hardwareversion=<hw>&firmwareversion=<fw>&serialnumber=<sn>
//       -> {"status","updateavailable":"yes"|"no","updatefilename","installfilename","message"}
//   GET /fenlebex/firmware/files/<name>  -> the image file's bytes
// Images sit in one folder, named "<hardware version>_<firmware version>.bin" (for example
// MVDA-HW2_1.1.0.bin: the hardware version is everything before the last '_'). The check offers the
// newest image for the given hardware whose version is above the given firmware version; versions
// compare part by part (split on '.'), numerically where both parts are numbers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;

namespace FenleBex.StandIns
{
    public class FirmwareStandIn : LoopbackServer
    {
        /// <summary>The folder the images are served from.</summary>
        public string Folder { get; }

        /// <summary>Folder given, else FIRMWARE_FOLDER, else the "firmware" folder shipped beside this assembly.</summary>
        public FirmwareStandIn(string folder = null)
        {
            Folder = PathSetting(folder, "FIRMWARE_FOLDER", BesideAssembly("firmware"));
        }

        protected override void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            const string filesPath = "/fenlebex/firmware/files/";
            if (path == "/fenlebex/checkforupgrade")
            {
                CheckForUpgrade(context);
            }
            else if (path.StartsWith(filesPath))
            {
                SendFile(context, Uri.UnescapeDataString(path.Substring(filesPath.Length)));
            }
            else
            {
                Reply(context, 404, "text/plain", "not found");
            }
        }

        private void CheckForUpgrade(HttpListenerContext context)
        {
            string hardware = context.Request.QueryString["hardwareversion"];
            string firmware = context.Request.QueryString["firmwareversion"];
            string serial = context.Request.QueryString["serialnumber"];
            if (string.IsNullOrEmpty(hardware) || string.IsNullOrEmpty(firmware))
            {
                ReplyJson(context, 400, "error", "no", "", "hardwareversion and firmwareversion are required");
                return;
            }

            var newest = Images()
                .Where(i => string.Equals(i.Hardware, hardware, StringComparison.OrdinalIgnoreCase) && CompareVersions(i.Version, firmware) > 0)
                .OrderByDescending(i => i.Version, Comparer<string>.Create(CompareVersions))
                .FirstOrDefault();

            if (newest.File == null)
            {
                Console.Error.WriteLine($"[FirmwareServer] check {hardware} {firmware} ({serial}): no update");
                ReplyJson(context, 200, "success", "no", "", $"No newer firmware than {firmware} for {hardware}");
            }
            else
            {
                Console.Error.WriteLine($"[FirmwareServer] check {hardware} {firmware} ({serial}): offering {newest.File}");
                ReplyJson(context, 200, "success", "yes", newest.File, $"Firmware {newest.Version} is available for {hardware}");
            }
        }

        private void SendFile(HttpListenerContext context, string name)
        {
            string file = Path.Combine(Folder, name);
            if (name.Length == 0 || Path.GetFileName(name) != name || !File.Exists(file))
            {
                Reply(context, 404, "text/plain", "no firmware file " + name);
                return;
            }
            Console.Error.WriteLine("[FirmwareServer] sending " + name);
            Reply(context, 200, "application/octet-stream", File.ReadAllBytes(file));
        }

        /// <summary>The images in the folder, each "&lt;hardware&gt;_&lt;version&gt;.bin".</summary>
        private IEnumerable<(string File, string Hardware, string Version)> Images()
        {
            if (!Directory.Exists(Folder))
            {
                yield break;
            }
            foreach (string path in Directory.GetFiles(Folder, "*.bin"))
            {
                string file = Path.GetFileName(path);
                string stem = Path.GetFileNameWithoutExtension(file);
                int split = stem.LastIndexOf('_');
                if (split > 0 && split < stem.Length - 1)
                {
                    yield return (file, stem.Substring(0, split), stem.Substring(split + 1));
                }
            }
        }

        /// <summary>Part by part on '.', numerically where both parts are numbers; a missing part counts as 0.</summary>
        public static int CompareVersions(string a, string b)
        {
            string[] pa = a.Split('.');
            string[] pb = b.Split('.');
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                string x = i < pa.Length ? pa[i] : "0";
                string y = i < pb.Length ? pb[i] : "0";
                int result = ulong.TryParse(x, out ulong nx) && ulong.TryParse(y, out ulong ny)
                    ? nx.CompareTo(ny)
                    : string.CompareOrdinal(x, y);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }

        private static void ReplyJson(HttpListenerContext context, int status, string state, string available, string file, string message)
        {
            var body = new Dictionary<string, string>
            {
                ["status"] = state,
                ["updateavailable"] = available,
                ["updatefilename"] = file,
                ["installfilename"] = file,
                ["message"] = message
            };
            Reply(context, status, "application/json", JsonSerializer.SerializeToUtf8Bytes(body));
        }
    }

    internal static class Program
    {
        /// <summary>
        /// FirmwareServer [port] [folder]: a number is the port, anything else the image folder.
        /// Port default: FIRMWARE_SERVER_PORT, else 8701. Runs until stdin closes or Ctrl-C.
        /// </summary>
        private static int Main(string[] args)
        {
            return LoopbackServer.Run(args, "FIRMWARE_SERVER_PORT", 8701, a => new FirmwareStandIn(a), s => "serving " + s.Folder);
        }
    }
}
