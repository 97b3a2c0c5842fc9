/*
 * Event data that names a channel and copies the connected flag and data rate out of an
 * IChannelStatus when constructed; a null status throws there.
 */
using System;

namespace FenleBex.Core.MiniVDA
{
    public class ChannelStatusEventArgs : EventArgs
    {
        public string Channel { get; private set; }
        public bool Connected { get; private set; }
        public uint DataRate { get; private set; }

        public ChannelStatusEventArgs(string channel, IChannelStatus channelStatus)
        {
            Channel = channel;
            Connected = channelStatus.Connected;
            DataRate = channelStatus.DataRate;
        }
    }
}
