/*
 * Reports the security mode through an event and starts single-user setup from a raw public key
 * byte array.
 */
using System;

namespace FenleBex.Core.MiniVDA
{
    public interface DeviceSetupClient
    {
        event EventHandler<DeviceSecurityModeEventArgs> DeviceSecurityModeEvent;
        void SetupSingleUserMode(byte[] ucPublicKey);
    }
}
