/*
 * Builds a vehicle diagnostic report as one HTML string. PrintTruckDataReport opens the document
 * with AppendReportBody, then tests a 32-bit configuration mask against the public flag fields and
 * appends each requested section into one shared StringBuilder in a fixed order. It always
 * finishes with the closing section and returns the text through an out parameter. The private
 * helpers produce the markup pieces: rows are built from cells, and each cell wraps a value in a
 * font element with a fixed face and black color, optionally with extra attribute text. The OBD-II
 * Mode 1 and Mode 2 sections share one table writer that walks a two-dimensional record matrix.
 */
using System;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using Xamarin.Essentials;
using Newtonsoft.Json.Linq;
using System.Linq;
using Serilog;

public static partial class ReportClass
{

    

    #region "public variables"

    /// <summary>
    /// Each flag is a distinct single bit of the ulConfig mask read by PrintTruckDataReport, so
    /// sections are chosen by OR-ing flags. For example, ulJ1939DTCs | ulJ1587DTCs = 0x00000003
    /// asks for both DTC sections. A bit decides only whether a section appears, not where it goes
    /// in the report.
    /// </summary>
    public static UInt32 ulJ1939DTCs = 0x00000001;
    public static UInt32 ulJ1587DTCs = 0x00000002;
    public static UInt32 ulJ1939J2012DTCs = 0x00000004;
    public static UInt32 ulJ1939FreezeFramesDM4DM25 = 0x00000008;
    public static UInt32 ulJ1939Components = 0x00000010;
    public static UInt32 ulJ1587Components = 0x00000020;
    public static UInt32 ulJ1939J1587TruckTotals = 0x00000040;
    public static UInt32 ulJ1939J1587TripTotals = 0x00000080;
    public static UInt32 ulVehicleVINInformation = 0x00000100;
    public static UInt32 ulCumminsDTCs = 0x00000200;

    /// <summary>
    /// Bits 10 and 11 are tested nowhere in PrintTruckDataReport, so setting them adds no section.
    /// </summary>
    public static UInt32 ulReservedForLaterZB_BIT10 = 0x00000400;
    public static UInt32 ulReservedForLaterZB_BIT11 = 0x00000800;

    public static UInt32 DiagnosticsReadinessInfo = 0x00001000;
    public static UInt32 ulJ1939CommandedTestResultsDM8DM30 = 0x00002000;
    public static UInt32 ulJ1939EngineConfigurationEC1EC2EC3 = 0x00004000;
    public static UInt32 ulJ1939SPNSupportDM24 = 0x00008000;
    public static UInt32 ulJ1939MonitorPerformanceDM20 = 0x00010000;
    public static UInt32 ulJ1939Parameters = 0x00020000;
    public static UInt32 ulJ1587Parameters = 0x00040000;
    public static UInt32 ulDEFAndSCR = 0x00080000;
    public static UInt32 ulCruiseVehicleSettings = 0x00100000;
    public static UInt32 ulShopInformation = 0x00200000;
    public static UInt32 ulUDSDTCs = 0x00400000;
    public static UInt32 ulMode3Mode7ModeADTCs = 0x00800000;
    public static UInt32 ulMode2FFParameters = 0x01000000;
    public static UInt32 ulMode1Parameters = 0x02000000;
    public static UInt32 ulMode6OBDMIDs = 0x04000000;
    public static UInt32 ulMode9INFOTYPES = 0x08000000;
    public static UInt32 ulOBDIIVINInformation = 0x10000000;


    public static UInt32 ulMonitors = 0x20000000;
    public static UInt32 ulVehicleInformation = 0x40000000;

    /// <summary>
    /// This is the top bit. It is still seen as set because ulConfig is unsigned, so (ulConfig
    /// &amp; ulWWHDTCs) &gt; 0 holds whenever the bit is on.
    /// </summary>
    public static UInt32 ulWWHDTCs = 0x80000000;

    #endregion


    #region  "Utility Functions"

    /// <summary>
    /// Wraps the text in a font element with the fixed face and black color and no extra
    /// attributes. The text is inserted as given, not escaped.
    /// </summary>
    private static string WrapString(string Output)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<font face=\"Frutiger Linotype, Courier New\" color=\"#000000\">");
        sbHTML.Append(Output);
        sbHTML.Append("</font>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// Writes the opening font tag, then any extra attribute text, then the content. Whatever
    /// h.ToString() returns is placed after the color attribute and before the tag's closing
    /// bracket with no separator added, so it must be attribute text carrying its own leading
    /// space. The byte, uint and double variants below follow the same steps and differ only in the
    /// value type appended.
    /// </summary>
    private static string FormatTextCell(string Output, HTMLFormatContainer h = null)
    {
        const String Face = "Frutiger Linotype, Courier New";
        const String Color = "#000000";

        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<font face = \"");
        sbHTML.Append(Face);
        sbHTML.Append("\" color = \"");
        sbHTML.Append(Color);
        sbHTML.Append("\"");
        if (h != null)
        {
            //If the user wants us to add HTML
            sbHTML.Append(h.ToString());
        }
        sbHTML.Append(">");
        sbHTML.Append(Output);
        sbHTML.Append("</font>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// The byte is appended as its decimal text, so 0x0C is written as "12".
    /// </summary>
    private static string FormatByteCell(byte Output, HTMLFormatContainer h = null)
    {
        const String Face = "Frutiger Linotype, Courier New";
        const String Color = "#000000";

        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<font face = \"");
        sbHTML.Append(Face);
        sbHTML.Append("\" color = \"");
        sbHTML.Append(Color);
        sbHTML.Append("\"");
        if (h != null)
        {
            //If the user wants us to add HTML
            sbHTML.Append(h.ToString());
        }
        sbHTML.Append(">");
        sbHTML.Append(Output);
        sbHTML.Append("</font>");
        return sbHTML.ToString();
    }
    private static string FormatUintCell(uint Output, HTMLFormatContainer h = null)
    {
        const String Face = "Frutiger Linotype, Courier New";
        const String Color = "#000000";

        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<font face = \"");
        sbHTML.Append(Face);
        sbHTML.Append("\" color = \"");
        sbHTML.Append(Color);
        sbHTML.Append("\"");
        if (h != null)
        {
            //If the user wants us to add HTML
            sbHTML.Append(h.ToString());
        }
        sbHTML.Append(">");
        sbHTML.Append(Output);
        sbHTML.Append("</font>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// StringBuilder.Append(double) uses the current culture, so 3.5 may come out as "3,5" where
    /// the decimal separator is a comma.
    /// </summary>
    private static string FormatDoubleCell(double Output, HTMLFormatContainer h = null)
    {
        const String Face = "Frutiger Linotype, Courier New";
        const String Color = "#000000";

        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<font face = \"");
        sbHTML.Append(Face);
        sbHTML.Append("\" color = \"");
        sbHTML.Append(Color);
        sbHTML.Append("\"");
        if (h != null)
        {
            //If the user wants us to add HTML
            sbHTML.Append(h.ToString());
        }
        sbHTML.Append(">");
        sbHTML.Append(Output);
        sbHTML.Append("</font>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// Dispatches on the runtime type: byte, uint, double and string each get their own formatter,
    /// and anything else uses ToString. Only exact types match, so a boxed int 5 is not a uint and
    /// falls through to ToString, giving "5".
    /// </summary>
    private static string FormatValue(object Output, HTMLFormatContainer h = null)
    {
        if (Output is byte)
        {
            return FormatByteCell((byte)Output, h);
        }
        if (Output is uint)
        {
            return FormatUintCell((uint)Output, h);
        }
        if (Output is double)
        {
            return FormatDoubleCell((double)Output, h);
        }
        if (Output is string)
        {
            return FormatTextCell((string)Output, h);
        }
        // Null matches none of the type tests above. Without this check, Output.ToString() below
        // would throw, so null becomes an empty cell instead.
        if (Output == null)
        {
            return FormatTextCell("", h);
        }
        //Standard formatting
        return FormatTextCell(Output.ToString(), h);
    }
    /// <summary>
    /// Wraps the text in an r element. The text is passed as a format argument, not as the format
    /// string, so braces in it are copied unchanged.
    /// </summary>
    private static string FormatTemplate(string Output)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.AppendFormat("<r>{0}</r>", Output);
        return sbHTML.ToString();
    }
    /// <summary>
    /// Uses the same fixed font element as the other helpers, but with no extra attributes, and
    /// with the content first wrapped in an r element by FormatTemplate.
    /// </summary>
    private static string WrapFormattedValue(string Output)
    {
        StringBuilder sbHTML = new StringBuilder();
        const String Face = "Frutiger Linotype, Courier New";
        const String Color = "#000000";
        sbHTML.Append("<font face = \"");
        sbHTML.Append(Face);
        sbHTML.Append("\" color = \"");
        sbHTML.Append(Color);
        sbHTML.Append("\">");
        sbHTML.Append(FormatTemplate(Output));
        sbHTML.Append("</font>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// Works like FormatTextCell but puts the content inside an r element. FormatHeaderBlock uses
    /// it for title rows.
    /// </summary>
    private static string FormatParagraphCell(string Output, HTMLFormatContainer h = null)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<font face = \"Frutiger Linotype, Courier New\" color = \"#000000\"");
        if (h != null)
        {
            //If the user wants us to add HTML
            sbHTML.Append(h.ToString());
        }
        sbHTML.Append(">");
        sbHTML.Append("<r>");
        sbHTML.Append(Output);
        sbHTML.Append("</r>");
        sbHTML.Append("</font>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// Always builds a container, even for the default empty color. FormatHeaderBlock therefore
    /// always receives a non-null h, and the container's ToString output is always inserted.
    /// </summary>
    private static string FormatColoredText(string Output, string BackgroundColor = "")
    {
        return FormatHeaderBlock(Output, new HTMLFormatContainer() { BackgroundColor = BackgroundColor });
    }
    /// <summary>
    /// Produces one row holding a single paragraph cell. AppendReportBody and
    /// WriteOBDIIParameterTable reach it through FormatColoredText for their titles.
    /// </summary>
    private static string FormatHeaderBlock(string Output, HTMLFormatContainer h = null)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<tr>");
        sbHTML.Append(FormatParagraphCell(Output, h));
        sbHTML.Append("</tr>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// Same as FormatParagraphCell, except the content goes in a b element instead of an r element.
    /// </summary>
    private static string FormatCellContent(string Output, HTMLFormatContainer h = null)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<font face = \"Frutiger Linotype, Courier New\" color = \"#000000\"");
        if (h != null)
        {
            //If the user wants us to add HTML
            sbHTML.Append(h.ToString());
        }
        sbHTML.Append(">");
        sbHTML.Append("<b>");
        sbHTML.Append(Output);
        sbHTML.Append("</b>");
        sbHTML.Append("</font>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// As with FormatColoredText, a container is always created, so the row is built with a
    /// non-null h.
    /// </summary>
    private static string FormatColoredCell(string Output, string BackgroundColor = "")
    {
        return FormatCellBlock(Output, new HTMLFormatContainer() { BackgroundColor = BackgroundColor });
    }

    private static string FormatCellBlock(string Output, HTMLFormatContainer h = null)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<tr>");
        sbHTML.Append(FormatCellContent(Output, h));
        sbHTML.Append("</tr>");
        return sbHTML.ToString();
    }

    /// <summary>
    /// Wraps each string in an HTMLObject with a null second argument and passes the array to
    /// FormatObjectTable, which writes one row. The header row of WriteOBDIIParameterTable comes
    /// from here. A null array throws at Fields.Length.
    /// </summary>
    private static string FormatStringArrayTable(string[] Fields)
    {
        var objectSelection = new List<HTMLObject>();
        for(int x = 0; x < Fields.Length; x++)
        {
            objectSelection.Add(new HTMLObject(Fields[x], null));
        }
        
        return FormatObjectTable(objectSelection.ToArray());
    }
    /// <summary>
    /// Writes one row in array order, formatting each object's Content through FormatValue with its
    /// Formatting. An empty array gives an empty row. Each cell is written with AppendLine, so it
    /// sits on its own line.
    /// </summary>
    private static string FormatObjectTable(HTMLObject[] Select)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.AppendLine("<tr>");
        for (int n = 0; n < Select.Length; n++)
        {
            sbHTML.AppendLine(ReportClass.FormatValue(Select[n].Content, Select[n].Formatting));
        }
        sbHTML.AppendLine("</tr>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// Writes every item as text with no extra attributes, skipping FormatValue's type checks. List
    /// order is column order.
    /// </summary>
    private static string FormatStringListTable(List<string> Select)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.AppendLine("<tr>");
        for (int n = 0; n < Select.Count; n++)
        {
            sbHTML.AppendLine(ReportClass.FormatTextCell(Select[n]));
        }
        sbHTML.AppendLine("</tr>");
        return sbHTML.ToString();
    }
    /// <summary>
    /// Each item goes through FormatValue with no formatting, so numbers, strings and nulls each
    /// get their own case.
    /// </summary>
    private static string FormatObjectListTable(List<object> Select)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.AppendLine("<tr>");
        for (int n = 0; n < Select.Count; n++)
        {
            sbHTML.AppendLine(ReportClass.FormatValue(Select[n]));
        }
        sbHTML.AppendLine("</tr>");
        return sbHTML.ToString();
    }




    /// <summary>
    /// Copies the six arguments into the container's properties by name and passes the container to
    /// FormatTableOpenTag. Which string lands in which property depends only on argument position.
    /// </summary>
    private static string CreateStyledTable(string Width, string BackgroundColor, string Alignment, string CellSpacing, string CellPadding, string Border)
    {
        return FormatTableOpenTag(new HTMLFormatContainer() { Width = Width, BackgroundColor = BackgroundColor, Alignment = Alignment,  CellSpacing = CellSpacing, CellPadding = CellPadding, Border = Border});
    }
    /// <summary>
    /// Writes only the opening table tag. The caller must append the closing tag after its rows, as
    /// AppendReportBody does with "&lt;/TABLE&gt;".
    /// </summary>
    private static string FormatTableOpenTag(HTMLFormatContainer h = null)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<table");
        if (h != null)
        {
            //If the user wants us to add HTML
            sbHTML.Append(h.ToString());
        }
        sbHTML.Append(">");
        return sbHTML.ToString();
    }

    /// <summary>
    /// Builds a two-cell row: the label, then the value, each in the fixed font element. Both
    /// strings are written as given with no escaping, so any markup in them stays markup.
    /// </summary>
    private static string FormatLabeledValue(string Name, string Value)
    {
        StringBuilder sbHTML = new StringBuilder();
        sbHTML.Append("<tr><td><font face=\"Frutiger Linotype, Courier New\" color=\"#000000\">" + Name + "</font></td>");
        sbHTML.Append("<td><font face=\"Frutiger Linotype, Courier New\" color=\"#000000\">");
        sbHTML.Append(Value);
        sbHTML.Append("</font></td></tr>");
        return sbHTML.ToString();
    }
    #endregion

    #region "Report body and OBD-II parameters"

    /// <summary>
    /// The closing section's logo is read from the same ScanTool folder as the report header image.
    /// </summary>
    private static string zenvadexLogo = Utilities.GetModuleDirectory() + "/ScanTool/zenvadex.png";

    /// <summary>
    /// Opens the HTML document and writes the header: the header image (embedded as Base64 when
    /// images are requested and the file can be read), the title, the subtitle and the date.
    /// </summary>
    private static void AppendReportBody(ref GlobalsClass Globals, string szTitle, string szSubTitle, string szReportHeaderImageFilename, Boolean bPrintImagesInHTMLFile, StringBuilder sbOut)
    {
        Log.Logger.Information("AppendReportBody");
        sbOut.AppendLine("<HTML>");
        sbOut.AppendLine("<HEAD>");
        sbOut.AppendLine("<META charset=\"utf-8\">");
        // The title is escaped here and again for the heading row below. A null title throws at
        // this line, after the opening tags have already been appended.
        sbOut.AppendLine("<TITLE>" + EscapeHtmlText(szTitle) + "</TITLE>");
        sbOut.AppendLine("</HEAD>");
        sbOut.AppendLine("<BODY>");

        string szImageBase64;
        // The && short-circuits, so the image file is not read at all when images are off. If the
        // read fails, the header simply has no image and the rest is still written.
        if (bPrintImagesInHTMLFile == true && Utilities.ReadImageFileConvertToBase64(szReportHeaderImageFilename, out szImageBase64))
        {
            sbOut.AppendLine("<IMG Width=30% Align=Middle src=\"data:image/png;base64," + szImageBase64 + "\">");
        }

        // Every table opened in this file uses these same six arguments, so all the tables share
        // one style.
        sbOut.AppendLine(CreateStyledTable("80%", "Left", "2", "2", "#000040", "10pt"));
        sbOut.AppendLine(FormatColoredText(EscapeHtmlText(szTitle), "#000040"));
        sbOut.AppendLine(FormatColoredText(EscapeHtmlText(szSubTitle), "#000040"));
        // The date comes from DateTime.Now, formatted in the current culture, and is placed in the
        // header table as a labelled row.
        sbOut.AppendLine(FormatLabeledValue("Date", DateTime.Now.ToString()));
        // Closes the header table. The HR that follows separates the header from the first
        // section.
        sbOut.AppendLine("</TABLE>");
        sbOut.AppendLine("<HR>");
    }

    /// <summary>
    /// Writes the OBD-II Mode 1 (current data) parameters of every ECM that answered.
    /// </summary>
    private static void WriteMode1Report(GlobalsClass Globals, StringBuilder sbOut)
    {
        Log.Logger.Information("WriteMode1Report");
        // Mode 1 and Mode 2 differ only in the matrix taken from Globals.cMode1Mode2 and in the
        // title, so both go through WriteOBDIIParameterTable.
        WriteOBDIIParameterTable(Globals, Globals.cMode1Mode2.Mode1ParameterMatrix, "OBD-II Mode 1 Parameters", sbOut);
    }

    /// <summary>
    /// Writes the OBD-II Mode 2 (freeze frame) parameters of every ECM that answered.
    /// </summary>
    private static void WriteMode2Report(GlobalsClass Globals, StringBuilder sbOut)
    {
        Log.Logger.Information("WriteMode2Report");
        WriteOBDIIParameterTable(Globals, Globals.cMode1Mode2.Mode2ParameterMatrix, "OBD-II Mode 2 Freeze Frame Parameters", sbOut);
    }

    /// <summary>
    /// One row per sub-parameter of each PID record, in ECM then PID order. Records with no
    /// sub-parameters add nothing, and values of "??" (unknown) are left out, as in BuildReport.
    /// </summary>
    private static void WriteOBDIIParameterTable(GlobalsClass Globals, FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace.RP1210_OBDII_Mode1Mode2.RP1210_OBDII_Mode1Mode2PIDRecord[,] Matrix, string szTitle, StringBuilder sbOut)
    {
        sbOut.AppendLine(CreateStyledTable("80%", "Left", "2", "2", "#000040", "10pt"));
        sbOut.AppendLine(FormatColoredText(szTitle, "#000040"));
        sbOut.AppendLine("<HR>");
        sbOut.AppendLine(CreateStyledTable("80%", "Left", "2", "2", "#000040", "10pt"));
        // These seven headings match, in order, the seven values in each data row below.
        sbOut.AppendLine(FormatStringArrayTable(new string[] { "ECM", "PID", "Description", "Value (Metric)", "Units Metric", "Value (English)", "Units English" }));

        // The first dimension is walked in the outer loop and the second inside it, so rows come
        // out grouped by the first index. Every entry of the matrix must be non-null, because its
        // fields are read directly.
        for (int e = 0; e < Matrix.GetLength(0); e++)
        {
            for (int p = 0; p < Matrix.GetLength(1); p++)
            {
                // ucNumSubPIDs bounds the loop, so szValueMetric, szSubPIDDescription and
                // szValueEnglish need at least that many entries. A count of 0 adds no row for
                // that record.
                for (int x = 0; x < Matrix[e, p].ucNumSubPIDs; x++)
                {
                    string szValue = Matrix[e, p].szValueMetric[x];
                    // A row is dropped only when the metric value is exactly "??". Null or empty
                    // values still produce a row with an empty value cell. For example, "12.5" is
                    // kept, "??" is skipped and "" is kept.
                    if (string.IsNullOrEmpty(szValue) || !szValue.Equals("??"))
                    {
                        // The ECM is formatted with the format string from Globals, and the PID is
                        // written as two hex digits, so a PID of 12 shows as 0x0C. The English
                        // value is not checked for "??".
                        sbOut.AppendLine(FormatStringListTable(new List<string>
                        {
                            "0x" + Matrix[e, p].ulECM.ToString(Globals.szOBDIIECMFormat),
                            "0x" + Matrix[e, p].ucPID.ToString("X2"),
                            Matrix[e, p].szSubPIDDescription[x],
                            szValue,
                            Matrix[e, p].szUnitsMetric,
                            Matrix[e, p].szValueEnglish[x],
                            Matrix[e, p].szUnitsEnglish
                        }));
                    }
                }
            }
        }

        // The three BR lines leave space before whatever section follows.
        sbOut.AppendLine("</TABLE>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
        sbOut.AppendLine("<BR>");
    }
    #endregion

    #region "PrintTruckDataReport"

    private static string EscapeHtmlText(string input)
    {
        // The "&" replacement must run first. Otherwise the "&" inside the entities made by the
        // later replacements would be escaped again, e.g. "<" would end up as "&amp;lt;". A null
        // input throws here.
        return input.Replace("&", "&amp;").Replace(">", "&gt;").Replace("“", "&quot;").Replace("<", "&lt;");
    }


    /// <summary>
    /// Sections are appended in the fixed order of the tests below, not in bit order. With ulConfig
    /// = ulShopInformation | ulJ1939DTCs = 0x00200001, the dealer section comes first even though
    /// its bit is higher. Globals is passed by reference only to AppendReportBody; every other
    /// section receives it by value.
    /// </summary>
    public static void PrintTruckDataReport(ref GlobalsClass Globals, string szTitle, string szSubTitle, string szTechNameEntered, string szTechNumberEntered, UInt32 ulConfig, string szReportHeaderImageFilename, Boolean bPrintImagesInHTMLFile, out String szOut)
    {
        Log.Logger.Information("");
        // The builder starts with room for 2097152 characters, so a large report seldom has to
        // regrow it. It still grows past that size when needed.
        StringBuilder sbHTML = new StringBuilder(2097152);

        //Start the report
        AppendReportBody(ref Globals, szTitle, szSubTitle, szReportHeaderImageFilename, bPrintImagesInHTMLFile, sbHTML);

        // Because ulConfig is unsigned, "> 0" means "not zero" for every flag, including the top
        // bit.
        if ((ulConfig & ReportClass.ulShopInformation) > 0)
        {
            AppendDealerReport(Globals, bPrintImagesInHTMLFile, szTechNameEntered, szTechNumberEntered, sbHTML);
        }

        if ((ulConfig & ReportClass.ulVehicleInformation) > 0)
        {
            AppendVehicleReport(Globals, sbHTML);
        }


        if ((ulConfig & ReportClass.ulJ1939DTCs) > 0)
        {
            PrintJ1939DTCs(Globals, bPrintImagesInHTMLFile, sbHTML);
        }

        if ((ulConfig & ReportClass.ulCumminsDTCs) > 0)
        {
            PrintCumminsDTCs(Globals, bPrintImagesInHTMLFile, sbHTML);
        }

        if ((ulConfig & ReportClass.ulJ1587DTCs) > 0)
        {
            PrintJ1587DTCs(Globals, bPrintImagesInHTMLFile, sbHTML);
        }

        if ((ulConfig & ReportClass.ulUDSDTCs) > 0)
        {
            PrintUDSDTCs(Globals, sbHTML);
        }

        if ((ulConfig & ReportClass.ulWWHDTCs) > 0)
        {
            PrintWWHDTCs(Globals, sbHTML);
        }

        if ((ulConfig & ReportClass.ulMode3Mode7ModeADTCs) > 0)
        {
            AppendFaultReport(Globals, sbHTML);
        }

        if ((ulConfig & ReportClass.ulJ1939FreezeFramesDM4DM25) > 0)
        {
            PrintJ1939FreezeFramesDM4DM25(Globals, sbHTML);
        }
        // The Mode 2 freeze frame table directly follows the J1939 freeze frames, so the two
        // freeze frame sections sit together.
        if ((ulConfig & ReportClass.ulMode2FFParameters) > 0)
        {
            WriteMode2Report(Globals, sbHTML);
        }

        if ((ulConfig & ReportClass.ulJ1939J2012DTCs) > 0)
        {
            PrintJ1939J2012DTCs(Globals, bPrintImagesInHTMLFile, sbHTML);
        }

        if ((ulConfig & ReportClass.ulJ1939Components) > 0)
        {
            PrintJ1939ComponentInformation(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.ulJ1587Components) > 0)
        {
            PrintJ1587ComponentInformation(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.ulMode9INFOTYPES) > 0)
        {
            BuildParameterReport(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.ulVehicleVINInformation) > 0)
        {
            PrintVehicleVINInformation(Globals, sbHTML);
        }

        if ((ulConfig & ReportClass.ulOBDIIVINInformation) > 0)
        {
            PrintVehicleVINInformationOBDII(Globals, sbHTML);
        }

        if ((ulConfig & ReportClass.ulJ1939J1587TruckTotals) > 0)
        {
            PrintJ1939J1587TruckTotalsInformation(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.ulJ1939J1587TripTotals) > 0)
        {
            PrintJ1939J1587TripTotalsInformation(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.ulCruiseVehicleSettings) > 0)
        {
            PrintCruiseVehicleSettings(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.DiagnosticsReadinessInfo) > 0)
        {
            DiagnosticsReadinessInformation(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.ulMonitors) > 0)
        {
            BuildReport(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.ulMode6OBDMIDs) > 0)
        {
            AppendMode6MonitorReport(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.ulJ1939SPNSupportDM24) > 0)
        {
            PrintJ1939SPNSupportDM24(Globals, sbHTML);
        }

        if ((ulConfig & ReportClass.ulJ1939CommandedTestResultsDM8DM30) > 0)
        {
            PrintJ1939CommandedTestResultsDM8DM30(Globals, sbHTML);
        }


        if ((ulConfig & ReportClass.ulJ1939MonitorPerformanceDM20) > 0)
        {
            PrintJ1939MonitorPerformanceRatioDM20(Globals, sbHTML);
        }


        if ((ulConfig & ReportClass.ulJ1939EngineConfigurationEC1EC2EC3) > 0)
        {
            PrintJ1939EngineConfiguration(Globals, sbHTML);
        }

        if ((ulConfig & ReportClass.ulDEFAndSCR) > 0)
        {
            PrintDEFAndSCR(Globals, sbHTML);
        }

        if ((ulConfig & ReportClass.ulJ1939Parameters) > 0)
        {
            PrintJ1939Parameters(Globals, sbHTML);
        }
        if ((ulConfig & ReportClass.ulJ1587Parameters) > 0)
        {
            PrintJ1587Parameters(Globals, sbHTML);
        }
        // The Mode 1 parameters come last, even though their bit, 0x02000000, sits in the middle
        // of the mask.
        if ((ulConfig & ReportClass.ulMode1Parameters) > 0)
        {
            WriteMode1Report(Globals, sbHTML);
        }

        // The closing section is added whatever ulConfig holds, so a mask of 0 still produces the
        // header and the closing section.
        PrintReportClosingSection(Globals, bPrintImagesInHTMLFile, sbHTML);
        Log.Logger.Information("Cleaning up from truck report generation");
        // szOut is assigned only after every section has been written. If any section throws, the
        // exception leaves the method and no text is returned.
        szOut = sbHTML.ToString();
        Log.Logger.Information("Done cleaning up from truck report generation");
    }
    #endregion
}
