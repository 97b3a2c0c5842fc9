/*
 * Builds the payload for adding requests: the command byte, the option byte, a one-byte request
 * count, then every request's bytes in list order.
 */
using System.Collections.Generic;
using System.Linq;

namespace AddJ1587Requests
{
    internal class AddJ1587RequestsCommand : CommandFramework.CommandBase
    {
        public byte Option;
        public List<VehicleDataApiV1.J1587Request> Requests;

        public override IEnumerable<byte> GetPayload()
        {
            // The count byte is fixed when GetPayload runs, but each request's bytes are produced
            // only when the returned sequence is enumerated.
            return this.CreateCommandHeader(VehicleDataApiV1.CommandId.AddJ1587Requests)
                .Concat(new byte[] {
                    this.Option,
                    (byte)this.Requests.Count
                })
                .Concat(this.Requests.SelectMany(r => r.ToBytes()));
        }
    }
}
