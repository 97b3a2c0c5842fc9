/*
 * Message ids for the secure transport. Client messages and server responses pair up by the values
 * 0, 1 and 2, and Abort is 0xff.
 */
namespace SecureTransportApiV1 {
    /// <summary>
    /// No underlying type is given, so these enums are int, unlike the byte enums of the other
    /// APIs.
    /// </summary>
    public enum AbortReason {
        NotAuthorized = 0,
        Other = 0xff
    }

    public enum MessageId {
        ClientSessionKey = 0,
        ClientAuthenticate = 1,
        EncryptedData = 2
    }

    public enum ResponseId {
        ServerSessionKey = 0,
        ServerAuthenticate = 1,
        EncryptedData = 2,
        Abort = 0xff
    }
}
