/*
 * Reads a device-information characteristic and splits its payload with ByteSplitter.SplitOnNull.
 * The segments are decoded as UTF-8 into hardware version, firmware version, firmware build ID and
 * serial number, then optional minimum and maximum API levels. Initialize clears every field
 * before a session, and ReadDeviceInfo fills them and logs them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BleGattChannels;
using ByteSplitting;
using Plugin.BluetoothLE;
using Serilog;

namespace App.DeviceInfo
{
	internal class DeviceInfoReader : GattCharacteristicChannel, FenleBex.Core.MiniVDA.DeviceInfoClient
	{
		private string hardwareVersion;

		private string firmwareVersion;

		private string firmwareBuildId;

		private string serialNumber;

		private uint minimumApiLevel;

		private uint maximumApiLevel;

		public DeviceInfoReader() : base("DeviceInfo", IdentifierSetC.DeviceIdentifiers.DeviceGuid)
		{
		}

		public string HardwareVersion
		{
			get
			{
				return hardwareVersion;
			}
			private set
			{
				hardwareVersion = value;
			}
		}

		public string FirmwareVersion
		{
			get
			{
				return firmwareVersion;
			}
			private set
			{
				firmwareVersion = value;
			}
		}

		public string FirmwareBuildID
		{
			get
			{
				return firmwareBuildId;
			}
			private set
			{
				firmwareBuildId = value;
			}
		}

		public string SerialNumber
		{
			get
			{
				return serialNumber;
			}
			private set
			{
				serialNumber = value;
			}
		}

		public uint MinimumApiLevel
		{
			get
			{
				return minimumApiLevel;
			}
			private set
			{
				minimumApiLevel = value;
			}
		}

		public uint MaximumApiLevel
		{
			get
			{
				return maximumApiLevel;
			}
			private set
			{
				maximumApiLevel = value;
			}
		}

		/// <summary>
		/// DeviceSession calls this before each session, so values from an earlier device don't
		/// remain until ReadDeviceInfo runs.
		/// </summary>
		public override void Initialize()
		{
			HardwareVersion = "";
			FirmwareVersion = "";
			FirmwareBuildID = "";
			SerialNumber = "";
			MinimumApiLevel = 0u;
			MaximumApiLevel = 0u;
		}

		public void ReadDeviceInfo()
		{
			List<byte[]> list = ByteSplitter.SplitOnNull(ReadData());
			HardwareVersion = Encoding.UTF8.GetString(list.ElementAtOrDefault(0));
			FirmwareVersion = Encoding.UTF8.GetString(list.ElementAtOrDefault(1));
			FirmwareBuildID = Encoding.UTF8.GetString(list.ElementAtOrDefault(2));
			SerialNumber = Encoding.UTF8.GetString(list.ElementAtOrDefault(3));
			// Both levels reset to 0 first, so a missing level or text that isn't an unsigned
			// integer leaves 0; for example, segments "3" and "x" give min 3 and max 0.
			MinimumApiLevel = 0u;
			MaximumApiLevel = 0u;
			// The API levels are read only when the payload has at least six segments; five
			// segments leave both at 0.
			if (list.Count >= 6)
			{
				string s = Encoding.UTF8.GetString(list.ElementAtOrDefault(4));
				string s2 = Encoding.UTF8.GetString(list.ElementAtOrDefault(5));
				if (uint.TryParse(s, out var result))
				{
					MinimumApiLevel = result;
				}
				if (uint.TryParse(s2, out var result2))
				{
					MaximumApiLevel = result2;
				}
			}
			Log.Logger.Information("HW:" + HardwareVersion + " FW:" + FirmwareVersion + " FB:" + FirmwareBuildID + " S/N:" + SerialNumber);
			Log.Logger.Information($"API (min:{MinimumApiLevel} max:{MaximumApiLevel})");
		}
	}
}
