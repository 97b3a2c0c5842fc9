/*
 * Builds parts of an HTML diagnostic report by appending markup to a caller-owned StringBuilder: a
 * DM20 monitor performance ratio table, tables of J1939 and J1587 parameters, and a closing
 * footer. Each table method logs its own name, opens a styled table, writes a colored title and a
 * horizontal rule, writes a header row, and then appends one row per record read from the Globals
 * object. Each table method ends with a closing table tag and blank lines. The methods only
 * append, so sections appear in the order the caller invokes them.
 */
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.ParametersNameSpace;
using System.Text;
using Serilog;


public static partial class ReportClass
{
    public static void PrintJ1939MonitorPerformanceRatioDM20(GlobalsClass Globals, StringBuilder sbOut)
    {
        Log.Logger.Information("PrintJ1939MonitorPerformanceRatioDM20");
        sbOut.AppendLine(CreateStyledTable("80%", "Left", "2", "2", "#000040", "10pt"));

        sbOut.AppendLine(FormatColoredText("MID 128 (J1939-73) Monitor Performance Ratio (DM20)", "#000040"));
        sbOut.AppendLine("<HR>");
        sbOut.AppendLine(CreateStyledTable("80%", "Left", "2", "2", "#000040", "10pt"));
        // The eight headings line up, in order, with the eight values written for each row below;
        // the <br/> tags split long headings over several lines.
        sbOut.AppendLine(FormatStringArrayTable(new string[]
        {
            "SRC",
            "SRC Name",
            "Ignition<br/> Cycle<br/> Counter",
            "OB Monitoring <br/> Conditions <br/> Encountered",
            "SPN Of Applicable <br/> System Monitor",
            "Applicable System <br/> Monitor <br/> Numerator",
            "Applicable System <br/> Monitor <br/> Denominator",
            "Ratio"
        }));

        // DM20List is walked by index over its full length, and slots whose bInUse is false are
        // skipped, so an array with no used slots produces a header-only table.
        for (int i = 0; i < Globals.cFaults.DM20List.Length; i++)
        {
            if (Globals.cFaults.DM20List[i].bInUse)
            {
                // Values are passed as plain objects and formatted by FormatObjectListTable; the
                // ratio shown is the stored dRatio, not recomputed here from numerator and
                // denominator.
                sbOut.AppendLine(FormatObjectListTable(new System.Collections.Generic.List<object>
                {

                    Globals.cFaults.DM20List[i].ucSRC,
                    Globals.cFaults.DM20List[i].szSRCDescription,
                    Globals.cFaults.DM20List[i].usIgnitionCycleCounter,
                    Globals.cFaults.DM20List[i].usOBDMonitoringConditionsEncountered,
                    Globals.cFaults.DM20List[i].ulSPNOfApplicableSystemMonitor,
                    Globals.cFaults.DM20List[i].usApplicableSystemMonitorNumerator,
                    Globals.cFaults.DM20List[i].usApplicableSystemMonitorDenominator,
                    Globals.cFaults.DM20List[i].dRatio
                }));
            }
        }

        sbOut.AppendLine("</TABLE>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
    }

    /************************************************/
    public static void PrintJ1939Parameters(GlobalsClass Globals, StringBuilder sbOut)
    {

        Log.Logger.Information("PrintJ1939Parameters");
        sbOut.AppendLine(CreateStyledTable("80%", "Left", "2", "2", "#000040", "10pt"));

        sbOut.AppendLine(FormatColoredText("J1939 Parameters(PGN 65226 / SPN 1078 and SPN 3039)", "#000040"));
        sbOut.AppendLine("<HR>");
        sbOut.AppendLine(CreateStyledTable("80%", "Left", "2", "2", "#000040", "10pt"));
        // The header row has twelve cells: three labels followed by nine empty cells.
        sbOut.AppendLine(FormatStringArrayTable(new string[]
        {
            "Name",
            "Lamp Status",
            "Flash Status",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
        }));

        // Rows follow the enumeration order of the EngineParameters dictionary values, and each
        // row's markup comes entirely from FormatEngineParameter.
        foreach (ParametersClass.EngineParameter c in Globals.cParams.EngineParameters.Values)
        {
            sbOut.AppendLine(FormatEngineParameter(c));
        }

        sbOut.AppendLine("</TABLE>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
    }

    /************************************************/

    public static void PrintJ1587Parameters(GlobalsClass Globals, StringBuilder sbOut)
    {

        Log.Logger.Information("PrintJ1587Parameters");
        sbOut.AppendLine(CreateStyledTable("80%", "Left", "2", "2", "#000040", "10pt"));

        sbOut.AppendLine(FormatColoredText("J1587 Parameters(PID 624 and PID 623)", "#000040"));
        sbOut.AppendLine("<HR>");
        sbOut.AppendLine(CreateStyledTable("80%", "Left", "2", "2", "#000040", "10pt"));
        // This header row has eleven cells, one fewer than the J1939 header.
        sbOut.AppendLine(FormatStringArrayTable(new string[]
        {
            "Name",
            "Lamp Status",
            "Flash Status",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
        }));

        // Each PidParameter row is rendered by FormatFaultRecord, in the enumeration order of the
        // PidParameters dictionary.
        foreach (ParametersClass.PidParameter c in Globals.cParams.PidParameters.Values)
        {
            sbOut.AppendLine(FormatFaultRecord(c));
        }

        sbOut.AppendLine("</TABLE>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
    }

    /************************************************/
    public static void PrintReportClosingSection(GlobalsClass Globals, bool bPrintImagesInHTMLFile, StringBuilder sbOut)
    {
        Log.Logger.Information("PrintReportClosingSection");

        Utilities.GetModuleDirectory();

        // The logo is emitted only when the caller asks for images; it is drawn at 10% width and
        // its source comes from FormatTemplate.
        if (bPrintImagesInHTMLFile == true)
        {
            sbOut.AppendLine("<HR>" + "<IMG Width=10% Align=Middle src=" + FormatTemplate(zenvadexLogo) + ">");
        }

        sbOut.AppendLine("<HR>");

        // Footer lines are label/value pairs from FormatLabeledValue, most followed by an explicit
        // <BR>.
        sbOut.AppendLine(FormatLabeledValue("Zenvadex LLC", "") + "<BR>");
        sbOut.AppendLine(FormatLabeledValue("100 Example Street", "(h) 555.010.0100") + "<BR>");
        sbOut.AppendLine(FormatLabeledValue("Springfield, State 00000", "(w) 555.010.0101") + "<BR>");
        sbOut.AppendLine(FormatLabeledValue("", "info@company.example"));
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine(FormatLabeledValue("", GlobalsClass.szCopyrightShort) + "<BR>");
        sbOut.AppendLine(FormatLabeledValue("", ""));
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
    }
}
