/*
 * Protocols valued 0 to 6, while the wire ProtocolCode numbers the same names 1 to 7.
 */
namespace FenleBex.Core.MiniVDA {
    public enum Protocol {
        CAN,
        J1939,
        J1587,
        J1708,
        J1979,
        ISO14229,
        ISO27145
    }
}
