/*
 * Vehicle data contract over the adapter link: status comes in through events, and commands are
 * plain void calls. Authentication takes a KeyPair from the Sodium library.
 */
using System;
using Sodium;

namespace FenleBex.Core.MiniVDA
{
    public interface VehicleDataClient
    {
        event EventHandler<AuthStatusEventArgs> AuthStatusEvent;
        event EventHandler<ScanStatusEventArgs> ScanStatusEvent;
        event EventHandler ReadyForCommandsEvent;
        /// <summary>
        /// There is one event per Channel member. GetChannelStatus returns an IChannelStatus for a
        /// given Channel on demand.
        /// </summary>
        event EventHandler<ChannelStatusEventArgs> ChannelStatusEventCAN1;
        event EventHandler<ChannelStatusEventArgs> ChannelStatusEventCAN2;
        event EventHandler<ChannelStatusEventArgs> ChannelStatusEventCAN3;
        event EventHandler<ChannelStatusEventArgs> ChannelStatusEventJ1708;

        UInt32 BleMessageTx { get; }
        UInt32 BleMessageRx { get; }
        UInt32 BleIdleMessages { get; }

        void SetAuthenticationKey(KeyPair kClientKey);
        void ClearJ1587DTCs();
        void ClearJ1939DTCs();
        void ClearJ1979DTCs();
        void ClearISO14229DTCs();
        void ClearISO27145DTCs();
        void SendTrip1Reset();
        void SendHatzServiceIntervalReset();
        void StartScan();
        /// <summary>
        /// Takes a raw UInt16, not BiDirectionalCommand, so callers must cast; the enum's values 1
        /// to 7 fit.
        /// </summary>
        void StartBiDirectionalCommand(UInt16 usCommandId);
        void StopBiDirectionalCommand();
        void EnableChannel(Channel eChannel, bool bEnable);
        Int32 GetNewHardBrakingEvents();
        /// <summary>
        /// The value is an untyped int for every ConfigParameter member, so all of them share one
        /// signature.
        /// </summary>
        void SetConfigParameter(ConfigParameter eParameter, int iValue);
        IChannelStatus GetChannelStatus(Channel eChannel);
    }
}
