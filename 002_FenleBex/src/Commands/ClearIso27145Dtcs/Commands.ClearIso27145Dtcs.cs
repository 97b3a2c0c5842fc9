/*
 * Builds the SendClearISO27145DTCs command, whose payload is only the command header with no
 * argument bytes.
 */
using System.Collections.Generic;
using CommandFramework;
using VehicleDataApiV1;

namespace Commands.ClearIso27145Dtcs
{
	internal class ClearIso27145DtcsCommand : CommandBase
	{
		public override IEnumerable<byte> GetPayload()
		{
			return CreateCommandHeader(CommandId.SendClearISO27145DTCs);
		}
	}
}
