/*
 * Maps channel and protocol enum values to one-byte codes through fixed switch tables. Any value
 * not named in a switch falls to the default case and encodes as 1, so it gives the same byte as
 * CAN1 or CAN.
 */
namespace VehicleDataApiV1
{
    public static class Conversions
    {
        /// <summary>
        /// CAN1 to CAN3 map to 1 to 3 and J1708 maps to 4; for example, CAN2 yields 2.
        /// </summary>
        public static byte EncodeChannel(FenleBex.Core.MiniVDA.Channel eChannel)
        {
            switch (eChannel)
            {
                case FenleBex.Core.MiniVDA.Channel.CAN1:
                    {
                        return 1;
                    }
                case FenleBex.Core.MiniVDA.Channel.CAN2:
                    {
                        return 2;
                    }
                case FenleBex.Core.MiniVDA.Channel.CAN3:
                    {
                        return 3;
                    }
                case FenleBex.Core.MiniVDA.Channel.J1708:
                    {
                        return 4;
                    }
                // Unlisted channels get 1, the same code as CAN1.
                default:
                    {
                        return 1;
                    }
            }
        }

        /// <summary>
        /// Codes are not in enum order: CAN is 1, J1939 is 2, J1587 is 3, J1708 is 4, then J1979,
        /// ISO14229 and ISO27145 take 5 to 7.
        /// </summary>
        public static byte EncodeProtocol(FenleBex.Core.MiniVDA.Protocol eProtocol)
        {
            switch (eProtocol)
            {
                case FenleBex.Core.MiniVDA.Protocol.CAN:
                    {
                        return 1;
                    }
                case FenleBex.Core.MiniVDA.Protocol.J1587:
                    {
                        return 3;
                    }
                case FenleBex.Core.MiniVDA.Protocol.J1708:
                    {
                        return 4;
                    }
                case FenleBex.Core.MiniVDA.Protocol.J1939:
                    {
                        return 2;
                    }
                case FenleBex.Core.MiniVDA.Protocol.J1979:
                    {
                        return 5;
                    }
                case FenleBex.Core.MiniVDA.Protocol.ISO14229:
                    {
                        return 6;
                    }
                case FenleBex.Core.MiniVDA.Protocol.ISO27145:
                    {
                        return 7;
                    }
                // Unlisted protocols get 1, the same code as CAN.
                default:
                    {
                        return 1;
                    }
            }
        }
    }
}
