// Stand-in for NETMF's Microsoft.SPOT.Presentation.Media.Color and ColorUtility: a colour is 0x00BBGGRR.
namespace Microsoft.SPOT.Presentation.Media
{
    public enum Color : uint
    {
        Black = 0x000000,
        White = 0xFFFFFF
    }

    public static class ColorUtility
    {
        public static byte GetRValue(Color color)
        {
            return (byte)color;
        }

        public static byte GetGValue(Color color)
        {
            return (byte)((uint)color >> 8);
        }

        public static byte GetBValue(Color color)
        {
            return (byte)((uint)color >> 16);
        }

        public static Color ColorFromRGB(byte r, byte g, byte b)
        {
            return (Color)(b << 16 | g << 8 | r);
        }
    }
}
