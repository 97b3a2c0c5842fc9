namespace App.Connection
{
	/// <summary>
	/// Stages of one BLE session; DeviceSession.StatusLabels is indexed by these values, in this order.
	/// </summary>
	public enum ConnectionState
	{
		NotConnected,
		Searching,
		Querying,
		Launchable
	}
}
