/*
 * Byte wire ids for the sensors API: one GPS command and three response kinds.
 */
namespace DeviceSensorsApiV1 {
    public enum CommandId : byte {
        GetGpsLocation = 0
    }

    public enum ResponseId : byte {
        EmptyResponse = 0,
        CommandResponse = 1,
        GpsLocation = 2
    }
}
