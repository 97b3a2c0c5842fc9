/*
 * A single operation, SodiumIncrement, which takes a byte array and returns one.
 */
namespace FenleBex.Core.Services.Interfaces {
    public interface IEncryptionService {
        byte[] SodiumIncrement(byte[] value);
    }
}
