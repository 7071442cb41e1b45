// Part of the stand-in for the Janus GridEX grid (see GridEX.cs): the print document of a grid,
// with the members this project's code calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Prints the grid as a table inside the page margins: the header line of captions, then the
    /// rows shown and the total row when the grid shows it, in the grid's font and right to left
    /// when the grid is. The visible columns without link and button columns are printed, scaled
    /// down when wider than the page.
    /// </summary>
    public class GridEXPrintDocument : PrintDocument
    {
        List<string[]> lines;
        int next;

        /// <summary>The last (far) column takes the page width that the others leave.</summary>
        public bool ExpandFarColumn { get; set; }

        public GridEX GridEX { get; set; }

        /// <summary>The header line on every page, not only the first.</summary>
        public bool RepeatHeaders { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            List<GridEXColumn> columns = GridEX.OutputColumns();
            lines = new List<string[]>();
            List<GridEXRow> rows = new List<GridEXRow>(GridEX.GetRows());
            if (GridEX.TotalShown)
                rows.Add(GridEX.GetTotalRow());
            lines.Add(columns.ConvertAll(c => c.Caption).ToArray());
            foreach (GridEXRow r in rows)
                lines.Add(columns.ConvertAll(c => r.Cells[c.Index].Text).ToArray());
            next = 1;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            List<GridEXColumn> columns = GridEX.OutputColumns();
            Rectangle m = e.MarginBounds;
            float[] widths = new float[columns.Count];
            float total = 0;
            foreach (GridEXColumn c in columns)
                total += c.Width;
            float scale = total > m.Width ? m.Width / total : 1;
            float used = 0;
            for (int i = 0; i < widths.Length; i++)
                used += widths[i] = columns[i].Width * scale;
            if (ExpandFarColumn && widths.Length > 0)
                widths[widths.Length - 1] += m.Width - used;

            bool rtl = GridEX.RightToLeft == RightToLeft.Yes;
            Font font = GridEX.Font;
            float h = font.GetHeight(e.Graphics) + 6;
            float y = m.Top;
            if (next == 1 || RepeatHeaders)
            {
                using (Font bold = new Font(font, FontStyle.Bold))
                    DrawLine(e.Graphics, lines[0], widths, m, y, h, bold, rtl);
                y += h;
            }
            int printed = 0;
            while (next < lines.Count && (printed == 0 || y + h <= m.Bottom))
            {
                DrawLine(e.Graphics, lines[next], widths, m, y, h, font, rtl);
                y += h;
                next++;
                printed++;
            }
            e.HasMorePages = next < lines.Count;
        }

        static void DrawLine(Graphics g, string[] texts, float[] widths, Rectangle m, float y, float h, Font font, bool rtl)
        {
            using (StringFormat sf = new StringFormat())
            {
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.FormatFlags = StringFormatFlags.NoWrap | (rtl ? StringFormatFlags.DirectionRightToLeft : 0);
                float x = rtl ? m.Right : m.Left;
                for (int i = 0; i < texts.Length; i++)
                {
                    RectangleF r = new RectangleF(rtl ? x - widths[i] : x, y, widths[i], h);
                    g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                    r.Inflate(-3, 0);
                    g.DrawString(texts[i], font, Brushes.Black, r, sf);
                    x += rtl ? -widths[i] : widths[i];
                }
            }
        }
    }
}
