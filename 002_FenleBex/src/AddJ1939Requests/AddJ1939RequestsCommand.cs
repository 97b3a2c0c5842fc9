/*
 * Builds the payload for adding requests: the command byte, option, flags, a one-byte request
 * count, then every request's bytes in list order, so two requests give a count byte of 2.
 */
using System.Collections.Generic;
using System.Linq;

namespace AddJ1939Requests
{
    internal class AddJ1939RequestsCommand : CommandFramework.CommandBase
    {
        public byte Option;
        public byte Flags;
        public List<VehicleDataApiV1.J1939Request> Requests;

        public override IEnumerable<byte> GetPayload()
        {
            return this.CreateCommandHeader(VehicleDataApiV1.CommandId.AddJ1939Requests)
                .Concat(new byte[] {
                    this.Option,
                    this.Flags,
                    (byte)this.Requests.Count
                })
                .Concat(this.Requests.SelectMany(r => r.ToBytes()));
        }
    }
}
