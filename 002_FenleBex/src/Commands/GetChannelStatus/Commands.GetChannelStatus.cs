/*
 * Builds the GetChannelStatus command: the command header followed by one byte naming the Channel
 * to query.
 */
using System.Collections.Generic;
using CommandFramework;
using System.Linq;
using VehicleDataApiV1;

namespace Commands.GetChannelStatus
{
	internal class GetChannelStatusCommand : CommandBase
	{
		public byte Channel;

		public override IEnumerable<byte> GetPayload()
		{
			byte[] other = new byte[] { this.Channel };
			return base.CreateCommandHeader(CommandId.GetChannelStatus).Concat(other);
		}
	}
}
