/*
 * Immutable IChannelStatus holding whether a channel is connected and its data rate, both fixed
 * when the object is constructed.
 */
using FenleBex.Core.MiniVDA;

namespace App.ChannelStatus
{
    class ChannelStatusInfo : IChannelStatus
    {
        private readonly bool _bConnected;
        public bool Connected { get { return _bConnected; } }

        private readonly uint _ulDataRate;
        public uint DataRate { get { return _ulDataRate; } }

        public ChannelStatusInfo(bool bConnected, uint ulDataRate)
        {
            _bConnected = bConnected;
            _ulDataRate = ulDataRate;
        }
    }
}
