/*
 * Appends three HTML sections to a caller-owned StringBuilder, reading from
 * g.cMode1Mode2.Mode1ParameterMatrix. Each section opens a styled table and writes a heading and a
 * column-header row. It then walks every ECM slot and emits one row per sub-PID of fixed matrix
 * columns, skipping values equal to "??". The first two sections show ECM, PID, name and value
 * from columns 1 and 65, and the third shows ECM, PID and value from columns 28 and 95.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Newtonsoft.Json;

using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren;
using FenleBex.Core.Brideren.RP1210NameSpace;
using Serilog;


public static partial class ReportClass
{

	/// <summary>
	/// Only appends to htmlStringBuilder and only reads g. Sections render in the order they are
	/// written.
	/// </summary>
	private static void BuildReport(GlobalsClass g, StringBuilder htmlStringBuilder)
	{
		Log.Logger.Information("ENTER: AddOBDIIMode1FreezeFrameParametersToHTML()");
		htmlStringBuilder.AppendLine(CreateStyledTable("", "", "", "", "", ""));
		htmlStringBuilder.AppendLine(FormatColoredText("", ""));
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine(CreateStyledTable("", "", "", "", "", ""));

		// The header row has four cells, matching the four values each data row supplies, so
		// adding a column means changing both.
		htmlStringBuilder.AppendLine(FormatObjectTable(new HTMLObject[] {
			new HTMLObject("", new HTMLFormatContainer() { Width = "" }),
			new HTMLObject("", new HTMLFormatContainer() { Width = "" }),
			new HTMLObject("", (HTMLFormatContainer)null),
			new HTMLObject("", (HTMLFormatContainer)null) }));


		// A slot reporting zero sub-PIDs adds no rows, so unused ECM slots simply leave nothing in
		// the table body.
		for (int e = 0; e < RP1210Class.MAX_OBDII_ECMS; e++)
		{

			for (int x = 0; x < g.cMode1Mode2.Mode1ParameterMatrix[e, 1].ucNumSubPIDs; x++)
			{

				// Every section formats the ECM ID with g.szOBDIIECMFormat. The index x selects
				// both value and description, so both arrays need at least ucNumSubPIDs items.
				string szECMID = "" + g.cMode1Mode2.Mode1ParameterMatrix[e, 1].ulECM.ToString(g.szOBDIIECMFormat);
				string szPID = "" + g.cMode1Mode2.Mode1ParameterMatrix[e, 1].ucPID.ToString("");
				string szValue = g.cMode1Mode2.Mode1ParameterMatrix[e, 1].szValueBinary[x];
				string szName = g.cMode1Mode2.Mode1ParameterMatrix[e, 1].szSubPIDDescription[x];


				// Only a value exactly equal to "??" is dropped, and a null or empty value is
				// still written. For example, values "1", "" and "??" give two rows.
				if (string.IsNullOrEmpty(szValue) || !szValue.Equals("??"))
				{
					htmlStringBuilder.AppendLine(FormatStringListTable(new List<string> { szECMID, szPID, szName, szValue }));
				}
			}
		}

		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");

		htmlStringBuilder.AppendLine(CreateStyledTable("", "", "", "", "", ""));
		htmlStringBuilder.AppendLine(FormatColoredText("", ""));
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine(CreateStyledTable("", "", "", "", "", ""));

		htmlStringBuilder.AppendLine(FormatObjectTable(new HTMLObject[] {
			new HTMLObject("", new HTMLFormatContainer() { Width = "" }),
			new HTMLObject("", new HTMLFormatContainer() { Width = "" }),
			new HTMLObject("", (HTMLFormatContainer)null),
			new HTMLObject("", (HTMLFormatContainer)null) }));

		for (int e = 0; e < RP1210Class.MAX_OBDII_ECMS; e++)
		{
			// Same row layout as the first section, but reading column 65 of each ECM row.
			for (int x = 0; x < g.cMode1Mode2.Mode1ParameterMatrix[e, 65].ucNumSubPIDs; x++)
			{

				string szECMID = "" + g.cMode1Mode2.Mode1ParameterMatrix[e, 65].ulECM.ToString(g.szOBDIIECMFormat);
				string szPID = "" + g.cMode1Mode2.Mode1ParameterMatrix[e, 65].ucPID.ToString("");
				string szValue = g.cMode1Mode2.Mode1ParameterMatrix[e, 65].szValueBinary[x];
				string szName = g.cMode1Mode2.Mode1ParameterMatrix[e, 65].szSubPIDDescription[x];


				if (string.IsNullOrEmpty(szValue) || !szValue.Equals("??"))
				{
					htmlStringBuilder.AppendLine(FormatStringListTable(new List<string> { szECMID, szPID, szName, szValue }));
				}
			}
		}

		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");

		htmlStringBuilder.AppendLine(CreateStyledTable("", "", "", "", "", ""));
		htmlStringBuilder.AppendLine(FormatHeaderBlock("", new HTMLFormatContainer { BackgroundColor = "" }));
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine(CreateStyledTable("", "", "", "", "", ""));

		// This header has three cells, matching the rows below, which omit the description.
		htmlStringBuilder.AppendLine(FormatObjectTable(new HTMLObject[] {
			new HTMLObject("", new HTMLFormatContainer() { Width = "" }),
			new HTMLObject("", new HTMLFormatContainer() { Width = "" }),
			new HTMLObject("", (HTMLFormatContainer)null) }));

		for (int e = 0; e < RP1210Class.MAX_OBDII_ECMS; e++)
		{
			for (int x = 0; x < g.cMode1Mode2.Mode1ParameterMatrix[e, 28].ucNumSubPIDs; x++)
			{

				string szECMID = "" + g.cMode1Mode2.Mode1ParameterMatrix[e, 28].ulECM.ToString(g.szOBDIIECMFormat);
				string szPID = "" + g.cMode1Mode2.Mode1ParameterMatrix[e, 28].ucPID.ToString("");
				string szValue = g.cMode1Mode2.Mode1ParameterMatrix[e, 28].szValueBinary[x];


				if (string.IsNullOrEmpty(szValue) || !szValue.Equals("??"))
				{
					htmlStringBuilder.AppendLine(FormatStringListTable(new List<string> { szECMID, szPID, szValue }));
				}
			}
			// Column 95 rows follow column 28 rows for the same ECM before the next ECM starts, so
			// the two columns interleave per ECM.
			for (int x = 0; x < g.cMode1Mode2.Mode1ParameterMatrix[e, 95].ucNumSubPIDs; x++)
			{

				string szECMID = "" + g.cMode1Mode2.Mode1ParameterMatrix[e, 95].ulECM.ToString(g.szOBDIIECMFormat);
				string szPID = "" + g.cMode1Mode2.Mode1ParameterMatrix[e, 95].ucPID.ToString("");
				string szValue = g.cMode1Mode2.Mode1ParameterMatrix[e, 95].szValueBinary[x];


				if (string.IsNullOrEmpty(szValue) || !szValue.Equals("??"))
				{
					htmlStringBuilder.AppendLine(FormatStringListTable(new List<string> { szECMID, szPID, szValue }));
				}
			}

		}

		// Trailing blank lines close the last section, like the spacing between earlier sections.
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");
		htmlStringBuilder.AppendLine("");
	}
}
