/*
 * Builds a single-byte payload holding only the command byte, with no arguments after it.
 */
using System.Collections.Generic;

namespace StopBidirectionalCommand
{
    internal class StopBidirectionalCommandRequest : CommandFramework.CommandBase
    {
        public override IEnumerable<byte> GetPayload()
        {
            return CreateCommandHeader(VehicleDataApiV1.CommandId.StopBidirectionalCommand);
        }
    }
}
