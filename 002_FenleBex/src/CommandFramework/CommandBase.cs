/*
 * Base for request types: each subclass supplies its payload bytes, starting with the one-byte
 * header built here.
 */
using System.Collections.Generic;
using System.Linq;

namespace CommandFramework
{
    internal abstract class CommandBase
    {
        public abstract IEnumerable<byte> GetPayload();

        protected IEnumerable<byte> CreateCommandHeader(VehicleDataApiV1.CommandId b)
        {
            return new byte[] { (byte)b }.AsEnumerable();
        }
    }
}
