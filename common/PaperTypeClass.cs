/*
 * Holds a page size, orientation and four margins for the print code. For A3, A4 and A5 the
 * constructor replaces the passed Width and Height with fixed portrait values, so only other sizes
 * keep the caller's dimensions.
 */
namespace common
{
    public class PaperTypeClass
    {
        public bool IsLandscape;
        public PageSizes size = PageSizes.A4;
        /// <summary>
        /// Defaults match the fixed A4 values the constructor sets. The size check never changes
        /// the margins.
        /// </summary>
        public int Width = 827,
        Height = 1169,
        MarginTop = 50,
        MarginBottom = 50,
        MarginLeft = 50,
        MarginRight = 50;
        public PaperTypeClass(PageSizes size, int Width, int Height,
            bool IsLandscape, int MarginTop, int MarginBottom, int MarginLeft, int MarginRight)
        {
            this.Height = Height;
            this.IsLandscape = IsLandscape;
            this.size = size;
            this.Width = Width;
            this.MarginTop = MarginTop;
            this.MarginBottom = MarginBottom;
            this.MarginLeft = MarginLeft;
            this.MarginRight = MarginRight;
            if (this.size == PageSizes.A3)
            {
                this.Width = 1169;
                this.Height = 1654;
            }
            else if (this.size == PageSizes.A4)
            {
                this.Width = 827;
                this.Height = 1169;
            }
            else if (this.size == PageSizes.A5)
            {
                this.Width = 583;
                this.Height = 827;
            }
        }
    }
}
