// Stand-in for NETMF's Microsoft.SPOT.Font: a plain font of fixed cells, not a resource font.
namespace Microsoft.SPOT
{
    public class Font
    {
        private readonly int cellWidth;

        public readonly int Height;

        public Font(int cellWidth, int height)
        {
            this.cellWidth = cellWidth;
            Height = height;
        }

        public int CharWidth(char c)
        {
            return cellWidth;
        }
    }
}
