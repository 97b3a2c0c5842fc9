/*
 * Builds the payload that adds a built-in J1939 request: the header, then list index, slot and
 * priority, the interval high byte first, ucNumber, and eDestType as one byte.
 */
using System.Collections.Generic;
using CommandFramework;
using System.Linq;
using VehicleDataApiV1;

namespace Commands.AddBuiltinJ1939Requests
{
	internal class AddBuiltinJ1939RequestsCommand : CommandBase
	{
		public byte ListIndex;

		public byte Slot;

		public byte Priority;

		public J1939Request Request;

		public override IEnumerable<byte> GetPayload()
		{
			return CreateCommandHeader(CommandId.AddBuiltinJ1939Requests).Concat(new byte[]
			{
				ListIndex,
				Slot,
				Priority,
				(byte)(Request.usInterval >> 8),
				(byte)Request.usInterval,
				Request.ucNumber,
				(byte)Request.eDestType
			});
		}
	}
}
