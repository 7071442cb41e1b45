/*
 * Base class for drawing a printed page through GDI+. The constructor turns a PaperTypeClass into
 * a printable width and height. Subclasses implement the header, content, footer and hasNextPage
 * steps, and the protected helpers draw bordered right-to-left text cells and pictures on
 * doc.Graphics. Each text helper copies the caller's font, shrinks the copy with FindBestFitFont
 * until the text fits its box, and then draws it. The target page is held in doc, which
 * setDocument replaces, so one instance can keep its state across pages while drawing on each new
 * Graphics.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace common
{
    abstract public class PrintManager
   {
       /// <summary>
       /// Page height used by the page-break test in subclasses: the printable height of paperType
       /// (set in the constructor; 1069 for A4 portrait with 50 margins).
       /// </summary>
       protected int paperHeight = 1069;
        /// <summary>
        /// Top-left origin of the printable area. The constructor replaces these defaults with the
        /// left and top margins.
        /// </summary>
        protected int F_X = 50, F_Y = 60;
        protected int marginW = 4, marginH = 4;
        protected int marginTop = 50;
        protected int word_space = 5;
        protected PaperTypeClass paperType;
        protected PrintPageEventArgs doc;
        protected Pen pen;
        protected Brush brush;
        protected Brush brush2;
        /// <summary>
        /// Light grey fill that subclasses use to shade header cells and alternate rows. It is
        /// created with new for each instance, unlike the stock Pens.Black and Brushes.Black.
        /// </summary>
        protected SolidBrush fillBrush;
        protected printFields[] currentPrintFields;

        public PrintManager(PrintPageEventArgs doc, PaperTypeClass paperType)
        {
            this.doc = doc;
            this.paperType = paperType;
            // Width and Height are reduced in place on the passed object, so building a second
            // manager from the same PaperTypeClass subtracts the margins again. For A4 with
            // margins of 50: 827-100 = 727 wide and 1169-100 = 1069 high.
            this.paperType.Width -= this.paperType.MarginLeft + +this.paperType.MarginRight;
            this.paperType.Height -= this.paperType.MarginTop + this.paperType.MarginBottom;
            // Landscape swaps the already reduced sizes, so A4 landscape ends up 1069 wide and 727
            // high.
            if (this.paperType.IsLandscape)
            {
                int x = this.paperType.Width;
                this.paperType.Width = this.paperType.Height;
                this.paperType.Height = x;
            }
            paperHeight = this.paperType.Height;
            F_X = this.paperType.MarginLeft;
            F_Y = this.paperType.MarginTop;
            pen = Pens.Black;
            brush = Brushes.Black;
            brush2 = Brushes.Silver;
            fillBrush = new SolidBrush(Color.FromArgb(234, 234, 234));
        }
        /// <summary>
        /// Returns the first font, from the given one down in 10% steps, whose text fits
        /// proposedSize. The text fits either on one line or when its measured width is spread over
        /// as many lines as the height allows. The font passed in is disposed when a smaller one
        /// replaces it, which is why every caller hands over a fresh copy.
        /// </summary>
        Font FindBestFitFont(Graphics g, String text, Font font, Size proposedSize)
        {
            // Compute actual size, shrink if needed
            while (true)
            {
                SizeF size = g.MeasureString(text, font);

                // It fits, back out
                if (size.Height <= proposedSize.Height &&
                     size.Width <= proposedSize.Width)
                {
                    return font;
                }

                // Try a smaller font (90% of old size)

                int lineCount = (int)(proposedSize.Height / size.Height);
                // A line taller than the box gives lineCount 0. Forcing 1 avoids dividing by zero
                // and makes the test below fail, so the font shrinks.
                if (lineCount == 0) lineCount = 1;
                int textWidth = (int)(size.Width / lineCount);
                int textHieght = (int)(size.Height * lineCount);
                if (textWidth <= proposedSize.Width && textHieght <= proposedSize.Height)
                    return font;

                Font oldFont = font;
                // The new font keeps the name and style at 90% of the previous size, for example
                // 10 -> 9 -> 8.1 points.
                font = new Font(font.Name, (float)(font.Size * .9), font.Style);
                oldFont.Dispose();
            }
        }

        /// <summary>
        /// In rptDataGridEX this is true while grid rows remain, and the last-page parts of the
        /// footer depend on it.
        /// </summary>
        abstract public bool hasNextPage();

        /// <summary>
        /// In rptDataGridEX, printContent continues at the Y left by printHeader and printFooter at
        /// the Y left by printContent, so a page needs them in that order.
        /// </summary>
        abstract public void printHeader();
        abstract public void printContent();
        abstract public void printFooter();

        /// <summary>
        /// Points every later drawing call at a new page's event arguments. The helpers read
        /// doc.Graphics at call time, so nothing else has to be reset.
        /// </summary>
        public void setDocument(PrintPageEventArgs doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Draws the image from the file path in a fixed 20-wide strip centred in the box, one unit
        /// below its top and h-1 high. With w = 60 the strip starts at x+20. The file is loaded on
        /// each call and the Image is disposed right after drawing.
        /// </summary>
        protected void printPicture(String picName, int x, int y, int w, int h, bool hasBorder)
        {
            if (hasBorder)
                doc.Graphics.DrawRectangle(pen, x, y, w, h);
            int cw = 20;
            int cx = x + (w - cw) / 2;

            using (Image img = Image.FromFile(picName))
            {
                doc.Graphics.DrawImage(img, cx, y + 1, cw, h - 1);
            }
        }

        /// <summary>
        /// Draws the chosen borders, then the text right to left inside the box with a shrunk copy
        /// of font so that it fits w x h.
        /// </summary>
        protected void PrintText(string st, Font font, int x, int y, int w, int h,
            PrintTextBorders border, PrintTextAlign align)
        {
            // All draws the whole rectangle. None matches no case below, so every flag stays false
            // and no line is drawn.
            if (border == PrintTextBorders.All)
                doc.Graphics.DrawRectangle(pen, x, y, w, h);
            else
            {
                bool top = false, left = false, right = false, bottom = false;
                switch (border)
                {
                    case PrintTextBorders.Bottom:
                        bottom = true;
                        break;
                    case PrintTextBorders.BottomLeft:
                        bottom = true;
                        left = true;
                        break;
                    case PrintTextBorders.BottomRight:
                        bottom = true;
                        right = true;
                        break;
                    case PrintTextBorders.Left:
                        left = true;
                        break;
                    case PrintTextBorders.LeftRight:
                        left = true;
                        right = true;
                        break;
                    case PrintTextBorders.Right:
                        right = true;
                        break;
                    case PrintTextBorders.Top:
                        top = true;
                        break;
                    case PrintTextBorders.TopBottom:
                        top = true;
                        bottom = true;
                        break;
                    case PrintTextBorders.TopLeft:
                        top = true;
                        left = true;
                        break;
                    case PrintTextBorders.TopRight:
                        top = true;
                        right = true;
                        break;
                }
                if (top)
                    doc.Graphics.DrawLine(pen, x, y, x + w, y);
                if (left)
                    doc.Graphics.DrawLine(pen, x, y, x, y + h);
                if (right)
                    doc.Graphics.DrawLine(pen, x + w, y, x + w, y + h);
                if (bottom)
                    doc.Graphics.DrawLine(pen, x, y + h, x + w, y + h);
            }

            // With DirectionRightToLeft set below, Near means the right edge and Far the left, so
            // the Left cases use Far and the Right cases use Near. An alignment not listed keeps
            // the default Near/Near, which is top right.
            StringFormat sf = new StringFormat();
            switch (align)
            {
                case PrintTextAlign.CenterBottom:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case PrintTextAlign.CenterMiddle:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case PrintTextAlign.CenterTop:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case PrintTextAlign.LeftBottom:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case PrintTextAlign.LeftMiddle:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case PrintTextAlign.LeftTop:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case PrintTextAlign.RightBottom:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case PrintTextAlign.RightMiddle:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case PrintTextAlign.RightTop:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
            }
            // LineLimit shows only whole lines that fit the box, and NoClip lets glyphs draw past
            // its edges.
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;

            // The copy lets the caller's font survive the shrinking.
            Font font2 = new Font(font.FontFamily.Name, font.Size, font.Style);
            font2 = FindBestFitFont(doc.Graphics, st, font2, new Size(w, h));
            RectangleF rect = new RectangleF(x, y, w, h);

            doc.Graphics.DrawString(st, font2, brush, rect, sf);
        }

        /// <summary>
        /// Centred text, fully bordered when hasBorder is true and borderless otherwise.
        /// </summary>
        protected void printCenter(String st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            PrintTextBorders border = PrintTextBorders.None;
            PrintTextAlign align = PrintTextAlign.CenterMiddle;
            if (hasBorder)
                border = PrintTextBorders.All;
            PrintText(st, font, x, y, w, h, border, align);
        }

        /// <summary>
        /// hasBorder is not read, so the cell always gets only its left and right lines.
        /// </summary>
        protected void printCenter2(String st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            PrintTextBorders border = PrintTextBorders.LeftRight;
            PrintTextAlign align = PrintTextAlign.CenterMiddle;
            PrintText(st, font, x, y, w, h, border, align);
        }

        /// <summary>
        /// Gives the same result as printCenter with a border, but draws the rectangle itself and
        /// sets the centred format directly instead of going through PrintText.
        /// </summary>
        protected void printCenterVretically(String st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            if (hasBorder)
                doc.Graphics.DrawRectangle(pen, x, y, w, h);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;

            Font font2 = new Font(font.FontFamily.Name, font.Size, font.Style);
            font2 = FindBestFitFont(doc.Graphics, st, font2, new Size(w, h));
            RectangleF rect = new RectangleF(x, y, w, h);

            doc.Graphics.DrawString(st, font2, brush, rect, sf);
        }

        /// <summary>
        /// Top-left text, which is the Far alignment in right-to-left layout.
        /// </summary>
        protected void printLeft(String st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            PrintTextBorders border = PrintTextBorders.None;
            PrintTextAlign align = PrintTextAlign.LeftTop;
            if (hasBorder)
                border = PrintTextBorders.All;
            PrintText(st, font, x, y, w, h, border, align);
        }

        /// <summary>
        /// hasBorder is not read, so only left and right lines are drawn around the top-left text.
        /// </summary>
        protected void printLeft2(String st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            PrintTextBorders border = PrintTextBorders.LeftRight;
            PrintTextAlign align = PrintTextAlign.LeftTop;
            PrintText(st, font, x, y, w, h, border, align);
        }

        /// <summary>
        /// Top-right text, the Near alignment in right-to-left layout.
        /// </summary>
        protected void printRight(String st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            PrintTextBorders border = PrintTextBorders.None;
            PrintTextAlign align = PrintTextAlign.RightTop;
            if (hasBorder)
                border = PrintTextBorders.All;
            PrintText(st, font, x, y, w, h, border, align);
        }

        /// <summary>
        /// Borderless shortcuts for the three alignments.
        /// </summary>
        protected void printCenter(String st, Font font, int x, int y, int w, int h) { printCenter(st, font, x, y, w, h, false); }
        protected void printRight(String st, Font font, int x, int y, int w, int h) { printRight(st, font, x, y, w, h, false); }
        protected void printLeft(String st, Font font, int x, int y, int w, int h) { printLeft(st, font, x, y, w, h, false); }

        /// <summary>
        /// hasBorder is not read, so only left and right lines are drawn around the top-right text.
        /// </summary>
        protected void printRight2(String st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            PrintTextBorders border = PrintTextBorders.LeftRight;
            PrintTextAlign align = PrintTextAlign.RightTop;
            PrintText(st, font, x, y, w, h, border, align);
        }

        /// <summary>
        /// Joins the lines with newlines and draws them as one left-aligned, vertically centred
        /// block. An empty array draws an empty string. Unlike PrintText, only DirectionRightToLeft
        /// is set, so partial lines may show and drawing is clipped to the box.
        /// </summary>
        protected void printLeft(String[] st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            if (hasBorder)
                doc.Graphics.DrawRectangle(pen, x, y, w, h);
            string st2 = "";
            if (st.Length > 0)
            {
                st2 = st[0];
                for (int i = 1; i < st.Length; i++)
                {
                    st2 += "\n" + st[i];
                }
            }
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;

            RectangleF rect = new RectangleF(x, y, w, h);
            Font font2 = new Font(font.FontFamily.Name, font.Size, font.Style);
            font2 = FindBestFitFont(doc.Graphics, st2, font2, new Size(w, h));
            doc.Graphics.DrawString(st2, font2, brush, rect, sf);
        }

        /// <summary>
        /// When hasBorder is true, only the left and right edges are drawn, with no top or bottom
        /// line.
        /// </summary>
        protected void printLeft2(String[] st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            if (hasBorder)
            {
                doc.Graphics.DrawLine(pen, x, y, x, y + h);
                doc.Graphics.DrawLine(pen, x + w, y, x + w, y + h);
            }
            string st2 = "";
            if (st.Length > 0)
            {
                st2 = st[0];
                for (int i = 1; i < st.Length; i++)
                {
                    st2 += "\n" + st[i];
                }
            }

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            RectangleF rect = new RectangleF(x, y, w, h);
            Font font2 = new Font(font.FontFamily.Name, font.Size, font.Style);
            font2 = FindBestFitFont(doc.Graphics, st2, font2, new Size(w, h));

            doc.Graphics.DrawString(st2, font2, brush, rect, sf);
        }

        /// <summary>
        /// Right-aligned, vertically centred version of the joined-lines block.
        /// </summary>
        protected void printRight(String[] st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            if (hasBorder)
                doc.Graphics.DrawRectangle(pen, x, y, w, h);
            string st2 = "";
            if (st.Length > 0)
            {
                st2 = st[0];
                for (int i = 1; i < st.Length; i++)
                {
                    st2 += "\n" + st[i];
                }
            }

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            RectangleF rect = new RectangleF(x, y, w, h);
            Font font2 = new Font(font.FontFamily.Name, font.Size, font.Style);
            font2 = FindBestFitFont(doc.Graphics, st2, font2, new Size(w, h));

            doc.Graphics.DrawString(st2, font2, brush, rect, sf);
        }

        /// <summary>
        /// Centred both ways, giving the same output as the array printCenterVretically below.
        /// </summary>
        protected void printCenter(String[] st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            if (hasBorder)
                doc.Graphics.DrawRectangle(pen, x, y, w, h);
            string st2 = "";
            if (st.Length > 0)
            {
                st2 = st[0];
                for (int i = 1; i < st.Length; i++)
                {
                    st2 += "\n" + st[i];
                }
            }
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            RectangleF rect = new RectangleF(x, y, w, h);
            Font font2 = new Font(font.FontFamily.Name, font.Size, font.Style);
            font2 = FindBestFitFont(doc.Graphics, st2, font2, new Size(w, h));

            doc.Graphics.DrawString(st2, font2, brush, rect, sf);
        }

        /// <summary>
        /// Draws exactly as the array printCenter above.
        /// </summary>
        protected void printCenterVretically(String[] st, Font font, int x, int y, int w, int h, bool hasBorder)
        {
            if (hasBorder)
                doc.Graphics.DrawRectangle(pen, x, y, w, h);
            string st2 = "";
            if (st.Length > 0)
            {
                st2 = st[0];
                for (int i = 1; i < st.Length; i++)
                {
                    st2 += "\n" + st[i];
                }
            }
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            RectangleF rect = new RectangleF(x, y, w, h);
            Font font2 = new Font(font.FontFamily.Name, font.Size, font.Style);
            font2 = FindBestFitFont(doc.Graphics, st2, font2, new Size(w, h));
            
            doc.Graphics.DrawString(st2, font2, brush, rect, sf);
        }
    }
}
