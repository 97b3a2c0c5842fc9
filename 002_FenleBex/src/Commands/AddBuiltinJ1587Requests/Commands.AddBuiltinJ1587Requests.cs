/*
 * Builds the payload that adds a built-in J1587 request: the command header, then list index,
 * slot, the interval high byte first, and Request.ucNumber.
 */
using System.Collections.Generic;
using CommandFramework;
using System.Linq;
using VehicleDataApiV1;

namespace Commands.AddBuiltinJ1587Requests
{
	internal class AddBuiltinJ1587RequestsCommand : CommandBase
	{
		public byte ListIndex;

		public byte Slot;

		public J1587Request Request;

		public override IEnumerable<byte> GetPayload()
		{
			return CreateCommandHeader(CommandId.AddBuiltinJ1587Requests).Concat(new byte[]
			{
				ListIndex,
				Slot,
				(byte)(Request.usInterval >> 8),
				(byte)Request.usInterval,
				Request.ucNumber
			});
		}
	}
}
