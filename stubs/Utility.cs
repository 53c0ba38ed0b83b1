// Stand-in for NETMF's Microsoft.SPOT.Hardware.Utility: byte array helpers, little-endian as on the board.
using System;

namespace Microsoft.SPOT.Hardware
{
    public static class Utility
    {
        public static byte[] ExtractRangeFromArray(byte[] data, int offset, int count)
        {
            byte[] range = new byte[count];
            Array.Copy(data, offset, range, 0, count);
            return range;
        }

        public static uint ExtractValueFromArray(byte[] data, int offset, int size)
        {
            uint value = 0;
            for (int i = size - 1; i >= 0; i--)
            {
                value = value << 8 | data[offset + i];
            }
            return value;
        }
    }
}
