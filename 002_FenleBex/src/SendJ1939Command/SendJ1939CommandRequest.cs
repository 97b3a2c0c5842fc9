/*
 * Builds a four-byte payload: the command byte, then a three-byte buffer that a Utilities helper
 * fills from Value starting at offset 0.
 */
using System.Collections.Generic;
using System.Linq;

namespace SendJ1939Command
{
    internal class SendJ1939CommandRequest : CommandFramework.CommandBase
    {
        public uint Value;

        public override IEnumerable<byte> GetPayload()
        {
            var bytes = new byte[3];
            Utilities.CreateThreeByteIntegerMSB(this.Value, ref bytes, 0);

            return
                CreateCommandHeader(VehicleDataApiV1.CommandId.SendJ1939Command)
                .Concat(bytes);
        }
    }
}
