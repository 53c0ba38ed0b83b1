using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using Microsoft.SPOT.Presentation.Media;
using System;
using System.Runtime.CompilerServices;
using GHI.OSHW.Hardware;

namespace BRIVALIA.EasyDisplay
{
    public enum Orientation : byte { Portrait = 0, Landscape = 1 }


    /// <summary>
    /// Static front for the panel's native routines. Every drawing call goes through an extern
    /// method, and no public method passes on the bool it returns. The int arguments are cast to
    /// ushort unchecked, so -1 arrives as 65535 and 70000 as 4464.
    /// </summary>
    public class EasyDisplay
    {
        private const ushort SCREEN_WIDTH = 480;
        private const ushort SCREEN_HEIGHT = 272;
        private static Orientation CurrentOrientation;
        /// <summary>
        /// Both stay zero until Initialize runs.
        /// </summary>
        private static ushort Width, Height;
        /// <summary>
        /// C++ thực thi init hiển thị
        /// </summary>
        /// <param name="screenmode"></param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool InitializeDisplay(Orientation screenmode);
        //Write cmd
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool WriteCommand(ushort cmd);
        //Write data
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool WriteData(ushort data);
        /// <summary>
        /// Draw RECTANGLE with color
        /// </summary>
        /// <param name="x">Toạ độ X</param>
        /// <param name="y">Toạ độ Y</param>
        /// <param name="width">Độ rộng</param>
        /// <param name="height">Độ dài</param>
        /// <param name="color">Màu</param>
        /// <param name="fill">flag để fill màu hay không</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool DrawRect(ushort x, ushort y, ushort width, ushort height, ushort color, bool fill);
        /// <summary>
        /// Vẽ đoạn thẳng với (x0,y0), (x1,y1)
        /// </summary>
        /// <param name="x0">Start x</param>
        /// <param name="y0">Start y</param>
        /// <param name="x1">End x</param>
        /// <param name="y1">End y</param>
        /// <param name="color">Color</param>
        /// <param name="thickness">Đậm nét</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool DrawLine(ushort x0, ushort y0, ushort x1, ushort y1, ushort color, ushort thickness);
        /// <summary>
        /// Draw circle with center x,y and radius
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="radius">radius</param>
        /// <param name="color">Color</param>
        /// <param name="fill">flag fill color or draw outline</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool DrawCircle(ushort x, ushort y, ushort radius, ushort color, bool fill);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool DrawImage(byte[] image, ushort xDst, ushort yDst, ushort originalWidth, ushort originalHeight, ushort xSrc, ushort ySrc, ushort width, ushort height);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool DrawText(string text, ushort textlen, ushort xDst, ushort yDst, uint color);
        /// <summary>
        /// Clear Display with color
        /// </summary>
        /// <param name="color">color clear</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool ClearDisplay(uint color);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool ScrollArea(ushort x, ushort y, ushort width, ushort height, ushort scrollx, ushort scrolly, bool up_down);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern private static bool SetPixel(ushort x, ushort y, ushort color);
        /// <summary>
        /// Hàm khởi tạo màn hình
        /// </summary>
        /// <param name="screen">Screen Mode</param>
        public static void Initialize(Orientation screen)
        {
            // These are fixed at 480 x 272 whatever the orientation, so Portrait still reports 480
            // wide. They are set before the firmware call, whose result is not checked.
            Width = SCREEN_WIDTH;
            Height = SCREEN_HEIGHT;
            CurrentOrientation = screen;
            InitializeDisplay(screen);
        }
        /// <summary>
        /// Get Width
        /// </summary>
        /// <returns> Width</returns>
        public static ushort GetWidth()
        {
            return Width;
        }
        /// <summary>
        /// Get Height
        /// </summary>
        /// <returns>Height</returns>
        public static ushort GetHeight()
        {
            return Height;
        }
        /// <summary>
        /// Draw circle, fill with color
        /// </summary>
        /// <param name="x">Location x</param>
        /// <param name="y">Location y</param>
        /// <param name="radius">Radius</param>
        /// <param name="foreColor">Fill colorr</param>
        /// <param name="fill">FillFLag</param>
        public static void Circle(int x, int y, int radius, Color foreColor, bool fill = false)
        {
            // A 565 value never exceeds 0xFFFF, so this cast drops nothing.
            DrawCircle((ushort)x, (ushort)y, (ushort)radius, (ushort)Get565RGBColor(foreColor), fill);
        }
        /// <summary>
        /// Draw text on screen with String, font ,and forecolor, backcolor
        /// </summary>
        /// <param name="text">String text</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="font">Font text</param>
        /// <param name="foreColor">Foreground color</param>
        /// <param name="backColor">BackGround color</param>
        public static void Draw(string text, int x, int y, Font font, Color foreColor, Color backColor)
        {
            // The bitmap is as wide as the sum of the character widths. An empty string gives a
            // zero-width bitmap, and a null one throws here before anything is drawn.
            int textWidth = 0;
            for (int i = 0; i < text.Length; i++)
            {
                textWidth += font.CharWidth(text[i]);
            }
            Bitmap bmp = new Bitmap(textWidth, font.Height);
            // backColor is painted before the text so that the text lands on top of it.
            bmp.DrawRectangle(backColor, 100, 0, 0, textWidth, font.Height, 0, 0, backColor, 0, 0, backColor, 0, 0, 0);
            bmp.DrawText(text, font, foreColor, 0, 0);
            Draw(new TinyBitmap(bmp), x, y);
        }
        /// <summary>
        /// Draw bitmap
        /// </summary>
        /// <param name="tb">TinyBitmap</param>
        /// <param name="xDst">xStart</param>
        /// <param name="yDst">yStart</param>
        public static void Draw(TinyBitmap tb, int xDst, int yDst)
        {
            // The whole image: source origin 0,0 and the image's own size.
            Draw(tb, xDst, yDst, 0, 0, tb.Width, tb.Height);
        }
        /// <summary>
        /// Draw bitmap with position and rectangle
        /// </summary>
        /// <param name="tb">tinyBitmap</param>
        /// <param name="xDst">x</param>
        /// <param name="yDst">y</param>
        /// <param name="xSrc">x rectangle</param>
        /// <param name="ySrc">y rectangle</param>
        /// <param name="width">Width of rectangle</param>
        /// <param name="height">Height of rectangle</param>
        public static void Draw(TinyBitmap tb, int xDst, int yDst, int xSrc, int ySrc, uint width, uint height)
        {
            // The image's full size goes with the sub-rectangle. width and height are uint and are
            // cut to 16 bits like the other arguments.
            DrawImage(tb.Data, (ushort)xDst, (ushort)yDst, (ushort)tb.Width, (ushort)tb.Height, (ushort)xSrc, (ushort)ySrc, (ushort)width, (ushort)height);
        }
        /// <summary>
        /// Draw text on with string
        /// </summary>
        /// <param name="text">String text want draw</param>
        /// <param name="xDst">x location</param>
        /// <param name="yDst">y location</param>
        public static void DrawText(string text, int xDst, int yDst, Color color)
        {
            // The length goes as a separate argument. A null text throws at text.Length before the
            // firmware is reached.
            DrawText(text, (ushort)text.Length, (ushort)xDst, (ushort)yDst, Get565RGBColor(color));

        }
        /// <summary>
        /// Draw rectangle or rectangle fill color
        /// </summary>
        /// <param name="xStart">Start x</param>
        /// <param name="yStart">Start y</param>
        /// <param name="Width">Width</param>
        /// <param name="Height">Height</param>
        /// <param name="color">Color</param>
        /// <param name="fill">fill flag</param>
        public static void DrawRectangle(int xStart, int yStart, int Width, int Height, Color color, bool fill = false)
        {
            DrawRect((ushort)xStart, (ushort)yStart, (ushort)Width, (ushort)Height, (ushort)Get565RGBColor(color), fill);
        }
        /// <summary>
        /// Clear display with color
        /// </summary>
        /// <param name="color">Clear display</param>
        public static void ClearDisplay(Color color = Color.Black)
        {
            // Color.Black converts to 0.
            ClearDisplay(Get565RGBColor(color));
        }
        /// <summary>
        /// Cast From RGB 888 to RGB565 format which our driver acceptable
        /// </summary>
        /// <param name="color">Color</param>
        /// <returns>color565</returns>
        private static uint Get565RGBColor(Color color)
        {
            // Keeps the top 5, 6 and 5 bits. For grey 128,128,128 this gives r 16, g 32, b 16, and
            // 0x8000 | 0x400 | 0x10 = 0x8410. Pure green gives 0x07E0.
            int r = ColorUtility.GetRValue(color) >> 3;
            int g = ColorUtility.GetGValue(color) >> 2;
            int b = ColorUtility.GetBValue(color) >> 3;
            return (uint)((r << 11) | (g << 5) | b);
        }
        public static void ScrollDisplay(int x, int y, int width, int height, int scroll_x, int scroll_y, bool up_down)
        {
            // y + height is sent after command 0x37 and before the scroll itself, high byte first.
            // For 44 + 256 = 300 = 0x012C, that is 0x01 then 0x2C. Only the low 16 bits are sent.
            byte high = (byte)(((y + height) & 0xff00) >> 8);
            byte low = (byte)((y + height) & 0xff);
            WriteCommand(0x37);
            WriteData(high);
            WriteData(low);
            ScrollArea((ushort)x, (ushort)y, (ushort)width, (ushort)height, (ushort)scroll_x, (ushort)scroll_y, up_down);
        }
        public static void SetPWMBacklight(byte value)
        {
            // Command 0xBE is followed by six data words in this fixed order. Only the second one
            // varies, and it carries value.
            WriteCommand(0xBE);
            WriteData(0x06);
            WriteData(value);
            WriteData(0x01);

            WriteData(0xff);
            WriteData(0x00);
            WriteData(0x01);
        }
        public static void DrawSingleLine(int x0, int y0, int x1, int y1, Color color, int thickness)
        {
            DrawLine((ushort)x0, (ushort)y0, (ushort)x1, (ushort)y1, (ushort)Get565RGBColor(color), (ushort)thickness);
        }
    }
}
