/*
 * Read-only identity of the connected adapter: hardware, firmware and serial strings, plus an
 * unsigned minimum and maximum API level.
 */
using System;

namespace FenleBex.Core.MiniVDA
{
    public interface DeviceInfoClient
    {
        string HardwareVersion { get; }
        string FirmwareVersion { get; }
        string FirmwareBuildID { get; }
        string SerialNumber { get; }

        UInt32 MinimumApiLevel { get; }
        UInt32 MaximumApiLevel { get; }
    }
}
