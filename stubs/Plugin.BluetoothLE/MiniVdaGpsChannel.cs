// Stand-in for the MiniVDA adapter's sensors characteristic (the device can't be had here): the GPS
// location query answers with the vehicle file's GPS line, or a NACK when the file has none.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Plugin.BluetoothLE.MiniVda
{
    internal class MiniVdaGpsChannel
    {
        private const byte ResultNoFix = 1;
        private const byte ResultInvalidCommand = 144;

        private readonly List<VehicleLine> vehicle;
        private readonly Queue<byte[]> replies = new Queue<byte[]>();

        public MiniVdaGpsChannel(List<VehicleLine> vehicle)
        {
            this.vehicle = vehicle;
        }

        public byte[] Read()
        {
            return replies.Count > 0 ? replies.Dequeue() : new byte[] { 0 };
        }

        public void Write(byte[] data)
        {
            if (data.Length == 1 && data[0] == 0) // GetGpsLocation -> [2, latitude NUL longitude NUL satellites]
            {
                VehicleLine fix = vehicle.FirstOrDefault(l => l.Kind == LineKind.Gps);
                if (fix == null)
                {
                    replies.Enqueue(new byte[] { 1, 0, ResultNoFix });
                }
                else
                {
                    replies.Enqueue(new byte[] { 2 }.Concat(Encoding.UTF8.GetBytes(string.Join("\0", fix.Gps))).ToArray());
                }
            }
            else if (data.Length > 0)
            {
                replies.Enqueue(new byte[] { 1, data[0], ResultInvalidCommand });
            }
        }
    }
}
