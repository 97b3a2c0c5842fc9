/*
 * Channels valued 0 to 3, while the wire ChannelCode uses 1 to 4, so map them by name, not by
 * cast.
 */
namespace FenleBex.Core.MiniVDA {
    public enum Channel {
        CAN1,
        CAN2,
        CAN3,
        J1708
    }
}
