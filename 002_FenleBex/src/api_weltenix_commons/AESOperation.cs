/*
 * Encrypts text with AES under a caller-supplied string key, decrypts it again, and generates
 * random keys of the right size. GenerateRandomKey makes the per-message key, Encrypt turns UTF-8
 * text into base64 ciphertext, and Decrypt reverses that. Both methods build the same IV
 * internally, so only the key has to travel with the data.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace api_weltenix_commons
{
    public static class AESOperation
    {
        // Creates a random 32 character key
        internal static string GenerateRandomKey()
        {
            // 24 random bytes encode to exactly 32 characters
            byte[] randomBytes = new byte[24];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }
            // Base64 output is plain ASCII, so its UTF-8 encoding is also 32 bytes, which Aes
            // accepts as a 256-bit key.
            return Convert.ToBase64String(randomBytes);
        }

        // Encrypts the text with the given key, returns base64
        internal static string Encrypt(string key, string plainText)
        {
            // Decrypt builds identical IV bytes; if they differed, the first decrypted block would
            // come out garbled.
            byte[] iv = new byte[] { 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48 };
            byte[] encrypted;

            using (Aes aes = Aes.Create())
            {
                // The key's UTF-8 bytes must total 16, 24 or 32, or setting Key throws; a key from
                // GenerateRandomKey yields 32.
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;
                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (BinaryWriter writer = new BinaryWriter(cryptoStream))
                        {
                            // Write(byte[]) emits the raw bytes with no length prefix, and
                            // disposing the writer flushes the final padded block into
                            // memoryStream.
                            writer.Write(Encoding.UTF8.GetBytes(plainText));
                        }
                        // ToArray runs after the writer is disposed so the last block is included;
                        // with the default PKCS7 padding, 20 plaintext bytes become 32 ciphertext
                        // bytes, or 44 base64 characters.
                        encrypted = memoryStream.ToArray();
                    }
                }
            }

            return Convert.ToBase64String(encrypted);
        }

        // Decrypts base64 encoded text with the given key
        internal static string Decrypt(string key, string cipherText)
        {
            byte[] iv = new byte[] { 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48 };
            // Invalid base64 throws FormatException here; a wrong key usually throws
            // CryptographicException on the padding check while reading.
            byte[] buffer = Convert.FromBase64String(cipherText);

            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;
                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream(buffer))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader reader = new StreamReader(cryptoStream))
                        {
                            // StreamReader decodes as UTF-8 by default, matching the encoding
                            // Encrypt used.
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}
