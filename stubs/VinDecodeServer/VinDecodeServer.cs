// Stand-in for the two outside VIN decoding services VINClass calls (they can't be reached here),
// on 127.0.0.1 only, both answered from one file of VINs (vins.json beside this assembly, or VIN_FILE):
//   GET <any prefix>/free_info/<VIN>/json[/]   the JSON service (VINClass.GetDLInternetAPIInformationForVIN)
//       -> {"status":"true","manufacturer",...,"vin","source"}; unknown VIN -> {"status":"false",...}
//   GET <any prefix>/decodevinvalues/<VIN>?format=xml&modelyear=<year>   the vPIC-style XML service
//       (VINClass.GetNHTSAInformationForVIN) -> <Response>...<Results><DecodedVINValues><Make>...;
//       unknown VIN -> 404, which the code takes as a failed lookup
// vins.json is an array of records: vin, make, manufacturer, model, modelYear, vehicleType, bodyClass,
// cabType, engineManufacturer, engineModel, displacementL, engineCylinders, engineHP, fuelType,
// wheelBase, driveType, frontAxlePosition, brakeSystem, gvwr, plantCity, plantState, plantCountry
// (all strings; a missing one is sent empty).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace FenleBex.StandIns
{
    public class VinDecodeStandIn : LoopbackServer
    {
        /// <summary>The file of VINs answered from.</summary>
        public string VinFile { get; }

        /// <summary>VIN file given, else VIN_FILE, else vins.json beside this assembly.</summary>
        public VinDecodeStandIn(string vinFile = null)
        {
            VinFile = PathSetting(vinFile, "VIN_FILE", BesideAssembly("vins.json"));
        }

        protected override void Handle(HttpListenerContext context)
        {
            string[] parts = context.Request.Url.AbsolutePath.TrimEnd('/').Split('/');
            int n = parts.Length;
            if (n >= 3 && parts[n - 3] == "free_info" && parts[n - 1] == "json")
            {
                AnswerJson(context, Uri.UnescapeDataString(parts[n - 2]));
            }
            else if (n >= 2 && parts[n - 2] == "decodevinvalues")
            {
                AnswerXml(context, Uri.UnescapeDataString(parts[n - 1]));
            }
            else
            {
                Reply(context, 404, "text/plain", "not found");
            }
        }

        /// <summary>The record for the VIN (case ignored), or null.</summary>
        private Dictionary<string, string> Find(string vin)
        {
            JsonArray records = JsonNode.Parse(File.ReadAllText(VinFile)).AsArray();
            JsonObject found = records.Select(r => r.AsObject())
                .FirstOrDefault(r => string.Equals(r["vin"]?.ToString(), vin, StringComparison.OrdinalIgnoreCase));
            return found?.ToDictionary(p => p.Key, p => p.Value?.ToString() ?? "");
        }

        private void AnswerJson(HttpListenerContext context, string vin)
        {
            Dictionary<string, string> r = Find(vin);
            if (r == null)
            {
                Console.Error.WriteLine("[VinDecodeServer] json: no record for " + vin);
                JsonObject none = new JsonObject { ["status"] = "false", ["message"] = "No record for " + vin, ["vin"] = vin };
                Reply(context, 200, "application/json", none.ToJsonString());
                return;
            }
            string Get(string key) => r.TryGetValue(key, out string v) ? v : "";
            string Join(string a, string separator, string b) => a.Length > 0 && b.Length > 0 ? a + separator + b : a + b;

            JsonObject body = new JsonObject
            {
                ["status"] = "true",
                ["manufacturer"] = Get("manufacturer"),
                ["emission_year"] = Get("modelYear"),
                ["make_model"] = Join(Get("make"), " ", Get("model")),
                ["body_type"] = Get("bodyClass"),
                ["make"] = Get("make"),
                ["cab_type"] = Get("cabType"),
                ["engine_brand"] = Get("engineManufacturer"),
                ["engine_model"] = Get("engineModel"),
                ["engine_capacity"] = Get("displacementL").Length > 0 ? Get("displacementL") + " L" : "",
                ["engine_information"] = Join(Get("engineCylinders").Length > 0 ? Get("engineCylinders") + " cylinders" : "", ", ", Get("engineHP").Length > 0 ? Get("engineHP") + " hp" : ""),
                ["fuel_type"] = Get("fuelType"),
                ["chasis_wheelbase"] = Get("wheelBase").Length > 0 ? Get("wheelBase") + " in" : "",
                ["driveline_type"] = Get("driveType"),
                ["assembly_fron_axle_position"] = Get("frontAxlePosition"),
                ["drum_or_disc_brake_system"] = Get("brakeSystem"),
                ["gvwr"] = Get("gvwr"),
                ["assembly_plant_name"] = Join(Get("plantCity"), ", ", Get("plantState")),
                ["vin"] = Get("vin"),
                ["source"] = "VinDecodeServer stand-in"
            };
            Console.Error.WriteLine("[VinDecodeServer] json: " + vin);
            Reply(context, 200, "application/json", body.ToJsonString());
        }

        private void AnswerXml(HttpListenerContext context, string vin)
        {
            string format = context.Request.QueryString["format"];
            if (!string.Equals(format, "xml", StringComparison.OrdinalIgnoreCase))
            {
                Reply(context, 400, "text/plain", "this stand-in answers format=xml only");
                return;
            }
            Dictionary<string, string> r = Find(vin);
            if (r == null)
            {
                Console.Error.WriteLine("[VinDecodeServer] xml: no record for " + vin);
                Reply(context, 404, "text/plain", "No record for " + vin);
                return;
            }
            string Get(string key) => r.TryGetValue(key, out string v) ? v : "";

            // vPIC's decoded value names, in its alphabetical order.
            var values = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                ["BodyCabType"] = Get("cabType"),
                ["BodyClass"] = Get("bodyClass"),
                ["BrakeSystemType"] = Get("brakeSystem"),
                ["DisplacementL"] = Get("displacementL"),
                ["DriveType"] = Get("driveType"),
                ["EngineCylinders"] = Get("engineCylinders"),
                ["EngineHP"] = Get("engineHP"),
                ["EngineManufacturer"] = Get("engineManufacturer"),
                ["EngineModel"] = Get("engineModel"),
                ["ErrorCode"] = "0",
                ["ErrorText"] = "0 - VIN decoded clean. Check Digit (9th position) is correct",
                ["FuelTypePrimary"] = Get("fuelType"),
                ["GVWR"] = Get("gvwr"),
                ["Make"] = Get("make"),
                ["Manufacturer"] = Get("manufacturer"),
                ["Model"] = Get("model"),
                ["ModelYear"] = Get("modelYear"),
                ["PlantCity"] = Get("plantCity"),
                ["PlantCountry"] = Get("plantCountry"),
                ["PlantState"] = Get("plantState"),
                ["VIN"] = Get("vin"),
                ["VehicleType"] = Get("vehicleType"),
                ["WheelBaseShort"] = Get("wheelBase")
            };
            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement("Response",
                    new XElement("Count", 1),
                    new XElement("Message", "Results returned successfully"),
                    new XElement("SearchCriteria", "VIN(s): " + vin),
                    new XElement("Results",
                        new XElement("DecodedVINValues", values.Select(v => new XElement(v.Key, v.Value))))));
            Console.Error.WriteLine("[VinDecodeServer] xml: " + vin);
            Reply(context, 200, "text/xml; charset=utf-8", document.Declaration + document.ToString(SaveOptions.DisableFormatting));
        }
    }

    internal static class Program
    {
        /// <summary>
        /// VinDecodeServer [port] [VIN file]: a number is the port, anything else the VIN file.
        /// Port default: VIN_DECODE_PORT, else 8704. Runs until stdin closes or Ctrl-C.
        /// </summary>
        private static int Main(string[] args)
        {
            return LoopbackServer.Run(args, "VIN_DECODE_PORT", 8704, a => new VinDecodeStandIn(a), s => "answering from " + s.VinFile);
        }
    }
}
