/*
 * Event data holding a read-only snapshot of scan progress: whether the scan is complete, the
 * total steps, the steps done so far and how many messages are queued. The constructor sets all
 * four values once.
 */
using System;

namespace FenleBex.Core.MiniVDA
{
    public class ScanStatusEventArgs : EventArgs
    {
        public bool ScanComplete { get; private set; }
        public uint TotalScanSteps { get; private set; }
        public uint ScanStepsCompleted { get; private set; }
        public uint MessagesInQueue { get; private set; }

        public ScanStatusEventArgs(bool bScanComplete, uint ulTotalScanSteps, uint ulScanStepsCompleted, uint ulMessagesInQueue)
        {
            this.ScanComplete = bScanComplete;
            this.TotalScanSteps = ulTotalScanSteps;
            this.ScanStepsCompleted = ulScanStepsCompleted;
            this.MessagesInQueue = ulMessagesInQueue;
        }
    }
}
