/*
 * Holds a fixed GUID, parsed once when the class is first used.
 */
using System;

namespace Identity
{
    internal static class AssemblyIdentity
    {
        public static readonly Guid Identifier = new Guid("AA92E062-181A-416C-B742-85EC665E429D");
    }
}
