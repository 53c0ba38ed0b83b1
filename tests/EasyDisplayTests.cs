/*
 * Checks EasyDisplay against the stub panel by drawing through it and then reading pixels of
 * Panel.Frame, or by comparing the writes recorded in Panel.Log. The static constructor binds the
 * internal calls once. The instance constructor, which xUnit runs before each test, wipes the
 * frame to black and empties the log, so each test starts from a known state.
 */
using BRIVALIA.EasyDisplay;
using Microsoft.SPOT;
using Microsoft.SPOT.Presentation.Media;
using Stubs;
using Xunit;

// The tests share the panel's one frame.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class EasyDisplayTests
    {
        static EasyDisplayTests()
        {
            Panel.Register();
        }

        public EasyDisplayTests()
        {
            EasyDisplay.ClearDisplay();
            Panel.Log.Clear();
        }

        private static bool Lit(int x, int y)
        {
            return Panel.Pixel(x, y) != 0;
        }

        [Fact]
        public void InitializeKeepsOrientationAndReportsSize()
        {
            // Portrait is expected to report the same 480 x 272 as landscape.
            EasyDisplay.Initialize(Orientation.Portrait);
            Assert.Equal((byte)Orientation.Portrait, Panel.Orientation);
            Assert.Equal(480, EasyDisplay.GetWidth());
            Assert.Equal(272, EasyDisplay.GetHeight());
        }

        [Fact]
        public void ClearDisplayFillsTheFrameBlackByDefault()
        {
            EasyDisplay.ClearDisplay(Color.White);
            Assert.True(Lit(479, 271));
            EasyDisplay.ClearDisplay();
            Assert.All(Panel.Frame, pixel => Assert.Equal(0, pixel));
        }

        [Fact]
        public void RectangleIsOutlinedOrFilled()
        {
            // The outline spans x 10 to 29 and y 10 to 19, so (29, 19) is its far corner and (15,
            // 15) lies inside; (30, 15) is one past the right edge.
            EasyDisplay.DrawRectangle(10, 10, 20, 10, Color.White);
            Assert.True(Lit(29, 19));
            Assert.False(Lit(15, 15));
            EasyDisplay.DrawRectangle(10, 10, 20, 10, Color.White, true);
            Assert.True(Lit(15, 15));
            Assert.False(Lit(30, 15));
        }

        [Fact]
        public void CircleIsOutlinedOrFilled()
        {
            // With radius 10 the ring keeps squared distances above 81 and at most 100: (110, 100)
            // has 100, the centre has 0, and (111, 100) has 121, outside even when filled.
            EasyDisplay.Circle(100, 100, 10, Color.White);
            Assert.True(Lit(110, 100));
            Assert.False(Lit(100, 100));
            EasyDisplay.Circle(100, 100, 10, Color.White, true);
            Assert.True(Lit(100, 100));
            Assert.False(Lit(111, 100));
        }

        [Fact]
        public void LineHasItsThickness()
        {
            // A 4-pixel brush centred on y 50 starts at 50 - 4/2 = 48 and covers rows 48 to 51.
            EasyDisplay.DrawSingleLine(10, 50, 60, 50, Color.White, 4);
            Assert.True(Lit(30, 48));
            Assert.True(Lit(30, 51));
            Assert.False(Lit(30, 47));
            Assert.False(Lit(30, 52));
        }

        [Fact]
        public void TextInThePanelFontSkipsSpaces()
        {
            // Cells are 8 wide, so A starts at x 10, the space cell from 18 to 25 stays dark, and
            // B starts at 26.
            EasyDisplay.DrawText("A B", 10, 10, Color.White);
            Assert.False(Lit(20, 10));
            Assert.True(Lit(26, 10));
        }

        [Fact]
        public void TextInAFontShowsForeAndBackColours()
        {
            // The glyph leaves the right column and bottom row of its 6 x 10 cell, so (105, 109)
            // shows the blue background as 0x001F, and x 106 is past the cell.
            EasyDisplay.Draw("I", 100, 100, new Font(6, 10), Color.White, ColorUtility.ColorFromRGB(0, 0, 255));
            Assert.Equal(0xFFFF, Panel.Pixel(100, 100));
            Assert.Equal(0x001F, Panel.Pixel(105, 109));
            Assert.False(Lit(106, 100));
        }

        [Fact]
        public void ColoursReachThePanelAsRGB565()
        {
            // Green 255 gives 255 >> 2 = 63 shifted by 5, which is 0x07E0. Grey 128 gives 16 << 11
            // | 32 << 5 | 16 = 0x8410, set by a filled circle of radius 0 that covers only (0, 0).
            EasyDisplay.ClearDisplay(ColorUtility.ColorFromRGB(0, 255, 0));
            Assert.Equal(0x07E0, Panel.Pixel(0, 0));
            EasyDisplay.Circle(0, 0, 0, ColorUtility.ColorFromRGB(128, 128, 128), true);
            Assert.Equal(0x8410, Panel.Pixel(0, 0));
        }

        [Fact]
        public void ImagesMadeThreeWaysDrawWholeOrInPart()
        {
            Bitmap bitmap = new Bitmap(2, 1);
            bitmap.DrawText("I", new Font(2, 2), Color.White, 0, 0);
            // Width 2 and height 1 come as four-byte little-endian values, then the two pixels
            // 0xFFFF and 0x001F.
            byte[] withHeader = { 2, 0, 0, 0, 1, 0, 0, 0, 0xFF, 0xFF, 0x1F, 0x00 };
            foreach (TinyBitmap image in new[] { new TinyBitmap(bitmap), new TinyBitmap(new byte[] { 0xFF, 0xFF, 0x1F, 0x00 }, 2, 1), new TinyBitmap(withHeader) })
            {
                EasyDisplay.ClearDisplay();
                EasyDisplay.Draw(image, 10, 10);
                Assert.True(Lit(10, 10));
                Assert.False(Lit(12, 10));
            }
            // Source x 1, y 0 and size 1 x 1 mean only the blue second pixel lands, at (20, 20).
            EasyDisplay.Draw(new TinyBitmap(withHeader), 20, 20, 1, 0, 1, 1);
            Assert.Equal(0x001F, Panel.Pixel(20, 20));
            Assert.False(Lit(21, 20));
        }

        [Fact]
        public void ScrollDisplayHandsOnTheArea()
        {
            EasyDisplay.ScrollDisplay(2, 44, 470, 256, 3, 10, true);
            Assert.Equal(new[] { "command 0x37", "data 0x01", "data 0x2C", "scroll 2 44 470 256 3 10 0x01" }, Panel.Log);
        }

        [Fact]
        public void SetPWMBacklightWritesTheValue()
        {
            EasyDisplay.SetPWMBacklight(0x80);
            Assert.Equal(new[] { "command 0xBE", "data 0x06", "data 0x80", "data 0x01", "data 0xFF", "data 0x00", "data 0x01" }, Panel.Log);
        }
    }
}
