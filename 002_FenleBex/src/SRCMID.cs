using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// ===============================================================================================
// Automated Diagnostic Protocol Decoder
// Interpreter for SAE J1939 and J1587 protocols
//
// *** Module SRCMID ***
// For lookups for SAE J1587 and J1939 Source Addresses (SRC) and Message ID (MID) Indicators
// ===============================================================================================
public static partial class SRCMID
{
	/// <summary>
	/// Lookup function which returns a Source Address Description given the value of J1939 Source Address (SRC)
	/// </summary>
	/// <param name="ucSRC"></param>
	/// <returns></returns>
	public static string LookupSRCDescription(byte ucSRC)
	{
		// ucSRC is used as a position in the array; the table has one entry per byte value, each at
		// the index equal to its address.
		return J1939SourceAddresses[ucSRC].szDescription;
	}

	/// <summary>
	/// Lookup function which returns a MID Description given the value of MID
	/// </summary>
	/// <param name="ucMID"></param>
	/// <returns></returns>
	public static string LookupMIDDescription(byte ucMID)
	{
		// ucMID is also used as a position; MIDTable has one entry per byte value, each at the
		// index equal to its MID.
		return MIDTable[ucMID].HeaderDescription;
	}

	/// <summary>
	/// Grab the FMI description given the ucFMI and the protocol
	/// </summary>
	/// <param name="ucFMI"></param>
	/// <param name="szProtocol"></param>
	/// <param name="szDescription">Output Description for the FMI</param>
	/// <returns></returns>
	public static bool GetFMIDescription(byte ucFMI, string szProtocol, out string szDescription)
	{
		// Stays empty when szProtocol matches none of the names below, so an unknown protocol
		// still produces an empty description.
		string szDesc = ""; // return / output

		// The string comparison is ordinal and case-sensitive. "j1939" or a null szProtocol
		// matches neither branch and leaves the description empty.
		if (szProtocol == "J1939" || szProtocol == "SPEC")
		{
			// The J1939 table has 32 entries in FMI order, so the array position equals the FMI
			// for 0 to 31. For example, ucFMI 31 gives "Condition exists". A value of 32 or more
			// throws IndexOutOfRangeException.
			szDesc = J1939FMIs[ucFMI].szDescription;
		}
		else if (szProtocol == "J1587" || szProtocol == "J1708")
		{
			// The J1587 table also has 32 entries in FMI order, 0 to 31.
			szDesc = J1587FMIs[ucFMI].szDescription;
		}

		// Assign out results
		szDescription = szDesc;
		// The result is true in every case that returns, including an unmatched protocol with an
		// empty description, so callers cannot use it to tell whether a description was found.
		return true;
	}
}
