/*
 * Builds the SendClearJ1979DTCs command, whose payload is only the header with no argument bytes.
 */
using System.Collections.Generic;
using CommandFramework;
using VehicleDataApiV1;

namespace Commands.ClearJ1979Dtcs
{
	internal class ClearJ1979DtcsCommand : CommandBase
	{
		public override IEnumerable<byte> GetPayload()
		{
			return CreateCommandHeader(CommandId.SendClearJ1979DTCs);
		}
	}
}
