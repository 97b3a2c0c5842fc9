/*
 * Converts decoded J1939, J1587 and OBDII Mode 1/2 parameter records into Parameter_JSON objects.
 * Each builder fills protocol_name, module_num, data_units and data_value. It then adds two
 * identifying keys through GetUniqueId, which tie a reading to its source parameter. The builders
 * are independent and keep no state.
 */
using api_weltenix_commons;
using FenleBex.Core.Brideren.ParametersNameSpace;
using static FenleBex.Core.Brideren.RP1210_OBDII_Mode1Mode2NameSpace.RP1210_OBDII_Mode1Mode2;

namespace ParameterJsonMapping
{
	internal static class ParameterMapper
	{
		/// <summary>
		/// module_num is the plain SRC number, such as "0", without the "SRC_" prefix that
		/// ComponentMapper uses. data_value comes from string.Format, so it follows the current
		/// culture's number format.
		/// </summary>
		public static Parameter_JSON BuildJ1939Parameter(ParametersClass.J1939ParameterEntry entry, ParametersClass.EngineParameter parameter)
		{
			Parameter_JSON parameter_JSON = new Parameter_JSON
			{
				protocol_name = "J1939",
				module_num = entry.SRC.ToString(),
				data_units = parameter.Units,
				data_value = string.Format("{0}", parameter.Value)
			};
			parameter_JSON.GetUniqueId().Add("PARAMETER ID", entry.ParameterId.ToString());
			parameter_JSON.GetUniqueId().Add("SPN ID", entry.SPN.ToString());
			return parameter_JSON;
		}

		/// <summary>
		/// Same shape as the J1939 builder, but the module comes from the MID and the second key is
		/// the PID.
		/// </summary>
		public static Parameter_JSON BuildJ1587Parameter(ParametersClass.J1587ParameterEntry entry, ParametersClass.PidParameter parameter)
		{
			Parameter_JSON parameter_JSON = new Parameter_JSON
			{
				protocol_name = "J1587",
				module_num = entry.MID.ToString(),
				data_units = parameter.Units,
				data_value = string.Format("{0}", parameter.Value)
			};
			parameter_JSON.GetUniqueId().Add("PARAMETER ID", entry.ParameterId.ToString());
			parameter_JSON.GetUniqueId().Add("PID ID", entry.PID.ToString());
			return parameter_JSON;
		}

		/// <summary>
		/// subPid indexes dValueMetric and is also recorded under the SUBPID key, so it must lie
		/// within that array's bounds.
		/// </summary>
		public static Parameter_JSON BuildRp1210MetricParameter(RP1210_OBDII_Mode1Mode2PIDRecord record, int subPid)
		{
			Parameter_JSON parameter_JSON = new Parameter_JSON
			{
				protocol_name = "RP1210",
				module_num = record.ulECM.ToString(),
				data_units = record.szUnitsMetric,
				data_value = string.Format("{0}", record.dValueMetric[subPid])
			};
			parameter_JSON.GetUniqueId().Add("PID", record.ucPID.ToString());
			parameter_JSON.GetUniqueId().Add("SUBPID", subPid.ToString());
			return parameter_JSON;
		}

		/// <summary>
		/// The binary form has no units, so data_units is an empty string. The text in
		/// szValueBinary[subPid] is copied unchanged.
		/// </summary>
		public static Parameter_JSON BuildRp1210BinaryParameter(RP1210_OBDII_Mode1Mode2PIDRecord record, int subPid)
		{
			Parameter_JSON parameter_JSON = new Parameter_JSON
			{
				protocol_name = "RP1210",
				module_num = record.ulECM.ToString(),
				data_units = "",
				data_value = record.szValueBinary[subPid]
			};
			parameter_JSON.GetUniqueId().Add("PID", record.ucPID.ToString());
			parameter_JSON.GetUniqueId().Add("SUBPID", subPid.ToString());
			return parameter_JSON;
		}
	}
}
