/*
 * Read-only view of one channel: a connection flag and an unsigned data rate.
 */
namespace FenleBex.Core.MiniVDA {
    public interface IChannelStatus {
        bool Connected {
            get;
        }

        uint DataRate {
            get;
        }
    }
}
