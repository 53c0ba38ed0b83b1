/*
 * Holds an image as RGB565 pixel bytes plus its width and height, filled by converting a Bitmap,
 * by taking caller bytes as given, or by reading an eight-byte size header.
 */
using GHI.OSHW.Hardware;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;

namespace BRIVALIA.EasyDisplay
{
    public class TinyBitmap
    {
        public byte[] Data;
        public uint Width, Height;
        public TinyBitmap(Bitmap bitmap)
        {
            Width = (uint)bitmap.Width;
            Height = (uint)bitmap.Height;
            // Two bytes per pixel, so a 10 by 4 bitmap needs 80 bytes.
            Data = new byte[Width * Height * 2];
            Util.BitmapConvertBPP(bitmap.GetBitmap(), Data, Util.BPP_Type.RGB565);
        }
        public TinyBitmap(byte[] data, uint width, uint height)
        {
            this.Width = width;
            this.Height = height;
            this.Data = data;

        }
        /// <summary>
        /// Bytes 0 to 3 give the width and bytes 4 to 7 the height; pixel data starts at byte 8.
        /// </summary>
        public TinyBitmap(byte[] data)
            : this(Utility.ExtractRangeFromArray(data, 8, data.Length - 8)
                , Utility.ExtractValueFromArray(data, 0, 4)
                , Utility.ExtractValueFromArray(data, 4, 4))
        { }
    }
}
