/*
 * Security modes with explicit values. Unknown is 2, not the default 0; the default 0 means None.
 */
namespace FenleBex.Core.MiniVDA {
    public enum DeviceSecurityMode {
        None = 0,
        SingleUser = 1,
        Unknown = 2
    }
}
