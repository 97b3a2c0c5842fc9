/*
 * Event data carrying one read-only flag that reports whether authentication succeeded.
 */
using System;

namespace FenleBex.Core.MiniVDA
{
    public class AuthStatusEventArgs : EventArgs
    {
        public bool bAuthSuccessful { get; private set; }

        public AuthStatusEventArgs(bool bAuthSuccessful)
        {
            this.bAuthSuccessful = bAuthSuccessful;
        }
    }
}
