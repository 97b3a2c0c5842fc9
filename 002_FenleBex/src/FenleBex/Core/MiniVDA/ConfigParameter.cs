/*
 * Settings valued 0 to 3, while the wire ConfigParameter uses 1 to 4, so a plain cast shifts each
 * one by one.
 */
namespace FenleBex.Core.MiniVDA {
    public enum ConfigParameter {
        RequestExpireSeconds,
        RequestExpireCount,
        HardBrakingThreshold,
        DataRefreshInterval
    }
}
