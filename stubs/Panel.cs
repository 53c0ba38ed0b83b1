// Stand-in for the board's firmware and LCD: EasyDisplay's extern methods, drawing on Frame in RGB565.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Stubs
{
    public static class Panel
    {
        public const int Width = 480, Height = 272;
        public static readonly ushort[] Frame = new ushort[Width * Height];
        public static readonly List<string> Log = new List<string>();
        public static byte Orientation { get; private set; }

        // The firmware's bool arguments and results are one byte, 1 for true.
        private delegate byte ByteCall(byte value);
        private delegate byte WordCall(ushort value);
        private delegate byte ColorCall(uint color);
        private delegate byte RectCall(ushort x, ushort y, ushort width, ushort height, ushort color, byte fill);
        private delegate byte LineCall(ushort x0, ushort y0, ushort x1, ushort y1, ushort color, ushort thickness);
        private delegate byte CircleCall(ushort x, ushort y, ushort radius, ushort color, byte fill);
        private delegate byte ImageCall(IntPtr image, ushort xDst, ushort yDst, ushort originalWidth, ushort originalHeight, ushort xSrc, ushort ySrc, ushort width, ushort height);
        private delegate byte TextCall(IntPtr text, ushort textlen, ushort xDst, ushort yDst, uint color);
        private delegate byte ScrollCall(ushort x, ushort y, ushort width, ushort height, ushort scrollx, ushort scrolly, byte up_down);

        // Keeps the delegates behind the function pointers alive.
        private static readonly List<Delegate> calls = new List<Delegate>();

        [DllImport("__Internal")]
        private static extern void mono_add_internal_call(string name, IntPtr function);
        [DllImport("__Internal")]
        private static extern int mono_array_length(IntPtr array);
        [DllImport("__Internal")]
        private static extern IntPtr mono_array_addr_with_size(IntPtr array, int size, IntPtr index);
        [DllImport("__Internal")]
        private static extern IntPtr mono_string_chars(IntPtr text);

        // Hands the methods to Mono as EasyDisplay's internal calls, before its first call.
        public static void Register()
        {
            Add("InitializeDisplay", new ByteCall(screenmode => { Orientation = screenmode; return 1; }));
            Add("WriteCommand", new WordCall(cmd => Write("command", cmd)));
            Add("WriteData", new WordCall(data => Write("data", data)));
            Add("ClearDisplay", new ColorCall(color => Rect(0, 0, Width, Height, (ushort)color, true)));
            Add("DrawRect", new RectCall((x, y, width, height, color, fill) => Rect(x, y, width, height, color, fill != 0)));
            Add("DrawLine", new LineCall(DrawLine));
            Add("DrawCircle", new CircleCall(DrawCircle));
            Add("DrawImage", new ImageCall(DrawImage));
            Add("DrawText", new TextCall(DrawText));
            Add("ScrollArea", new ScrollCall((x, y, width, height, scrollx, scrolly, up_down) => Write(string.Join(" ", "scroll", x, y, width, height, scrollx, scrolly), up_down)));
        }

        public static ushort Pixel(int x, int y)
        {
            return Frame[y * Width + x];
        }

        // Writes the frame as a binary PPM (P6) picture.
        public static void Save(string path)
        {
            List<byte> picture = new List<byte>(System.Text.Encoding.ASCII.GetBytes("P6\n" + Width + " " + Height + "\n255\n"));
            foreach (ushort pixel in Frame)
            {
                picture.AddRange(new[] { (byte)((pixel >> 11) * 255 / 31), (byte)((pixel >> 5 & 63) * 255 / 63), (byte)((pixel & 31) * 255 / 31) });
            }
            File.WriteAllBytes(path, picture.ToArray());
        }

        private static void Add(string name, Delegate call)
        {
            calls.Add(call);
            mono_add_internal_call("BRIVALIA.EasyDisplay.EasyDisplay::" + name, Marshal.GetFunctionPointerForDelegate(call));
        }

        private static byte Write(string kind, ushort value)
        {
            Log.Add(kind + " 0x" + value.ToString("X2"));
            return 1;
        }

        private static void Plot(int x, int y, ushort color)
        {
            if (x >= 0 && x < Width && y >= 0 && y < Height)
            {
                Frame[y * Width + x] = color;
            }
        }

        private static byte Rect(int x, int y, int width, int height, ushort color, bool fill)
        {
            for (int j = y; j < y + height; j++)
            {
                for (int i = x; i < x + width; i++)
                {
                    if (fill || i == x || i == x + width - 1 || j == y || j == y + height - 1)
                    {
                        Plot(i, j, color);
                    }
                }
            }
            return 1;
        }

        // A square brush, thickness pixels wide.
        private static byte DrawLine(ushort x0, ushort y0, ushort x1, ushort y1, ushort color, ushort thickness)
        {
            int steps = Math.Max(Math.Max(Math.Abs(x1 - x0), Math.Abs(y1 - y0)), 1);
            for (int s = 0; s <= steps; s++)
            {
                Rect(x0 + (x1 - x0) * s / steps - thickness / 2, y0 + (y1 - y0) * s / steps - thickness / 2, thickness, thickness, color, true);
            }
            return 1;
        }

        private static byte DrawCircle(ushort x, ushort y, ushort radius, ushort color, byte fill)
        {
            for (int j = -radius; j <= radius; j++)
            {
                for (int i = -radius; i <= radius; i++)
                {
                    int d = i * i + j * j;
                    if (d <= radius * radius && (fill != 0 || d > (radius - 1) * (radius - 1)))
                    {
                        Plot(x + i, y + j, color);
                    }
                }
            }
            return 1;
        }

        // image: RGB565, two bytes a pixel, low byte first.
        private static byte DrawImage(IntPtr image, ushort xDst, ushort yDst, ushort originalWidth, ushort originalHeight, ushort xSrc, ushort ySrc, ushort width, ushort height)
        {
            byte[] data = new byte[mono_array_length(image)];
            Marshal.Copy(mono_array_addr_with_size(image, 1, IntPtr.Zero), data, 0, data.Length);
            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    int at = ((ySrc + j) * originalWidth + xSrc + i) * 2;
                    if (at + 1 < data.Length)
                    {
                        Plot(xDst + i, yDst + j, (ushort)(data[at] | data[at + 1] << 8));
                    }
                }
            }
            return 1;
        }

        // The panel's own font: 8x16 cells, drawn as Bitmap.DrawText draws them.
        private static byte DrawText(IntPtr text, ushort textlen, ushort xDst, ushort yDst, uint color)
        {
            string chars = Marshal.PtrToStringUni(mono_string_chars(text), textlen);
            for (int k = 0; k < textlen; k++)
            {
                if (chars[k] != ' ')
                {
                    Rect(xDst + k * 8, yDst, 7, 15, (ushort)color, true);
                }
            }
            return 1;
        }
    }
}
