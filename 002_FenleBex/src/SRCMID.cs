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
    /// Partial list of SAE J1939 Source Addresses for ECMs and ECUs, including undocumented ones.
    /// </summary>
    public static readonly EcmSourceEntry[] J1939SourceAddresses =
	{
		new EcmSourceEntry(0xA4, "Engine/Retarder (Siemens VDO)"),
		new EcmSourceEntry(0x61, "Engine/Retarder (Mercedes)"),
		new EcmSourceEntry(0x01, "Alternator / Electrical Charging System"),
		new EcmSourceEntry(0x02, "Brakes - System Control"),
		new EcmSourceEntry(0x04, "Aftertreatment System"),
		new EcmSourceEntry(0x08, "Air Conditioner 1"),
		new EcmSourceEntry(0x0B, "Suspension - Front"),
		new EcmSourceEntry(0x0F, "Retarder - Driveline"),
		new EcmSourceEntry(0x13, "Brakes - Trailer"),
		new EcmSourceEntry(0x21, "Fuel System"),
		new EcmSourceEntry(0x2F, "Trailer Control Unit"),
		new EcmSourceEntry(0x80, "Battery Charger #1"),
		new EcmSourceEntry(0x90, "Forward Aided Driving"),
		new EcmSourceEntry(0x91, "Rear Aided Driving"),
		new EcmSourceEntry(0x92, "Rear Aided Driving"),
		new EcmSourceEntry(0x99, "Shift Console 1"),
		new EcmSourceEntry(0x9F, "Shift Console - Secondary")
	};

	/// <summary>
	/// List of SAE J1587 and J1939 Failure Mode Indicators (FMI) as described by J1587 Rev May-2018 and J1939 Rev May-2018
	/// </summary>
	public static readonly FailureMode[] J1587FMIs =
	{
		new FailureMode(0,	"Data Valid But Above Normal Operational Range - Most Severe Level"),
		new FailureMode(1,	"Data Valid But Below Normal Operational Range - Most Severe Level"),
		new FailureMode(2,	"Data Erratic, Intermittent, or Incorrect!"),
		new FailureMode(3,	"Voltage Above Normal or Shorted to High Source"),
		new FailureMode(4,	"Voltage Below Normal or Shorted to Low Source"),
		new FailureMode(5,	"Current Below Normal or Open Circuit"),
		new FailureMode(6,	"Current Above Normal or Grounded Circuit"),
		new FailureMode(7,	"Mechanical System Not Responding Properly"),
		new FailureMode(8,	"Abnormal Frequency, Pulse Width, or Period"),
		new FailureMode(9,	"Abnormal update rate"),
		new FailureMode(10, "Abnormal Rate of Change"),
		new FailureMode(11, "Failure Mode Not Identifiable"),
		new FailureMode(12, "Bad Intelligent Device or Component"),
		new FailureMode(13, "Calibration required"),
		new FailureMode(14, "Special Instructions"),
		new FailureMode(15, "Data Valid But Above Normal Operational Range - Least Severe Level"),
		new FailureMode(16, "Data Valid But Above Normal Operational Range - Moderately Severe Level"),
		new FailureMode(17, "Data Valid But Below Normal Operational Range - Least Severe Level"),
		new FailureMode(18, "Data Valid But Below Normal Operational Range - Moderately Severe Level"),
		new FailureMode(19, "Received Network Data In Error"),
		new FailureMode(20, "Data Drifted High"),
		new FailureMode(21, "Data Drifted Low")
	};

	/// <summary>
	/// List of SAE J1939 Failure Mode Indicators (FMI) as described by J1587 Rev May-2018 and J1939 Rev May-2018
	/// The J1939 FMI list is a superset of J1587 with new FMIs for 23..31 (ASN.1 specification)
	/// </summary>
	public static readonly FailureMode[] J1939FMIs =
	{
		new FailureMode(0,	"Data valid but above normal operational range – Most severe level"),
		new FailureMode(1,	"Data valid but below normal operational range – Most severe level"),
		new FailureMode(2,	"Data erratic, intermittent or incorrect"),
		new FailureMode(3,	"Voltage above normal, or shorted to high source"),
		new FailureMode(4,	"Voltage below normal, or shorted to low source"),
		new FailureMode(5,	"Current below normal or open circuit"),
		new FailureMode(6,	"Current above normal or grounded circuit"),
		new FailureMode(7,	"Mechanical system not responding or out of adjustment"),
		new FailureMode(8,	"Abnormal frequency or pulse width or period"),
		new FailureMode(9,	"Abnormal update rate"),
		new FailureMode(10, "Abnormal rate of change"),
		new FailureMode(11, "Failure mode not identifiable"),
		new FailureMode(12, "Bad intelligent device or component"),
		new FailureMode(13, "Out of calibration"),
		new FailureMode(14, "Special instructions"),
		new FailureMode(15, "Data valid but above normal operating range – Least severe level"),
		new FailureMode(16, "Data valid but above normal operating range – Moderately severe level"),
		new FailureMode(17, "Data valid but below normal operating range – Least severe level"),
		new FailureMode(18, "Data valid but below normal operating range – Moderately severe level"),
		new FailureMode(19, "Received network data in error"),
		new FailureMode(20, "Data drifted high"),
		new FailureMode(21, "Data drifted low"),
		new FailureMode(22, "(reserved)"),
		new FailureMode(23, "(reserved)"),
		new FailureMode(24, "(reserved)"),
		new FailureMode(25, "(reserved)"),
		new FailureMode(26, "(reserved)"),
		new FailureMode(27, "(reserved)"),
		new FailureMode(28, "(reserved)"),
		new FailureMode(29, "(reserved)"),
		new FailureMode(30, "(reserved)"),
		new FailureMode(31, "Condition exists")
    };

	// J1587 MIDs - See https://www.sae.org/standards/content/j1587_201904/

	/// <summary>
	/// Partial list of SAE J1587 Message Identification (MID) indicators.
	/// </summary>
	public static readonly MessageIdEntry[] MIDTable =
	{ new MessageIdEntry(128, "Service/Maintenance Computer"),
	  new MessageIdEntry(135, "Weighing Systems"),
	  new MessageIdEntry(136, "Aftertreatment/Exhaust Fluid (EFS) Control"),
	  new MessageIdEntry(137, "Data Logging/Trip Monitor"),
	  new MessageIdEntry(140, "Instrument Cluster"),
	  new MessageIdEntry(143, "NAV & Communications Console"),
	  new MessageIdEntry(144, "Clock & Calendar"),
	  new MessageIdEntry(159, "Time Indicator"),
	  new MessageIdEntry(163, "Audible Alarm"),
	  new MessageIdEntry(166, "Tilt Control Module"),
	  new MessageIdEntry(167, "CommCenter Telematics Control"),
	  new MessageIdEntry(168, "Network Input/Output Module"),
	  new MessageIdEntry(170, "Operator Display"),
	  new MessageIdEntry(171, "Maintenance Reminder"),
	  new MessageIdEntry(172, "Transmission Control"),
	  new MessageIdEntry(173, "Cruise Control"),
	  new MessageIdEntry(175, "Fuel Systems"),
	  new MessageIdEntry(176, "Brake System, Electronic"),
	  new MessageIdEntry(177, "Road Speed Limit Control"),
	  new MessageIdEntry(178, "Endurance Brake Control"),
	  new MessageIdEntry(181, "Application Fieldbus Mgmt System"),
	  new MessageIdEntry(182, "Driver Reference"),
	  new MessageIdEntry(183, "Suspension System, Front, Electronic"),
	  new MessageIdEntry(184, "Suspension System, Drive Axle, Electronic"),
	  new MessageIdEntry(185, "Supplemental Compression Brake"),
	  new MessageIdEntry(186, "Power Takeoff"),
	  new MessageIdEntry(189, "Auxiliary Function Control"),
	  new MessageIdEntry(190, "Antilock Braking System"),
	  new MessageIdEntry(191, "Traction Control System"),
	  new MessageIdEntry(192, "Center Differential Control"),
	  new MessageIdEntry(193, "Variable Valve Actuation"),
	  new MessageIdEntry(194, "Engine Cylinder Cutout,Individual "),
	  new MessageIdEntry(195, "Feedback Suppression"),
	  new MessageIdEntry(196, "On/Off Road Control"),
	  new MessageIdEntry(198, "Chassis Ride Height Control"),
	  new MessageIdEntry(200, "Event Recorder"),
	  new MessageIdEntry(201, "Engine Cylinder Control Unit"),
	  new MessageIdEntry(203, "Central Tire Inflation System"),
	  new MessageIdEntry(204, "Air Supply, Compressor and Controls"),
	  new MessageIdEntry(205, "Mobile/Tower Configuration Module"),
	  new MessageIdEntry(207, "Electric Steering"),
	  new MessageIdEntry(208, "Trailer Control Module"),
	  new MessageIdEntry(209, "Gateway/Router"),
	  new MessageIdEntry(210, "Driveline Management"),
	  new MessageIdEntry(211, "Trip Recorder"),
	  new MessageIdEntry(212, "Tire Pressure Control Unit"),
	  new MessageIdEntry(213, "Battery Management System"),
	  new MessageIdEntry(214, "Hybrid System Management"),
	  new MessageIdEntry(215, "Pedal Systems Management"),
	  new MessageIdEntry(216, "Secondary Driver Control"),
	  new MessageIdEntry(217, "Auxiliary Gateway/Network Interface"),
	  new MessageIdEntry(218, "Fifth Wheel Control"),
	  new MessageIdEntry(219, "Security, Theft, Slow/No Motion"),
	  new MessageIdEntry(220, "Powertrain Integrated Cooling"),
	  new MessageIdEntry(221, "Vehicle Health Monitor"),
	  new MessageIdEntry(222, "Power Distribution Module"),
	  new MessageIdEntry(223, "Air Treatment Management"),
	  new MessageIdEntry(224, "Door Control Unit"),
	  new MessageIdEntry(225, "Speed Potentiometer"),
	  new MessageIdEntry(226, "Regeneration"),
	  new MessageIdEntry(227, "Communication Data Link"),
	  new MessageIdEntry(228, "Engine Emission Control Device"),
	  new MessageIdEntry(229, "Body Multiplexing System"),
	  new MessageIdEntry(230, "Tire Management System"),
	  new MessageIdEntry(231, "On-Board National Archive"),
	  new MessageIdEntry(232, "Approved Vendor Equipment"),
	  new MessageIdEntry(233, "Instrument Cluster"),
	  new MessageIdEntry(234, "Multiple Driver Control Unit (MDAU)"),
	  new MessageIdEntry(235, "MedBox Pharma Control Unit 1"),
	  new MessageIdEntry(236, "MedBox Pharma Control Unit 2"),
	  new MessageIdEntry(237, "MedBox Pharma Control Unit 3"),
	  new MessageIdEntry(238, "MedBox Pharma Control Unit 4"),
	  new MessageIdEntry(239, "Unidentified Device 1"),
	  new MessageIdEntry(240, "Unidentified Device 2")
	  };

	/// <summary>
	/// Lookup function which returns a Source Address Description given the value of J1939 Source Address (SRC)
	/// </summary>
	/// <param name="ucSRC"></param>
	/// <returns></returns>
	public static string LookupSRCDescription(byte ucSRC)
	{
		// ucSRC is used as a position in the array, not matched against the address stored in each
		// entry. For example, ucSRC 2 returns the third entry, "Alternator / Electrical Charging
		// System", whose address is 0x01. Only values 0 to 16 fall inside the 17 entries; anything
		// larger throws IndexOutOfRangeException.
		return J1939SourceAddresses[ucSRC].szDescription;
	}

	/// <summary>
	/// Lookup function which returns a MID Description given the value of MID
	/// </summary>
	/// <param name="ucMID"></param>
	/// <returns></returns>
	public static string LookupMIDDescription(byte ucMID)
	{
		// ucMID is also used as a position, not compared with the MID number in each entry.
		// MIDTable holds 74 entries starting at MID 128, so ucMID 0 returns "Service/Maintenance
		// Computer" and ucMID 1 returns "Weighing Systems". Only values 0 to 73 fall inside the
		// table; anything larger throws IndexOutOfRangeException.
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
			// The J1587 table has only 22 entries, 0 to 21, so an FMI that is valid under J1939,
			// such as 31, throws IndexOutOfRangeException on this path.
			szDesc = J1587FMIs[ucFMI].szDescription;
		}

		// Assign out results
		szDescription = szDesc;
		// The result is true in every case that returns, including an unmatched protocol with an
		// empty description, so callers cannot use it to tell whether a description was found.
		return true;
	}
}
