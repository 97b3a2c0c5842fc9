using System;
using System.Reactive.Linq;

using Plugin.BluetoothLE;
using Serilog;

namespace BleGattChannels
{
    /// <summary>
    /// Provides packet based reading and writing over a single GATT characteristic
    /// identified by its uuid.
    /// </summary>
    internal abstract class GattCharacteristicChannel
    {
        protected uint readCount;
        protected uint writeCount;

        private string _name;
        private Guid _characteristicUuid;
        private IGattCharacteristic _characteristic;

        public abstract void Initialize();

        /// <summary>
        /// The channel stays inert until SetCharacteristic receives a characteristic with this
        /// uuid.
        /// </summary>
        public GattCharacteristicChannel(string name, Guid characteristicUuid)
        {
            _name = name;
            _characteristicUuid = characteristicUuid;
        }

        /// <summary>Clean state machine for connect/disconnect modes.</summary>
        public void Disconnect()
        {
            _characteristic = null;
            readCount = 0;
            writeCount = 0;
        }

        /// <summary>Keeps the characteristic when its uuid matches the channel uuid.</summary>
        public void SetCharacteristic(IGattCharacteristic gattCharacteristic)
        {
            if (gattCharacteristic?.Uuid == _characteristicUuid)
            {
                _characteristic = gattCharacteristic;
            }
        }

        /// <summary>Prevent workflow from timing out cause by nonintended early packet requests.</summary>
        public bool HasCharacteristic()
        {
            return (_characteristic != null);
        }

        /// <summary>Reads a packet from the characteristic.</summary>
        protected byte[] ReadData()
        {
            if (_characteristic == null)
            {
                string error = $"{_name} not ready or not yet configured RXD characteristic notifier";
                Log.Logger.Information(error);
                throw new Exception(error);
            }

            // Blocks the calling thread until the read completes; do not call from the UI thread.
            byte[] masterPacket = _characteristic.Read().Wait().Data;
            readCount++;
            return masterPacket;
        }

        /// <summary>Writes a packet to the characteristic.</summary>
        protected void WriteData(byte[] slavePacket)
        {
            if (_characteristic == null)
            {
                string error = $"{_name} not ready or not yet configured TXD characteristic notifier";
                Log.Logger.Information(error);
                throw new Exception(error);
            }

            // Blocks until the write completes; the count rises only if Wait returns without
            // throwing.
            _characteristic.Write(slavePacket).Wait();
            writeCount++;
        }
    }
}
