using FenleBex.Core.Services.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(FenleBex.Droid.EncryptionService))]
namespace FenleBex.Droid
{
    /// <summary>
    /// Nonce counter for the secure link, incremented in place by libsodium.
    /// </summary>
    public class EncryptionService : IEncryptionService
    {
        public byte[] SodiumIncrement(byte[] value)
        {
            return Sodium.Utilities.Increment(value);
        }
    }
}
