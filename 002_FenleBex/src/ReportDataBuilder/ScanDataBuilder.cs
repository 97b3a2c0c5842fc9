/*
 * Collects the state of one vehicle scan held in a GlobalsClass and turns it into a
 * JSON_ScanDataItem for export. CreateScanData fills named headers from the adaptor info, app
 * version, VIN, scan type, GPS and shop fields. It then calls BuildComponents, BuildParameters,
 * BuildDtcs and BuildMessages to fill the four body arrays. Each builder reads its own part of
 * GlobalsClass, mostly keeps entries flagged bInUse, and hands them to mapper classes. Blank text
 * fields become null through NullIfEmpty, and the two status helpers turn raw DTC status codes
 * into strings used as grouping keys.
 */
namespace ReportDataBuilder
{
    using api_weltenix_commons;
    using FenleBex.Core.MiniVDA;
    using FenleBex.Core.Brideren;
    using FenleBex.Core.Brideren.ComponentsNameSpace;
    using FenleBex.Core.Brideren.FaultsNameSpace;
    using FenleBex.Core.Brideren.GlobalsNameSpace;
    using FenleBex.Core.Brideren.ParametersNameSpace;
    using FenleBex.Core.Brideren.RawDataNameSpace;
    using FenleBex.Core.Brideren.RP1210NameSpace;
    using FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace;
    using FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace;
    using FenleBex.Core.Brideren.UDSNameSpace;
    using FenleBex.Core.Brideren.WWHNameSpace;
    using Serilog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Xamarin.Essentials;
    using static FenleBex.Core.Brideren.ComponentsNameSpace.ComponentsClass;
    using static FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass;
    using static FenleBex.Core.Brideren.ParametersNameSpace.ParametersClass;
    using static FenleBex.Core.Brideren.RawDataNameSpace.RawDataClass;
    using static FenleBex.Core.Brideren.RP1210_OBDII_DTCsNameSpace.RP1210_OBDII_DTCs;
    using static FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace.RP1210_OBDII_Mode1Mode2;
    using static FenleBex.Core.Brideren.UDSNameSpace.UDSClass;

    internal static class ScanDataBuilder
    {
        /// <summary>
        /// Turns both null and "" into null, so optional text exports as null rather than as an
        /// empty string; any other text, including whitespace, passes through unchanged.
        /// </summary>
        private static string NullIfEmpty(string b)
        {
            if (!string.IsNullOrEmpty(b))
            {
                return b;
            }
            return null;
        }
        
        private static List<ComponentDataContainer_JSON> BuildComponents(GlobalsClass b)
        {
            // Entries are appended in a fixed order: in-use J1939 components, then in-use J1587
            // components, then in-use UDS ECMs, then one Mode 9 entry per active ECM.
            List<ComponentDataContainer_JSON> c = new List<ComponentDataContainer_JSON>();
            foreach (J1939Component e in Enumerable.Where<J1939Component>(b.cComponent.J1939ComponentList, (component) => component.bInUse))
            {
                c.Add(ComponentJsonMapping.ComponentMapper.BuildJ1939Json(e));
            }
            foreach (J1587Component i in Enumerable.Where<J1587Component>(b.cComponent.J1587ComponentList, (component) => component.bInUse))
            {
                c.Add(ComponentJsonMapping.ComponentMapper.BuildJ1587Json(i));
            }
            foreach (UdsEcmInfo r in Enumerable.Where<UdsEcmInfo>(b.cUDSClass.sECMListArray, (e) => e.bInUse))
            {
                c.Add(ComponentJsonMapping.ComponentMapper.BuildUdsJson(r));
            }
            // Mode 9 entries come from the ECM index alone, with no in-use filter; when
            // ucNumActiveECMs is 0, none are added.
            for (short s = 0; s < b.cSuppPIDs.ucNumActiveECMs; s++)
            {
                c.Add(ComponentJsonMapping.ComponentMapper.BuildMode9Json(s, b));
            }
            return c;
        }
        
        private static List<Parameter_JSON> BuildParameters(GlobalsClass b)
        {
            List<Parameter_JSON> c = new List<Parameter_JSON>();
            foreach (KeyValuePair<J1939ParameterEntry, EngineParameter> e in b.cParams.EngineParameters)
            {
                c.Add(ParameterJsonMapping.ParameterMapper.BuildJ1939Parameter(e.Key, e.Value));
            }
            foreach (KeyValuePair<J1587ParameterEntry, PidParameter> e in b.cParams.PidParameters)
            {
                c.Add(ParameterJsonMapping.ParameterMapper.BuildJ1587Parameter(e.Key, e.Value));
            }
            // The Mode 1 matrix is scanned for every active ECM row and all 256 PID columns (0x00
            // to 0xFF), and each record yields up to ucNumSubPIDs parameters.
            for (short p = 0; (p < b.cSuppPIDs.ucNumActiveECMs); p++)
            {
                for (int r = 0; (r < 0x100); r++)
                {
                    RP1210_OBDII_Mode1Mode2PIDRecord s = b.cMode1Mode2.Mode1ParameterMatrix[p, r];
                    for (int x = 0; (x < s.ucNumSubPIDs); x++)
                    {
                        // A sub-PID is skipped only when its metric, English and binary texts all
                        // equal "--". If any of them is null, empty or another value, it is kept.
                        // For example, metric "12.5" with English and binary "--" is exported.
                        if (string.IsNullOrEmpty(s.szValueMetric[x]) || !s.szValueMetric[x].Equals("--")
                            || string.IsNullOrEmpty(s.szValueEnglish[x]) || !s.szValueEnglish[x].Equals("--")
                            || string.IsNullOrEmpty(s.szValueBinary[x]) || !s.szValueBinary[x].Equals("--"))
                        {
                            // Numeric records go to the metric builder and binary records to the
                            // binary builder; a record of any other PID type adds nothing, even
                            // when it has values.
                            if ((s.ePIDType == ePIDType.eNumeric))
                            {
                                c.Add(ParameterJsonMapping.ParameterMapper.BuildRp1210MetricParameter(s, x));
                            }
                            else
                            {
                                if ((s.ePIDType == ePIDType.eBinary))
                                {
                                    c.Add(ParameterJsonMapping.ParameterMapper.BuildRp1210BinaryParameter(s, x));
                                }
                            }
                        }
                    }
                }
            }
            return c;
        }
        
        /// <summary>
        /// Bits are tested in a fixed order and the first match wins, so 0x05 (bits 0 and 2) yields
        /// "inactive or completed", not "active". 0x0C gives "active", 0x08 gives "pending", and a
        /// byte with none of bits 0, 2 or 3, such as 0x02, gives "".
        /// </summary>
        private static string GetUdsStatusText(byte b)
        {
            if (((b & 1) == 1))
            {
                return "inactive or completed";
            }
            if (((b & 4) == 4))
            {
                return "active";
            }
            if (((b & 8) == 8))
            {
                return "pending";
            }
            return "";
        }
        
        /// <summary>
        /// Any status other than these three gives "", and that empty text still serves as a
        /// grouping key in BuildDtcs. All such faults from one source therefore share one
        /// container.
        /// </summary>
        private static string GetWwhStatusText(DTCStatus b)
        {
            if ((b == DTCStatus.Inactive))
            {
                return "inactive";
            }
            if ((b == DTCStatus.Pending))
            {
                return "pending";
            }
            if ((b == DTCStatus.PreviouslyActive))
            {
                return "previously_active";
            }
            return "";
        }
        
        private static List<DTCContainer_JSON> BuildDtcs(GlobalsClass b)
        {
            List<DTCContainer_JSON> d = new List<DTCContainer_JSON>();
            // Each protocol's faults are grouped so that one container holds all faults from one
            // source with the same type or status, and containers are appended protocol by
            // protocol. For J1939 the key pairs the source address with the PGN that GetDTCTypePGN
            // returns for the fault type. Two in-use faults of the same type from source 0x00
            // therefore share one container.
            foreach (IGrouping<Tuple<byte, uint>, ActiveFault> i in Enumerable.GroupBy(Enumerable.Where(b.cFaults.DMList, (dm) => dm.bInUse), (dm) => Tuple.Create<byte, uint>(dm.ucSRC, b.cFaults.GetDTCTypePGN(dm.eType))))
            {
                d.Add(DtcJsonExport.DtcJsonBuilder.BuildJ1939Container(i.Key.Item1, i.Key.Item2, i));
            }
            // CMMNS entries are grouped by source and raw status enum, and every list entry is
            // included because no bInUse filter is applied here.
            foreach (IGrouping<Tuple<byte, CMMNSDTCStatus>, CMMNS_DTC> r in Enumerable.GroupBy(b.cFaults.CMMNS_DTCList, (dtc) => Tuple.Create<byte, CMMNSDTCStatus>(dtc.ucSRC, dtc.eStatus)))
            {
                d.Add(DtcJsonExport.DtcJsonBuilder.BuildCmmnsContainer(r.Key.Item1, r.Key.Item2, r));
            }
            // J1587 faults are keyed by module ID and their status text exactly as stored, so
            // statuses that differ only in spelling form separate containers.
            foreach (IGrouping<Tuple<byte, string>, J1587Fault> x in Enumerable.GroupBy(Enumerable.Where(b.cFaults.J1587FaultList, (fault) => fault.bInUse), (fault) => Tuple.Create<byte, string>(fault.ucMID, fault.szFaultStatus)))
            {
                d.Add(DtcJsonExport.DtcJsonBuilder.BuildJ1587Container(x.Key.Item1, x.Key.Item2, x));
            }
            // The key uses the derived status text, not the raw byte, so records with raw status
            // 0x01 and 0x05 from one source fall into the same "inactive or completed" group.
            foreach (IGrouping<Tuple<byte, string>, DtcRecord> by in Enumerable.GroupBy(Enumerable.Where(b.cUDSClass.UDSDTCList, (dtc) => dtc.bInUse), (dtc) => Tuple.Create<byte, string>(dtc.ucSRC, GetUdsStatusText(dtc.ucStatusRaw))))
            {
                d.Add(DtcJsonExport.DtcJsonBuilder.BuildUdsContainer(by.Key.Item1, by.Key.Item2, by));
            }
            // OBD-II lists are grouped by ECM alone. The constant passed after the key (3, 7 or
            // 0xA) tells the builder which of the three arrays the group came from.
            foreach (IGrouping<uint, OBDIIDTC> dh in Enumerable.GroupBy(Enumerable.Where(b.cDTCs.Mode3DTCArray, (dtc) => dtc.bInUse), (dtc) => dtc.ulECM))
            {
                d.Add(DtcJsonExport.DtcJsonBuilder.BuildObdIIContainer(dh.Key, 3u, dh));
            }
            foreach (IGrouping<uint, OBDIIDTC> di in Enumerable.GroupBy(Enumerable.Where(b.cDTCs.Mode7DTCArray, (dtc) => dtc.bInUse), (dtc) => dtc.ulECM))
            {
                d.Add(DtcJsonExport.DtcJsonBuilder.BuildObdIIContainer(di.Key, 7u, di));
            }
            foreach (IGrouping<uint, OBDIIDTC> dj in Enumerable.GroupBy(Enumerable.Where(b.cDTCs.ModeADTCArray, (dtc) => dtc.bInUse), (dtc) => dtc.ulECM))
            {
                d.Add(DtcJsonExport.DtcJsonBuilder.BuildObdIIContainer(dj.Key, 0xau, dj));
            }
            // The two WWH lists are grouped the same way, by source and the text from
            // GetWwhStatusText.
            foreach (IGrouping<Tuple<byte, string>, WWH_J1939_DTC> dl in Enumerable.GroupBy(Enumerable.Where(b.cWWHClass.J1939_DTCs, (dtc) => dtc.bInUse), (dtc) => Tuple.Create<byte, string>(dtc.ucSRC, GetWwhStatusText(dtc.eStatus))))
            {
                d.Add(DtcJsonExport.DtcJsonBuilder.BuildWwhJ1939Container(dl.Key.Item1, dl.Key.Item2, dl));
            }
            foreach (IGrouping<Tuple<byte, string>, WWH_J2012_DTC> dn in Enumerable.GroupBy(Enumerable.Where(b.cWWHClass.J2012_DTCs, (dtc) => dtc.bInUse), (dtc) => Tuple.Create<byte, string>(dtc.ucSRC, GetWwhStatusText(dtc.eStatus))))
            {
                d.Add(DtcJsonExport.DtcJsonBuilder.BuildWwhJ2012Container(dn.Key.Item1, dn.Key.Item2, dn));
            }
            return d;
        }
        
        /// <summary>
        /// Writes the first c bytes as uppercase two-digit hex with no separators, e.g. {0x0A,
        /// 0xFF} gives "0AFF". c must not exceed b.Length, or indexing throws.
        /// </summary>
        private static string ToHex(byte[] b, int c)
        {
            StringBuilder d = new StringBuilder();
            for (int e = 0; (e < c); e++)
            {
                d.AppendFormat("{0:X2}", b[e]);
            }
            return d.ToString();
        }
        
        private static List<Message_JSON> BuildMessages(GlobalsClass b)
        {
            List<Message_JSON> c = new List<Message_JSON>();
            // Numbering starts at 1 and advances only for exported messages, so order stays
            // gap-free after unused (empty) slots are skipped.
            int d = 1;
            foreach (RawData i in b.cRawData.RawDataList)
            {
                // Slots whose channel type is eUnused are skipped and do not consume an order
                // number.
                if ((i.eChannelType != RP1210Class.eChannelType.eUnused))
                {
                    // The whole ucData buffer is encoded, and type and meta are left as empty
                    // strings.
                    c.Add(new Message_JSON {
						order = d++,
						type = "",
						hex = ToHex(i.ucData, i.ucData.Length),
						meta = ""
					});
                }
            }
            return c;
        }
        
        /// <summary>
        /// Builds the full export item. b and c must be non-null, because their fields and
        /// properties are read directly.
        /// </summary>
        internal static JSON_ScanDataItem CreateScanData(GlobalsClass b, DeviceInfoClient c)
        {
            string d;
            // The connection type selects the scan type text used in the log line and in the scan
            // header; any unlisted value becomes "unknown".
            switch (b.eConnectionType)
            {
                case GlobalsClass.eConnectType.ePreScan:
                    d = "pre";
                    break;
                case GlobalsClass.eConnectType.ePostScan:
                    d = "post";
                    break;
                case GlobalsClass.eConnectType.eNormal:
                    d = "normal";
                    break;
                default:
                    d = "unknown";
                    break;
            }
            Log.Logger.Information("[TZ] Serializing " + d + " scan data...");
            JSON_ScanDataItem r = new JSON_ScanDataItem();
            r.SetHeader("fmt", new Format_JSON());
            r.SetHeader("adaptor", new AdaptorData_JSON {
				firmware_version = c.FirmwareVersion,
				firmware_buildid = c.FirmwareBuildID,
				hardware_version = c.HardwareVersion,
				hardware_serial = c.SerialNumber
			});
            r.SetHeader("software", new SoftwareData_JSON {
				name = "Sniper120",
				version = string.Format("{0} {1} {2}", AppInfo.Version, AppInfo.VersionString, AppInfo.BuildString)
			});
            r.SetHeader("vehicle", new VehicleData_JSON {
				vin = NullIfEmpty(b.cVINReader.CurrentVIN),
				vin_userinput = NullIfEmpty(b.szUserEnteredVIN)
			});
            // The scan header is set through the alias dl, which refers to the same object as r,
            // so it ends up among r's headers like the others.
            JSON_ScanDataItem dl = r;
            string dm = "scan";
            ScanData_JSON dn = new ScanData_JSON();
            dn.type = d;
            // The current time, converted to UTC and written in round-trip "o" format, so the text
            // ends in "Z".
            dn.datetime_scan = DateTime.Now.ToUniversalTime().ToString("o");
            // Coordinates keep four decimals, e.g. 41.87654 becomes "41.8765". The format uses
            // the invariant culture, so the decimal separator is always a period.
            dn.gps_lat = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F4}", b.dGPSLatitude);
            dn.gps_long = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F4}", b.dGPSLongitude);
            // The dealer code is exported as the scan's shop_id, while the other shop fields go
            // into the separate "shop" header below.
            dn.shop_id = NullIfEmpty(b.szDealerCode);
            dl.SetHeader(dm, dn);
            r.SetHeader("shop", new ShopData_JSON {
				dealer_name = NullIfEmpty(b.szDealerName),
				phone = NullIfEmpty(b.szTelephone),
				email = NullIfEmpty(b.szEmailAddress),
				address = new AddressData_JSON {
					street_1 = NullIfEmpty(b.szAddressLine1),
					street_2 = NullIfEmpty(b.szAddressLine2),
					city = NullIfEmpty(b.szCity),
					region = NullIfEmpty(b.szState),
					postal_code = NullIfEmpty(b.szZipcode)
				}
			});
            // The order header is an empty OrderData_JSON, and thirdparty is an empty array rather
            // than null.
            r.SetHeader("order", new OrderData_JSON());
            r.SetHeader("thirdparty", new ThirdParty_JSON[0]);
            // Components and parameters are stored as object arrays, while DTCs and messages keep
            // their typed element arrays.
            r.components = Enumerable.ToArray<object>(BuildComponents(b));
            r.parameters = Enumerable.ToArray<object>(BuildParameters(b));
            r.dtcs = BuildDtcs(b).ToArray();
            r.messages = BuildMessages(b).ToArray();
            Log.Logger.Information("[TZ] Done serializing scan data");
            return r;
        }
    }
}
