using Serilog;
using System.Numerics;
using System.Security.Cryptography;

namespace api_weltenix_commons
{
    public static class RSAOperation
    {
        /// <summary>
        /// This is the public exponent 65537, written as big-endian bytes.
        /// </summary>
        static readonly byte[] Exponent = new byte[] { 0x01, 0x00, 0x01 };

        // Public key modulus (128 bytes): the scan upload stand-in's key (stubs/ScanUploadServer).
        static readonly byte[] Modulus = new byte[]
        {
            0xA2, 0xB1, 0x88, 0x46, 0x5F, 0xC9, 0x9D, 0xAF, 0xC7, 0x96, 0x13, 0xAB, 0x57, 0x15, 0x03, 0xC2,
            0x71, 0xF0, 0x11, 0xDA, 0x82, 0x73, 0x43, 0xDB, 0x54, 0x30, 0x76, 0x4E, 0x55, 0xCF, 0x6B, 0xF8,
            0x67, 0x0D, 0x02, 0xF8, 0x7B, 0xC0, 0x94, 0xD7, 0x64, 0x38, 0xF2, 0x3D, 0xCD, 0x90, 0x06, 0xF0,
            0x26, 0xC9, 0x1B, 0x54, 0xBC, 0x1D, 0x03, 0xE4, 0xD9, 0xAA, 0x5A, 0x1B, 0x0C, 0x47, 0xA2, 0x73,
            0xB6, 0x99, 0x21, 0xBD, 0x70, 0x5A, 0x64, 0x90, 0x6F, 0x85, 0x3C, 0x70, 0xAF, 0xBB, 0x87, 0x86,
            0x56, 0x7E, 0x8D, 0xD7, 0xCB, 0xF5, 0x94, 0x74, 0x1E, 0xC7, 0x71, 0xAD, 0x28, 0x0E, 0x62, 0xC6,
            0x37, 0xF2, 0xC2, 0xA8, 0x75, 0x15, 0x22, 0x68, 0xA9, 0xCE, 0x80, 0x1D, 0xE1, 0x0E, 0x51, 0x0A,
            0xA3, 0x63, 0xCF, 0x6C, 0x60, 0x69, 0x59, 0x8E, 0x59, 0x7F, 0x51, 0x50, 0xEC, 0xFE, 0x1A, 0xA9
        };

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
        /// The exponent argument is used as the private exponent D, together with modulus and the
        /// public Exponent above. Returns null on a CryptographicException.
        /// </summary>
        internal static byte[] DecryptWithPrivateKey(byte[] DataToDecrypt, byte[] exponent, byte[] modulus, bool DoOAEPPadding)
        {
            try
            {
                byte[] decryptedData;
                //Create a new instance of RSACryptoServiceProvider.
                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
                {

                    //Create a new instance of RSAParameters. A private key is imported only with
                    //its primes, so WithPrimes recovers them from the modulus and D.
                    RSAParameters RSAKeyInfo = WithPrimes(new RSAParameters
                    {

                        Modulus = modulus,
                        D = exponent
                    });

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

        /// <summary>
        /// Adds the public Exponent and the primes and CRT values, recovered from the modulus and
        /// D: d * e - 1 is a multiple of (p - 1) and (q - 1), so for some base g a power g^(t * 2^i)
        /// with t its odd part is a square root of 1 other than 1 and n - 1, and p divides it less 1.
        /// </summary>
        static RSAParameters WithPrimes(RSAParameters key)
        {
            BigInteger n = new BigInteger(key.Modulus, true, true), d = new BigInteger(key.D, true, true);
            BigInteger k = d * new BigInteger(Exponent, true, true) - 1, t = k, p = BigInteger.One;
            while (t.IsEven)
                t >>= 1;
            for (BigInteger g = 2; p == BigInteger.One; g++)
            {
                // Each base finds a prime at least half the time; a pair that makes no key never does.
                if (g > 100)
                    throw new CryptographicException("The modulus and D make no key");
                BigInteger x = BigInteger.ModPow(g, t, n);
                for (BigInteger s = t; s < k && x != BigInteger.One && x != n - 1; s <<= 1)
                {
                    BigInteger y = BigInteger.ModPow(x, 2, n);
                    if (y == BigInteger.One)
                    {
                        p = BigInteger.GreatestCommonDivisor(x - 1, n);
                        break;
                    }
                    x = y;
                }
            }
            BigInteger q = n / p;
            int half = (key.Modulus.Length + 1) / 2;
            key.Exponent = Exponent;
            key.D = Bytes(d, key.Modulus.Length);
            key.P = Bytes(p, half);
            key.Q = Bytes(q, half);
            key.DP = Bytes(d % (p - 1), half);
            key.DQ = Bytes(d % (q - 1), half);
            key.InverseQ = Bytes(BigInteger.ModPow(q, p - 2, p), half);
            return key;
        }

        /// <summary>The value as big-endian bytes, zero-padded on the left to length.</summary>
        static byte[] Bytes(BigInteger value, int length)
        {
            byte[] bytes = value.ToByteArray(true, true);
            byte[] padded = new byte[length];
            bytes.CopyTo(padded, length - bytes.Length);
            return padded;
        }
    }
}
