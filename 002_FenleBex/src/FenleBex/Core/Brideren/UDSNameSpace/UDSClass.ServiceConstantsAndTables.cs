/*
 * Holds the byte constants and lookup tables for building and reading diagnostic messages: service
 * identifiers, sub-function values for session control (0x10) and DTC reading (0x19), a 256-entry
 * table of negative-response codes and a 256-entry table of DTC failure sub-types. Both tables are
 * laid out so that element i carries code i, so a raw response byte can be used directly as the
 * array index without a search. Everything here is static and is set up once by the type's static
 * initializers. None of those initializers reads another field, so the order in which they run
 * does not matter. This part declares no methods; the values are plain data for other members to
 * read.
 */
namespace FenleBex.Core.Brideren.UDSNameSpace;

public partial class UDSClass
{
	/// <summary>
	/// Service identifier 0x10, stored as decimal 16. It is a static field rather than a const, so
	/// it is read at run time and cannot serve as a plain case label in a switch; compare it with
	/// == instead. In UDS a positive reply to this request starts with 0x50 (16 + 64). A negative
	/// reply starts with 0x7F, then this byte, then a code that NRCList can describe.
	/// </summary>
	public static byte UDS_S_0x10_DiagnosticSessionControl = 16;

	/// <summary>
	/// Service identifier 0x11, decimal 17. The same number appears as UDS_0x10_0x11_Reserved, but
	/// that constant is a second-byte sub-function value for session control. Equal numbers across
	/// the two families mean nothing; only a byte's position in the message decides which list
	/// applies.
	/// </summary>
	public static byte UDS_S_0x11_ECUReset = 17;

	/// <summary>
	/// Service identifier 0x27, decimal 39, whose positive reply begins 0x67 (39 + 64 = 103). In
	/// UDS this exchange runs in two steps: an odd sub-function asks for a seed, and the next even
	/// one sends the key. A caller must keep that order.
	/// </summary>
	public static byte UDS_S_0x27_SecurityAccess = 39;

	/// <summary>
	/// Service identifier 0x28, decimal 40, with positive reply byte 0x68 (104). Decimal 40 also
	/// indexes an NRCList entry, which is unrelated: NRCList is indexed by the code byte of a
	/// negative reply, not by a service identifier.
	/// </summary>
	public static byte UDS_S_0x28_CommunicationControl = 40;

	/// <summary>
	/// Service identifier 0x3E, decimal 62, with positive reply byte 0x7E (126). That is one below
	/// the 0x7F marker that opens a negative reply, so a test of the first reply byte written as
	/// &gt;= 0x7E would match both. UDS uses this request to keep a non-default session from timing
	/// out.
	/// </summary>
	public static byte UDS_S_0x3E_TesterPresent = 62;

	/// <summary>
	/// Service identifier 0x83, decimal 131, the first of five consecutive values 0x83 through 0x87
	/// declared below. Values above 127 still fit a byte. Adding 0x40 for the positive reply gives
	/// 0xC3 (195), which also stays below 256.
	/// </summary>
	public static byte UDS_S_0x83_AccessTimingParameter = 131;

	/// <summary>
	/// Service identifier 0x84, decimal 132; 132 + 64 = 196, i.e. 0xC4 as the positive reply byte.
	/// </summary>
	public static byte UDS_S_0x84_SecuredDataTransmission = 132;

	/// <summary>
	/// Service identifier 0x85, decimal 133. In UDS its sub-function 0x01 turns DTC setting on and
	/// 0x02 turns it off.
	/// </summary>
	public static byte UDS_S_0x85_ControlDTCSetting = 133;

	/// <summary>
	/// Service identifier 0x86, decimal 134, with positive reply byte 0xC6 (198).
	/// </summary>
	public static byte UDS_S_0x86_ResponseOnEvent = 134;

	/// <summary>
	/// Service identifier 0x87, decimal 135, the last of the 0x83 to 0x87 run, with positive reply
	/// byte 0xC7 (199).
	/// </summary>
	public static byte UDS_S_0x87_LinkControl = 135;

	/// <summary>
	/// Service identifier 0x22, decimal 34. The request carries one or more two-byte data
	/// identifiers, high byte first. The positive reply starts with 0x62 (98) followed by each
	/// identifier and its data. Decimal 34 is also UDS_0x10_0x22_Reserved and
	/// UDS_0x19_0x22_Reserved; position in the message separates them.
	/// </summary>
	public static byte UDS_S_0x22_ReadDataByIdentifier = 34;

	/// <summary>
	/// Service identifier 0x23, decimal 35. In UDS the byte after it gives, in its two nibbles, how
	/// many bytes the memory size and the address use. The length of a request therefore depends on
	/// that format byte.
	/// </summary>
	public static byte UDS_S_0x23_ReadMemoryByAddress = 35;

	/// <summary>
	/// Service identifier 0x24, decimal 36, with positive reply byte 0x64 (100).
	/// </summary>
	public static byte UDS_S_0x24_ReadScalingDataByIdentifier = 36;

	/// <summary>
	/// Service identifier 0x2A, decimal 42, the first value here whose hex form uses a letter. The
	/// name's suffix and the decimal initializer must agree (2 × 16 + 10 = 42).
	/// </summary>
	public static byte UDS_S_0x2A_ReadDataByPeriodicIdentifier = 42;

	/// <summary>
	/// Service identifier 0x2C, decimal 44 (2 × 16 + 12), with positive reply byte 0x6C (108).
	/// </summary>
	public static byte UDS_S_0x2C_DynamicallyDefineDataIdentifier = 44;

	/// <summary>
	/// Service identifier 0x2E, decimal 46. The request carries a two-byte identifier followed by
	/// the data to write. The positive reply, 0x6E (110), echoes only the identifier.
	/// </summary>
	public static byte UDS_S_0x2E_WriteDataByIdentifier = 46;

	/// <summary>
	/// Service identifier 0x3D, decimal 61 (3 × 16 + 13). It uses the same address-and-length
	/// format byte as 0x23, with the data to write appended after the address and size.
	/// </summary>
	public static byte UDS_S_0x3D_WriteMemoryByAddress = 61;

	/// <summary>
	/// Service identifier 0x14, decimal 20. The request carries a three-byte group of DTCs, and in
	/// UDS the value 0xFFFFFF selects every group. Positive reply byte 0x54 (84).
	/// </summary>
	public static byte UDS_S_0x14_ClearDiagnosticInformation = 20;

	/// <summary>
	/// Service identifier 0x19, decimal 25. Its second byte is one of the UDS_0x19_* sub-function
	/// values declared further down; for example, the request 19 02 FF reads DTCs matching status
	/// mask 0xFF. The positive reply starts 0x59 (89) and repeats the sub-function.
	/// </summary>
	public static byte UDS_S_0x19_ReadDTCInformation = 25;

	/// <summary>
	/// Service identifier 0x2F, decimal 47 (2 × 16 + 15), with positive reply byte 0x6F (111).
	/// </summary>
	public static byte UDS_S_0x2F_InputOutputControlByIdentifier = 47;

	/// <summary>
	/// Service identifier 0x31, decimal 49, with positive reply byte 0x71 (113). In UDS,
	/// sub-function 0x01 starts a routine, 0x02 stops it and 0x03 asks for its results, each
	/// followed by a two-byte routine identifier.
	/// </summary>
	public static byte UDS_S_0x31_RoutineControl = 49;

	/// <summary>
	/// Service identifier 0x34, decimal 52, which opens a download, with positive reply byte 0x74
	/// (116). In UDS it must come before any 0x36 transfer, and its reply states the largest block
	/// the ECU accepts.
	/// </summary>
	public static byte UDS_S_0x34_RequestDownload = 52;

	/// <summary>
	/// Service identifier 0x35, decimal 53, the upload counterpart of 0x34. Its transfer also runs
	/// through 0x36 and ends with 0x37.
	/// </summary>
	public static byte UDS_S_0x35_RequestUpload = 53;

	/// <summary>
	/// Service identifier 0x36, decimal 54. Each request carries a block sequence counter that in
	/// UDS starts at 1 and wraps from 0xFF to 0x00. A byte counter incremented in C#'s default
	/// unchecked context follows it directly (255 + 1 becomes 0).
	/// </summary>
	public static byte UDS_S_0x36_TransferData = 54;

	/// <summary>
	/// Service identifier 0x37, decimal 55, which closes the transfer started by 0x34 or 0x35, with
	/// positive reply byte 0x77 (119). The protocol requires the order 0x34, then repeated 0x36,
	/// then 0x37.
	/// </summary>
	public static byte UDS_S_0x37_RequestTransferExit = 55;

	/// <summary>
	/// Service byte 0x17, decimal 23, declared beside the UDS identifiers although it is not one of
	/// them. Decimal 23 also names UDS_0x10_0x17_Reserved and UDS_0x19_0x17_Reserved, so code that
	/// tests a byte against this value has to know which byte of the message it holds.
	/// </summary>
	public static byte PACCAR_S_0x17_ReadDTCs = 23;

	/// <summary>
	/// Table of 256 negative-response entries, one per byte value, where element i has Code i (0
	/// through 254, then byte.MaxValue for 255). A code byte can index it directly: for the reply
	/// 7F 22 31 the entry is NRCList[0x31], i.e. NRCList[49], which has Code 49. The declared size
	/// and the initializer count must match, so adding or dropping an entry stops compilation. Name
	/// is not a unique key: SI_REJ is used at 1 and 50, and RDR_REJ at 65 and 72. Descriptions
	/// repeat too, so only the index identifies an entry.
	/// </summary>
	public static NegativeResponse[] NRCList = new NegativeResponse[256]
	{
		new NegativeResponse
		{
			// Code 0 sits at index 0 and is labelled a positive response, so a zero byte passed
			// where a reject code is expected still finds an entry. Keep each Code equal to its
			// position. Moving one entry would shift all later ones, and each Code field would
			// then disagree with the byte used to find it.
			Code = 0,
			Name = "positiveResponse",
			szNRCDescription = "Positive Response"
		}, new NegativeResponse
		{
			Code = 1,
			Name = "SI_REJ",
			szNRCDescription = "Service Not Supported"
		}, new NegativeResponse
		{
			Code = 2,
			Name = "SF_REJ",
			szNRCDescription = "Sub-function no Supported"
		}, new NegativeResponse
		{
			Code = 3,
			Name = "MSG_LEN_REJ",
			szNRCDescription = "Message length incorrect or invalid format"
		}, new NegativeResponse
		{
			Code = 4,
			Name = "RSP_TO_LNG_REJ",
			szNRCDescription = "Response Too Long"
		}, new NegativeResponse
		{
			Code = 5,
			Name = "BUSY_REJ",
			szNRCDescription = "Busy - Try Again Later"
		}, new NegativeResponse
		{
			Code = 6,
			Name = "NRCiP_REJ",
			szNRCDescription = "Not Ready To Process Request"
		}, new NegativeResponse
		{
			Code = 7,
			Name = "RC_REJ",
			szNRCDescription = "Request Incorrect Format"
		}, new NegativeResponse
		{
			Code = 8,
			Name = "CI_REJ",
			szNRCDescription = "Conditions Incorrect"
		}, new NegativeResponse
		{
			Code = 9,
			Name = "RPT_NRC_REJ",
			szNRCDescription = "Request Out Of Range"
		}, new NegativeResponse
		{
			Code = 10,
			Name = "SNIS_REJ",
			szNRCDescription = "Service Not Supported In Active Session"
		}, new NegativeResponse
		{
			Code = 11,
			Name = "RRRC_REJ",
			szNRCDescription = "Service Not Supported In Active Session"
		}, new NegativeResponse
		{
			Code = 12,
			Name = "RPTRP_REJ",
			szNRCDescription = "Response Pending"
		}, new NegativeResponse
		{
			Code = 13,
			Name = "SDNS_REJ",
			szNRCDescription = "Subnet Does Not Support"
		}, new NegativeResponse
		{
			Code = 14,
			Name = "RPESR_REJ",
			szNRCDescription = "Reserved"
		}, new NegativeResponse
		{
			Code = 15,
			Name = "NRC_REJ",
			szNRCDescription = "General Programming Failure"
		}, new NegativeResponse
		{
			Code = 16,
			Name = "CSI_REJ",
			szNRCDescription = "General Reject"
		}, new NegativeResponse
		{
			Code = 17,
			Name = "SSOI_REJ",
			szNRCDescription = "Access Denied"
		}, new NegativeResponse
		{
			Code = 18,
			Name = "SSOO_REJ",
			szNRCDescription = "Secured Modem Reject"
		}, new NegativeResponse
		{
			Code = 19,
			Name = "GCSM_REJ",
			szNRCDescription = "Response Invalid Or Missing"
		}, new NegativeResponse
		{
			Code = 20,
			Name = "ICSM_REJ",
			szNRCDescription = "Reserved"
		}, new NegativeResponse
		{
			Code = 21,
			Name = "CS_Reject",
			szNRCDescription = "Retry Condition Not Met"
		}, new NegativeResponse
		{
			Code = 22,
			Name = "NRCCoSS_REJ",
			szNRCDescription = "General Reject"
		}, new NegativeResponse
		{
			Code = 23,
			Name = "ROSS_REJ",
			szNRCDescription = "File And Server Error"
		}, new NegativeResponse
		{
			Code = 24,
			Name = "CCRTSS_REJ",
			szNRCDescription = "Not Supported"
		}, new NegativeResponse
		{
			Code = 25,
			Name = "NRCER_REJ",
			szNRCDescription = "No Reponse From Sub Net"
		}, new NegativeResponse
		{
			Code = 26,
			Name = "RTDNE_REJ",
			szNRCDescription = "Failed To Connect"
		}, new NegativeResponse
		{
			Code = 27,
			Name = "ROOR_REJ",
			szNRCDescription = "General ECU Failure"
		}, new NegativeResponse
		{
			Code = 28,
			Name = "OORTE",
			szNRCDescription = "Request Failure - File Is Locked"
		}, new NegativeResponse
		{
			Code = 29,
			Name = "ROBSFC_REJ",
			szNRCDescription = "Secure Modem Already In Use"
		}, new NegativeResponse
		{
			Code = 30,
			Name = "BRR",
			szNRCDescription = "Block Count Error"
		}, new NegativeResponse
		{
			Code = 31,
			Name = "NC",
			szNRCDescription = "Invalid, Corruption Security Credentials"
		}, new NegativeResponse
		{
			Code = 32,
			Name = "CNC",
			szNRCDescription = "Security Credentials Timeout"
		}, new NegativeResponse
		{
			Code = 33,
			Name = "SNC",
			szNRCDescription = "Valid File Not Found"
		}, new NegativeResponse
		{
			Code = 34,
			Name = "FNC",
			szNRCDescription = "File Has Incorrect Header Information"
		}, new NegativeResponse
		{
			Code = 35,
			Name = "HNC",
			szNRCDescription = "File Does Not Match The Module's Header"
		}, new NegativeResponse
		{
			Code = 36,
			Name = "MR",
			szNRCDescription = "File Has Been Corrupted"
		}, new NegativeResponse
		{
			Code = 37,
			Name = "FC",
			szNRCDescription = "File Size Too Large For Module's Memory Size"
		}, new NegativeResponse
		{
			Code = 38,
			Name = "UPE",
			szNRCDescription = "Communication Over UPA Through CCOM Not In Progress"
		}, new NegativeResponse
		{
			Code = 39,
			Name = "CADE",
			szNRCDescription = "Authentication Not Done"
		}, new NegativeResponse
		{
			Code = 40,
			Name = "XASM",
			szNRCDescription = "Multiple Security Messages Simultaneously Active"
		}, new NegativeResponse
		{
			Code = 41,
			Name = "SNRC",
			szNRCDescription = "Security Access Credential Not Correct"
		}, new NegativeResponse
		{
			Code = 42,
			Name = "RSE",
			szNRCDescription = "Attempt In Process"
		}, new NegativeResponse
		{
			Code = 43,
			Name = "DNMTMC",
			szNRCDescription = "Diagnostic Session Does Not Match The One That Started The Transfer"
		}, new NegativeResponse
		{
			Code = 44,
			Name = "FNAF",
			szNRCDescription = "No Transfer Active On The Diagnostic Session"
		}, new NegativeResponse
		{
			Code = 45,
			Name = "DFNAF",
			szNRCDescription = "Download File Not Active"
		}, new NegativeResponse
		{
			Code = 46,
			Name = "UFNAF",
			szNRCDescription = "Upload File Not Active"
		}, new NegativeResponse
		{
			Code = 47,
			Name = "MTWFC_REJ",
			szNRCDescription = "File Arrived When Module Wasn't Ready"
		}, new NegativeResponse
		{
			Code = 48,
			Name = "FISRV",
			szNRCDescription = "Software Incompatibility"
		}, new NegativeResponse
		{
			Code = 49,
			Name = "WFA",
			szNRCDescription = "Flash Programming Memory Access Error"
		}, new NegativeResponse
		{
			Code = 50,
			Name = "SI_REJ",
			szNRCDescription = "ECU Failed To Store Or Retrieve Programming Areas From E2"
		}, new NegativeResponse
		{
			Code = 51,
			Name = "RPESR_REJ",
			szNRCDescription = "Security Access Credential Mismatch"
		}, new NegativeResponse
		{
			Code = 52,
			Name = "RFI",
			szNRCDescription = "Data Integrite Algorithm Mismatch"
		}, new NegativeResponse
		{
			Code = 53,
			Name = "SNI_REJ",
			szNRCDescription = "Wrong Data Compression Method"
		}, new NegativeResponse
		{
			Code = 54,
			Name = "CAC",
			szNRCDescription = "Wrong Datatype Field"
		}, new NegativeResponse
		{
			Code = 55,
			Name = "XPC_REJ",
			szNRCDescription = "Flash Programming Incomplete File Not Read"
		}, new NegativeResponse
		{
			Code = 56,
			Name = "CRY",
			szNRCDescription = "Block Check Error"
		}, new NegativeResponse
		{
			Code = 57,
			Name = "VDF",
			szNRCDescription = "Contact Software Support Centre"
		}, new NegativeResponse
		{
			Code = 58,
			Name = "XXR",
			szNRCDescription = "General Error"
		}, new NegativeResponse
		{
			Code = 59,
			Name = "XRCF",
			szNRCDescription = "Block Number Out Of Sequence"
		}, new NegativeResponse
		{
			Code = 60,
			Name = "XRAF",
			szNRCDescription = "Flash Programming Hardware Or Software Not Ready"
		}, new NegativeResponse
		{
			Code = 61,
			Name = "XTU",
			szNRCDescription = "Security Access Failed"
		}, new NegativeResponse
		{
			Code = 62,
			Name = "XNU",
			szNRCDescription = "Access Denied"
		}, new NegativeResponse
		{
			Code = 63,
			Name = "ERRM",
			szNRCDescription = "Invalid or Corrupted Key File"
		}, new NegativeResponse
		{
			Code = 64,
			Name = "RSLA_REJ",
			szNRCDescription = "Software Installation Mismatch"
		}, new NegativeResponse
		{
			Code = 65,
			Name = "RDR_REJ",
			szNRCDescription = "Wrong RP1210 Driver Selected"
		}, new NegativeResponse
		{
			Code = 66,
			Name = "CNSS_REJ",
			szNRCDescription = "ECU Receiving Update Is Not A Core ECU"
		}, new NegativeResponse
		{
			Code = 67,
			Name = "ABE",
			szNRCDescription = "A Wrong Version of COTS Tool Was Used to Generate the Security Algorithm"
		}, new NegativeResponse
		{
			Code = 68,
			Name = "CCC",
			szNRCDescription = "Functionality Not Available (Service Call Procedure)"
		}, new NegativeResponse
		{
			Code = 69,
			Name = "FNBA",
			szNRCDescription = "Failure When The END RF TRANSMISSION command was senT."
		}, new NegativeResponse
		{
			Code = 70,
			Name = "VBTL",
			szNRCDescription = "Battery Voltage Is Too Low To Safely Program The ECU"
		}, new NegativeResponse
		{
			Code = 71,
			Name = "SFIM_REJ",
			szNRCDescription = "ECM/Calibration Module Security File Is Not Loaded, Incorrect, Or System In REQ_SEED Mode"
		}, new NegativeResponse
		{
			Code = 72,
			Name = "RDR_REJ",
			szNRCDescription = "CPC Is Equipped With Unsupported Hardware."
		}, new NegativeResponse
		{
			Code = 73,
			Name = "PNWRS",
			szNRCDescription = "Flash Programming Not Authorized. Indicates That The Password Did Not Pass The Checksum Test"
		}, new NegativeResponse
		{
			Code = 74,
			Name = "UCAPC",
			szNRCDescription = "Module Does Not Support Compression"
		}, new NegativeResponse
		{
			Code = 75,
			Name = "ROR",
			szNRCDescription = "Data Out Of Range"
		}, new NegativeResponse
		{
			Code = 76,
			Name = "RTL_REJ",
			szNRCDescription = "Transmit Buffer Is Full Indef Request Service Procedure"
		}, new NegativeResponse
		{
			Code = 77,
			Name = "IBEC",
			szNRCDescription = "Indicates That The Service Procedure Could Not Be Completed Due To The Application Being Busy"
		}, new NegativeResponse
		{
			Code = 78,
			Name = "RPLWI_REJ",
			szNRCDescription = "Security Bypass Plug Must Be Disconnected Before Programming"
		}, new NegativeResponse
		{
			Code = 79,
			Name = "RRPTT_REJ",
			szNRCDescription = "Not All Subsystems In A Valid Programming Session"
		}, new NegativeResponse
		{
			Code = 80,
			Name = "FOM",
			szNRCDescription = "Buffer Overrun"
		}, new NegativeResponse
		{
			Code = 81,
			Name = "KFNF",
			szNRCDescription = "Key File Not Found"
		}, new NegativeResponse
		{
			Code = 82,
			Name = "NSE",
			szNRCDescription = "Security Access Locked"
		}, new NegativeResponse
		{
			Code = 83,
			Name = "RSD_REJ",
			szNRCDescription = "Module Secured - Replace Module"
		}, new NegativeResponse
		{
			Code = 84,
			Name = "ICPC_REJ",
			szNRCDescription = "Incorrect parts Information Entered"
		}, new NegativeResponse
		{
			Code = 85,
			Name = "NCWJT",
			szNRCDescription = "Non-CPC J1939 Communication Transmission Attempt"
		}, new NegativeResponse
		{
			Code = 86,
			Name = "DI_REJ",
			szNRCDescription = "Data Integrity Check Failed"
		}, new NegativeResponse
		{
			Code = 87,
			Name = "RTNS",
			szNRCDescription = "Operation Not Currently Allowed. Requeest Transfer State"
		}, new NegativeResponse
		{
			Code = 88,
			Name = "RIRE_REJ",
			szNRCDescription = "Checksum Error: Requested End RF Transmission"
		}, new NegativeResponse
		{
			Code = 89,
			Name = "OUR_BBVE",
			szNRCDescription = "OUR Timers Are Blocked Before Vehicle ID Has Been Entered."
		}, new NegativeResponse
		{
			Code = 90,
			Name = "RTFU_REJ",
			szNRCDescription = "Failed To Update Hour Meter"
		}, new NegativeResponse
		{
			Code = 91,
			Name = "RISR_REJ",
			szNRCDescription = "Initialization State Request Service Procedure Rejected"
		}, new NegativeResponse
		{
			Code = 92,
			Name = "PPRRP_REJ",
			szNRCDescription = "Drive Wheel Speed >0"
		}, new NegativeResponse
		{
			Code = 93,
			Name = "TTFN",
			szNRCDescription = "Too Many Fault Codes"
		}, new NegativeResponse
		{
			Code = 94,
			Name = "NRC_REJ",
			szNRCDescription = "Flash Transmit Failure"
		}, new NegativeResponse
		{
			Code = 95,
			Name = "WFCD_REJ",
			szNRCDescription = "Variable Not At Default Value"
		}, new NegativeResponse
		{
			Code = 96,
			Name = "ICVI_REJ",
			szNRCDescription = "Incorrect VIN(Vehicle Identification Number)"
		}, new NegativeResponse
		{
			Code = 97,
			Name = "VIN_MIS",
			szNRCDescription = "VIN Mismatch Between The Vehicle And The Hardware Being Programmed"
		}, new NegativeResponse
		{
			Code = 98,
			Name = "HRRP",
			szNRCDescription = "High Road HVAC Control Present During Standby Automatic Climate Control Test"
		}, new NegativeResponse
		{
			Code = 99,
			Name = "TNP_REJ",
			szNRCDescription = "Transmission Not Programmable"
		}, new NegativeResponse
		{
			Code = 100,
			Name = "RRDTF",
			szNRCDescription = "Not Valid With PCC2.xxx.xxxx Software"
		}, new NegativeResponse
		{
			Code = 101,
			Name = "REQ_BSR",
			szNRCDescription = "Request Below Security Access Level."
		}, new NegativeResponse
		{
			Code = 102,
			Name = "SABI",
			szNRCDescription = "Sub-Subscription(SAB) Information Not Available"
		}, new NegativeResponse
		{
			Code = 103,
			Name = "AFM",
			szNRCDescription = "Module Is In An Application Code Section.without Valid Functions"
		}, new NegativeResponse
		{
			Code = 104,
			Name = "IHAR",
			szNRCDescription = "Indicates That The Hardware Is Not Recognized"
		}, new NegativeResponse
		{
			Code = 105,
			Name = "DNFB",
			szNRCDescription = "Byte Count Is Too Small"
		}, new NegativeResponse
		{
			Code = 106,
			Name = "BPPD",
			szNRCDescription = ""
		}, new NegativeResponse
		{
			Code = 107,
			Name = "BTITF",
			szNRCDescription = "Block Transfer Is Too Small"
		}, new NegativeResponse
		{
			Code = 108,
			Name = "module_none",
			szNRCDescription = "Power Module Not Detected"
		}, new NegativeResponse
		{
			Code = 109,
			Name = "CCP_REJ",
			szNRCDescription = "Calibration Module Not Detected"
		}, new NegativeResponse
		{
			Code = 110,
			Name = "NEM_REJ",
			szNRCDescription = "ECU Not Equipped"
		}, new NegativeResponse
		{
			Code = 111,
			Name = "RI_REJ",
			szNRCDescription = "Procedure Parameter Wrong"
		}, new NegativeResponse
		{
			Code = 112,
			Name = "RSE_VIN_MIS",
			szNRCDescription = "VIN Mismatch Between Driveline and Body ECU"
		}, new NegativeResponse
		{
			Code = 113,
			Name = "BNA",
			szNRCDescription = "Switches Did Not Change State After 10 Secs Or Requested ECU Does Not Support Requested Mode(Such As Neutral Start)"
		}, new NegativeResponse
		{
			Code = 114,
			Name = "CNA",
			szNRCDescription = "ECU Component Not Activated"
		}, new NegativeResponse
		{
			Code = 115,
			Name = "BZC",
			szNRCDescription = "Body Zone Controller Not Programmable"
		}, new NegativeResponse
		{
			Code = 116,
			Name = "RGE",
			szNRCDescription = "General Error"
		}, new NegativeResponse
		{
			Code = 117,
			Name = "NSCV",
			szNRCDescription = "Not Safe To Write Voltage"
		}, new NegativeResponse
		{
			Code = 118,
			Name = "OBD_REJ",
			szNRCDescription = "OBD Battery Voltage Too High"
		}, new NegativeResponse
		{
			Code = 119,
			Name = "RANS_REJ",
			szNRCDescription = "Request Accepted - New State"
		}, new NegativeResponse
		{
			Code = 120,
			Name = "REJ_BDS",
			szNRCDescription = "Request on Big Data File Has Been Discarded"
		}, new NegativeResponse
		{
			Code = 121,
			Name = "NRC_NP1_RB_FM",
			szNRCDescription = "Request Rejected Flash Memory"
		}, new NegativeResponse
		{
			Code = 122,
			Name = "BsMAD",
			szNRCDescription = "Base Software Module Appears Damaged\nPresently In Active Base Software"
		}, new NegativeResponse
		{
			Code = 123,
			Name = "BsMRT",
			szNRCDescription = "This ECU's Flash Memory Requires Programming With A New Updating Tool"
		}, new NegativeResponse
		{
			Code = 124,
			Name = "BsMAPC",
			szNRCDescription = "Base Software Programming Check Not Passed. Tried 5 Times And Retries Are Exhausted"
		}, new NegativeResponse
		{
			Code = 125,
			Name = "BsMIEC",
			szNRCDescription = "Base Software Fault Memory Has Overflown"
		}, new NegativeResponse
		{
			Code = 126,
			Name = "ASW_PASS",
			szNRCDescription = "Application Software Module Appears Damaged"
		}, new NegativeResponse
		{
			Code = 127,
			Name = "CRC_FAIL",
			szNRCDescription = "Request One Did Not Pass"
		}, new NegativeResponse
		{
			Code = 128,
			Name = "CRC_PASSED",
			szNRCDescription = "Flash Memory Segmented"
		}, new NegativeResponse
		{
			Code = 129,
			Name = "CRCV_REJ",
			szNRCDescription = "Flashing Data to ECU Before Receiving VIN"
		}, new NegativeResponse
		{
			Code = 130,
			Name = "SecKey_FAIL",
			szNRCDescription = "Security Access Denied. Timer 01 Active – Security Access Lock"
		}, new NegativeResponse
		{
			Code = 131,
			Name = "module_no",
			szNRCDescription = "Read Attempted Without Hardware Protection"
		}, new NegativeResponse
		{
			Code = 132,
			Name = "NRC_SD",
			szNRCDescription = "Securing delay is active"
		}, new NegativeResponse
		{
			Code = 133,
			Name = "NRC_VS",
			szNRCDescription = "Vehicle speed is greater than 5 km/h (3 mph)"
		}, new NegativeResponse
		{
			Code = 134,
			Name = "NRC_DO",
			szNRCDescription = "Possible Driome needs to be installed (e.g. do not arm EXO if no Driome is detected)\n"
		}, new NegativeResponse
		{
			Code = 135,
			Name = "powerTrainM",
			szNRCDescription = "Security Access Attempted From UPA Kit Or CCOM\n"
		}, new NegativeResponse
		{
			Code = 136,
			Name = "NRC_IN_RES",
			szNRCDescription = "Ignition is in run position before Unlock, Handshake"
		}, new NegativeResponse
		{
			Code = 137,
			Name = "IUA_REJ",
			szNRCDescription = "Tool Is Different Than Tool Being Used To Program Other Modules"
		}, new NegativeResponse
		{
			Code = 138,
			Name = "NRC_TCE_UNK",
			szNRCDescription = "Tool Certificate Is Unknown (Empty)"
		}, new NegativeResponse
		{
			Code = 139,
			Name = "RDRE_REJ",
			szNRCDescription = "Driver Could not be Reloaded Properly"
		}, new NegativeResponse
		{
			Code = 140,
			Name = "CANR_REJ",
			szNRCDescription = "Client Programming Attempts Is Reached Maximum"
		}, new NegativeResponse
		{
			Code = 141,
			Name = "SKP_NOT_ALLOWED",
			szNRCDescription = "Secured Key Point Not Allowed"
		}, new NegativeResponse
		{
			Code = 142,
			Name = "FLASH DRIVER_REJ",
			szNRCDescription = "Flash Driver Verification Failed"
		}, new NegativeResponse
		{
			Code = 143,
			Name = "TES_REJ",
			szNRCDescription = "Traction Equipment Systems Failed to Read"
		}, new NegativeResponse
		{
			Code = 144,
			Name = "SAC_OVF",
			szNRCDescription = "Security Access Attempts Exceeded"
		}, new NegativeResponse
		{
			Code = 145,
			Name = "SARC_NMCH",
			szNRCDescription = "Security Access Random Challenge Code Number Mismatch"
		}, new NegativeResponse
		{
			Code = 146,
			Name = "SAOSD",
			szNRCDescription = "Security Access Other Server Did Not Acknowledge"
		}, new NegativeResponse
		{
			Code = 147,
			Name = "SAC_TMIS",
			szNRCDescription = "Security Access Type Missing"
		}, new NegativeResponse
		{
			Code = 148,
			Name = "SGWE_GWCC",
			szNRCDescription = "Security Gateway Communication Error"
		}, new NegativeResponse
		{
			Code = 149,
			Name = "SGWE_ESKC",
			szNRCDescription = "Security Gateway Generated Invalid Security Key"
		}, new NegativeResponse
		{
			Code = 150,
			Name = "GWE_SVAR_GWIS",
			szNRCDescription = "Security Gateway Invalid Security"
		}, new NegativeResponse
		{
			Code = 151,
			Name = "SGWE_SKIC",
			szNRCDescription = "Security Gateway Invalid Security Key"
		}, new NegativeResponse
		{
			Code = 152,
			Name = "FULLPVI",
			szNRCDescription = "Full Primary Vehicle Information "
		}, new NegativeResponse
		{
			Code = 153,
			Name = "POSITIVERESPONSE",
			szNRCDescription = "Positive Response To Request"
		}, new NegativeResponse
		{
			Code = 154,
			Name = "GENERALREJECT",
			szNRCDescription = "Software Part Number Or Variant Not Found"
		}, new NegativeResponse
		{
			Code = 155,
			Name = "SIDNSP_SEL",
			szNRCDescription = "Sub-Function(s) Not Supported During Vehicle Broadcast Entry"
		}, new NegativeResponse
		{
			Code = 156,
			Name = "FOMATFA",
			szNRCDescription = "Format Of The Bytes With The Vehicle Make, Axle Configuration, Fuel Type & Application Is Not Corrrect"
		}, new NegativeResponse
		{
			Code = 157,
			Name = "ICEFAVMA",
			szNRCDescription = "Information Provided For Axle Configuration And/Or VMRS Make Are Not Programmed For Entry"
		}, new NegativeResponse
		{
			Code = 158,
			Name = "UBMVALID",
			szNRCDescription = "The User Bytes Provided In The Vehicle Broadcast Entry Command Do Not Form A Valid VMRS Make Code For The Axle Configuration Entered"
		}, new NegativeResponse
		{
			Code = 159,
			Name = "EQIP_ADJST",
			szNRCDescription = "Equipment Count Does Not Reflect The Equipment Configuration Or The Equipment Types Are Incompatible With The Current Vehicle Make"
		}, new NegativeResponse
		{
			Code = 160,
			Name = "ECUEWR2AGAAD_NAND_FLASH_ERROR",
			szNRCDescription = "ECU Experiencing Write To RAM - Actually Got Address Due To Asked Disconnect Request"
		}, new NegativeResponse
		{
			Code = 161,
			Name = "AGAWR2RAM",
			szNRCDescription = "ECU Actually Got Address/Was Receiving Write To RAM"
		}, new NegativeResponse
		{
			Code = 162,
			Name = "AMDWR2AFOFN",
			szNRCDescription = "Actually Missed Disconnect While Writing To ASN On File Not Found"
		}, new NegativeResponse
		{
			Code = 163,
			Name = "TADC_CSWV",
			szNRCDescription = "Transmission ASN Creation Failed, Could Not Retrieve Chassis Serial Number From The Vehicle"
		}, new NegativeResponse
		{
			Code = 164,
			Name = "DNRO_PG2_OR_RGA_AUDIT",
			szNRCDescription = "Do Not Read Out Program2 Or Recent Tool Activity (RGA) Audit"
		}, new NegativeResponse
		{
			Code = 165,
			Name = "RVFBFOOSTCS",
			szNRCDescription = "Results Variable For Block Flash Operation Out Of Sequence/Turn Computer off/Start Computer"
		}, new NegativeResponse
		{
			Code = 166,
			Name = "SPWQTES_ETABEENTERED",
			szNRCDescription = "Software Part Number Passed Was Questionable. The Estimated Time Has To Be Entered By The User"
		}, new NegativeResponse
		{
			Code = 167,
			Name = "SDNS",
			szNRCDescription = "Sub-Function Not Supported"
		}, new NegativeResponse
		{
			Code = 168,
			Name = "MOT_MIS",
			szNRCDescription = "Motor Mismatch Reject"
		}, new NegativeResponse
		{
			Code = 169,
			Name = "TPLRD_RISR_REJ",
			szNRCDescription = "Purge Log Required (Initialization State Request Service Procedure Rejected)"
		}, new NegativeResponse
		{
			Code = 170,
			Name = "RBUR_REJ",
			szNRCDescription = "Backup Memory Already USED/The ECU's Backup Memory Has Been Used And One More Time Is Not Permitted"
		}, new NegativeResponse
		{
			Code = 171,
			Name = "RC = IBS_REJ",
			szNRCDescription = "ECU Is In The Backup Software Image"
		}, new NegativeResponse
		{
			Code = 172,
			Name = "CR_REJ",
			szNRCDescription = "Completeness Readiness Reject"
		}, new NegativeResponse
		{
			Code = 173,
			Name = "PSP_REJ",
			szNRCDescription = "PGN Supportness Protection Reject"
		}, new NegativeResponse
		{
			Code = 174,
			Name = "PR_REJ",
			szNRCDescription = "Parameter Reject"
		}, new NegativeResponse
		{
			Code = 175,
			Name = "IDNNR",
			szNRCDescription = "IDN Number Is Not 13-Characters In Length Or In The Incorrect Format"
		}, new NegativeResponse
		{
			Code = 176,
			Name = "SABT_RPMR_REJ",
			szNRCDescription = "Stop And Brake Not Released And/Or Parking Brake Not Applied/Release The Brakes And Applied The Parking Brake"
		}, new NegativeResponse
		{
			Code = 177,
			Name = "ETLNUI_REJ",
			szNRCDescription = "Engine Trip Logging Not Updated Immediately"
		}, new NegativeResponse
		{
			Code = 178,
			Name = "RCUL_REL",
			szNRCDescription = "Reprogramming Count Ultimate Limit Reached"
		}, new NegativeResponse
		{
			Code = 179,
			Name = "RE1STS_NLM",
			szNRCDescription = "Responsive Public IP FSS Is Not Limited"
		}, new NegativeResponse
		{
			Code = 180,
			Name = "RE_REJ",
			szNRCDescription = "Requested CPC Equipment Type Not Compatible"
		}, new NegativeResponse
		{
			Code = 181,
			Name = "LPR_MIS",
			szNRCDescription = "License Plate Reprogrammed Does Not Match the Original License Plate that was Programmed"
		}, new NegativeResponse
		{
			Code = 182,
			Name = "VO II_MIS",
			szNRCDescription = "VIN Obtained Does Not Match The VIN Number(s) Already In  The CPCU"
		}, new NegativeResponse
		{
			Code = 183,
			Name = "WFVVI RN_REJ",
			szNRCDescription = "Waiting For Vehicle Identification Data To Be Programmed"
		}, new NegativeResponse
		{
			Code = 184,
			Name = "NCW J2012_REJ",
			szNRCDescription = "Non-CPC J2012 COMM Transmission Attempt Rejected"
		}, new NegativeResponse
		{
			Code = 185,
			Name = "NCW1939_REJ",
			szNRCDescription = "Non-CPC J1939 COM Transmission Attempt Rejected"
		}, new NegativeResponse
		{
			Code = 186,
			Name = "PD_REJ",
			szNRCDescription = "Priming Delay Rejected"
		}, new NegativeResponse
		{
			Code = 187,
			Name = "PIN_REJ",
			szNRCDescription = "Programming Inhibit Not Received (IPPP)"
		}, new NegativeResponse
		{
			Code = 188,
			Name = "PIAR_REJ",
			szNRCDescription = "Programming In Progress Assert Rejected (CAN Failure (IPPAP))"
		}, new NegativeResponse
		{
			Code = 189,
			Name = "RGA_TA_REJ",
			szNRCDescription = "Recent Tool Activity Audit Not Accepted"
		}, new NegativeResponse
		{
			Code = 190,
			Name = "SK_REJ",
			szNRCDescription = "Security Error"
		}, new NegativeResponse
		{
			Code = 191,
			Name = "VIN_REJ",
			szNRCDescription = "Indicates That The VIN Value Received From The Vehicle Is Not Equal To The 17-Bytes 7 VIN Converted From Hex To ASCII"
		}, new NegativeResponse
		{
			Code = 192,
			Name = "RNIS_REJ",
			szNRCDescription = "Routine Not Supported"
		}, new NegativeResponse
		{
			Code = 193,
			Name = "SOBD_REJ",
			szNRCDescription = "System Is On-Board Diagnostics (OBD) Limited"
		}, new NegativeResponse
		{
			Code = 194,
			Name = "CAUC_REJ",
			szNRCDescription = "Cable Presence Check Asynchronous Service"
		}, new NegativeResponse
		{
			Code = 195,
			Name = "SMS_REJ",
			szNRCDescription = "Secret Master Seed Has Not Been Programmed In QuickServe ZBE (Flash Reprogramming) Database"
		}, new NegativeResponse
		{
			Code = 196,
			Name = "BSVNC_REJ",
			szNRCDescription = "Backup Software Version Not Compatible"
		}, new NegativeResponse
		{
			Code = 197,
			Name = "RGA_AUD_REJ",
			szNRCDescription = "RGA Audit Not Accepted"
		}, new NegativeResponse
		{
			Code = 198,
			Name = "GENERV_REJ",
			szNRCDescription = "General Reset Not Validated"
		}, new NegativeResponse
		{
			Code = 199,
			Name = "TPSW_ORR",
			szNRCDescription = "Tachograph Part Number/Serial Number Williams Outside Defined Range"
		}, new NegativeResponse
		{
			Code = 200,
			Name = "TPSW_NMRR",
			szNRCDescription = "Tachograph Part Number/Serial Number Not Matching The Required Range (Per Head-Unit Supplier)"
		}, new NegativeResponse
		{
			Code = 201,
			Name = "TPPN_OORR",
			szNRCDescription = "Tachograph Part Number Not In Acceptable Range(s) Or Does Not Match"
		}, new NegativeResponse
		{
			Code = 202,
			Name = "MK_REJ",
			szNRCDescription = "Motor Key Reject"
		}, new NegativeResponse
		{
			Code = 203,
			Name = "MKLECU_REJ",
			szNRCDescription = "Motor Key Lite ECU Reject"
		}, new NegativeResponse
		{
			Code = 204,
			Name = "RPGA_REJ",
			szNRCDescription = "DLA Reprogramming Restricted By Program Architecture (PGA7)"
		}, new NegativeResponse
		{
			Code = 205,
			Name = "SABT_RPMR_REJ",
			szNRCDescription = "Armoured Concrete Mixer Drive Wheel Speed Fault"
		}, new NegativeResponse
		{
			Code = 206,
			Name = "PECU_REJ",
			szNRCDescription = "Peripheral ECUs Present"
		}, new NegativeResponse
		{
			Code = 207,
			Name = "PPLT_REJ",
			szNRCDescription = "Programming Push Lockout Timer Reject"
		}, new NegativeResponse
		{
			Code = 208,
			Name = "BVOV_REJ",
			szNRCDescription = "Battery Voltage Over Voltage"
		}, new NegativeResponse
		{
			Code = 209,
			Name = "RIC_REJ",
			szNRCDescription = "Indicates That The ID String Received From The Vehicle Is Not Equal To The Predetermined Id String Stored In S-Record Data"
		}, new NegativeResponse
		{
			Code = 210,
			Name = "PIE_REJ",
			szNRCDescription = "Programming Inhibit Enabled"
		}, new NegativeResponse
		{
			Code = 211,
			Name = "LIE_REJ",
			szNRCDescription = "Logic Input Enabled"
		}, new NegativeResponse
		{
			Code = 212,
			Name = "DI_REJ",
			szNRCDescription = "Door Open"
		}, new NegativeResponse
		{
			Code = 213,
			Name = "VMD_REJ",
			szNRCDescription = "Vibratory Mode Detected (Vehicle Moving)"
		}, new NegativeResponse
		{
			Code = 214,
			Name = "PB_REJ",
			szNRCDescription = "Parking Brake Off"
		}, new NegativeResponse
		{
			Code = 215,
			Name = "EED_REJ",
			szNRCDescription = "Emergency Eject Detected"
		}, new NegativeResponse
		{
			Code = 216,
			Name = "RTU_REJ",
			szNRCDescription = "Requested Timer Unavailable"
		}, new NegativeResponse
		{
			Code = 217,
			Name = "VIN_REJ8V",
			szNRCDescription = "Indicates That VIN Received From The Vehicle Is Not Equal To An 8-Byte VIN Specific To The Vehicle"
		}, new NegativeResponse
		{
			Code = 218,
			Name = "WC_REJ",
			szNRCDescription = "Write Conflict"
		}, new NegativeResponse
		{
			Code = 219,
			Name = "PLA_REJ",
			szNRCDescription = "Produce Lock Active (Dealer Only)"
		}, new NegativeResponse
		{
			Code = 220,
			Name = "WAACP_REJ",
			szNRCDescription = "Waiting For Arbitrary Address Capable Programming"
		}, new NegativeResponse
		{
			Code = 221,
			Name = "IA_REJ",
			szNRCDescription = "Invalid Applicator"
		}, new NegativeResponse
		{
			Code = 222,
			Name = "WPV_REJ",
			szNRCDescription = "Without Primary VIN Or Without Any VIMN"
		}, new NegativeResponse
		{
			Code = 223,
			Name = "Unknown",
			szNRCDescription = "Unknown Message"
		}, new NegativeResponse
		{
			Code = 224,
			Name = "BSMEIS",
			szNRCDescription = "Boot software memory empty, programming erase has been attempted"
		}, new NegativeResponse
		{
			Code = 225,
			Name = "RE_REJ",
			szNRCDescription = "Requestor Equipment Rejected"
		}, new NegativeResponse
		{
			Code = 226,
			Name = "BAT_REJ",
			szNRCDescription = "Battery Voltage Is Too Low/Operate Above Battery Voltage of"
		}, new NegativeResponse
		{
			Code = 227,
			Name = "OODR_REJ",
			szNRCDescription = "Out Of Date Range"
		}, new NegativeResponse
		{
			Code = 228,
			Name = "DPRT_REJ",
			szNRCDescription = "Data Page Reset Timers Rejected / Allow Programmer Active Timer (LLPT) To Expire (60 Seconds Maximum)"
		}, new NegativeResponse
		{
			Code = 229,
			Name = "IVMI",
			szNRCDescription = "Indicates That The Software Part Number/Variant ID Received From The Vehicle Is Not Equal To The Predetermined S Software Part Number/Variant ID Stored In S-Record Data"
		}, new NegativeResponse
		{
			Code = 230,
			Name = "CB_REJ",
			szNRCDescription = "CAN Bus ID Check"
		}, new NegativeResponse
		{
			Code = 231,
			Name = "PD_REJ",
			szNRCDescription = "Programming Disable .Confirm That Only 1 ECU Is Connected To The Can BUS"
		}, new NegativeResponse
		{
			Code = 232,
			Name = "ASEJ",
			szNRCDescription = "Condition Required For Passive Safe Mode Entry Is Not Present"
		}, new NegativeResponse
		{
			Code = 233,
			Name = "PGL_REJ",
			szNRCDescription = "Programming Gain Locked"
		}, new NegativeResponse
		{
			Code = 234,
			Name = "UTNR_REJ",
			szNRCDescription = "Ultrasonic Transducers Not Ready. Checksum error in sensor data flash, calibration refuse or no echo from transducers within 2 seconds5"
		}, new NegativeResponse
		{
			Code = 235,
			Name = "GKMKMR",
			szNRCDescription = "Can Not Generate Key from Minus Key Message Reject"
		}, new NegativeResponse
		{
			Code = 236,
			Name = "VBH_REJ",
			szNRCDescription = "Vehicle Body Height Too Low. Vehicle Body Height Sensor/Voltage Not Configured"
		}, new NegativeResponse
		{
			Code = 237,
			Name = "VDBUE_UPA",
			szNRCDescription = "VIN Differences Between UPA And Source (PDS, PC or Memory Key) Or Undefined Engine Size"
		}, new NegativeResponse
		{
			Code = 238,
			Name = "PMTI",
			szNRCDescription = "Previous Master Time Inhibit Desv"
		}, new NegativeResponse
		{
			Code = 239,
			Name = "LOC_REJ",
			szNRCDescription = "Locking Required On: You Cannot Unlock Via J1587"
		}, new NegativeResponse
		{
			Code = 240,
			Name = "VINWH",
			szNRCDescription = "VIN Has Not Been Entered When Calibration Is Requested"
		}, new NegativeResponse
		{
			Code = 241,
			Name = "VIIB_REJ",
			szNRCDescription = "Vehicle has incorrect VIN programmed into CPCU"
		}, new NegativeResponse
		{
			Code = 242,
			Name = " V IMM",
			szNRCDescription = "VIN has not been Locked"
		}, new NegativeResponse
		{
			Code = 243,
			Name = "COBRA_REJ",
			szNRCDescription = "J2741-4 Required Before J2741-5"
		}, new NegativeResponse
		{
			Code = 244,
			Name = "VK_REJ",
			szNRCDescription = "Verify Key Reject"
		}, new NegativeResponse
		{
			Code = 245,
			Name = "DRR",
			szNRCDescription = "Serial Number Mismatch. Serial Number Entered Does Not Match Serial Number Stored In Ecus Calibration History File"
		}, new NegativeResponse
		{
			Code = 246,
			Name = "WNGINE",
			szNRCDescription = "Write Not Completed Is Ignition On/Leave Ignition On After Programming (Do Not Turn Off Ignition After Programming)"
		}, new NegativeResponse
		{
			Code = 247,
			Name = "NAK_CPCP",
			szNRCDescription = "Non-Acknowledgment Of Communication, CPC II Is Not Equipped To Communicate"
		}, new NegativeResponse
		{
			Code = 248,
			Name = "TCCRR",
			szNRCDescription = "Temporary Calibration Check Required /close File, Delete File, Exit CPC Software And Restart Computer"
		}, new NegativeResponse
		{
			Code = 249,
			Name = "INGOND",
			szNRCDescription = "Incorrect Number Or Got On The Datalink/Check All ECU Connections To Datalink And Perform Appropriate Action"
		}, new NegativeResponse
		{
			Code = 250,
			Name = "VDB4_REJ",
			szNRCDescription = "Vehicle Language Data Block 4"
		}, new NegativeResponse
		{
			Code = 251,
			Name = "CFIP_REJ",
			szNRCDescription = "Call Field Service Program Installed"
		}, new NegativeResponse
		{
			Code = 252,
			Name = "PA_REJ",
			szNRCDescription = "Password Not Accepted"
		}, new NegativeResponse
		{
			Code = 253,
			Name = "CNDI_REJ",
			szNRCDescription = "CAN/J1587/J1939/J1708 Disabled By Customer"
		}, new NegativeResponse
		{
			Code = 254,
			Name = "UNK",
			szNRCDescription = "Unknown NRC"
		}, new NegativeResponse
		{
			Code = byte.MaxValue,
			Name = "InvalidKey",
			szNRCDescription = "Unknown NRC"
		}
	};

	/// <summary>
	/// Session-control sub-function 0x01, sent as the second byte after
	/// UDS_S_0x10_DiagnosticSessionControl. The request 10 01 asks for the default session, and the
	/// positive reply begins 50 01. Every sub-function value in this file stays within 0x00 to
	/// 0x7F, leaving bit 7 free. UDS uses that bit to ask the ECU to suppress its positive reply
	/// (0x01 | 0x80 = 0x81).
	/// </summary>
	public static byte UDS_0x10_0x01_defaultSession = 1;

	/// <summary>
	/// Sub-function 0x02 of session control, with request bytes 10 02. In UDS this is the session
	/// in which reprogramming through 0x34, 0x36 and 0x37 takes place.
	/// </summary>
	public static byte UDS_0x10_0x02_programmingSession = 2;

	/// <summary>
	/// Sub-function 0x03 of session control, with request bytes 10 03. In UDS a non-default session
	/// like this one lapses unless the tester keeps sending 0x3E requests.
	/// </summary>
	public static byte UDS_0x10_0x03_extendedDiagnosticSession = 3;

	/// <summary>
	/// Sub-function 0x04 of session control, with request bytes 10 04, the last named session
	/// value. Everything from 0x05 up to 0x5F below is declared only as reserved.
	/// </summary>
	public static byte UDS_0x10_0x04_safetySystemDiagnosticSession = 4;

	/// <summary>
	/// First reserved session value, 0x05 = 5. In each reserved constant that follows, the name's
	/// hex suffix equals the decimal initializer, one step at a time. The run from 5 to 95 has no
	/// gaps or repeats.
	/// </summary>
	public static byte UDS_0x10_0x05_Reserved = 5;

	public static byte UDS_0x10_0x06_Reserved = 6;

	public static byte UDS_0x10_0x07_Reserved = 7;

	public static byte UDS_0x10_0x08_Reserved = 8;

	public static byte UDS_0x10_0x09_Reserved = 9;

	/// <summary>
	/// 0x0A is the first reserved session value whose hex suffix uses a letter. A is 10, so the
	/// initializer is 10, and 0x0F below is 15.
	/// </summary>
	public static byte UDS_0x10_0x0A_Reserved = 10;

	public static byte UDS_0x10_0x0B_Reserved = 11;

	public static byte UDS_0x10_0x0C_Reserved = 12;

	public static byte UDS_0x10_0x0D_Reserved = 13;

	public static byte UDS_0x10_0x0E_Reserved = 14;

	/// <summary>
	/// 0x0F = 15, the last value that fits in the low nibble alone; the next constant, 0x10, moves
	/// into the high nibble.
	/// </summary>
	public static byte UDS_0x10_0x0F_Reserved = 15;

	/// <summary>
	/// 0x10 = 16 equals the session-control service identifier itself,
	/// UDS_S_0x10_DiagnosticSessionControl. A byte 16 means the service when it is first in a
	/// request and this reserved sub-function only when it is second.
	/// </summary>
	public static byte UDS_0x10_0x10_Reserved = 16;

	/// <summary>
	/// 0x11 = 17 equals UDS_S_0x11_ECUReset, yet the request 10 11 names this reserved session and
	/// does not ask for a reset.
	/// </summary>
	public static byte UDS_0x10_0x11_Reserved = 17;

	public static byte UDS_0x10_0x12_Reserved = 18;

	public static byte UDS_0x10_0x13_Reserved = 19;

	public static byte UDS_0x10_0x14_Reserved = 20;

	public static byte UDS_0x10_0x15_Reserved = 21;

	public static byte UDS_0x10_0x16_Reserved = 22;

	public static byte UDS_0x10_0x17_Reserved = 23;

	public static byte UDS_0x10_0x18_Reserved = 24;

	/// <summary>
	/// 0x19 = 25 matches the DTC-reading service identifier. A request 10 19 would ask for this
	/// reserved session, not for DTC information.
	/// </summary>
	public static byte UDS_0x10_0x19_Reserved = 25;

	public static byte UDS_0x10_0x1A_Reserved = 26;

	public static byte UDS_0x10_0x1B_Reserved = 27;

	public static byte UDS_0x10_0x1C_Reserved = 28;

	public static byte UDS_0x10_0x1D_Reserved = 29;

	public static byte UDS_0x10_0x1E_Reserved = 30;

	/// <summary>
	/// 0x1F = 31 (16 + 15), the top of the 0x10 to 0x1F block.
	/// </summary>
	public static byte UDS_0x10_0x1F_Reserved = 31;

	/// <summary>
	/// 0x20 = 32. From here each block of sixteen starts at a multiple of 16: 0x30 at 48, 0x40 at
	/// 64 and 0x50 at 80.
	/// </summary>
	public static byte UDS_0x10_0x20_Reserved = 32;

	public static byte UDS_0x10_0x21_Reserved = 33;

	public static byte UDS_0x10_0x22_Reserved = 34;

	public static byte UDS_0x10_0x23_Reserved = 35;

	public static byte UDS_0x10_0x24_Reserved = 36;

	public static byte UDS_0x10_0x25_Reserved = 37;

	public static byte UDS_0x10_0x26_Reserved = 38;

	/// <summary>
	/// 0x27 = 39, the same byte as the security-access service identifier. As a sub-function of
	/// 0x10 it selects only a reserved session.
	/// </summary>
	public static byte UDS_0x10_0x27_Reserved = 39;

	public static byte UDS_0x10_0x28_Reserved = 40;

	public static byte UDS_0x10_0x29_Reserved = 41;

	public static byte UDS_0x10_0x2A_Reserved = 42;

	public static byte UDS_0x10_0x2B_Reserved = 43;

	public static byte UDS_0x10_0x2C_Reserved = 44;

	public static byte UDS_0x10_0x2D_Reserved = 45;

	public static byte UDS_0x10_0x2E_Reserved = 46;

	public static byte UDS_0x10_0x2F_Reserved = 47;

	public static byte UDS_0x10_0x30_Reserved = 48;

	public static byte UDS_0x10_0x31_Reserved = 49;

	public static byte UDS_0x10_0x32_Reserved = 50;

	public static byte UDS_0x10_0x33_Reserved = 51;

	public static byte UDS_0x10_0x34_Reserved = 52;

	public static byte UDS_0x10_0x35_Reserved = 53;

	public static byte UDS_0x10_0x36_Reserved = 54;

	public static byte UDS_0x10_0x37_Reserved = 55;

	public static byte UDS_0x10_0x38_Reserved = 56;

	public static byte UDS_0x10_0x39_Reserved = 57;

	public static byte UDS_0x10_0x3A_Reserved = 58;

	public static byte UDS_0x10_0x3B_Reserved = 59;

	public static byte UDS_0x10_0x3C_Reserved = 60;

	public static byte UDS_0x10_0x3D_Reserved = 61;

	/// <summary>
	/// 0x3E = 62 matches the tester-present identifier. The request 10 3E would ask only for this
	/// reserved session and would not keep a session alive.
	/// </summary>
	public static byte UDS_0x10_0x3E_Reserved = 62;

	public static byte UDS_0x10_0x3F_Reserved = 63;

	/// <summary>
	/// 0x40 = 64 is the offset UDS adds to a service identifier to form its positive reply. As a
	/// session sub-function it is only a reserved value, and 0x40 | 0x80 = 0xC0 would be its
	/// suppress-reply form.
	/// </summary>
	public static byte UDS_0x10_0x40_Reserved = 64;

	public static byte UDS_0x10_0x41_Reserved = 65;

	public static byte UDS_0x10_0x42_Reserved = 66;

	public static byte UDS_0x10_0x43_Reserved = 67;

	public static byte UDS_0x10_0x44_Reserved = 68;

	public static byte UDS_0x10_0x45_Reserved = 69;

	public static byte UDS_0x10_0x46_Reserved = 70;

	public static byte UDS_0x10_0x47_Reserved = 71;

	public static byte UDS_0x10_0x48_Reserved = 72;

	public static byte UDS_0x10_0x49_Reserved = 73;

	public static byte UDS_0x10_0x4A_Reserved = 74;

	public static byte UDS_0x10_0x4B_Reserved = 75;

	public static byte UDS_0x10_0x4C_Reserved = 76;

	public static byte UDS_0x10_0x4D_Reserved = 77;

	public static byte UDS_0x10_0x4E_Reserved = 78;

	public static byte UDS_0x10_0x4F_Reserved = 79;

	/// <summary>
	/// 0x50 = 80, which is also the first byte of a positive session-control reply (0x10 + 0x40).
	/// The reply 50 50 would therefore echo this reserved session.
	/// </summary>
	public static byte UDS_0x10_0x50_Reserved = 80;

	public static byte UDS_0x10_0x51_Reserved = 81;

	public static byte UDS_0x10_0x52_Reserved = 82;

	public static byte UDS_0x10_0x53_Reserved = 83;

	public static byte UDS_0x10_0x54_Reserved = 84;

	public static byte UDS_0x10_0x55_Reserved = 85;

	public static byte UDS_0x10_0x56_Reserved = 86;

	public static byte UDS_0x10_0x57_Reserved = 87;

	public static byte UDS_0x10_0x58_Reserved = 88;

	public static byte UDS_0x10_0x59_Reserved = 89;

	public static byte UDS_0x10_0x5A_Reserved = 90;

	public static byte UDS_0x10_0x5B_Reserved = 91;

	public static byte UDS_0x10_0x5C_Reserved = 92;

	public static byte UDS_0x10_0x5D_Reserved = 93;

	public static byte UDS_0x10_0x5E_Reserved = 94;

	/// <summary>
	/// 0x5F = 95 ends the session list. No session constant above 95 is declared, so a higher
	/// sub-function byte has no named value here.
	/// </summary>
	public static byte UDS_0x10_0x5F_Reserved = 95;

	/// <summary>
	/// Sub-function values for service 0x19 start here at 0x00 = 0, which is declared reserved. The
	/// run continues without gaps to 0x7F = 127, keeping bit 7 clear for the suppress-reply flag as
	/// with the session values.
	/// </summary>
	public static byte UDS_0x19_0x00_Reserved = 0;

	/// <summary>
	/// 0x01: the ECU answers with how many DTCs match the status mask byte that follows, not with
	/// the DTCs themselves. The request 19 01 08 would count those with status bit 3 (0x08) set.
	/// </summary>
	public static byte UDS_0x19_0x01_reportNumberOfDTCByStatusMask = 1;

	/// <summary>
	/// 0x02: lists each DTC whose status matches the mask. In the reply each record is three DTC
	/// bytes followed by one status byte. A reply of 3 header bytes (59 02 and the availability
	/// mask) plus 12 data bytes therefore holds 12 / 4 = 3 DTCs, and a byte taken from any record
	/// can index a 256-entry table here without a range check.
	/// </summary>
	public static byte UDS_0x19_0x02_reportDTCByStatusMask = 2;

	/// <summary>
	/// 0x03: reports which snapshot records exist, each as a DTC with a snapshot record number,
	/// without the snapshot data itself.
	/// </summary>
	public static byte UDS_0x19_0x03_reportDTCSnapshotIdentification = 3;

	/// <summary>
	/// 0x04: the request is 19 04 followed by a three-byte DTC and a one-byte snapshot record
	/// number. The reply carries the stored snapshot data for that DTC.
	/// </summary>
	public static byte UDS_0x19_0x04_reportDTCSnapshotRecordByDTCNumber = 4;

	/// <summary>
	/// 0x05: selects stored data by record number alone, with no DTC in the request.
	/// </summary>
	public static byte UDS_0x19_0x05_reportDTCStoredDataByRecordNumber = 5;

	/// <summary>
	/// 0x06: the request is 19 06 followed by a three-byte DTC and a one-byte extended data record
	/// number.
	/// </summary>
	public static byte UDS_0x19_0x06_reportDTCExtendedDataRecordByDTCNumber = 6;

	/// <summary>
	/// 0x07: the severity-mask counterpart of 0x01. It takes a severity mask byte and a status mask
	/// byte and returns a count.
	/// </summary>
	public static byte UDS_0x19_0x07_reportNumberOfDTCBySeverityMaskRecord = 7;

	/// <summary>
	/// 0x08: the severity-mask counterpart of 0x02, returning the matching DTCs together with their
	/// severity.
	/// </summary>
	public static byte UDS_0x19_0x08_reportDTCBySeverityMaskRecord = 8;

	/// <summary>
	/// 0x09: takes a single three-byte DTC and reports its severity information.
	/// </summary>
	public static byte UDS_0x19_0x09_reportSeverityInformationOfDTC = 9;

	/// <summary>
	/// 0x0A = 10: takes no mask and lists every DTC the ECU supports, together with its current
	/// status.
	/// </summary>
	public static byte UDS_0x19_0x0A_reportSupportedDTCs = 10;

	/// <summary>
	/// 0x0B = 11 and the three constants after it take no parameters. Each returns at most one DTC:
	/// the first or the most recent one that failed a test or was confirmed.
	/// </summary>
	public static byte UDS_0x19_0x0B_reportFirstTestFailedDTC = 11;

	/// <summary>
	/// 0x0C = 12: first confirmed DTC, paired with 0x0B for the first test-failed one.
	/// </summary>
	public static byte UDS_0x19_0x0C_reportFirstConfirmedDTC = 12;

	/// <summary>
	/// 0x0D = 13: most recent test-failed DTC.
	/// </summary>
	public static byte UDS_0x19_0x0D_reportMostRecentTestFailedDTC = 13;

	/// <summary>
	/// 0x0E = 14: most recent confirmed DTC, the last of the four parameterless single-DTC reports.
	/// </summary>
	public static byte UDS_0x19_0x0E_reportMostRecentConfirmedDTC = 14;

	/// <summary>
	/// 0x0F = 15: like 0x02, but read from the mirror memory instead of the primary fault memory.
	/// </summary>
	public static byte UDS_0x19_0x0F_reportMirrorMemoryDTCByStatusMask = 15;

	/// <summary>
	/// 0x10 = 16: like 0x06, but for mirror memory.
	/// </summary>
	public static byte UDS_0x19_0x10_reportMirrorMemoryDTCExtendedDataRecordByDTCNumber = 16;

	/// <summary>
	/// 0x11 = 17: like 0x01, but counts mirror-memory DTCs.
	/// </summary>
	public static byte UDS_0x19_0x11_reportNumberOfMirrorMemoryDTCByStatusMask = 17;

	/// <summary>
	/// 0x12 = 18: like 0x01, but counts only emissions-related OBD DTCs.
	/// </summary>
	public static byte UDS_0x19_0x12_reportNumberOfEmissionsRelatedOBDDTCByStatusMask = 18;

	/// <summary>
	/// 0x13 = 19: like 0x02, but lists only emissions-related OBD DTCs.
	/// </summary>
	public static byte UDS_0x19_0x13_reportEmissionsRelatedOBDDTCByStatusMask = 19;

	/// <summary>
	/// 0x14 = 20: reports the fault detection counter of DTCs and takes no mask.
	/// </summary>
	public static byte UDS_0x19_0x14_reportDTCFaultDetectionCounter = 20;

	/// <summary>
	/// 0x15 = 21: lists DTCs held with permanent status, again without a mask.
	/// </summary>
	public static byte UDS_0x19_0x15_reportDTCWithPermanentStatus = 21;

	/// <summary>
	/// 0x16 = 22, the last named sub-function before the reserved run. It takes only an extended
	/// data record number and returns that record for each DTC that has one.
	/// </summary>
	public static byte UDS_0x19_0x16_reportDTCExtendedDataRecordByRecordNumber = 22;

	/// <summary>
	/// 0x17 = 23 is the first reserved 0x19 sub-function; reserved values then run unbroken to 0x41
	/// = 65.
	/// </summary>
	public static byte UDS_0x19_0x17_Reserved = 23;

	public static byte UDS_0x19_0x18_Reserved = 24;

	public static byte UDS_0x19_0x19_Reserved = 25;

	public static byte UDS_0x19_0x1A_Reserved = 26;

	public static byte UDS_0x19_0x1B_Reserved = 27;

	public static byte UDS_0x19_0x1C_Reserved = 28;

	public static byte UDS_0x19_0x1D_Reserved = 29;

	public static byte UDS_0x19_0x1E_Reserved = 30;

	public static byte UDS_0x19_0x1F_Reserved = 31;

	public static byte UDS_0x19_0x20_Reserved = 32;

	public static byte UDS_0x19_0x21_Reserved = 33;

	public static byte UDS_0x19_0x22_Reserved = 34;

	public static byte UDS_0x19_0x23_Reserved = 35;

	public static byte UDS_0x19_0x24_Reserved = 36;

	public static byte UDS_0x19_0x25_Reserved = 37;

	public static byte UDS_0x19_0x26_Reserved = 38;

	/// <summary>
	/// 0x27 = 39 is reserved for 0x19, although 39 is the security-access service identifier when
	/// it is the first byte of a request.
	/// </summary>
	public static byte UDS_0x19_0x27_Reserved = 39;

	public static byte UDS_0x19_0x28_Reserved = 40;

	public static byte UDS_0x19_0x29_Reserved = 41;

	public static byte UDS_0x19_0x2A_Reserved = 42;

	public static byte UDS_0x19_0x2B_Reserved = 43;

	public static byte UDS_0x19_0x2C_Reserved = 44;

	public static byte UDS_0x19_0x2D_Reserved = 45;

	public static byte UDS_0x19_0x2E_Reserved = 46;

	public static byte UDS_0x19_0x2F_Reserved = 47;

	/// <summary>
	/// 0x30 = 48 is reserved. In UDS an ECU answers an unsupported sub-function with a negative
	/// reply carrying code 0x12, which would index NRCList[18].
	/// </summary>
	public static byte UDS_0x19_0x30_Reserved = 48;

	public static byte UDS_0x19_0x31_Reserved = 49;

	public static byte UDS_0x19_0x32_Reserved = 50;

	public static byte UDS_0x19_0x33_Reserved = 51;

	public static byte UDS_0x19_0x34_Reserved = 52;

	public static byte UDS_0x19_0x35_Reserved = 53;

	public static byte UDS_0x19_0x36_Reserved = 54;

	public static byte UDS_0x19_0x37_Reserved = 55;

	public static byte UDS_0x19_0x38_Reserved = 56;

	public static byte UDS_0x19_0x39_Reserved = 57;

	public static byte UDS_0x19_0x3A_Reserved = 58;

	public static byte UDS_0x19_0x3B_Reserved = 59;

	public static byte UDS_0x19_0x3C_Reserved = 60;

	public static byte UDS_0x19_0x3D_Reserved = 61;

	public static byte UDS_0x19_0x3E_Reserved = 62;

	public static byte UDS_0x19_0x3F_Reserved = 63;

	public static byte UDS_0x19_0x40_Reserved = 64;

	/// <summary>
	/// 0x41 = 65, the last reserved value before 0x42.
	/// </summary>
	public static byte UDS_0x19_0x41_Reserved = 65;

	/// <summary>
	/// 0x42 = 66 (4 × 16 + 2): WWH-OBD DTC report by mask record. In UDS the request adds a
	/// functional group identifier, a status mask and a severity mask.
	/// </summary>
	public static byte UDS_0x19_0x42_reportWWHOBDDTCByMaskRecord = 66;

	/// <summary>
	/// 0x43 = 67 opens the next reserved run, which lasts to 0x54 = 84.
	/// </summary>
	public static byte UDS_0x19_0x43_Reserved = 67;

	public static byte UDS_0x19_0x44_Reserved = 68;

	public static byte UDS_0x19_0x45_Reserved = 69;

	public static byte UDS_0x19_0x46_Reserved = 70;

	public static byte UDS_0x19_0x47_Reserved = 71;

	public static byte UDS_0x19_0x48_Reserved = 72;

	public static byte UDS_0x19_0x49_Reserved = 73;

	public static byte UDS_0x19_0x4A_Reserved = 74;

	public static byte UDS_0x19_0x4B_Reserved = 75;

	public static byte UDS_0x19_0x4C_Reserved = 76;

	public static byte UDS_0x19_0x4D_Reserved = 77;

	public static byte UDS_0x19_0x4E_Reserved = 78;

	public static byte UDS_0x19_0x4F_Reserved = 79;

	public static byte UDS_0x19_0x50_Reserved = 80;

	public static byte UDS_0x19_0x51_Reserved = 81;

	public static byte UDS_0x19_0x52_Reserved = 82;

	public static byte UDS_0x19_0x53_Reserved = 83;

	/// <summary>
	/// 0x54 = 84, the last reserved value before 0x55.
	/// </summary>
	public static byte UDS_0x19_0x54_Reserved = 84;

	/// <summary>
	/// 0x55 = 85 (5 × 16 + 5): WWH-OBD DTCs with permanent status. In UDS the request adds a
	/// functional group identifier.
	/// </summary>
	public static byte UDS_0x19_0x55_reportWWHOBDDTCWithPermanentStatus = 85;

	/// <summary>
	/// 0x56 = 86 begins the final reserved run, which continues to 0x7F.
	/// </summary>
	public static byte UDS_0x19_0x56_Reserved = 86;

	public static byte UDS_0x19_0x57_Reserved = 87;

	public static byte UDS_0x19_0x58_Reserved = 88;

	public static byte UDS_0x19_0x59_Reserved = 89;

	public static byte UDS_0x19_0x5A_Reserved = 90;

	public static byte UDS_0x19_0x5B_Reserved = 91;

	public static byte UDS_0x19_0x5C_Reserved = 92;

	public static byte UDS_0x19_0x5D_Reserved = 93;

	public static byte UDS_0x19_0x5E_Reserved = 94;

	public static byte UDS_0x19_0x5F_Reserved = 95;

	/// <summary>
	/// 0x60 = 96, one above the highest session sub-function constant (0x5F). The 0x19 list here
	/// runs further than the 0x10 list.
	/// </summary>
	public static byte UDS_0x19_0x60_Reserved = 96;

	public static byte UDS_0x19_0x61_Reserved = 97;

	public static byte UDS_0x19_0x62_Reserved = 98;

	public static byte UDS_0x19_0x63_Reserved = 99;

	public static byte UDS_0x19_0x64_Reserved = 100;

	public static byte UDS_0x19_0x65_Reserved = 101;

	public static byte UDS_0x19_0x66_Reserved = 102;

	public static byte UDS_0x19_0x67_Reserved = 103;

	public static byte UDS_0x19_0x68_Reserved = 104;

	public static byte UDS_0x19_0x69_Reserved = 105;

	public static byte UDS_0x19_0x6A_Reserved = 106;

	public static byte UDS_0x19_0x6B_Reserved = 107;

	public static byte UDS_0x19_0x6C_Reserved = 108;

	public static byte UDS_0x19_0x6D_Reserved = 109;

	public static byte UDS_0x19_0x6E_Reserved = 110;

	public static byte UDS_0x19_0x6F_Reserved = 111;

	/// <summary>
	/// 0x70 = 112 is reserved, inside the final run that ends at 0x7F.
	/// </summary>
	public static byte UDS_0x19_0x70_Reserved = 112;

	public static byte UDS_0x19_0x71_Reserved = 113;

	public static byte UDS_0x19_0x72_Reserved = 114;

	public static byte UDS_0x19_0x73_Reserved = 115;

	public static byte UDS_0x19_0x74_Reserved = 116;

	public static byte UDS_0x19_0x75_Reserved = 117;

	public static byte UDS_0x19_0x76_Reserved = 118;

	public static byte UDS_0x19_0x77_Reserved = 119;

	public static byte UDS_0x19_0x78_Reserved = 120;

	public static byte UDS_0x19_0x79_Reserved = 121;

	public static byte UDS_0x19_0x7A_Reserved = 122;

	public static byte UDS_0x19_0x7B_Reserved = 123;

	public static byte UDS_0x19_0x7C_Reserved = 124;

	public static byte UDS_0x19_0x7D_Reserved = 125;

	public static byte UDS_0x19_0x7E_Reserved = 126;

	/// <summary>
	/// 0x7F = 127 closes the list as the largest value with bit 7 clear; one more would be 0x80 =
	/// 128, the suppress-reply bit itself. The same byte is the negative-reply marker, but only
	/// when it is the first byte of a reply.
	/// </summary>
	public static byte UDS_0x19_0x7F_Reserved = 127;

	/// <summary>
	/// Table of 256 failure sub-type descriptions, one per byte value, where element i has
	/// ucSubType i from 0 to 255. A sub-type byte can index it with no bounds check:
	/// DTCFailureSubTypeArray[0x1F] is entry 31, "Short Circuit". An int index above 255 or below 0
	/// would throw IndexOutOfRangeException, so indexing with a byte keeps every lookup in range.
	/// Descriptions are not unique: "Open Circuit" appears at 16, 37, 43, 62 and 170, so a text
	/// cannot be turned back into a single byte. The explicit size of 256 must match the
	/// initializer count or the code will not compile.
	/// </summary>
	public static DTCFailureSubType[] DTCFailureSubTypeArray = new DTCFailureSubType[256]
	{
		new DTCFailureSubType
		{
			// Index 0 carries sub-type 0, "General Malfunction", the same text as index 10, so
			// equal descriptions do not imply equal bytes. Keep each ucSubType equal to its
			// position; an inserted entry would shift every later description onto the wrong byte.
			ucSubType = 0,
			szSubTypeDescription = "General Malfunction"
		}, new DTCFailureSubType
		{
			ucSubType = 1,
			szSubTypeDescription = "Out of Range"
		}, new DTCFailureSubType
		{
			ucSubType = 2,
			szSubTypeDescription = "Signal Invalid"
		}, new DTCFailureSubType
		{
			ucSubType = 3,
			szSubTypeDescription = "Above Maximum"
		}, new DTCFailureSubType
		{
			ucSubType = 4,
			szSubTypeDescription = "Below Minimum"
		}, new DTCFailureSubType
		{
			ucSubType = 5,
			szSubTypeDescription = "Unexpected Decrease"
		}, new DTCFailureSubType
		{
			ucSubType = 6,
			szSubTypeDescription = "Invalid Serial Data Received"
		}, new DTCFailureSubType
		{
			ucSubType = 7,
			szSubTypeDescription = "Unexpected Increase"
		}, new DTCFailureSubType
		{
			ucSubType = 8,
			szSubTypeDescription = "Circuit Current Below Threshold"
		}, new DTCFailureSubType
		{
			ucSubType = 9,
			szSubTypeDescription = "Circuit Open"
		}, new DTCFailureSubType
		{
			ucSubType = 10,
			szSubTypeDescription = "General Malfunction"
		}, new DTCFailureSubType
		{
			ucSubType = 11,
			szSubTypeDescription = "Performance Or Incorrect Operation"
		}, new DTCFailureSubType
		{
			ucSubType = 12,
			szSubTypeDescription = "Frequency Too Low"
		}, new DTCFailureSubType
		{
			ucSubType = 13,
			szSubTypeDescription = "Stuck On"
		}, new DTCFailureSubType
		{
			ucSubType = 14,
			szSubTypeDescription = "Stuck Off"
		}, new DTCFailureSubType
		{
			ucSubType = 15,
			szSubTypeDescription = "Stuck In Range"
		}, new DTCFailureSubType
		{
			ucSubType = 16,
			szSubTypeDescription = "Open Circuit"
		}, new DTCFailureSubType
		{
			ucSubType = 17,
			szSubTypeDescription = "Check Sum Error"
		}, new DTCFailureSubType
		{
			ucSubType = 18,
			szSubTypeDescription = "Out of Calibration"
		}, new DTCFailureSubType
		{
			ucSubType = 19,
			szSubTypeDescription = "Excessively Low"
		}, new DTCFailureSubType
		{
			ucSubType = 20,
			szSubTypeDescription = "Not Adapted"
		}, new DTCFailureSubType
		{
			ucSubType = 21,
			szSubTypeDescription = "Out of Boundaries"
		}, new DTCFailureSubType
		{
			ucSubType = 22,
			szSubTypeDescription = "Invalid Message Receied"
		}, new DTCFailureSubType
		{
			ucSubType = 23,
			szSubTypeDescription = "Time Out"
		}, new DTCFailureSubType
		{
			ucSubType = 24,
			szSubTypeDescription = "Response Time (Slow)"
		}, new DTCFailureSubType
		{
			ucSubType = 25,
			szSubTypeDescription = "Time/Rate Too Low"
		}, new DTCFailureSubType
		{
			ucSubType = 26,
			szSubTypeDescription = "Time/Rate Too High"
		}, new DTCFailureSubType
		{
			ucSubType = 27,
			szSubTypeDescription = "Low"
		}, new DTCFailureSubType
		{
			ucSubType = 28,
			szSubTypeDescription = "Service Required"
		}, new DTCFailureSubType
		{
			ucSubType = 29,
			szSubTypeDescription = "Error Passive"
		}, new DTCFailureSubType
		{
			ucSubType = 30,
			szSubTypeDescription = "Low At Operation Time Point"
		}, new DTCFailureSubType
		{
			ucSubType = 31,
			szSubTypeDescription = "Short Circuit"
		}, new DTCFailureSubType
		{
			ucSubType = 32,
			szSubTypeDescription = "General Electrical Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 33,
			szSubTypeDescription = "Short Circuit To Battery"
		}, new DTCFailureSubType
		{
			ucSubType = 34,
			szSubTypeDescription = "Short Circuit To Vehicle"
		}, new DTCFailureSubType
		{
			ucSubType = 35,
			szSubTypeDescription = "Out of Range"
		}, new DTCFailureSubType
		{
			ucSubType = 36,
			szSubTypeDescription = "Short Circuit To Power"
		}, new DTCFailureSubType
		{
			ucSubType = 37,
			szSubTypeDescription = "Open Circuit"
		}, new DTCFailureSubType
		{
			ucSubType = 38,
			szSubTypeDescription = "Rate too High"
		}, new DTCFailureSubType
		{
			ucSubType = 39,
			szSubTypeDescription = "Open And Short Circuit"
		}, new DTCFailureSubType
		{
			ucSubType = 40,
			szSubTypeDescription = "Intermittent"
		}, new DTCFailureSubType
		{
			ucSubType = 41,
			szSubTypeDescription = "Short Circuit To Engine"
		}, new DTCFailureSubType
		{
			ucSubType = 42,
			szSubTypeDescription = "High"
		}, new DTCFailureSubType
		{
			ucSubType = 43,
			szSubTypeDescription = "Open Circuit"
		}, new DTCFailureSubType
		{
			ucSubType = 44,
			szSubTypeDescription = "Disappears High"
		}, new DTCFailureSubType
		{
			ucSubType = 45,
			szSubTypeDescription = "High Radial"
		}, new DTCFailureSubType
		{
			ucSubType = 46,
			szSubTypeDescription = "Signal amplitude > Maximum"
		}, new DTCFailureSubType
		{
			ucSubType = 47,
			szSubTypeDescription = "Pressure Switch Stack"
		}, new DTCFailureSubType
		{
			ucSubType = 48,
			szSubTypeDescription = "Out of Order"
		}, new DTCFailureSubType
		{
			ucSubType = 49,
			szSubTypeDescription = "Shorted High"
		}, new DTCFailureSubType
		{
			ucSubType = 50,
			szSubTypeDescription = "General Mechanical"
		}, new DTCFailureSubType
		{
			ucSubType = 51,
			szSubTypeDescription = "Signal Aplitude > Minimum"
		}, new DTCFailureSubType
		{
			ucSubType = 52,
			szSubTypeDescription = "Reserved"
		}, new DTCFailureSubType
		{
			ucSubType = 53,
			szSubTypeDescription = "Signal Amplitude Less Than Minimum"
		}, new DTCFailureSubType
		{
			ucSubType = 54,
			szSubTypeDescription = "Erratic"
		}, new DTCFailureSubType
		{
			ucSubType = 55,
			szSubTypeDescription = "Incorrect Flow Direction Detected"
		}, new DTCFailureSubType
		{
			ucSubType = 56,
			szSubTypeDescription = "Too Rich"
		}, new DTCFailureSubType
		{
			ucSubType = 57,
			szSubTypeDescription = "Intermittent/Erratic"
		}, new DTCFailureSubType
		{
			ucSubType = 58,
			szSubTypeDescription = "Leak"
		}, new DTCFailureSubType
		{
			ucSubType = 59,
			szSubTypeDescription = "Valid Failure Occured"
		}, new DTCFailureSubType
		{
			ucSubType = 60,
			szSubTypeDescription = "Shorted Low"
		}, new DTCFailureSubType
		{
			ucSubType = 61,
			szSubTypeDescription = "Signal Invalid - Missing Message"
		}, new DTCFailureSubType
		{
			ucSubType = 62,
			szSubTypeDescription = "Open Circuit"
		}, new DTCFailureSubType
		{
			ucSubType = 63,
			szSubTypeDescription = "Unexpected Operation"
		}, new DTCFailureSubType
		{
			ucSubType = 64,
			szSubTypeDescription = "Special Event"
		}, new DTCFailureSubType
		{
			ucSubType = 65,
			szSubTypeDescription = "Current Below Expected"
		}, new DTCFailureSubType
		{
			ucSubType = 66,
			szSubTypeDescription = "Current Above Expected"
		}, new DTCFailureSubType
		{
			ucSubType = 67,
			szSubTypeDescription = "Insufficient Brake Torque"
		}, new DTCFailureSubType
		{
			ucSubType = 68,
			szSubTypeDescription = "Stuck Closed"
		}, new DTCFailureSubType
		{
			ucSubType = 69,
			szSubTypeDescription = "Stuck Open"
		}, new DTCFailureSubType
		{
			ucSubType = 70,
			szSubTypeDescription = "Short Circuit To Ground"
		}, new DTCFailureSubType
		{
			ucSubType = 71,
			szSubTypeDescription = "Requested Shutdown"
		}, new DTCFailureSubType
		{
			ucSubType = 72,
			szSubTypeDescription = "Amber Warning Signal"
		}, new DTCFailureSubType
		{
			ucSubType = 73,
			szSubTypeDescription = "No Data Received Attempting To Establish Communication"
		}, new DTCFailureSubType
		{
			ucSubType = 74,
			szSubTypeDescription = "Low Received Signal Strength"
		}, new DTCFailureSubType
		{
			ucSubType = 75,
			szSubTypeDescription = "Multiple Active Channels Detected"
		}, new DTCFailureSubType
		{
			ucSubType = 76,
			szSubTypeDescription = "Degraded"
		}, new DTCFailureSubType
		{
			ucSubType = 77,
			szSubTypeDescription = "Amber Warning Indicator Requested"
		}, new DTCFailureSubType
		{
			ucSubType = 78,
			szSubTypeDescription = "Adapt Not Ready"
		}, new DTCFailureSubType
		{
			ucSubType = 79,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 80,
			szSubTypeDescription = "High Attenuation"
		}, new DTCFailureSubType
		{
			ucSubType = 81,
			szSubTypeDescription = "Amber Warning Signal Requested"
		}, new DTCFailureSubType
		{
			ucSubType = 82,
			szSubTypeDescription = "Incorrect ECU SW Installed"
		}, new DTCFailureSubType
		{
			ucSubType = 83,
			szSubTypeDescription = "Number Of Activations Exceeded"
		}, new DTCFailureSubType
		{
			ucSubType = 84,
			szSubTypeDescription = "High radial runout"
		}, new DTCFailureSubType
		{
			ucSubType = 85,
			szSubTypeDescription = "Input Signal out of Range"
		}, new DTCFailureSubType
		{
			ucSubType = 86,
			szSubTypeDescription = "Accuracy Problem"
		}, new DTCFailureSubType
		{
			ucSubType = 87,
			szSubTypeDescription = "Shut-Off Delay"
		}, new DTCFailureSubType
		{
			ucSubType = 88,
			szSubTypeDescription = "Out of Valid Operating Range"
		}, new DTCFailureSubType
		{
			ucSubType = 89,
			szSubTypeDescription = "Out of Safe Operating Range"
		}, new DTCFailureSubType
		{
			ucSubType = 90,
			szSubTypeDescription = "Stuck In Bootloader"
		}, new DTCFailureSubType
		{
			ucSubType = 91,
			szSubTypeDescription = "Unexpected Deceleration"
		}, new DTCFailureSubType
		{
			ucSubType = 92,
			szSubTypeDescription = "Stuck in Bootloader"
		}, new DTCFailureSubType
		{
			ucSubType = 93,
			szSubTypeDescription = "Valid Failure Occured"
		}, new DTCFailureSubType
		{
			ucSubType = 94,
			szSubTypeDescription = "Excessive Response Time"
		}, new DTCFailureSubType
		{
			ucSubType = 95,
			szSubTypeDescription = "Non-Plausible Information Received"
		}, new DTCFailureSubType
		{
			ucSubType = 96,
			szSubTypeDescription = "Signal shape/duty cycle does not match calibrated data"
		}, new DTCFailureSubType
		{
			ucSubType = 97,
			szSubTypeDescription = "Internal Electronic Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 98,
			szSubTypeDescription = "Information received via static messages does not match internal status"
		}, new DTCFailureSubType
		{
			ucSubType = 99,
			szSubTypeDescription = "Request Not Positively Acknowledged"
		}, new DTCFailureSubType
		{
			ucSubType = 100,
			szSubTypeDescription = "Absolute Threshold Exceeded"
		}, new DTCFailureSubType
		{
			ucSubType = 101,
			szSubTypeDescription = "Differential Threshold Exceeded"
		}, new DTCFailureSubType
		{
			ucSubType = 102,
			szSubTypeDescription = "Out of Valid Nominal Operating Range"
		}, new DTCFailureSubType
		{
			ucSubType = 103,
			szSubTypeDescription = "Second sensor is not present"
		}, new DTCFailureSubType
		{
			ucSubType = 104,
			szSubTypeDescription = "Invlaid serial data received"
		}, new DTCFailureSubType
		{
			ucSubType = 105,
			szSubTypeDescription = "Stuck at Threshold Level"
		}, new DTCFailureSubType
		{
			ucSubType = 106,
			szSubTypeDescription = "Stuck In Fault"
		}, new DTCFailureSubType
		{
			ucSubType = 107,
			szSubTypeDescription = "Stuck In Active Level1"
		}, new DTCFailureSubType
		{
			ucSubType = 108,
			szSubTypeDescription = "Mechanical Binding"
		}, new DTCFailureSubType
		{
			ucSubType = 109,
			szSubTypeDescription = "Close Rear Proce 26208 Procedure not approved.nd Before Exhaust"
		}, new DTCFailureSubType
		{
			ucSubType = 110,
			szSubTypeDescription = "General Electrical Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 111,
			szSubTypeDescription = "Diagnostic Minimum Time Needed To Detect Fault Expected"
		}, new DTCFailureSubType
		{
			ucSubType = 112,
			szSubTypeDescription = "Wrong Direction"
		}, new DTCFailureSubType
		{
			ucSubType = 113,
			szSubTypeDescription = "General Electrical Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 114,
			szSubTypeDescription = "4X4 Control Problem"
		}, new DTCFailureSubType
		{
			ucSubType = 115,
			szSubTypeDescription = "Input Signal High"
		}, new DTCFailureSubType
		{
			ucSubType = 116,
			szSubTypeDescription = "Security Word Incompatible With The Firmware Or Hardware Configuration"
		}, new DTCFailureSubType
		{
			ucSubType = 117,
			szSubTypeDescription = "Response Time"
		}, new DTCFailureSubType
		{
			ucSubType = 118,
			szSubTypeDescription = "Invalid HardWare Configuration(e.g. Invalid Construction Year Identified In ECU's Memory"
		}, new DTCFailureSubType
		{
			ucSubType = 119,
			szSubTypeDescription = "Short Circuit To Bus"
		}, new DTCFailureSubType
		{
			ucSubType = 120,
			szSubTypeDescription = "Not Enabled"
		}, new DTCFailureSubType
		{
			ucSubType = 121,
			szSubTypeDescription = "Input Signal High"
		}, new DTCFailureSubType
		{
			ucSubType = 122,
			szSubTypeDescription = "No Signal From Internal Module Detected"
		}, new DTCFailureSubType
		{
			ucSubType = 123,
			szSubTypeDescription = "Signal Invalid"
		}, new DTCFailureSubType
		{
			ucSubType = 124,
			szSubTypeDescription = "Signal Invalid"
		}, new DTCFailureSubType
		{
			ucSubType = 125,
			szSubTypeDescription = "Special Event"
		}, new DTCFailureSubType
		{
			ucSubType = 126,
			szSubTypeDescription = "High Slip"
		}, new DTCFailureSubType
		{
			ucSubType = 127,
			szSubTypeDescription = "Stuck In Range"
		}, new DTCFailureSubType
		{
			ucSubType = 128,
			szSubTypeDescription = "Abnormal output current"
		}, new DTCFailureSubType
		{
			ucSubType = 129,
			szSubTypeDescription = "Not Available"
		}, new DTCFailureSubType
		{
			ucSubType = 130,
			szSubTypeDescription = "Stuck Open"
		}, new DTCFailureSubType
		{
			ucSubType = 131,
			szSubTypeDescription = "Short Circuit To High"
		}, new DTCFailureSubType
		{
			ucSubType = 132,
			szSubTypeDescription = "Signal invalid"
		}, new DTCFailureSubType
		{
			ucSubType = 133,
			szSubTypeDescription = "Circuit Failed (by CAN or PWM)"
		}, new DTCFailureSubType
		{
			ucSubType = 134,
			szSubTypeDescription = "Circuit Short To Ground"
		}, new DTCFailureSubType
		{
			ucSubType = 135,
			szSubTypeDescription = "Circuit Short To Battery"
		}, new DTCFailureSubType
		{
			ucSubType = 136,
			szSubTypeDescription = "System Programming Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 137,
			szSubTypeDescription = "Missing Calibration"
		}, new DTCFailureSubType
		{
			ucSubType = 138,
			szSubTypeDescription = "Reset Occurred"
		}, new DTCFailureSubType
		{
			ucSubType = 139,
			szSubTypeDescription = "Not Supported"
		}, new DTCFailureSubType
		{
			ucSubType = 140,
			szSubTypeDescription = "Bit Data Checksum Incorrect"
		}, new DTCFailureSubType
		{
			ucSubType = 141,
			szSubTypeDescription = "NVRAM Verification/Checksum Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 142,
			szSubTypeDescription = "Bladder Specific"
		}, new DTCFailureSubType
		{
			ucSubType = 143,
			szSubTypeDescription = "Reserved For Bladder Specific Faults"
		}, new DTCFailureSubType
		{
			ucSubType = 144,
			szSubTypeDescription = "Not Fault Detected In Time"
		}, new DTCFailureSubType
		{
			ucSubType = 145,
			szSubTypeDescription = "Not Defined By Nexiq"
		}, new DTCFailureSubType
		{
			ucSubType = 146,
			szSubTypeDescription = "Warning Not Yet Sent But Shutdown Requested"
		}, new DTCFailureSubType
		{
			ucSubType = 147,
			szSubTypeDescription = "Warning Not Yet Sent But Limited Requested"
		}, new DTCFailureSubType
		{
			ucSubType = 148,
			szSubTypeDescription = "Signal invalid"
		}, new DTCFailureSubType
		{
			ucSubType = 149,
			szSubTypeDescription = "Warning Not Yet Sent But Derate Requested"
		}, new DTCFailureSubType
		{
			ucSubType = 150,
			szSubTypeDescription = "Unable to Identify Vehicle"
		}, new DTCFailureSubType
		{
			ucSubType = 151,
			szSubTypeDescription = "Not Available"
		}, new DTCFailureSubType
		{
			ucSubType = 152,
			szSubTypeDescription = "Not Allowed"
		}, new DTCFailureSubType
		{
			ucSubType = 153,
			szSubTypeDescription = "Short Circuit To Sensor Power DTC"
		}, new DTCFailureSubType
		{
			ucSubType = 154,
			szSubTypeDescription = "Bus Bar Voltage Too Low Or Too High"
		}, new DTCFailureSubType
		{
			ucSubType = 155,
			szSubTypeDescription = "Shorter Circuit To Battery Or Open"
		}, new DTCFailureSubType
		{
			ucSubType = 156,
			szSubTypeDescription = "Open Circuit1"
		}, new DTCFailureSubType
		{
			ucSubType = 157,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 158,
			szSubTypeDescription = "Short Circuit To Bus Bar Power Supply"
		}, new DTCFailureSubType
		{
			ucSubType = 159,
			szSubTypeDescription = "Mechanical Failure Detected"
		}, new DTCFailureSubType
		{
			ucSubType = 160,
			szSubTypeDescription = "Remappable Bit"
		}, new DTCFailureSubType
		{
			ucSubType = 161,
			szSubTypeDescription = "Remappable"
		}, new DTCFailureSubType
		{
			ucSubType = 162,
			szSubTypeDescription = "Remappable SD"
		}, new DTCFailureSubType
		{
			ucSubType = 163,
			szSubTypeDescription = "Remappable SD - No Retries"
		}, new DTCFailureSubType
		{
			ucSubType = 164,
			szSubTypeDescription = "Short Occurrence"
		}, new DTCFailureSubType
		{
			ucSubType = 165,
			szSubTypeDescription = "Long Occurrence"
		}, new DTCFailureSubType
		{
			ucSubType = 166,
			szSubTypeDescription = "Shorted High And Low"
		}, new DTCFailureSubType
		{
			ucSubType = 167,
			szSubTypeDescription = " Left Circuit High"
		}, new DTCFailureSubType
		{
			ucSubType = 168,
			szSubTypeDescription = "Abnormal Output Current"
		}, new DTCFailureSubType
		{
			ucSubType = 169,
			szSubTypeDescription = "Stuck at Threshold Level"
		}, new DTCFailureSubType
		{
			ucSubType = 170,
			szSubTypeDescription = "Open Circuit"
		}, new DTCFailureSubType
		{
			ucSubType = 171,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 172,
			szSubTypeDescription = "Mismatch"
		}, new DTCFailureSubType
		{
			ucSubType = 173,
			szSubTypeDescription = "Low Tension Offset"
		}, new DTCFailureSubType
		{
			ucSubType = 174,
			szSubTypeDescription = "Operational Test Aborted"
		}, new DTCFailureSubType
		{
			ucSubType = 175,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 176,
			szSubTypeDescription = "Stuck in Range"
		}, new DTCFailureSubType
		{
			ucSubType = 177,
			szSubTypeDescription = "Circuit Problem"
		}, new DTCFailureSubType
		{
			ucSubType = 178,
			szSubTypeDescription = "Shorted to supply1"
		}, new DTCFailureSubType
		{
			ucSubType = 179,
			szSubTypeDescription = "Intermittent/Sporadic"
		}, new DTCFailureSubType
		{
			ucSubType = 180,
			szSubTypeDescription = "Stuck in Active State"
		}, new DTCFailureSubType
		{
			ucSubType = 181,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 182,
			szSubTypeDescription = "On for Operation Time Point"
		}, new DTCFailureSubType
		{
			ucSubType = 183,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 184,
			szSubTypeDescription = "Stuck in Normal/Active State"
		}, new DTCFailureSubType
		{
			ucSubType = 185,
			szSubTypeDescription = "All Circuits High"
		}, new DTCFailureSubType
		{
			ucSubType = 186,
			szSubTypeDescription = "Radial Out of Range"
		}, new DTCFailureSubType
		{
			ucSubType = 187,
			szSubTypeDescription = "Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 188,
			szSubTypeDescription = "Axle, Degraded"
		}, new DTCFailureSubType
		{
			ucSubType = 189,
			szSubTypeDescription = "Stuck in Active State"
		}, new DTCFailureSubType
		{
			ucSubType = 190,
			szSubTypeDescription = "Stuck Failed State"
		}, new DTCFailureSubType
		{
			ucSubType = 191,
			szSubTypeDescription = "Change In Air Sprung"
		}, new DTCFailureSubType
		{
			ucSubType = 192,
			szSubTypeDescription = "Electronic Failure Detected In Chassis Height Control Sensor Circuit"
		}, new DTCFailureSubType
		{
			ucSubType = 193,
			szSubTypeDescription = "Short Circuit To Power Supply"
		}, new DTCFailureSubType
		{
			ucSubType = 194,
			szSubTypeDescription = "Ice Detected"
		}, new DTCFailureSubType
		{
			ucSubType = 195,
			szSubTypeDescription = "ECU Detected Fault By Diagnostics"
		}, new DTCFailureSubType
		{
			ucSubType = 196,
			szSubTypeDescription = "Power System"
		}, new DTCFailureSubType
		{
			ucSubType = 197,
			szSubTypeDescription = "Short Circuit To Battery"
		}, new DTCFailureSubType
		{
			ucSubType = 198,
			szSubTypeDescription = "Excessive Response Time"
		}, new DTCFailureSubType
		{
			ucSubType = 199,
			szSubTypeDescription = "Mechanical Failure Detected, Stones And Debris Test Aborted"
		}, new DTCFailureSubType
		{
			ucSubType = 200,
			szSubTypeDescription = "Invlaid Configuration"
		}, new DTCFailureSubType
		{
			ucSubType = 201,
			szSubTypeDescription = "Operational Test Aborted"
		}, new DTCFailureSubType
		{
			ucSubType = 202,
			szSubTypeDescription = "Stuck in Active State"
		}, new DTCFailureSubType
		{
			ucSubType = 203,
			szSubTypeDescription = "Non Plausible Information"
		}, new DTCFailureSubType
		{
			ucSubType = 204,
			szSubTypeDescription = "General Electrical Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 205,
			szSubTypeDescription = "Short Circuit Detected"
		}, new DTCFailureSubType
		{
			ucSubType = 206,
			szSubTypeDescription = "Leak Detected"
		}, new DTCFailureSubType
		{
			ucSubType = 207,
			szSubTypeDescription = "Short Circuit To Battery Or Open"
		}, new DTCFailureSubType
		{
			ucSubType = 208,
			szSubTypeDescription = "Erratic"
		}, new DTCFailureSubType
		{
			ucSubType = 209,
			szSubTypeDescription = "Above Normal Range Per Use"
		}, new DTCFailureSubType
		{
			ucSubType = 210,
			szSubTypeDescription = "Signal invalid"
		}, new DTCFailureSubType
		{
			ucSubType = 211,
			szSubTypeDescription = "Special Event"
		}, new DTCFailureSubType
		{
			ucSubType = 212,
			szSubTypeDescription = "No Signal Received From CPC"
		}, new DTCFailureSubType
		{
			ucSubType = 213,
			szSubTypeDescription = "No Signal Received From CPC With Fault Codes Indicating Otherwise"
		}, new DTCFailureSubType
		{
			ucSubType = 214,
			szSubTypeDescription = "High Voltage"
		}, new DTCFailureSubType
		{
			ucSubType = 215,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 216,
			szSubTypeDescription = "On for Operation Time Point"
		}, new DTCFailureSubType
		{
			ucSubType = 217,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 218,
			szSubTypeDescription = "Internal Control Module Malfunction"
		}, new DTCFailureSubType
		{
			ucSubType = 219,
			szSubTypeDescription = "Abnormal Pattern At Power Up"
		}, new DTCFailureSubType
		{
			ucSubType = 220,
			szSubTypeDescription = "Open and Short Circuit"
		}, new DTCFailureSubType
		{
			ucSubType = 221,
			szSubTypeDescription = "Intermpittent/sporadic"
		}, new DTCFailureSubType
		{
			ucSubType = 222,
			szSubTypeDescription = "Estimated Wear higher than limit"
		}, new DTCFailureSubType
		{
			ucSubType = 223,
			szSubTypeDescription = "Intermittent/sporadic"
		}, new DTCFailureSubType
		{
			ucSubType = 224,
			szSubTypeDescription = "Warning Not Yet Sent But Shutdown Requested"
		}, new DTCFailureSubType
		{
			ucSubType = 225,
			szSubTypeDescription = "Time out 2"
		}, new DTCFailureSubType
		{
			ucSubType = 226,
			szSubTypeDescription = "Incorrect Flow Direction Detected"
		}, new DTCFailureSubType
		{
			ucSubType = 227,
			szSubTypeDescription = "Response Time Fault"
		}, new DTCFailureSubType
		{
			ucSubType = 228,
			szSubTypeDescription = "Left Sensor Complete Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 229,
			szSubTypeDescription = "Invalid Relearn Of Filter After Timeout Time And In The Absence Of Data From Sensors"
		}, new DTCFailureSubType
		{
			ucSubType = 230,
			szSubTypeDescription = "Not Updated"
		}, new DTCFailureSubType
		{
			ucSubType = 231,
			szSubTypeDescription = "Invalid Relearn Of Filter After Timeout Time And In The Absence Of Data From Sensors"
		}, new DTCFailureSubType
		{
			ucSubType = 232,
			szSubTypeDescription = "Mechanical Failure Detected (Thermal Protection)"
		}, new DTCFailureSubType
		{
			ucSubType = 233,
			szSubTypeDescription = "Temperature Too High"
		}, new DTCFailureSubType
		{
			ucSubType = 234,
			szSubTypeDescription = "Too High"
		}, new DTCFailureSubType
		{
			ucSubType = 235,
			szSubTypeDescription = "Incorrect Switching Flow"
		}, new DTCFailureSubType
		{
			ucSubType = 236,
			szSubTypeDescription = "Invalid Number Of Cylinders Identified During Normal Operation"
		}, new DTCFailureSubType
		{
			ucSubType = 237,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 238,
			szSubTypeDescription = "Engine Management System Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 239,
			szSubTypeDescription = "Efficiency Too Low"
		}, new DTCFailureSubType
		{
			ucSubType = 240,
			szSubTypeDescription = "Mechanical Failure Detected"
		}, new DTCFailureSubType
		{
			ucSubType = 241,
			szSubTypeDescription = "Valid Failure Occured"
		}, new DTCFailureSubType
		{
			ucSubType = 242,
			szSubTypeDescription = "Receive Timeout"
		}, new DTCFailureSubType
		{
			ucSubType = 243,
			szSubTypeDescription = "Out of Valid Range"
		}, new DTCFailureSubType
		{
			ucSubType = 244,
			szSubTypeDescription = "Erratic Signal"
		}, new DTCFailureSubType
		{
			ucSubType = 245,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 246,
			szSubTypeDescription = "Failure"
		}, new DTCFailureSubType
		{
			ucSubType = 247,
			szSubTypeDescription = "Intermittent/Sporadic"
		}, new DTCFailureSubType
		{
			ucSubType = 248,
			szSubTypeDescription = "Right Circuit High"
		}, new DTCFailureSubType
		{
			ucSubType = 249,
			szSubTypeDescription = "Short Circuit (General)"
		}, new DTCFailureSubType
		{
			ucSubType = 250,
			szSubTypeDescription = "Left Circuit High"
		}, new DTCFailureSubType
		{
			ucSubType = 251,
			szSubTypeDescription = "No Sub Type Information"
		}, new DTCFailureSubType
		{
			ucSubType = 252,
			szSubTypeDescription = "Performance or Incorrect Operation"
		}, new DTCFailureSubType
		{
			ucSubType = 253,
			szSubTypeDescription = "Stuck Closed"
		}, new DTCFailureSubType
		{
			ucSubType = 254,
			szSubTypeDescription = "Not Initialized or Failed Self Test"
		}, new DTCFailureSubType
		{
			ucSubType = 255,
			szSubTypeDescription = "Signal Invalid / Circuit Problem / Termination Error"
		}
	};
}
