using System.Collections.Generic;
using System.Linq;
using AddJ1939Requests;
using VehicleDataApiV1;
using Xunit;

namespace FenleBex.Tests
{
    public class CommandTests
    {
        [Fact]
        public void AddJ1939RequestsPayloadHasHeaderCountAndRequests()
        {
            var command = new AddJ1939RequestsCommand
            {
                Option = 1,
                Flags = 2,
                Requests = new List<J1939Request>
                {
                    new J1939Request { ulPGN = 65260, usInterval = 1000, ucNumber = 3, eDestType = J1939Request.DestType.BOTH }
                }
            };

            // 65260 is 0xFEEC and 1000 is 0x03E8; both appear most significant byte first, with
            // the PGN widened to three bytes.
            Assert.Equal(new byte[] { 2, 1, 2, 1, 0x00, 0xFE, 0xEC, 0x03, 0xE8, 3, 2 }, command.GetPayload().ToArray());
        }
    }
}
