/*
 * Cuts a byte array into the runs that lie between separator bytes and copies each run into its
 * own array; the two wrappers fix the separator to '*' or 0x00.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;

namespace ByteSplitting
{
    static class ByteSplitter
    {
        public static List<byte[]> SplitOnDelimiter(byte[] data, byte separator_byte)
        {
            List<byte[]> result = new List<byte[]>();
            for (int read_offset = 0; read_offset < data.Length; /* no increment here */)
            {
                byte[] actual_parameter = data.Skip(read_offset).TakeWhile<byte>(b => b != separator_byte).ToArray();
                // The +1 steps over the separator, so "a**b*" gives "a", an empty run and "b". A
                // trailing separator adds no empty last element, and empty data gives an empty
                // list.
                read_offset += actual_parameter.Length + 1;

                result.Add(actual_parameter);
            }
            return result;
        }

        public static List<byte[]> SplitOnAsterisk(byte[] data)
        {
            return SplitOnDelimiter(data, 0x2a);  // Search for delimiter "*"
        }

        public static List<byte[]> SplitOnNull(byte[] data)
        {
            return SplitOnDelimiter(data, 0x00);  // Search for delimiter 0x00
        }
    }
}
