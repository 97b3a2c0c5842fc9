/*
 * Runs a device session over Bluetooth LE on a background thread that the constructor starts and
 * that never exits. The caller hands each discovered GATT characteristic to RouteCharacteristic,
 * which passes it to five protocol clients, and then calls Start. The thread polls every 250 ms.
 * Once four of the clients report a characteristic, it initializes all five and runs the session:
 * read device info, wait for single-user mode, connect vehicle data, update firmware, then pump
 * commands and poll GPS until stopped. Status changes and session end are published through events
 * registered with the Add/Remove methods.
 */
using System;
using System.Threading;
using FenleBex.Core.Brideren.GlobalsNameSpace;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.MiniVDA;
using App.DeviceInfo;
using DeviceSetupServices;
using VehicleDataLink;
using GpsSensors;
using App.FirmwareUpdate;
using Serilog;

namespace App.Connection
{
	internal class DeviceSession
	{
		private event EventHandler BleSessionEnded;

		private event EventHandler<ConnectionState> ConnectionStatusChanged;

		private DateTime sessionStart;

		private ConnectionState connectionStatus;

		public void AddSessionEnded(EventHandler handler)
		{
			BleSessionEnded += handler;
		}

		public void RemoveSessionEnded(EventHandler handler)
		{
			BleSessionEnded -= handler;
		}

		public void AddConnectionStatusChanged(EventHandler<ConnectionState> handler)
		{
			ConnectionStatusChanged += handler;
		}

		public void RemoveConnectionStatusChanged(EventHandler<ConnectionState> handler)
		{
			ConnectionStatusChanged -= handler;
		}

		public DateTime GetSessionStart()
		{
			return sessionStart;
		}

		private void SetSessionStart(DateTime b)
		{
			sessionStart = b;
		}

		public ConnectionState ConnectionStatus
		{
			get
			{
				return connectionStatus;
			}
			private set
			{
				connectionStatus = value;
			}
		}

		public DeviceInfoClient GetDeviceInfoClient()
		{
			return deviceInfoReader;
		}

		public DeviceSetupClient GetDeviceSetupClient()
		{
			return securityModeSetup;
		}

		public DeviceSensorsClient GetDeviceSensorsClient()
		{
			return gpsSensorClient;
		}

		public VehicleDataClient GetVehicleDataClient()
		{
			return vehicleDataClient;
		}

		public FirmwareUpdateClient GetFirmwareUpdateClient()
		{
			return firmwareUpdater;
		}

		/// <summary>
		/// Indexed by the integer value of a ConnectionState. GetStatusLabel returns "" for values
		/// at or past the array length, so a state whose value is 4 or more has no label.
		/// </summary>
		public static readonly string[] StatusLabels = new string[4] { "Not-Connected", "Searching", "Querying", "Connected" };

		public static string GetStatusLabel(ConnectionState b)
		{
			if ((int)b < StatusLabels.Length)
			{
				return StatusLabels[(int)b];
			}
			return "";
		}

		private DeviceInfoReader deviceInfoReader;

		private SecurityModeSetup securityModeSetup;

		private GpsSensorClient gpsSensorClient;

		private RemoteVehicleDataClient vehicleDataClient;

		private FirmwareUpdater firmwareUpdater;

		public DeviceSession(GlobalsClass globals, IEncryptionService encryptionService)
		{
			deviceInfoReader = new DeviceInfoReader();
			securityModeSetup = new SecurityModeSetup();
			gpsSensorClient = new GpsSensorClient();
			vehicleDataClient = new RemoteVehicleDataClient(globals, encryptionService);
			firmwareUpdater = new FirmwareUpdater();
			isRunning = false;
			ConnectionStatus = ConnectionState.NotConnected;
			serviceThread = new Thread(ServiceLoop);
			serviceThread.Name = "MiniVDA Service Thread";
			serviceThread.Start();
		}

		public void Start()
		{
			isRunning = true;
		}

		public void Stop()
		{
			isRunning = false;
			// Set directly, so ConnectionStatusChanged is not raised here; clearing isRunning ends
			// the RunSession loop at its next check.
			ConnectionStatus = ConnectionState.NotConnected;
			DisconnectAll();
		}

		/// <summary>
		/// Each of the five clients receives the same characteristic object.
		/// </summary>
		public void RouteCharacteristic(Plugin.BluetoothLE.IGattCharacteristic b)
		{
			deviceInfoReader.SetCharacteristic(b);
			securityModeSetup.SetCharacteristic(b);
			gpsSensorClient.SetCharacteristic(b);
			vehicleDataClient.SetCharacteristic(b);
			firmwareUpdater.SetCharacteristic(b);
		}

		private void UpdateConnectionStatus(ConnectionState b)
		{
			ConnectionStatus = b;
			ConnectionStatusChanged?.Invoke(this, b);
		}

		private void DisconnectAll()
		{
			Log.Logger.Information("Disconnecting from all clients");
			deviceInfoReader.Disconnect();
			securityModeSetup.Disconnect();
			gpsSensorClient.Disconnect();
			vehicleDataClient.Disconnect();
			firmwareUpdater.Disconnect();
		}

		/// <summary>
		/// The GPS client's characteristic is not checked, so sessions start and keep running
		/// without it.
		/// </summary>
		private bool AllCharacteristicsAvailable()
		{
			if (deviceInfoReader.HasCharacteristic() && securityModeSetup.HasCharacteristic() && firmwareUpdater.HasCharacteristic())
			{
				return vehicleDataClient.HasCharacteristic();
			}
			return false;
		}

		private void RunSession()
		{
			SetSessionStart(DateTime.Now);
			UpdateConnectionStatus(ConnectionState.NotConnected);
			deviceInfoReader.ReadDeviceInfo();
			// In setup-only mode the session reports Launchable right after reading device info,
			// flushes queued setup commands and returns, so ServiceLoop then ends the session.
			if (IsSetupOnly())
			{
				UpdateConnectionStatus(ConnectionState.Launchable);
				securityModeSetup.FlushCommandQueue();
				return;
			}
			securityModeSetup.WaitForSingleUserMode();
			UpdateConnectionStatus(ConnectionState.Searching);
			// A failed connect returns before the try block, so ShutdownSession is not called for
			// it; ServiceLoop still disconnects every client.
			if (!vehicleDataClient.Connect())
			{
				return;
			}
			UpdateConnectionStatus(ConnectionState.Querying);
			firmwareUpdater.PerformUpdate(GetDeviceInfoClient());
			UpdateConnectionStatus(ConnectionState.Launchable);
			vehicleDataClient.InitializeSession();
			bool flag = true;
			// Sixty seconds after the loop starts, the four channel requests are sent once;
			// clearing flag stops them from repeating.
			DateTime dateTime = DateTime.Now.AddSeconds(60);
			try
			{
				while (isRunning && AllCharacteristicsAvailable())
				{
					vehicleDataClient.PumpCommands();
					gpsSensorClient.PollGpsLocation();
					if (flag && dateTime < DateTime.Now)
					{
						Log.Logger.Information("Changing heartbeat rate");
						vehicleDataClient.RequestChannelJ1939Data(0);
						vehicleDataClient.RequestChannelJ1939Data(1);
						vehicleDataClient.RequestChannelJ1939Data(2);
						vehicleDataClient.RequestChannelJ1587Data();
						flag = false;
					}
				}
			}
			finally
			{
				// Runs whether the loop exits normally or by exception, so the vehicle data
				// session is closed once it was initialized.
				vehicleDataClient.ShutdownSession();
			}
		}

		private void ServiceLoop()
		{
			while (true)
			{
				// Polls every 250 ms until Start sets isRunning and the required characteristics
				// are present.
				if (isRunning && AllCharacteristicsAvailable())
				{
					try
					{
						Log.Logger.Information("Launching BLE session");
						deviceInfoReader.Initialize();
						securityModeSetup.Initialize();
						gpsSensorClient.Initialize();
						firmwareUpdater.Initialize();
						vehicleDataClient.Initialize();
						Log.Logger.Information("BLE session ready");
						RunSession();
					}
					catch (Exception e)
					{
						Log.Logger.Error(e, "MVDA Thread: THREW AN EXCEPTION");
					}
					Log.Logger.Information("BLE session ended");
					// Cleared after every session, including ones that threw, so a new session
					// needs another Start call; the session start also returns to
					// default(DateTime).
					isRunning = false;
					SetSessionStart(default(DateTime));
					DisconnectAll();
					BleSessionEnded?.Invoke(this, EventArgs.Empty);
				}
				Thread.Sleep(250);
			}
		}

		public bool IsSetupOnly()
		{
			return setupOnly;
		}

		private bool setupOnly;

		public void SetSetupOnly(bool b)
		{
			setupOnly = b;
		}

		public string GetStatusText()
		{
			return statusText;
		}

		private string statusText;

		public void SetStatusText(string b)
		{
			statusText = b;
		}

		private Thread serviceThread;

		private bool isRunning;
	}
}
