// Stand-in for the Plugin.BluetoothLE package's GATT server namespace (no BLE radio here): FenleBex
// only names the namespace in a using line, so the type has no members.
namespace Plugin.BluetoothLE.Server
{
    public interface IGattServer
    {
    }
}
