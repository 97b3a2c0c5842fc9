/*
 * Firmware update contract: one event for availability, one for progress, and BeginUpdate, which
 * takes an int MTU value.
 */
using System;

namespace FenleBex.Core.MiniVDA
{
    public interface FirmwareUpdateClient
    {
        event EventHandler<FirmwareUpdateAvailabilityEventArgs> FirmwareUpdateAvailabilityEvent;
        event EventHandler<FirmwareUpdateProgressEventArgs> FirmwareUpdateProgressEvent;

        void BeginUpdate(int iMTU);
    }
}
