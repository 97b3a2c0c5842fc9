// Stand-in for the MiniVDA adapter's device characteristic (the device can't be had here): a plain
// read gives the identity fields; once the app writes a firmware transfer command on this
// connection, reads give the 16-byte firmware-update status instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Plugin.BluetoothLE.MiniVda
{
    internal class MiniVdaInfoChannel
    {
        private const uint Searching = 0;
        private const uint Ready = 1;
        private const uint Busy = 2;
        private const uint Verify = 3;
        private const uint Error = 0xFF;

        /// <summary>Bytes the adapter asks for before it reports its position again.</summary>
        private const uint WindowSize = 4096;
        /// <summary>Largest data block the adapter takes in one chunk write.</summary>
        private const uint MaxBlock = 200;
        private const uint MaxImage = 4 * 1024 * 1024;

        private readonly MiniVdaBleDevice device;
        private bool transferOpened;
        private uint state = Searching;
        private byte[] image;
        private uint position;
        private DateTime busyUntil;
        private bool rebootScheduled;

        public MiniVdaInfoChannel(MiniVdaBleDevice device)
        {
            this.device = device;
        }

        public byte[] Read()
        {
            return transferOpened ? Status() : DeviceInfo();
        }

        /// <summary>[0, size u32] opens a transfer (size 0 goes back to searching); [1, position u32, length u32, data] is one chunk.</summary>
        public void Write(byte[] data)
        {
            transferOpened = true;
            if (data.Length == 5 && data[0] == 0)
            {
                uint size = BigEndian(data, 1);
                position = 0;
                if (size == 0)
                {
                    image = null;
                    state = Searching;
                }
                else if (size > MaxImage)
                {
                    image = null;
                    state = Error;
                }
                else
                {
                    image = new byte[size];
                    state = Ready;
                    MiniVdaLog.Add($"firmware update: receiving an image of {size} bytes");
                }
            }
            else if (data.Length >= 9 && data[0] == 1 && state == Ready)
            {
                uint chunkPosition = BigEndian(data, 1);
                uint length = BigEndian(data, 5);
                // A chunk out of place or of the wrong length is ignored; the next status read
                // tells the app where to resume.
                if (chunkPosition == position && length == data.Length - 9 && length <= MaxBlock && position + length <= image.Length)
                {
                    Array.Copy(data, 9, image, position, length);
                    position += length;
                    if (position == image.Length)
                    {
                        state = Busy;
                        busyUntil = DateTime.Now.AddSeconds(1);
                    }
                }
            }
        }

        private byte[] Status()
        {
            uint first = 0, second = 0, third = 0;
            if (state == Busy && DateTime.Now >= busyUntil)
            {
                state = Verify;
            }
            switch (state)
            {
                case Ready:
                    first = position;
                    second = Math.Min(WindowSize, (uint)image.Length - position);
                    third = MaxBlock;
                    break;
                case Busy:
                    first = position;
                    break;
                case Verify:
                    first = position;
                    if (!rebootScheduled)
                    {
                        rebootScheduled = true;
                        string version = NewVersion(image, MiniVdaState.FirmwareVersion);
                        MiniVdaLog.Add($"firmware update: image of {image.Length} bytes verified; restarting with firmware {version}");
                        device.Reboot(version);
                    }
                    break;
            }
            return new[] { state, first, second, third }.SelectMany(v => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }).ToArray();
        }

        /// <summary>
        /// An image that starts with "MINIVDA_FIRMWARE=&lt;version&gt;" (ended by a line break or NUL)
        /// carries its version; otherwise the last number of the running version goes up by one.
        /// </summary>
        private static string NewVersion(byte[] image, string current)
        {
            const string tag = "MINIVDA_FIRMWARE=";
            string head = Encoding.ASCII.GetString(image, 0, Math.Min(image.Length, 128));
            if (head.StartsWith(tag))
            {
                string version = new string(head.Substring(tag.Length).TakeWhile(c => c != '\n' && c != '\r' && c != '\0').ToArray()).Trim();
                if (version.Length > 0)
                {
                    return version;
                }
            }
            int end = current.Length;
            while (end > 0 && !char.IsDigit(current[end - 1]))
            {
                end--;
            }
            int start = end;
            while (start > 0 && char.IsDigit(current[start - 1]))
            {
                start--;
            }
            if (start == end)
            {
                return current + ".1";
            }
            return current.Substring(0, start) + (ulong.Parse(current.Substring(start, end - start)) + 1) + current.Substring(end);
        }

        /// <summary>NUL-separated UTF-8: hardware, firmware, build, serial, minimum API, maximum API.</summary>
        private static byte[] DeviceInfo()
        {
            string firmware = MiniVdaState.FirmwareVersion;
            string[] fields =
            {
                MiniVdaState.HardwareVersion,
                firmware,
                "sim-" + firmware,
                MiniVdaState.SerialNumber,
                MiniVdaState.MinimumApiLevel.ToString(),
                MiniVdaState.MaximumApiLevel.ToString()
            };
            return Encoding.UTF8.GetBytes(string.Join("\0", fields));
        }

        internal static uint BigEndian(byte[] data, int offset)
        {
            return (uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3]);
        }
    }
}
