/*
 * Builds a two-byte payload: the command byte, then 1 when streaming is enabled and 0 when it is
 * disabled.
 */
using System.Collections.Generic;
using System.Linq;

namespace ConfigureStreaming
{
    internal class ConfigureStreamingCommand : CommandFramework.CommandBase
    {
        public bool StreamingEnabled;

        public override IEnumerable<byte> GetPayload()
        {
            return
                CreateCommandHeader(VehicleDataApiV1.CommandId.ConfigureStreaming)
                .Concat(new byte[] { (byte)(StreamingEnabled ? 1 : 0) }.AsEnumerable());
        }
    }
}
