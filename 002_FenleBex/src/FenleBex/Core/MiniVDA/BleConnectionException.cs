/*
 * Exception type that carries only a message string.
 */
using System;

namespace FenleBex.Core.MiniVDA
{
    public class BleConnectionException : Exception
    {
        public BleConnectionException(string message) : base(message) { }
    }
}
