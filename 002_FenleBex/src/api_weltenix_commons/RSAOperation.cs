using Serilog;
using System.Security.Cryptography;

namespace api_weltenix_commons
{
    public static class RSAOperation
    {
        /// <summary>
        /// This is the public exponent 65537, written as big-endian bytes.
        /// </summary>
        static readonly byte[] Exponent = new byte[] { 0x01, 0x00, 0x01 };

        // Public key modulus (128 bytes); set to the real key.
        static readonly byte[] Modulus = new byte[128];

        /// <summary>
        /// Returns null when encryption fails with a CryptographicException, so callers must check
        /// for null.
        /// </summary>
        internal static byte[] EncryptWithPublicKey(byte[] DataToEncrypt, bool DoOAEPPadding)
        {
            try
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    var rsaKeyInfo = new RSAParameters()
                    {
                        Exponent = Exponent,
                        Modulus = Modulus,
                    };
                    // The import holds only the public key, so this provider can encrypt but
                    // cannot decrypt.
                    rsa.ImportParameters(rsaKeyInfo);

                    return rsa.Encrypt(DataToEncrypt, DoOAEPPadding);
                }
            }
            catch (CryptographicException e)
            {
                Log.Logger.Error(e, "RSA Encryption Failed");
                return null;
            }
        }

        /// <summary>
        /// The exponent argument is used as the private exponent D, together with modulus. Returns
        /// null on a CryptographicException.
        /// </summary>
        internal static byte[] DecryptWithPrivateKey(byte[] DataToDecrypt, byte[] exponent, byte[] modulus, bool DoOAEPPadding)
        {
            try
            {
                byte[] decryptedData;
                //Create a new instance of RSACryptoServiceProvider.
                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
                {

                    //Create a new instance of RSAParameters.
                    RSAParameters RSAKeyInfo = new RSAParameters
                    {

                        Modulus = modulus,
                        D = exponent
                    };

                    //Import key parameters into RSA.
                    RSA.ImportParameters(RSAKeyInfo);

                    //Decrypt byte array using OAEP depending on user input.
                    decryptedData = RSA.Decrypt(DataToDecrypt, DoOAEPPadding);
                }

                //Return the decrypted data.
                return decryptedData;
            }
            catch (CryptographicException e)
            {
                // The failure is logged and swallowed, so callers see only a null result.
                Log.Logger.Error(e, "RSA Decryption Failed");

                return null;
            }
        }
    }
}
