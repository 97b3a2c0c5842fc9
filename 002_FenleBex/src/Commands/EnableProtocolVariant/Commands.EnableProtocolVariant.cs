/*
 * Builds the EnableProtocolVariant command: the command header followed by one byte holding
 * Variant, so the payload is the header length plus one.
 */
using System.Collections.Generic;
using CommandFramework;
using System.Linq;
using VehicleDataApiV1;

namespace Commands.EnableProtocolVariant
{
	internal class EnableProtocolVariantCommand : CommandBase
	{
		public byte Variant;

		public override IEnumerable<byte> GetPayload()
		{
			byte[] other = new byte[] { this.Variant };
			return base.CreateCommandHeader(CommandId.EnableProtocolVariant).Concat(other);
		}
	}
}
