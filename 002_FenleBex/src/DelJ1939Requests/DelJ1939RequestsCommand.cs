/*
 * Builds a three-byte payload: the command byte, then FirstIndex, then SecondIndex, in that order,
 * each sent unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace DelJ1939Requests
{
    internal class DelJ1939RequestsCommand : CommandFramework.CommandBase
    {
        public byte FirstIndex;
        public byte SecondIndex;

        public override IEnumerable<byte> GetPayload()
        {
            return
                CreateCommandHeader(VehicleDataApiV1.CommandId.DelJ1939Requests)
                .Concat(new byte[] { FirstIndex, SecondIndex });
        }
    }
}
