/*
 * Builds the SendClearJ1939DTCs command, whose payload is only the header with no argument bytes.
 */
using System.Collections.Generic;
using CommandFramework;
using VehicleDataApiV1;

namespace Commands.ClearJ1939Dtcs
{
	internal class ClearJ1939DtcsCommand : CommandBase
	{
		public override IEnumerable<byte> GetPayload()
		{
			return CreateCommandHeader(CommandId.SendClearJ1939DTCs);
		}
	}
}
