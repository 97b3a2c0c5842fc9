/*
 * Builds the SendClearJ1587DTCs command, whose payload is only the command header with no argument
 * bytes.
 */
using System.Collections.Generic;
using CommandFramework;
using VehicleDataApiV1;

namespace Commands.ClearJ1587Dtcs
{
	internal class ClearJ1587DtcsCommand : CommandBase
	{
		public override IEnumerable<byte> GetPayload()
		{
			return this.CreateCommandHeader(CommandId.SendClearJ1587DTCs);
		}
	}
}
