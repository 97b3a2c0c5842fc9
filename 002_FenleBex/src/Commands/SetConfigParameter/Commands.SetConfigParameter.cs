/*
 * Builds the SetConfigParameter command: the header, then a five-byte block of ParameterId
 * followed by ParameterValue, which Utilities.CreateFourByteIntegerMSB writes starting at index 1.
 */
using System.Collections.Generic;
using CommandFramework;
using System.Linq;
using VehicleDataApiV1;

namespace Commands.SetConfigParameter
{
	internal class SetConfigParameterCommand : CommandBase
	{
		public byte ParameterId;

		public uint ParameterValue;

		public override IEnumerable<byte> GetPayload()
		{
			byte[] array = new byte[5];
			array[0] = ParameterId;
			Utilities.CreateFourByteIntegerMSB(ParameterValue, ref array, 1);
			return base.CreateCommandHeader(CommandId.SetConfigParameter).Concat(array);
		}
	}
}
