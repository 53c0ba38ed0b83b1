// Stand-in for GHI.OSHW.Hardware.Util, GHI's open-source-hardware library: bitmap conversion only.
namespace GHI.OSHW.Hardware
{
    public static class Util
    {
        public enum BPP_Type
        {
            RGB565
        }

        // 4-byte pixels (R, G, B, 0) to RGB565, two bytes a pixel, low byte first.
        public static void BitmapConvertBPP(byte[] bitmap, byte[] output, BPP_Type type)
        {
            for (int i = 0; i < output.Length / 2; i++)
            {
                int pixel = (bitmap[i * 4] >> 3) << 11 | (bitmap[i * 4 + 1] >> 2) << 5 | bitmap[i * 4 + 2] >> 3;
                output[i * 2] = (byte)pixel;
                output[i * 2 + 1] = (byte)(pixel >> 8);
            }
        }
    }
}
