// Stand-in for NETMF's Microsoft.SPOT.Bitmap renderer: width x height colours, drawn plainly.
using Microsoft.SPOT.Presentation.Media;
using System;

namespace Microsoft.SPOT
{
    public class Bitmap
    {
        private readonly Color[] pixels;

        public Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
            pixels = new Color[width * height];
        }

        public int Width { get; private set; }
        public int Height { get; private set; }

        // The pixels row by row, 4 bytes each: the Color value low byte first (R, G, B, 0).
        public byte[] GetBitmap()
        {
            byte[] data = new byte[pixels.Length * 4];
            for (int i = 0; i < pixels.Length; i++)
            {
                BitConverter.GetBytes((uint)pixels[i]).CopyTo(data, i * 4);
            }
            return data;
        }

        // Corners and gradients are not drawn: the inside takes colorGradientStart when opacity is not 0.
        public void DrawRectangle(Color colorOutline, int thicknessOutline, int x, int y, int width, int height,
            int xCornerRadius, int yCornerRadius, Color colorGradientStart, int xGradientStart, int yGradientStart,
            Color colorGradientEnd, int xGradientEnd, int yGradientEnd, ushort opacity)
        {
            for (int j = Math.Max(y, 0); j < Math.Min(y + height, Height); j++)
            {
                for (int i = Math.Max(x, 0); i < Math.Min(x + width, Width); i++)
                {
                    int edge = Math.Min(Math.Min(i - x, x + width - 1 - i), Math.Min(j - y, y + height - 1 - j));
                    if (edge < thicknessOutline)
                    {
                        pixels[j * Width + i] = colorOutline;
                    }
                    else if (opacity != 0)
                    {
                        pixels[j * Width + i] = colorGradientStart;
                    }
                }
            }
        }

        // Each non-space character is a box of its cell less the cell's right column and bottom row.
        public void DrawText(string text, Font font, Color color, int x, int y)
        {
            foreach (char c in text)
            {
                int width = font.CharWidth(c);
                if (c != ' ')
                {
                    DrawRectangle(color, 0, x, y, width - 1, font.Height - 1, 0, 0, color, 0, 0, color, 0, 0, 256);
                }
                x += width;
            }
        }
    }
}
