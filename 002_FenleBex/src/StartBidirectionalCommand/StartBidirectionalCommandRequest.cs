/*
 * Builds a three-byte payload: the command byte, then Duration written by a Utilities helper into
 * a two-byte buffer from offset 0.
 */
using System.Collections.Generic;
using System.Linq;

namespace StartBidirectionalCommand
{
    internal class StartBidirectionalCommandRequest : CommandFramework.CommandBase
    {
        public ushort Duration;

        public override IEnumerable<byte> GetPayload()
        {
            var bytes = new byte[2];
            Utilities.CreateTwoByteIntegerMSB(this.Duration, ref bytes, 0);

            return
                CreateCommandHeader(VehicleDataApiV1.CommandId.StartBidirectionalCommand)
                .Concat(bytes);
        }
    }
}
