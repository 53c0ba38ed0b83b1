/*
 * Draws one demonstration screen through EasyDisplay on the stub panel, then saves it.
 * Panel.Register must run first, because it binds the internal calls that EasyDisplay's methods
 * land on. After that the screen is initialized and given shapes, text in two fonts and three
 * images. The scroll and backlight calls only add command and data lines to Panel.Log, which is
 * printed before the frame is written as a PPM file.
 */
using BRIVALIA.EasyDisplay;
using Microsoft.SPOT;
using Microsoft.SPOT.Presentation.Media;
using Stubs;
using System;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Panel.Register();
            EasyDisplay.Initialize(Orientation.Landscape);
            Console.WriteLine(EasyDisplay.GetWidth() + " x " + EasyDisplay.GetHeight());
            EasyDisplay.ClearDisplay(ColorUtility.ColorFromRGB(0, 0, 128));
            EasyDisplay.DrawRectangle(10, 10, 100, 60, Color.White);
            EasyDisplay.DrawRectangle(120, 10, 100, 60, ColorUtility.ColorFromRGB(255, 0, 0), true);
            EasyDisplay.Circle(280, 40, 30, ColorUtility.ColorFromRGB(0, 255, 0));
            EasyDisplay.Circle(360, 40, 30, ColorUtility.ColorFromRGB(255, 255, 0), true);
            EasyDisplay.DrawSingleLine(10, 90, 470, 130, ColorUtility.ColorFromRGB(0, 255, 255), 5);
            EasyDisplay.DrawText("PANEL FONT", 10, 150, Color.White);
            EasyDisplay.Draw("FONT", 200, 150, new Font(10, 20), ColorUtility.ColorFromRGB(255, 128, 0), Color.White);
            Bitmap bitmap = new Bitmap(40, 40);
            bitmap.DrawText("B", new Font(40, 40), Color.White, 0, 0);
            EasyDisplay.Draw(new TinyBitmap(bitmap), 10, 200);
            byte[] image = new byte[8 + 40 * 40 * 2];
            image[0] = image[4] = 40; // width and height, little-endian, then RGB565 pixels
            for (int i = 8; i < image.Length; i++)
            {
                // Every pixel becomes 0xF8F8 low byte first, which Panel decodes as red 31, green
                // 7 and blue 24 of RGB565.
                image[i] = 0xF8;
            }
            EasyDisplay.Draw(new TinyBitmap(image), 60, 200);
            EasyDisplay.Draw(new TinyBitmap(image, 40, 40), 110, 200, 10, 10, 20, 20);
            EasyDisplay.ScrollDisplay(0, 0, 480, 272, 0, 10, true);
            EasyDisplay.SetPWMBacklight(0x80);
            Console.WriteLine(string.Join("\n", Panel.Log));
            // The first command-line argument, if given, names the output file.
            Panel.Save(args.Length > 0 ? args[0] : "display.ppm");
        }
    }
}
