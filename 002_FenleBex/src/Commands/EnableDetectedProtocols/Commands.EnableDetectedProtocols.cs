/*
 * Builds the EnableDetectedProtocols command, whose payload is only the command header with no
 * arguments.
 */
using System.Collections.Generic;
using CommandFramework;
using VehicleDataApiV1;

namespace Commands.EnableDetectedProtocols
{
	internal class EnableDetectedProtocolsCommand : CommandBase
	{
		public override IEnumerable<byte> GetPayload()
		{
			return CreateCommandHeader(CommandId.EnableDetectedProtocols);
		}
	}
}
