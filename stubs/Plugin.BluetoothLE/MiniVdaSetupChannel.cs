// Stand-in for the MiniVDA adapter's setup characteristic (the device can't be had here): security
// status, single-user setup binding the client's public key, factory reset by power cycle; each
// command queues its answer, and a read with nothing queued gives the empty response [0].
using System.Collections.Generic;
using System.Linq;

namespace Plugin.BluetoothLE.MiniVda
{
    internal class MiniVdaSetupChannel
    {
        private const byte ResultAlreadyProtected = 1;
        private const byte ResultInvalidCommand = 144;

        private readonly MiniVdaBleDevice device;
        private readonly Queue<byte[]> replies = new Queue<byte[]>();

        public MiniVdaSetupChannel(MiniVdaBleDevice device)
        {
            this.device = device;
        }

        public byte[] Read()
        {
            return replies.Count > 0 ? replies.Dequeue() : new byte[] { 0 };
        }

        public void Write(byte[] data)
        {
            if (data.Length == 0)
            {
                return;
            }
            switch (data[0])
            {
                case 0: // GetDeviceSecurityStatus -> [2, mode]: 0 none, 1 single user
                    replies.Enqueue(new byte[] { 2, (byte)(MiniVdaState.BoundKey == null ? 0 : 1) });
                    break;

                case 1: // SetupSingleUserMode + 32-byte client public key
                    if (data.Length != 33)
                    {
                        replies.Enqueue(new byte[] { 1, 1, ResultInvalidCommand });
                    }
                    else if (MiniVdaState.BoundKey != null)
                    {
                        replies.Enqueue(new byte[] { 1, 1, ResultAlreadyProtected });
                    }
                    else
                    {
                        MiniVdaState.BoundKey = data.Skip(1).ToArray();
                        MiniVdaLog.Add("single-user mode set up: client key bound");
                        replies.Enqueue(new byte[] { 0 });
                    }
                    break;

                case 2: // FactoryResetByPowerCycle + DE AD
                    if (data.Length == 3 && data[1] == 0xDE && data[2] == 0xAD)
                    {
                        replies.Enqueue(new byte[] { 0 });
                        device.ArmFactoryReset();
                    }
                    else
                    {
                        replies.Enqueue(new byte[] { 1, 2, ResultInvalidCommand });
                    }
                    break;

                default:
                    replies.Enqueue(new byte[] { 1, data[0], ResultInvalidCommand });
                    break;
            }
        }
    }
}
