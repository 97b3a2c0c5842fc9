/*
 * Byte wire ids for the device setup commands and responses. Response ids 0 and 1 mean the same as
 * in the sensors API.
 */
namespace DeviceSetupApiV1 {
    public enum CommandId : byte {
        GetDeviceSecurityStatus = 0,
        SetupSingleUserMode = 1,
        FactoryResetByPowerCycle = 2
    }

    public enum ResponseId : byte {
        EmptyResponse = 0,
        CommandResponse = 1,
        DeviceSecurityStatus = 2
    }
}
