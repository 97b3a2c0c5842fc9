/*
 * Turns decoded module records from J1939, J1587, UDS and OBDII Mode 9 data into
 * ComponentDataContainer_JSON objects. Each builder sets protocol_name, channel and module_num
 * from the record. Most builders then pass selected text fields through AddIfNotEmpty, so null or
 * empty values never become module_information entries. The builders share no state and can be
 * called in any order.
 */
using api_weltenix_commons;
using FenleBex.Core.Brideren.ComponentsNameSpace;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Brideren.UDSNameSpace;
using System.Collections.Generic;

namespace ComponentJsonMapping
{
	internal static class ComponentMapper
	{
		/// <summary>
		/// Skips null and empty values. The keys go to Dictionary.Add, which throws if the key is
		/// already present, so each builder uses each key only once.
		/// </summary>
		private static void AddIfNotEmpty(Dictionary<string, string> information, string key, string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				information.Add(key, value);
			}
		}

		/// <summary>
		/// Channel and module_num embed the raw byte values. For example, ucCANChannel 1 and ucSRC
		/// 0 give "J1939_1" and "SRC_0". After that, up to twelve optional text fields are added.
		/// </summary>
		public static ComponentDataContainer_JSON BuildJ1939Json(ComponentsClass.J1939Component component)
		{
			ComponentDataContainer_JSON componentDataContainer_JSON = new ComponentDataContainer_JSON
			{
				protocol_name = "J1939",
				channel = string.Format("J1939_{0}", component.ucCANChannel),
				module_num = string.Format("SRC_{0}", component.ucSRC)
			};
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "VIN", component.szVIN);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "TYPE", component.szSRCDescription);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "MAKE", component.szMake);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "MODEL", component.szModel);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "SERIAL", component.szSerialNumber);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "UNIT", component.szUnitNumber);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "SW ID", component.szSoftwareID);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "ECU P/N", component.szECUPartNumber);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "ECU S/N", component.szECUSerialNumber);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "LOCATION", component.szECULocation);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "ECU TYPE", component.szECUType);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "MANUFACTURER", component.szECUManufacturer);
			return componentDataContainer_JSON;
		}

		/// <summary>
		/// Channel is always "J1708", whatever the record holds. module_num becomes "MID_128" for
		/// ucMID 128, and up to seven optional text fields are added.
		/// </summary>
		public static ComponentDataContainer_JSON BuildJ1587Json(ComponentsClass.J1587Component component)
		{
			ComponentDataContainer_JSON componentDataContainer_JSON = new ComponentDataContainer_JSON
			{
				protocol_name = "J1587",
				channel = "J1708",
				module_num = string.Format("MID_{0}", component.ucMID)
			};
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "VIN", component.szVIN);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "TYPE", component.szMIDDescription);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "MAKE", component.szMake);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "MODEL", component.szModel);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "SERIAL", component.szSerialNumber);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "UNIT", component.szUnitNumber);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "SW ID", component.szSoftwareID);
			return componentDataContainer_JSON;
		}

		/// <summary>
		/// Only the three header fields are set. No module_information entries are added for UDS
		/// modules.
		/// </summary>
		public static ComponentDataContainer_JSON BuildUdsJson(UDSClass.UdsEcmInfo ecm)
		{
			return new ComponentDataContainer_JSON
			{
				protocol_name = "UDS",
				channel = string.Format("UDS_{0}", ecm.ucCANChannel),
				module_num = string.Format("SRC_{0}", ecm.ucSRC)
			};
		}

		/// <summary>
		/// ecmIndex selects both the ECM identifier in ulActiveOBDIIECMArray and the row of
		/// Mode9ParameterMatrix, so both must describe the same ECM at that index. module_num is
		/// the identifier in plain decimal.
		/// </summary>
		public static ComponentDataContainer_JSON BuildMode9Json(int ecmIndex, GlobalsClass globals)
		{
			ComponentDataContainer_JSON componentDataContainer_JSON = new ComponentDataContainer_JSON
			{
				protocol_name = "RP1210",
				channel = "OBDII",
				module_num = globals.cSuppPIDs.ulActiveOBDIIECMArray[ecmIndex].ToString()
			};
			// These single-value fields take only the first sub-value of the chosen matrix column.
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "VIN", globals.cMode9.Mode9ParameterMatrix[ecmIndex, 2].szSubINFOTYPEValue[0]);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "TYPE", globals.cMode9.Mode9ParameterMatrix[ecmIndex, 10].szSubINFOTYPEValue[0]);
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "MAKE", globals.cMode9.Mode9ParameterMatrix[ecmIndex, 13].szSubINFOTYPEValue[0]);
			// Joins the first ucNumSubINFOTYPES sub-values with spaces, so two values "A" and "B"
			// give "A B". A count of zero yields an empty string, so no entry is added. The count
			// must not exceed the array length.
			AddIfNotEmpty(componentDataContainer_JSON.module_information, "CALIBRATION ID", string.Join(" ", globals.cMode9.Mode9ParameterMatrix[ecmIndex, 4].szSubINFOTYPEValue, 0, (int)globals.cMode9.Mode9ParameterMatrix[ecmIndex, 4].ucNumSubINFOTYPES));
			return componentDataContainer_JSON;
		}
	}
}
