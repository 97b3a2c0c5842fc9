/*
 * Byte wire codes for the vehicle data API: channels, commands, config parameters, protocols, a
 * protocol variant, response codes and response ids. The channel, config, protocol and variant
 * codes start at 1, so a zero byte is none of their members.
 */
namespace VehicleDataApiV1 {
    public enum ChannelCode : byte {
        CAN1 = 1,
        CAN2 = 2,
        CAN3 = 3,
        J1708 = 4
    }

    /// <summary>
    /// Values 0 to 19 with no gaps. The five SendClear commands match, by name, the five Clear*DTCs
    /// methods of VehicleDataClient.
    /// </summary>
    public enum CommandId : byte {
        ConfigureStreaming = 0,
        AddJ1587Requests = 1,
        AddJ1939Requests = 2,
        DelJ1587Requests = 3,
        DelJ1939Requests = 4,
        SendClearJ1587DTCs = 5,
        SendClearJ1939DTCs = 6,
        SendJ1939Command = 7,
        GetChannelStatus = 8,
        SetChannelProtocol = 9,
        SetConfigParameter = 10,
        AddBuiltinJ1587Requests = 11,
        AddBuiltinJ1939Requests = 12,
        SendClearJ1979DTCs = 13,
        SendClearISO14229DTCs = 14,
        SendClearISO27145DTCs = 15,
        EnableDetectedProtocols = 16,
        EnableProtocolVariant = 17,
        StartBidirectionalCommand = 18,
        StopBidirectionalCommand = 19
    }

    /// <summary>
    /// The same four settings as MiniVDA ConfigParameter, but valued 1 to 4 instead of 0 to 3.
    /// </summary>
    public enum ConfigParameter : byte {
        REQUEST_EXPIRE_SECONDS = 1,
        REQUEST_EXPIRE_COUNT = 2,
        HARD_BRAKING_THRESHOLD = 3,
        DATA_REFRESH_INTERVAL = 4
    }

    public enum ProtocolCode : byte {
        CAN = 1,
        J1939 = 2,
        J1587 = 3,
        J1708 = 4,
        J1979 = 5,
        ISO14229 = 6,
        ISO27145 = 7
    }

    public enum ProtocolVariant : byte {
        MAKE_IS_CUMMINS = 1
    }

    /// <summary>
    /// Only three codes are named. Any other byte cast to this enum stays an unnamed value.
    /// </summary>
    public enum ResponseCode : byte {
        //Success/Error codes
        NO_ERRORS = 0,
        ERR_INVALID_PROTOCOL = 136,
        ERR_INVALID_COMMAND = 144
    }

    /// <summary>
    /// Ids 0 and 1 are EmptyResponse and CommandResponse, as in the sensors and setup APIs; the
    /// rest are data updates and status reports.
    /// </summary>
    public enum ResponseId : byte {
        EmptyResponse = 0,
        CommandResponse = 1,
        DataUpdateJ1587 = 2,
        DataUpdateJ1939 = 3,
        J1939CommandStatus = 4,
        DataUpdateJ1708 = 5,
        ChannelStatus = 6,
        HardBrakingEvent = 7,
        DataUpdateJ1979 = 8,
        DataUpdateISO14229 = 9,
        DataUpdateISO27145 = 10,
        ScanStatus = 11
    }
}
