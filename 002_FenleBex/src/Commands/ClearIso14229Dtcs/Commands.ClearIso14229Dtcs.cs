/*
 * Builds the SendClearISO14229DTCs command, whose payload is only the command header with no
 * argument bytes.
 */
using System.Collections.Generic;
using CommandFramework;
using VehicleDataApiV1;

namespace Commands.ClearIso14229Dtcs
{
	internal class ClearIso14229DtcsCommand : CommandBase
	{
		public override IEnumerable<byte> GetPayload()
		{
			return CreateCommandHeader(CommandId.SendClearISO14229DTCs);
		}
	}
}
