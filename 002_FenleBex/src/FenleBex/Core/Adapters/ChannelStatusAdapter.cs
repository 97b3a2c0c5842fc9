/*
 * Turns an optional channel status into a display line and a connected flag for the named bus,
 * raising PropertyChanged only for a value that actually changes.
 */
#nullable enable
using System.ComponentModel;
using FenleBex.Core.MiniVDA;

namespace FenleBex.Core.Adapters
{
    public class ChannelStatusAdapter : INotifyPropertyChanged
    {
        public ChannelStatusAdapter(string busName)
        {
            BusName = busName;
            Connected = false;
            Status = "Not connected";
        }

        /// <summary>
        /// A null status reports no data. A connected channel shows its data rate, so bus "CAN1" at
        /// 250 gives "CAN1: 250 kbps". Anything else reports not connected, with the bus name in
        /// front.
        /// </summary>
        public void Update(IChannelStatus? cChannelStatus)
        {
            string status;
            bool connected;

            if (cChannelStatus == null)
            {
                status = BusName + ": No data";
                connected = false;
            }
            else if (cChannelStatus.Connected)
            {
                status = $"{BusName}: {cChannelStatus.DataRate} kbps";
                connected = true;
            }
            else
            {
                status = BusName + ": Not connected";
                connected = false;
            }

            // The constructor's status has no bus name prefix, so the first Update always raises a
            // Status change, even while the channel is still disconnected.
            if (Status != status)
            {
                Status = status;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Status)));
            }

            if (Connected != connected)
            {
                Connected = connected;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Connected)));
            }
        }

        public string BusName { get; private set; }

        public bool Connected { get; private set; }

        public string Status { get; private set; }

        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
