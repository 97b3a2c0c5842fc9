/*
 * Appends one report section to a caller-owned StringBuilder, built from the sixteen DM arrays
 * held in Globals.cFaults. After an information log entry, it writes fixed header blocks through
 * CreateStyledTable, FormatColoredText and FormatStringArrayTable. It then walks each array in a
 * fixed order and, for every element whose bInUse is true, emits one label/value row per field
 * through a shared local format string. That format string is the only state carried from loop to
 * loop: the DM10 loop replaces it, so every later loop formats with whatever text it holds then.
 * Four fixed lines close the section.
 */
using FenleBex.Core.Brideren.GlobalsNameSpace;
using System.Globalization;
using System.Text;

public static partial class ReportClass
{
	/// <summary>
	/// Produces no return value; all output goes into sbOut, which is only appended to and never
	/// cleared, so any text already in it stays in front of this section. Globals, Globals.cFaults
	/// and each of the DM arrays must be non-null. Otherwise a NullReferenceException stops the
	/// method partway, leaving the header and any rows already written in sbOut, because nothing is
	/// rolled back. An empty array, or one with no in-use element, adds no rows, but the headers
	/// and closing lines still appear.
	/// </summary>
	public static void DiagnosticsReadinessInformation(GlobalsClass Globals, StringBuilder sbOut)
	{
		// The log entry is written at Information level through the static Serilog logger before
		// anything is appended, so it is recorded even when a later step throws. Its text, like
		// every label below, comes from StringTable.tD2C4JniHI. The key is the integer that the
		// constant expression evaluates to, so the same call always fetches the same string.
		Serilog.Log.Logger.Information(StringTable.StringTable.tD2C4JniHI(unchecked(1099566354 - 722655880) ^ 375048916));
		// This is the row template for every AppendFormat call below. Each of those calls passes
		// exactly two arguments, a label and a value, so the template may only refer to indexes 0
		// and 1. A higher index throws FormatException at the first in-use element, after the
		// headers have already been appended. Because it is a local that the DM10 loop overwrites,
		// its text is not fixed for the whole method.
		string format = StringTable.StringTable.tD2C4JniHI(unchecked(-785430507 - 804719258) ^ -1592408633);
		// CreateStyledTable receives six looked-up strings, and its returned text is appended
		// followed by a line terminator. The header blocks are written before any array is read,
		// so they are present even when every array is empty.
		sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(-266993900 ^ -267653930), StringTable.StringTable.tD2C4JniHI(28795936 ^ 26914472), StringTable.StringTable.tD2C4JniHI(~-488941343 ^ 490386626), StringTable.StringTable.tD2C4JniHI(-1336192257 >> 4 ^ -82073917), StringTable.StringTable.tD2C4JniHI(-2074853009 ^ -2075503971), StringTable.StringTable.tD2C4JniHI(308339760 << 1 ^ 618650520)));
		// Same pattern with FormatColoredText and two looked-up strings; the returned text goes on
		// a line of its own.
		sbOut.AppendLine(FormatColoredText(StringTable.StringTable.tD2C4JniHI(-1688053159 ^ -1689279489), StringTable.StringTable.tD2C4JniHI(-351547494 ^ -350888876)));
		// A bare looked-up line sits between the two styled tables. The key chains two XORs, and
		// since XOR is associative, how the constants are grouped does not change the key.
		sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(614301137 ^ -879063665 ^ -283497816));
		// The unchecked wrapper is needed here: -1230331106 + -1416331406 is -2646662512, which is
		// below Int32.MinValue. C# rejects an overflowing constant expression outside an unchecked
		// context; inside one, the sum wraps to a valid int before the XOR is applied.
		sbOut.AppendLine(CreateStyledTable(StringTable.StringTable.tD2C4JniHI(unchecked(-1230331106 + -1416331406) ^ 1646342482), StringTable.StringTable.tD2C4JniHI(-(-1137331419) ^ 1139246675), StringTable.StringTable.tD2C4JniHI(unchecked(-350771311 - 1656212971) ^ -2008954246), StringTable.StringTable.tD2C4JniHI(-665998336 ^ -665600020), StringTable.StringTable.tD2C4JniHI(-1418414445 ^ -1419074207), StringTable.StringTable.tD2C4JniHI(656943968 << 2 ^ -1665221000)));
		// FormatStringArrayTable gets a two-element array built inline, and its result is appended
		// as one line. This is the last fixed header piece; the per-array rows start right after
		// it.
		sbOut.AppendLine(FormatStringArrayTable(new string[] { StringTable.StringTable.tD2C4JniHI(~-488941343 ^ 487153366), StringTable.StringTable.tD2C4JniHI(-1360701811 ^ 1804049985 ^ -984665800) }));
		// The loop walks every slot of DM5List by index, including unused ones, and reads Length
		// from Globals.cFaults, so a null array throws here. Elements are handled in array order,
		// so all rows of slot 0 come before those of slot 1. The same index-and-bInUse pattern
		// repeats for each of the sixteen arrays.
		for (int i = 0; i < Globals.cFaults.DM5List.Length; i++)
		{
			// bInUse gates each element: a slot with it false writes nothing at all. Each in-use
			// DM5 element produces 49 AppendFormat calls. For example, with three slots of which
			// two are in use, 98 rows are added, and the unused slot is skipped wherever it falls.
			if (Globals.cFaults.DM5List[i].bInUse)
			{
				// Every call passes CultureInfo.CurrentCulture, so numeric values are rendered
				// with the current culture's number format, and any format specifier in the
				// template applies to the value argument. The label is looked up again on each
				// call, so every in-use element repeats all its lookups. ucSRC and then
				// szSRCDescription open the block of every array.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-415164263 ^ -412294471), Globals.cFaults.DM5List[i].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1830908173 ^ -1829538723), Globals.cFaults.DM5List[i].szSRCDescription);
				// The two trouble-code counts are passed as numbers, so their digits come from the
				// template and the culture, not from any text the element carries.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1260693549 ^ -1258902289), Globals.cFaults.DM5List[i].ucActiveTroubleCodes);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-13563362 ^ -14880300), Globals.cFaults.DM5List[i].ucPreviouslyActiveDiagnosticTroubleCodes);
				// The raw compliance value and its text form go out as two consecutive rows, raw
				// first. Several arrays below pair a uc field with an sz field in the same way.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1856370507), Globals.cFaults.DM5List[i].ucOBDComplianceRaw);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1734188367 >> 1 ^ -864236098), Globals.cFaults.DM5List[i].szOBDCompliance);
				// This support-status value and the two us fields after it are numeric rows. The
				// sz rows from here on are passed as text, so the culture has no effect on them.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1604609307 ^ -1602852975), Globals.cFaults.DM5List[i].ucContinuouslyMonitoredSystemsSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1688053159 ^ -1689279397), Globals.cFaults.DM5List[i].usNonContinuouslyMonitoredSystemsSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-1124445093 - -985481525) ^ -140875008), Globals.cFaults.DM5List[i].usNonContinuouslyMonitoredSystemsStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~-1842583266 ^ 1845389823), Globals.cFaults.DM5List[i].szByte4Bit8ReservedforAssignmentbySAE);
				// Three status texts come first, then a reserved-bit text, then the matching three
				// support texts in the same order: comprehensive component, fuel system, misfire.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1093863014 ^ -1092549066), Globals.cFaults.DM5List[i].szComprehensiveComponentMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(583027329 ^ 586042043), Globals.cFaults.DM5List[i].szFuelSystemMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(1613936475 + 1715353290) ^ -966856979), Globals.cFaults.DM5List[i].szMisfireMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1943499911 << 3 ^ 1634359966), Globals.cFaults.DM5List[i].szByte4Bit4ReservedforAssignmentbySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1832655847 << 4 ^ 739262580), Globals.cFaults.DM5List[i].szComprehensiveComponentMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(842072967 >> 1 ^ 423003057), Globals.cFaults.DM5List[i].szFuelSystemMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-177468740 ^ -180221508), Globals.cFaults.DM5List[i].szMisfireMonitoringSupport);
				// The support texts run in a fixed system order, EGR/VVT through cold-start aid,
				// with three reserved-bit rows between catalyst and NMHC. The status rows further
				// down follow the same order, so a system's support and status are always sixteen
				// rows apart.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-2074853009 ^ -2072362271), Globals.cFaults.DM5List[i].szEGRVVTSystemMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -114298788), Globals.cFaults.DM5List[i].szExhaustGasSensorHeaterMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~-1326797561 ^ 1329288786), Globals.cFaults.DM5List[i].szExhaustGasSensorMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(1218458960 - 1907377667) ^ -691934603), Globals.cFaults.DM5List[i].szACsystemRefrigerantMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1418414445 ^ -1420119211), Globals.cFaults.DM5List[i].szSecondaryAirSystemMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1555743568 << 4 ^ -880659628), Globals.cFaults.DM5List[i].szEvaporativeSystemMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-404725321 ^ -405903531), Globals.cFaults.DM5List[i].szHeatedCatalystMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(412551130 ^ 414777514), Globals.cFaults.DM5List[i].szCatalystMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1604609307 ^ -1602904805), Globals.cFaults.DM5List[i].szByte6Bit8ReservedforAssignmentbySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-611099126 - 1597847148) ^ 2088251154), Globals.cFaults.DM5List[i].szByte6Bit7ReservedforAssignmentbySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1125075906 ^ 838783329 ^ -1927254971), Globals.cFaults.DM5List[i].szByte6Bit6ReservedforAssignmentbySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1356780002 ^ -1072125663 ^ 1863814807), Globals.cFaults.DM5List[i].szNMHCconvertingCatalystMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-960487106 >> 4 ^ -62781403), Globals.cFaults.DM5List[i].szNOxConvertingCatalystAndOrNOxAdsorberMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-266993900 ^ -264505904), Globals.cFaults.DM5List[i].szDieselParticulateFilterDPFMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1688053159 ^ -1689497333), Globals.cFaults.DM5List[i].szBoostPressureControlSystemMonitoringSupport);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~1028742209 ^ -1031755682), Globals.cFaults.DM5List[i].szColdStartAidSystemMonitoringSupport);
				// The status rows start here in the same system order as the support rows above;
				// their reserved-bit rows come from byte 8 where the support rows used byte 6.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(413384438 >> 4 ^ 27539329), Globals.cFaults.DM5List[i].szEGRVVTSystemMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(412551130 ^ 414780198), Globals.cFaults.DM5List[i].szExhaustGasSensorHeaterMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1382366829 ^ -1380660199), Globals.cFaults.DM5List[i].szExhaustGasSensorMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-233582415 ^ -230826327), Globals.cFaults.DM5List[i].szACSystemRefrigerantMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1382366829 ^ -1380659403), Globals.cFaults.DM5List[i].szSecondaryAirSystemMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-351547494 ^ -349847378), Globals.cFaults.DM5List[i].szEvaporativeSystemMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1294080879 ^ -1292637357), Globals.cFaults.DM5List[i].szHeatedCatalystMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-313154587 ^ -310660171), Globals.cFaults.DM5List[i].szCatalystMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1554680095), Globals.cFaults.DM5List[i].szByte8Bit8ReservedforAssignmentbySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1104016209 ^ 1105453629), Globals.cFaults.DM5List[i].szByte8Bit7ReservedforAssignmentbySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1491138297 << 5 ^ -472960742), Globals.cFaults.DM5List[i].szByte8Bit6ReservedforAssignmentbySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1555743568 << 4 ^ -880662648), Globals.cFaults.DM5List[i].szNMHCconvertingCatalystMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-339266789) ^ 337043443), Globals.cFaults.DM5List[i].szNOxconvertingCatalystAndOrNOxAdsorberMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1555743568 << 4 ^ -880662876), Globals.cFaults.DM5List[i].szDieselParticulateFilterDPFMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(583027329 ^ 586047155), Globals.cFaults.DM5List[i].szBoostPressureControlSystemMonitoringStatus);
				// This is the last DM5 row; the next in-use DM5 element, if any, starts again with
				// its ucSRC row.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1688053159 ^ -1689497959), Globals.cFaults.DM5List[i].szColdStartAidSystemMonitoringStatus);
			}
		}
		// Each in-use DM21 element adds 6 rows: source, description and four distance and time
		// texts. All four of those values are passed as sz text, so the culture does not alter
		// them.
		for (int j = 0; j < Globals.cFaults.DM21List.Length; j++)
		{
			if (Globals.cFaults.DM21List[j].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1356780002 ^ -1072125663 ^ 1863815793), Globals.cFaults.DM21List[j].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1241804865 ^ 1244292511), Globals.cFaults.DM21List[j].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1812236894 ^ -1244820580 ^ -639166548), Globals.cFaults.DM21List[j].szDistanceTraveledWhileMILIsActivated);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~-1326797561 ^ 1329284102), Globals.cFaults.DM21List[j].szDistanceSinceDiagnosticTroubleCodesCleared);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1772474629 ^ 1770768011), Globals.cFaults.DM21List[j].szMinutesRunByEngineWhileMILIsActivated);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-2106492808) ^ 2107678614), Globals.cFaults.DM21List[j].szTimeSinceDiagnosticTroubleCodesCleared);
			}
		}
		// Each in-use DM26 element adds 44 rows. After the source rows come two numeric rows, then
		// completed and enabled flags, then status texts.
		for (int k = 0; k < Globals.cFaults.DM26List.Length; k++)
		{
			if (Globals.cFaults.DM26List[k].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1491138297 << 5 ^ -472958898), Globals.cFaults.DM26List[k].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(735446263 ^ 737680841), Globals.cFaults.DM26List[k].szSRCDescription);
				// usTimeSinceEngineStart and the warm-up count are the only numeric fields in this
				// block; everything after them is passed as text.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-960487106 >> 4 ^ -62776355), Globals.cFaults.DM26List[k].usTimeSinceEngineStart);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~-488941343 ^ 487243072), Globals.cFaults.DM26List[k].ucNumberOfWarmUpsSinceDTCsCleared);
				// Four "completed" texts (reserved bit, comprehensive component, fuel system,
				// misfire) come first. Four "enabled" texts in the matching order follow, with
				// byte 4 bit 4 taking the reserved position.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(1723408920 - -262931265) ^ 1984642999), Globals.cFaults.DM26List[k].szByte4Bit8ReservedForAssignmentBySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-233582415 ^ -230831153), Globals.cFaults.DM26List[k].szComprehensiveComponentCompleted);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-47008565 - 268458601) ^ -316914068), Globals.cFaults.DM26List[k].szFuelSystemMonitoringCompleted);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1713717933 ^ -1320664490 ^ -683467675), Globals.cFaults.DM26List[k].szMisfireMonitoringCompleted);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1275889697), Globals.cFaults.DM26List[k].szByte4Bit4ReservedForAssignmentBySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~1028742209 ^ -1031750144), Globals.cFaults.DM26List[k].szComprehensiveComponentEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-567534860 << 4 ^ -487608050), Globals.cFaults.DM26List[k].szFuelSystemMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(70450637 + -346194603) ^ -272734724), Globals.cFaults.DM26List[k].szMisfireMonitoringEnabled);
				// The enabled texts run in the same system order as the status texts further down,
				// so corresponding rows sit sixteen apart, the same layout as the DM5 block.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1095499047 ^ 1097196105), Globals.cFaults.DM26List[k].szEGRVVTSystemMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1705305915 ^ 1703606469), Globals.cFaults.DM26List[k].szExhaustGasSensorHeaterMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1356780002 ^ -1072125663 ^ 1863821233), Globals.cFaults.DM26List[k].szExhaustGasSensorMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(663572950 ^ 665022664), Globals.cFaults.DM26List[k].szACSystemRefrigerantMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(2145925797 ^ -1665512877 ^ -478391976), Globals.cFaults.DM26List[k].szSecondaryAirSystemMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-313154587 ^ -310672933), Globals.cFaults.DM26List[k].szEvaporativeSystemMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(909289292 ^ 907838850), Globals.cFaults.DM26List[k].szHeatedCatalystMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~-202525080 ^ 205286089), Globals.cFaults.DM26List[k].szCatalystMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(1218458960 - 1907377667) ^ -691942237), Globals.cFaults.DM26List[k].szByte6Bit8ReservedForAssignmentBySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1256359612), Globals.cFaults.DM26List[k].szByte6Bit7ReservedForAssignmentBySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~818365973 ^ -820601628), Globals.cFaults.DM26List[k].szByte6Bit6ReservedForAssignmentBySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-189567719) ^ 191018873), Globals.cFaults.DM26List[k].szNMHCConvertingCatalystMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1324884598), Globals.cFaults.DM26List[k].szNOxConvertingCatalystAndOrNOxAbsorberMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(733988161 + 623829324) ^ 1354793011), Globals.cFaults.DM26List[k].szDieselParticulateFilterMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(1085452294 - 112311010) ^ 976147050), Globals.cFaults.DM26List[k].szBoostPressureControlSystemMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1818790271 ^ 1816571553), Globals.cFaults.DM26List[k].szColdStartAidSystemMonitoringEnabled);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1554690479), Globals.cFaults.DM26List[k].szEGRVVTSystemMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-233582415 ^ -230819761), Globals.cFaults.DM26List[k].szExhaustGasSensorHeaterMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-1301968854) ^ 1303666264), Globals.cFaults.DM26List[k].szExhaustGasSensorMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(761248295 ^ 762417209), Globals.cFaults.DM26List[k].szACSystemRefrigerantMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1107021407 ^ 1104536817), Globals.cFaults.DM26List[k].szSecondaryAirSystemMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1555743568 << 4 ^ -880665026), Globals.cFaults.DM26List[k].szEvaporativeSystemMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-132885484 ^ -130383910), Globals.cFaults.DM26List[k].szHeatedCatalystMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(50384152 ^ 53403974), Globals.cFaults.DM26List[k].szCatalystMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(1099566354 - 722655880) ^ 374939236), Globals.cFaults.DM26List[k].szByte8Bit8ReservedForAssignmentBySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-483822786) ^ 486056380), Globals.cFaults.DM26List[k].szByte8Bit7ReservedForAssignmentBySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(614301137 ^ -879063665 ^ -282468784), Globals.cFaults.DM26List[k].szByte8Bit6ReservedForAssignmentBySAE);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1832655847 << 4 ^ 739274510), Globals.cFaults.DM26List[k].szNMHCConvertingCatalystMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1688053159 ^ -1689488009), Globals.cFaults.DM26List[k].szNOxConvertingCatalystAndOrNOxAbsorberMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1908042311 >> 6 ^ 32032279), Globals.cFaults.DM26List[k].szDieselParticulateFilterMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1340344273 << 6 ^ -114310130), Globals.cFaults.DM26List[k].szBoostPressureControlSystemMonitoringStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 47657363), Globals.cFaults.DM26List[k].szColdStartAidSystemMonitoringStatus);
			}
		}
		// Each in-use DM56 element adds 4 rows. Model year and engine family name are passed as
		// text, so no culture formatting touches them.
		for (int l = 0; l < Globals.cFaults.DM56List.Length; l++)
		{
			if (Globals.cFaults.DM56List[l].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1731242793 ^ -1730058823), Globals.cFaults.DM56List[l].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-13563362 ^ -14730278), Globals.cFaults.DM56List[l].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(50384152 ^ 53411586), Globals.cFaults.DM56List[l].szModelYear);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-287804104 ^ -285849784), Globals.cFaults.DM56List[l].szCertificationEngineFamilyName);
			}
		}
		// Each in-use DM19 element adds 4 rows, ending with the calibration verification number
		// and calibration ID texts.
		for (int m = 0; m < Globals.cFaults.DM19List.Length; m++)
		{
			if (Globals.cFaults.DM19List[m].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(1723408920 - -262931265) ^ 1984632735), Globals.cFaults.DM19List[m].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-1677204455 - 472047326) ^ 2144024525), Globals.cFaults.DM19List[m].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~-202525080 ^ 205290161), Globals.cFaults.DM19List[m].szCalibrationVerificationNumber);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-531689506 ^ -346150831 ^ 188683481), Globals.cFaults.DM19List[m].szCalibrationID);
			}
		}
		// Each in-use DM57 element adds 12 rows: source, description, the warm-up sequence as
		// number and text, and eight reserved bytes.
		for (int n = 0; n < Globals.cFaults.DM57List.Length; n++)
		{
			if (Globals.cFaults.DM57List[n].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-1088355498 - -1099503026) ^ 8661646), Globals.cFaults.DM57List[n].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-146317553 ^ -144085787), Globals.cFaults.DM57List[n].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1266341042 ^ 1263853820), Globals.cFaults.DM57List[n].ucEngineOBDWarmUpSequence);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(663572950 ^ 665019800), Globals.cFaults.DM57List[n].szEngineOBDWarmUpSequence);
				// Each reserved byte is turned into text by its own ToString(string) with a
				// looked-up format before it reaches AppendFormat, so the value argument is
				// already a string. That conversion uses the thread's current culture on its own,
				// not the culture argument of AppendFormat.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1491138297 << 5 ^ -472968110), Globals.cFaults.DM57List[n].ucReservedForSAEAssignmentByte1.ToString(StringTable.StringTable.tD2C4JniHI(286382056 ^ 289147192)));
				// Bytes 2 and 3 are converted with the same key, so they share one inner format
				// string. Several other reserved-byte rows across the arrays reuse keys in the
				// same way.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-432391326 ^ -434893196), Globals.cFaults.DM57List[n].ucReservedForSAEAssignmentByte2.ToString(StringTable.StringTable.tD2C4JniHI(-1418414445 ^ -1420203965)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-562349962) ^ 564851440), Globals.cFaults.DM57List[n].ucReservedForSAEAssignmentByte3.ToString(StringTable.StringTable.tD2C4JniHI(-1418414445 ^ -1420203965)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1713717933 ^ -1320664490 ^ -683461339), Globals.cFaults.DM57List[n].ucReservedForSAEAssignmentByte4.ToString(StringTable.StringTable.tD2C4JniHI(unchecked(1085452294 - 112311010) ^ 976038900)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1225709236 >> 3 ^ 152038548), Globals.cFaults.DM57List[n].ucReservedForSAEAssignmentByte5.ToString(StringTable.StringTable.tD2C4JniHI(24015030 << 3 ^ 190733152)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1513565060 ^ 1511595298), Globals.cFaults.DM57List[n].ucReservedForSAEAssignmentByte6.ToString(StringTable.StringTable.tD2C4JniHI(unchecked(-350771311 - 1656212971) ^ -2005792906)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(73991606 ^ 71774908), Globals.cFaults.DM57List[n].ucReservedForSAEAssignmentByte7.ToString(StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1256291350)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-2106492808) ^ 2107683046), Globals.cFaults.DM57List[n].ucReservedForSAEAssignmentByte8.ToString(StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1554597649)));
			}
		}
		// Each in-use DM10 element adds 66 rows: two source rows plus 64 TID rows. This loop is
		// the only place where format changes, so the order of this loop relative to the others
		// matters.
		for (int dm10Index = 0; dm10Index < Globals.cFaults.DM10List.Length; dm10Index++)
		{
			if (Globals.cFaults.DM10List[dm10Index].bInUse)
			{
				// For the first in-use DM10 element, these two rows use the template from the top
				// of the method. For any later in-use element, they use the template set just
				// below.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~448566081 ^ -445818004), Globals.cFaults.DM10List[dm10Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~1028742209 ^ -1031758884), Globals.cFaults.DM10List[dm10Index].szSRCDescription);
				// The template is overwritten here and never restored. The new text governs the
				// TID rows below and every AppendFormat in the DM31 through DM40 loops. If no DM10
				// element is in use, those loops keep the original template. With several in-use
				// elements, the same lookup repeats and yields the same string each time.
				format = StringTable.StringTable.tD2C4JniHI(unchecked(-414727053 + 1671530110) ^ 1254584835);
				// tid runs from 1 to 64 inclusive, so index 0 of bTIDs is never printed. bTIDs
				// must hold at least 65 entries; otherwise an IndexOutOfRangeException is thrown
				// at the first index past its end, after the earlier TID rows were already
				// appended.
				for (int tid = 1; tid < 65; tid++)
				{
					// The integer tid itself is the label argument, so the template receives a
					// number in slot 0 and the bTIDs entry in slot 1. Since tid never exceeds 64,
					// no culture adds group separators to it.
					sbOut.AppendFormat(CultureInfo.CurrentCulture, format, tid, Globals.cFaults.DM10List[dm10Index].bTIDs[tid]);
				}
			}
		}
		// Each in-use DM31 element adds 24 rows. From here on, every row uses the template that
		// held after the DM10 loop.
		for (int dm31Index = 0; dm31Index < Globals.cFaults.DM31List.Length; dm31Index++)
		{
			if (Globals.cFaults.DM31List[dm31Index].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(159326620 >> 4 ^ 12175491), Globals.cFaults.DM31List[dm31Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1336192257 >> 4 ^ -81031623), Globals.cFaults.DM31List[dm31Index].szSRCDescription);
				// Spn and Fmi are numeric and pass through the current format with
				// CurrentCulture, so a large SPN may show grouping separators in some cultures.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1260693549 ^ -1258984383), Globals.cFaults.DM31List[dm31Index].Spn);
				// The SPN and FMI rows are each followed by their SAE description texts, so every
				// numeric code sits directly above its text.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 47660355), Globals.cFaults.DM31List[dm31Index].szSAESPNDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-1120376250 + 756164963) ^ -362500317), Globals.cFaults.DM31List[dm31Index].Fmi);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1104016209 ^ 1105448535), Globals.cFaults.DM31List[dm31Index].szSAEFMIDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(491068406 ^ 493561460), Globals.cFaults.DM31List[dm31Index].ucOccurrenceCount);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-221577907 + 615649510) ^ 391328717), Globals.cFaults.DM31List[dm31Index].ucConversionMethod);
				// Eight uc lamp values come first, then the eight matching sz texts in the same
				// lamp order: malfunction indicator, red stop, amber warning, protect, and the
				// four flash variants. The numeric and text rows of one lamp are therefore eight
				// rows apart.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(412551130 ^ 414792096), Globals.cFaults.DM31List[dm31Index].ucDTCxMalfunctionIndicatorLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(73991606 ^ 71777088), Globals.cFaults.DM31List[dm31Index].ucDTCxRedStopLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-414727053 + 1671530110) ^ 1254585731), Globals.cFaults.DM31List[dm31Index].ucDTCxAmberWarningLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-287804104 ^ -285848874), Globals.cFaults.DM31List[dm31Index].ucDTCxProtectLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1324893234), Globals.cFaults.DM31List[dm31Index].ucDTCxFlashMalfunctionIndicatorLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(909289292 ^ 907863978), Globals.cFaults.DM31List[dm31Index].ucDTCxFlashRedStopLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1654177007 ^ 1656159629), Globals.cFaults.DM31List[dm31Index].ucDTCxFlashAmberWarningLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(2145925797 ^ -1665512877 ^ -478400216), Globals.cFaults.DM31List[dm31Index].ucDTCxFlashProtectLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1475743305 ^ -1473785907), Globals.cFaults.DM31List[dm31Index].szDTCxMalfunctionIndicatorLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1360701811 ^ 1804049985 ^ -984811974), Globals.cFaults.DM31List[dm31Index].szDTCxRedStopLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1360701811 ^ 1804049985 ^ -984811586), Globals.cFaults.DM31List[dm31Index].szDTCxAmberWarningLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1812236894 ^ -1244820580 ^ -639156692), Globals.cFaults.DM31List[dm31Index].szDTCxProtectLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1225709236 >> 3 ^ 152017596), Globals.cFaults.DM31List[dm31Index].szDTCxFlashMalfunctionIndicatorLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-448953464 ^ -451689618), Globals.cFaults.DM31List[dm31Index].szDTCxFlashRedStopLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-567534860 << 4 ^ -487592414), Globals.cFaults.DM31List[dm31Index].szDTCxFlashAmberWarningLampSupportStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1256383260), Globals.cFaults.DM31List[dm31Index].szDTCxFlashProtectLampSupportStatus);
			}
		}
		// Each in-use DM32 element adds 9 rows: source, description, the SPN and FMI codes each
		// followed by its description, and three totals.
		for (int dm32Index = 0; dm32Index < Globals.cFaults.DM32List.Length; dm32Index++)
		{
			if (Globals.cFaults.DM32List[dm32Index].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1225709236 >> 3 ^ 152017036), Globals.cFaults.DM32List[dm32Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1382366829 ^ -1380678871), Globals.cFaults.DM32List[dm32Index].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(500025284) ^ -501449946), Globals.cFaults.DM32List[dm32Index].ulSPN);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(500025284) ^ -501449914), Globals.cFaults.DM32List[dm32Index].szSAESPNDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-567534860 << 4 ^ -487592806), Globals.cFaults.DM32List[dm32Index].ulFMI);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(1854161716) ^ -1856636682), Globals.cFaults.DM32List[dm32Index].szSAEFMIDescription);
				// The three d-prefixed totals are passed as values, so if they are floating-point,
				// their decimal separator and digit count follow the current culture and any
				// specifier in the template.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(663572950 ^ 664999244), Globals.cFaults.DM32List[dm32Index].dDTCxTotal);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-38340279 ^ -40321613), Globals.cFaults.DM32List[dm32Index].dDTCxTotalPreviouslyActiveTime);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1104016209 ^ 1105442315), Globals.cFaults.DM32List[dm32Index].dDTCxTimeUntilDerate);
			}
		}
		// Each in-use DM33 element adds 5 rows; the ECD number and both engine-hour timers are
		// passed as numbers.
		for (int dm33Index = 0; dm33Index < Globals.cFaults.DM33List.Length; dm33Index++)
		{
			if (Globals.cFaults.DM33List[dm33Index].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(50384152 ^ 53381282), Globals.cFaults.DM33List[dm33Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(70450637 + -346194603) ^ -272745164), Globals.cFaults.DM33List[dm33Index].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~-202525080 ^ 205262821), Globals.cFaults.DM33List[dm33Index].ucEIAECDNumber);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(886566425 << 6 ^ 903200910), Globals.cFaults.DM33List[dm33Index].ulEIAECDEngineHoursTimer1);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-221577907 + 615649510) ^ 391334169), Globals.cFaults.DM33List[dm33Index].ulEIAECDEngineHoursTimer2);
			}
		}
		// Each in-use DM34 element adds 22 rows: three NOx statuses and a reserved field, three PM
		// statuses and a reserved field, six status texts in the same NOx-then-PM order, and six
		// reserved bytes.
		for (int dm34Index = 0; dm34Index < Globals.cFaults.DM34List.Length; dm34Index++)
		{
			if (Globals.cFaults.DM34List[dm34Index].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1491138297 << 5 ^ -472946842), Globals.cFaults.DM34List[dm34Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1256385222), Globals.cFaults.DM34List[dm34Index].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-106782184 ^ -108205470), Globals.cFaults.DM34List[dm34Index].ucNOxNTEControlAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1818790271 ^ 1816576395), Globals.cFaults.DM34List[dm34Index].ucManufacturerSpecificNOxNTECarveoutAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1275911265), Globals.cFaults.DM34List[dm34Index].ucNOxNTEDeficiencyAreaStatus);
				// This reserved field is pre-formatted with its own ToString(string), while
				// ucReservedByte2Bits1And2 further down is passed raw and formatted by the
				// template. The two reserved fields can therefore look different.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-567534860 << 4 ^ -487594328), Globals.cFaults.DM34List[dm34Index].ucReservedByte1Bits1And2.ToString(StringTable.StringTable.tD2C4JniHI(1806471448 ^ 1803636680)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(747711586 ^ 1912444322 ^ 1564668834), Globals.cFaults.DM34List[dm34Index].ucPMNTEControlAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-110235741 ^ -113007233), Globals.cFaults.DM34List[dm34Index].ucManufacturerSpecificPMNTECarveoutAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-483822786) ^ 486066068), Globals.cFaults.DM34List[dm34Index].ucPMNTEDeficiencyAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-665998336 ^ -664541232), Globals.cFaults.DM34List[dm34Index].ucReservedByte2Bits1And2);
				// The text forms follow all the uc values in the same order, so each area's
				// numeric status and its text are six rows apart.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1908042311 >> 6 ^ 32022995), Globals.cFaults.DM34List[dm34Index].szNOxNTEControlAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-681802337 - -1188397058) ^ 505171285), Globals.cFaults.DM34List[dm34Index].szManufacturerSpecificNOxNTECarveoutAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(614301137 ^ -879063665 ^ -282478288), Globals.cFaults.DM34List[dm34Index].szNOxNTEDeficiencyAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(842072967 >> 1 ^ 423021473), Globals.cFaults.DM34List[dm34Index].szPMNTEControlAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1554699037), Globals.cFaults.DM34List[dm34Index].szManufacturerSpecificPMNTECarveoutAreaStatus);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1095499047 ^ 1097184881), Globals.cFaults.DM34List[dm34Index].szPMNTEDeficiencyAreaStatus);
				// Reserved bytes 3 through 8 are each pre-formatted to text like those in DM57, so
				// the template's handling of slot 1 only sees strings for these rows.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1306554689), Globals.cFaults.DM34List[dm34Index].ucReservedforSAEAssignmentByte3.ToString(StringTable.StringTable.tD2C4JniHI(1266341042 ^ 1263995490)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1275910603), Globals.cFaults.DM34List[dm34Index].ucReservedforSAEAssignmentByte4.ToString(StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1256291350)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~1028742209 ^ -1031737728), Globals.cFaults.DM34List[dm34Index].ucReservedforSAEAssignmentByte5.ToString(StringTable.StringTable.tD2C4JniHI(286382056 ^ 289147192)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(159326620 >> 4 ^ 12173217), Globals.cFaults.DM34List[dm34Index].ucReservedforSAEAssignmentByte6.ToString(StringTable.StringTable.tD2C4JniHI(~416429665 ^ -419424434)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1275910973), Globals.cFaults.DM34List[dm34Index].ucReservedforSAEAssignmentByte7.ToString(StringTable.StringTable.tD2C4JniHI(-(-2106492808) ^ 2107857240)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-681802337 - -1188397058) ^ 505170701), Globals.cFaults.DM34List[dm34Index].ucReservedforSAEAssignmentByte8.ToString(StringTable.StringTable.tD2C4JniHI(-305131020 ^ -302133468)));
			}
		}
		// Each in-use DM36 element adds 13 rows. The indicator, display strategy and activation
		// mode each appear as a uc value immediately followed by its sz text.
		for (int dm36Index = 0; dm36Index < Globals.cFaults.DM36List.Length; dm36Index++)
		{
			if (Globals.cFaults.DM36List[dm36Index].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(1854161716) ^ -1856637974), Globals.cFaults.DM36List[dm36Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-305131020 ^ -302096798), Globals.cFaults.DM36List[dm36Index].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-1301968854) ^ 1303652304), Globals.cFaults.DM36List[dm36Index].ucVehicleNonRoadworthyComponentCount);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1294080879 ^ -1292651289), Globals.cFaults.DM36List[dm36Index].ucVehicleContinuousMalfunctionIndicator);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-305131020 ^ -302104190), Globals.cFaults.DM36List[dm36Index].szVehicleContinuousMalfunctionIndicator);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-493526461 - 824385604) ^ -1319366375), Globals.cFaults.DM36List[dm36Index].ucVehicleMalfunctionIndicatorDisplayStrategy);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1943499911 << 3 ^ 1634339630), Globals.cFaults.DM36List[dm36Index].szVehicleMalfunctionIndicatorDisplayStrategy);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-132885484 ^ -130415294), Globals.cFaults.DM36List[dm36Index].ucVehicleMalfunctionIndicatorActivationMode);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(2095969440 + -1989237298) ^ 108186424), Globals.cFaults.DM36List[dm36Index].szVehicleMalfunctionIndicatorActivationMode);
				// The incomplete-monitor count and accumulated time are passed as numbers, so
				// their rendering depends on the template and the current culture.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-2087296681 ^ -1535440644 ^ 667105389), Globals.cFaults.DM36List[dm36Index].ulVehicleIncompleteMonitorCount);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1554697207), Globals.cFaults.DM36List[dm36Index].ulVehicleCurrentMIAccumulatedTime);
				// Only bytes 7 and 8 are reserved in this block, and both are pre-formatted to
				// text before AppendFormat.
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-1230331106 + -1416331406) ^ 1645310006), Globals.cFaults.DM36List[dm36Index].ucReservedForSAEAssignmentByte7.ToString(StringTable.StringTable.tD2C4JniHI(unchecked(-1088355498 - -1099503026) ^ 8898520)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1140835669 ^ 1137808963), Globals.cFaults.DM36List[dm36Index].ucReservedForSAEAssignmentByte8.ToString(StringTable.StringTable.tD2C4JniHI(-1277334799 ^ -1276070879)));
			}
		}
		// Each in-use DM37 element adds 14 rows. It has the same layout as DM36 but with
		// system-level fields, no accumulated-time row, and four pre-formatted reserved bytes, 5
		// through 8.
		for (int dm37Index = 0; dm37Index < Globals.cFaults.DM37List.Length; dm37Index++)
		{
			if (Globals.cFaults.DM37List[dm37Index].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-681802337 - -1188397058) ^ 505173543), Globals.cFaults.DM37List[dm37Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1734188367 >> 1 ^ -864066912), Globals.cFaults.DM37List[dm37Index].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-313154587 ^ -310642801), Globals.cFaults.DM37List[dm37Index].ucSystemNonRoadworthyComponentCount);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1140835669 ^ 1137807753), Globals.cFaults.DM37List[dm37Index].ucSystemContinuousMalfunctionIndicator);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-1677204455 - 472047326) ^ 2144031207), Globals.cFaults.DM37List[dm37Index].szSystemContinuousMalfunctionIndicator);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1260693549 ^ -1259011427), Globals.cFaults.DM37List[dm37Index].ucSystemMalfunctionIndicatorDisplayStrategy);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(903778993 ^ 904972287), Globals.cFaults.DM37List[dm37Index].szSystemMalfunctionIndicatorDisplayStrategy);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1356780002 ^ -1072125663 ^ 1863832319), Globals.cFaults.DM37List[dm37Index].ucSystemMalfunctionIndicatorActivationMode);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1856397011), Globals.cFaults.DM37List[dm37Index].szSystemMalfunctionIndicatorActivationMode);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(761248295 ^ 762440725), Globals.cFaults.DM37List[dm37Index].ulSystemIncompleteMonitorCount);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~818365973 ^ -820580530), Globals.cFaults.DM37List[dm37Index].ucReservedForSAEAssignmentByte5.ToString(StringTable.StringTable.tD2C4JniHI(1595943347 >> 5 ^ 47505309)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-(-483822786) ^ 486071252), Globals.cFaults.DM37List[dm37Index].ucReservedForSAEAssignmentByte6.ToString(StringTable.StringTable.tD2C4JniHI(1322648664 ^ 1325128328)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1734188367 >> 1 ^ -864065840), Globals.cFaults.DM37List[dm37Index].ucReservedForSAEAssignmentByte7.ToString(StringTable.StringTable.tD2C4JniHI(-1753410293 ^ 872837940 ^ -1554597649)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-611099126 - 1597847148) ^ 2088267876), Globals.cFaults.DM37List[dm37Index].ucReservedForSAEAssignmentByte8.ToString(StringTable.StringTable.tD2C4JniHI(1772474629 ^ 1770524629)));
			}
		}
		// Each in-use DM38 element adds 3 rows; the only field beyond the source pair is the
		// regulation description text.
		for (int dm38Index = 0; dm38Index < Globals.cFaults.DM38List.Length; dm38Index++)
		{
			if (Globals.cFaults.DM38List[dm38Index].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~-488941343 ^ 487260018), Globals.cFaults.DM38List[dm38Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-415164263 ^ -412139435), Globals.cFaults.DM38List[dm38Index].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(~-1842583266 ^ 1845350349), Globals.cFaults.DM38List[dm38Index].szGlobalTechnicalRegulationDescription);
			}
		}
		// Each in-use DM39 element adds 6 rows: two d-prefixed counters passed as values, then two
		// pre-formatted reserved bytes.
		for (int dm39Index = 0; dm39Index < Globals.cFaults.DM39List.Length; dm39Index++)
		{
			if (Globals.cFaults.DM39List[dm39Index].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(842072967 >> 1 ^ 423024719), Globals.cFaults.DM39List[dm39Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1508050178 ^ -338507785 ^ -1306551549), Globals.cFaults.DM39List[dm39Index].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(735446263 ^ 737697431), Globals.cFaults.DM39List[dm39Index].dSystemCumulativeContinuousMITime);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1107021407 ^ 1104516245), Globals.cFaults.DM39List[dm39Index].dSystemGreatestB1Counter);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(199446227 + 1654963264) ^ 1856393255), Globals.cFaults.DM39List[dm39Index].ucReservedForSAEAssignmentByte7.ToString(StringTable.StringTable.tD2C4JniHI(1266341042 ^ 1263995490)));
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-1120376250 + 756164963) ^ -362493897), Globals.cFaults.DM39List[dm39Index].ucReservedForSAEAssignmentByte8.ToString(StringTable.StringTable.tD2C4JniHI(1513565060 ^ 1511716180)));
			}
		}
		// Each in-use DM40 element adds 7 rows. The SPN and FMI are each followed by their
		// description texts, and the last row is the failure-specific counter, passed as a value.
		for (int dm40Index = 0; dm40Index < Globals.cFaults.DM40List.Length; dm40Index++)
		{
			if (Globals.cFaults.DM40List[dm40Index].bInUse)
			{
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1266341042 ^ 1263831226), Globals.cFaults.DM40List[dm40Index].ucSRC);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(28795936 ^ 26818624), Globals.cFaults.DM40List[dm40Index].szSRCDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(1107021407 ^ 1104515815), Globals.cFaults.DM40List[dm40Index].ulSPN);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-287804104 ^ -285857752), Globals.cFaults.DM40List[dm40Index].szSAESPNDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-618107826 ^ -620351194), Globals.cFaults.DM40List[dm40Index].ucFMI);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(unchecked(-1677204455 - 472047326) ^ 2144033019), Globals.cFaults.DM40List[dm40Index].szSAEFMIDescription);
				sbOut.AppendFormat(CultureInfo.CurrentCulture, format, StringTable.StringTable.tD2C4JniHI(-1254924998 ^ -1256389854), Globals.cFaults.DM40List[dm40Index].dFailureSpecificB1Counter);
			}
		}
		// These four closing lines are appended after the last loop in every case, so they appear
		// even when no element in any array was in use. They are missing only if an earlier step
		// threw.
		sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-1759922198 ^ -1758432104));
		sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(-313154587 ^ -314017561));
		sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(656943968 << 2 ^ -1668714766));
		sbOut.AppendLine(StringTable.StringTable.tD2C4JniHI(93466450 ^ 96201920));
	}
}
