/*
 * Sensor client contract that exposes only a GPS location event.
 */
using System;
using FenleBex.Core.Models;

namespace FenleBex.Core.MiniVDA
{
    public interface DeviceSensorsClient
    {
        event EventHandler<DeviceGpsLocationEventArgs> GpsLocationEvent;
    }
}
