/*
 * Runs the client side of an authenticated key exchange with a device using libsodium, then
 * encrypts and decrypts framed messages once it succeeds. BeginHandshake must come first and
 * yields a type 0 frame carrying the client ephemeral key. ProcessMessage then takes the device's
 * type 0 key, answers with an encrypted type 1 greeting, checks the device's type 1 proof, and
 * afterwards decrypts type 2 frames. EncryptMessage builds outgoing type 2 frames. Session keys
 * and two nonce counters live in shared fields, and an unexpected frame or exception moves the
 * session to Closed.
 */
#nullable enable
using System;
using System.Linq;
using System.Security.Cryptography;
using Sodium;
using Serilog;
using FenleBex.Core.Services.Interfaces;

namespace SecureChannel
{
    class HandshakeSession
    {
        private enum HandshakeState
        {
            Initial = 0,
            ClientSentHandshakeKey,
            DeviceSentServerProof,
            Established,
            Closed
        }

        private KeyPair m_ClientStaticKeys;
        private KeyPair m_ClientEphemeralKeys;
        private IEncryptionService m_encryptionService;

        /// <summary>
        /// The nonces and session keys stay empty until the first device key arrives.
        /// EncryptMessage avoids them before then by checking the state.
        /// </summary>
        private byte[] m_DeviceEphemeralKey = new byte[0];
        private byte[] m_CurrentDeviceIV = new byte[0];
        private byte[] m_CurrentClientIV = new byte[0];
        private byte[] m_ClientToDeviceKey = new byte[0];
        private byte[] m_DeviceToClientKey = new byte[0];
        private byte[] m_DeviceStaticKey = new byte[0];
        /// <summary>
        /// Starts at Initial, the enum default, so calling ProcessMessage before BeginHandshake
        /// falls to the invalid-state branch and closes the session.
        /// </summary>
        private HandshakeState m_HandshakeState;

        private void setHandshakeState(HandshakeState newState)
        {
            m_HandshakeState = newState;
            Log.Logger.Information($"newState: {newState}");
        }

        public HandshakeSession(KeyPair clientStaticKeys, IEncryptionService encryptionService)
        {
            m_encryptionService = encryptionService;
            
            m_ClientStaticKeys = clientStaticKeys;
            // One ephemeral pair is made per session object, so repeated BeginHandshake calls send
            // the same public key.
            m_ClientEphemeralKeys = PublicKeyBox.GenerateKeyPair();

            m_DeviceEphemeralKey = new byte[32];
            m_DeviceStaticKey = new byte[32];
        }

        public bool IsEstablished()
        {
            return m_HandshakeState == HandshakeState.Established;
        }

        public bool IsFailed()
        {
            return m_HandshakeState == HandshakeState.Closed;
        }

        /// <summary>
        /// Array.Copy throws when the range runs past the end, and ProcessMessage's catch turns
        /// that into a Closed session.
        /// </summary>
        private static byte[] CopySegment(byte[] array, int first_array_index, int number_of_elements)
        {
            byte[] result = new byte[number_of_elements];
            Array.Copy(array, first_array_index, result, 0, number_of_elements);
            return result;
        }

        public byte[] BeginHandshake()
        {
            setHandshakeState(HandshakeState.ClientSentHandshakeKey);
            byte[] key_msg = new byte[33];
            key_msg[0] = 0x00;   // Message type 0 indicates an ephemeral client public key
            Array.Copy(m_ClientEphemeralKeys.PublicKey, 0, key_msg, 1, 32);
            return key_msg;
        }

        private void DebugHandshakeMsg(byte[] handshakeMsg)
        {
            // Hex dump of the whole frame; for example, bytes 0x01 0xAB become "01 AB".
            var byteString = string.Join(" ", handshakeMsg.Select(b => b.ToString("X2")));
            Log.Logger.Information($"m_HandshakeState: {m_HandshakeState}, handshakeMsg.Length: {handshakeMsg.Length}, handshakeMsg[0]: {byteString}");
        }

        public byte[] ProcessMessage(byte[] handshakeMsg)
        {

            try
            {
                if (m_HandshakeState == HandshakeState.ClientSentHandshakeKey)
                {
                    if (handshakeMsg.Length == 33 && handshakeMsg[0] == 0x00)   // Message type 0 indicates an ephemeral public key
                    {
                        // Device provides us with its public ephemeral key
                        m_DeviceEphemeralKey = CopySegment(handshakeMsg, 1, 32);

                        // Generate the handshake keys. They will be used to encrypt the following messages.
                        var message_array = ScalarMult.Mult(m_ClientEphemeralKeys.PrivateKey, m_DeviceEphemeralKey)
                                            .Concat(m_ClientEphemeralKeys.PublicKey)
                                            .Concat(m_DeviceEphemeralKey).ToArray();
                        // Unkeyed 64-byte hash of the shared secret plus both ephemeral public
                        // keys. The first half becomes m_ClientToDeviceKey and the second half
                        // m_DeviceToClientKey.
                        var hash          = GenericHash.Hash(message_array, null, 64);
                        
                        m_ClientToDeviceKey = CopySegment(hash, 0, 32);
                        m_DeviceToClientKey = CopySegment(hash, 32, 32);

                        m_CurrentClientIV = new byte[24];
                        m_CurrentDeviceIV = new byte[24];

                        // Both nonces start at zero, and each direction counts in its own field.
                        Array.Clear(m_CurrentClientIV, 0, 24);
                        Array.Clear(m_CurrentDeviceIV, 0, 24);

                        // The greeting is the client static public key (32 bytes) followed by the
                        // signed device ephemeral key. Sign returns a 64-byte signature plus the
                        // 32-byte message, so the greeting is 128 bytes, and with the 16-byte tag
                        // and the type byte the frame is 145 bytes. Outgoing frames use
                        // m_DeviceToClientKey and incoming ones use m_ClientToDeviceKey
                        // throughout.
                        var client_greeting = CopySegment(m_ClientStaticKeys.PublicKey, 0, 32).Concat(PublicKeyAuth.Sign(m_DeviceEphemeralKey, m_ClientStaticKeys.PrivateKey)).ToArray();
                        var encrypted_greeting     = new byte[] { 0x01 }.Concat(SecretAeadXChaCha20Poly1305.Encrypt(client_greeting, m_CurrentClientIV, m_DeviceToClientKey, null)).ToArray();
                        
                        // Advance the client nonce after each encryption so the next outgoing
                        // frame uses a new one.
                        m_encryptionService.SodiumIncrement(m_CurrentClientIV);

                        setHandshakeState(HandshakeState.DeviceSentServerProof);
                        return encrypted_greeting;
                    }
                    else
                    {
                        DebugHandshakeMsg(handshakeMsg);
                    }
                }
                else if (m_HandshakeState == HandshakeState.DeviceSentServerProof)
                {
                    if ((handshakeMsg.Length >= 33) && handshakeMsg[0] == 0x01)   // Message type 1
                    {
                        // A failed decryption throws and lands in the outer catch, which closes
                        // the session.
                        var server_greeting = SecretAeadXChaCha20Poly1305.Decrypt(CopySegment(handshakeMsg, 1, handshakeMsg.Length - 1), m_CurrentDeviceIV, m_ClientToDeviceKey, null);
                        m_encryptionService.SodiumIncrement(m_CurrentDeviceIV);

                        byte[] deviceStaticKey = CopySegment(server_greeting, 0, 32);
                        byte[] deviceSignature = CopySegment(server_greeting, 32, server_greeting.Length - 32);

                        try
                        {
                            // Verify returns the message the device signed with its static key. It
                            // must equal our own ephemeral public key, which binds the device's
                            // static key to this session.
                            var openedgreeting = PublicKeyAuth.Verify(deviceSignature, deviceStaticKey);

                            // Both outcomes end by returning an empty array, so callers must check
                            // IsEstablished or IsFailed to tell success from failure.
                            if ((openedgreeting.Length != 0)
                                &&
                                openedgreeting.SequenceEqual(m_ClientEphemeralKeys.PublicKey))
                            {
                                m_DeviceStaticKey = deviceStaticKey;
                                setHandshakeState(HandshakeState.Established);
                            }
                            else
                            {
                                setHandshakeState(HandshakeState.Closed);
                            }
                        }
                        catch (CryptographicException e)
                        {
                            Log.Logger.Error("Crypto error: " + e.ToString());
                            setHandshakeState(HandshakeState.Closed);
                        }


                        // Handshake is finished, return an empty byte array
                        return (new byte[] { });
                    }
                    else
                    {
                        DebugHandshakeMsg(handshakeMsg);
                    }
                }
                else if (m_HandshakeState == HandshakeState.Established)
                {
                    if (handshakeMsg.Length >= 1 && handshakeMsg[0] == 0x02)    // Message type 2
                    {
                        // A tampered or out-of-order frame fails decryption and throws, which
                        // closes the session.
                        var decrypted_request = SecretAeadXChaCha20Poly1305.Decrypt(CopySegment(handshakeMsg, 1, handshakeMsg.Length - 1), m_CurrentDeviceIV, m_ClientToDeviceKey, null);
                        m_encryptionService.SodiumIncrement(m_CurrentDeviceIV);
                        return decrypted_request;
                    }
                    else
                    {
                        DebugHandshakeMsg(handshakeMsg);
                    }
                }
                else
                {
                    Log.Logger.Error($"Invalid handshake state in ProcessHandshakeMsg(): {m_HandshakeState}");
                }
            }
            catch (Exception e)
            {
                Log.Logger.Error(e, this.ToString());
            }

            // Reached for any unmatched frame, unknown state or caught exception: the session
            // closes and the caller gets an empty array.
            setHandshakeState(HandshakeState.Closed);
            return (new byte[] { });
        }

        public byte[] EncryptMessage(byte[] message)
        {
            try
            {
                // Before the handshake finishes, or after an exception, this returns an empty
                // array without changing state.
                if (m_HandshakeState == HandshakeState.Established)
                {
                    var encrypted_request = new byte[] { 0x02 }.Concat(SecretAeadXChaCha20Poly1305.Encrypt(message, m_CurrentClientIV, m_DeviceToClientKey, null)).ToArray();
                    m_encryptionService.SodiumIncrement(m_CurrentClientIV);
                    return encrypted_request;
                }
            }
            catch (Exception e)
            {
                Log.Logger.Error(e, this.ToString());
            }

            return new byte[] { };
        }
    }
}
