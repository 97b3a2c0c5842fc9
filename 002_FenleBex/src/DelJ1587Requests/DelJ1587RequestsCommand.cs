/*
 * Builds a two-byte payload: the command byte followed by the request index byte as given, with no
 * range check here.
 */
using System.Collections.Generic;
using System.Linq;

namespace DelJ1587Requests
{
    internal class DelJ1587RequestsCommand : CommandFramework.CommandBase
    {
        public byte RequestIndex;

        public override IEnumerable<byte> GetPayload()
        {
            return
                CreateCommandHeader(VehicleDataApiV1.CommandId.DelJ1587Requests)
                .Concat(new byte[] { RequestIndex });
        }
    }
}
