/*
 * Builds the SetChannelProtocol command: the header, then Channel, Protocol, and Enabled sent as 1
 * for true or 0 for false.
 */
using System.Collections.Generic;
using CommandFramework;
using System.Linq;
using VehicleDataApiV1;

namespace Commands.SetChannelProtocol
{
	internal class SetChannelProtocolCommand : CommandBase
	{
		public byte Channel;

		public byte Protocol;

		public bool Enabled;

		public override IEnumerable<byte> GetPayload()
		{
			byte[] other = new byte[]
			{
				Channel,
				Protocol,
				(byte)(Enabled ? 1 : 0)
			};
			return base.CreateCommandHeader(CommandId.SetChannelProtocol).Concat(other);
		}
	}
}
