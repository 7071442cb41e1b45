/*
 * Prints the rows of a Janus GridEX as a right-to-left table over as many pages as needed.
 * printRowIndex is the state shared across pages. printHeader shows the report title only while it
 * is 0, printContent resumes from it and advances it, and hasNextPage compares it with the grid's
 * row count. Columns come from option.listOptions and are laid out from last to first starting at
 * the left margin, so the first column ends up at the right edge. Totals for summed columns build
 * up in DataSum and are printed once, on the last page.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using Janus.Windows.GridEX;

namespace common
{
    class rptDataGridEX : PrintManager
    {
        /// <summary>
        /// Space kept free at the bottom of each page for the footer. It is 40 when there are no
        /// footer texts and is otherwise recomputed by calcFooterHeight.
        /// </summary>
        private int FOOTER_HEIGHT = 40;
        private int X, Y, W, H;
        private int printRowIndex;
        private GridEX dgv1;
        private PrintedOption option;
        private int dgvWidth = 800;
        /// <summary>
        /// One running total per listOptions entry at the same index. Only HasSum columns are added
        /// to.
        /// </summary>
        private long[] DataSum;

        public rptDataGridEX(PrintPageEventArgs doc, GridEX dgv1, PrintedOption option, PaperTypeClass paperType)
            : base(doc, paperType)
        {
            F_X = paperType.MarginLeft;
            F_Y = paperType.MarginTop;
            this.dgv1 = dgv1;
            this.option = option;
            this.printRowIndex = 0;
            this.calcFooterHeight();
            this.calcDataGridViewWidth();
            this.DataSum = new long[option.listOptions.Length];
            for (int i = 0; i < DataSum.Length; i++)
                DataSum[i] = 0;
        }

        /// <summary>
        /// Sums the relative column widths, and each column then prints at width * paperType.Width
        /// / dgvWidth. Widths 100 and 300 on a 727-wide page give 181 and 545 after integer
        /// division.
        /// </summary>
        private void calcDataGridViewWidth()
        {
            int w = 0;
            for (int i = 0; i < option.listOptions.Length; i++)
            {
                w += option.listOptions[i].width;
            }
            this.dgvWidth = w;
        }

        private void calcFooterHeight()
        {
            if (option.reportFooter.Equals("") && option.pageFooter.Equals(""))
            {
                FOOTER_HEIGHT = 40;
                return;
            }
            string[] reportF_st = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.reportFooter, paperType.Width);
            string[] pageF_st = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.pageFooter, paperType.Width);
            int lineH = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");
            // One line for each wrapped footer line, plus 20 padding. Two report-footer lines and
            // one page-footer line at line height 15 give 65.
            FOOTER_HEIGHT = lineH * (reportF_st.Length + pageF_st.Length) + 20;
        }

        public override void printHeader()
        {
            X = F_X;
            Y = F_Y;
            W = paperType.Width;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");
            // printRowIndex is 0 only before the first page's content, so the report title prints
            // once.
            if (printRowIndex == 0 && !option.reprotTitle.Equals(""))
            {
                string[] st = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.reprotTitle, paperType.Width);
                this.printRight(option.reprotTitle, PrintFontClass.fontAllText, X, Y, W, H*st.Length, false);
                Y += H * st.Length;
            }

            if (!option.pageTitle.Equals(""))
            {
                string[] st = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.pageTitle, paperType.Width);
                this.printRight(option.pageTitle, PrintFontClass.fontAllText, X, Y, W, H * st.Length, false);
                Y += H * st.Length;
            }

            H = PrintManagment.GetTextHeight(PrintFontClass.fontListTitle, " ");
            // The column heading row is two title-font lines high, shaded, bordered and centred.
            H *= 2;
            // Walks the columns from last to first while X grows, so the first listOptions entry
            // becomes the rightmost cell.
            for (int c = option.listOptions.Length - 1; c >= 0; c--)
            {
                W = option.listOptions[c].width * paperType.Width / dgvWidth;
                    doc.Graphics.FillRectangle(fillBrush, new Rectangle(X, Y, W, H));
                    printCenter(PrintManagment.GetFarsiText(option.listOptions[c].title), PrintFontClass.fontListTitle, X, Y, W, H, true);

                X += W;
            }
            Y += H;
        }

        public override void printContent()
        {
            X = F_X;
            for (int r = printRowIndex; r < dgv1.RowCount; r++)
            {
                H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
                // The row is counted before drawing, so it is treated as printed even if the page
                // ends here.
                printRowIndex++;
                Janus.Windows.GridEX.GridEXRow row = dgv1.GetRows()[r];
                X = F_X;
                string str;
                for (int c = option.listOptions.Length - 1; c >= 0; c--)
                {
                    W = option.listOptions[c].width * paperType.Width / dgvWidth;
                    // Odd grid rows get the grey background.
                    if (r % 2 == 1)
                        doc.Graphics.FillRectangle(fillBrush, new Rectangle(X, Y, W, H));
                    str = "";
                    if (row.Cells[option.listOptions[c].colIndex].Text != null)
                        str = row.Cells[option.listOptions[c].colIndex].Text;
                    if (option.listOptions[c].HasSum)
                    {
                        long tmp = 0;
                        // Both ',' and '،' separators are stripped before parsing. Text that still
                        // fails to parse adds nothing to the total.
                        string p = str.Replace(",", "");
                        p = p.Replace("،", "");
                        if (long.TryParse(p, out tmp))
                            DataSum[c] += tmp;
                    }
                    // Boolean cell text is shown as fixed Persian words, and all other text goes
                    // through GetFarsiText.
                    if (str.Trim().ToLower().Equals("false"))
                    {
                        str = "خير";
                        printRight(str, PrintFontClass.fontListText, X, Y, W, H, true);
                    }
                    else if (str.Trim().ToLower().Equals("true"))
                    {
                        str = "بله";
                        printRight(str, PrintFontClass.fontListText, X, Y, W, H, true);
                    }
                    else
                    {
                        str = PrintManagment.GetFarsiText(str);
                        printRight(str, PrintFontClass.fontListText, X, Y, W, H, true);
                    }
                    X += W;
                }
                Y += H;
                // Breaks the page after the current row. With paperHeight 1069, F_Y 50 and
                // FOOTER_HEIGHT 40, the page stops once Y reaches 979, and the next page resumes
                // at printRowIndex.
                if (Y >= paperHeight - F_Y - FOOTER_HEIGHT)
                    return;
            }
        }

        public override void printFooter()
        {
            X = F_X;
            W = paperType.Width;
            H = H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");
            // The totals row appears only on the last page, after every row has been added into
            // DataSum.
            if (!hasNextPage())
            {
                bool has = false;
                foreach (PrintedListOption o in option.listOptions)
                {
                    if (o.HasSum)
                    {
                        has = true;
                        break;
                    }
                }
                if (has)
                {
                    H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
                    H *= 2;
                    X = F_X;
                    // Column that receives the total label. A value of -1 puts the label nowhere.
                    int title_pos = this.FindSumTitlePosition();
                    for (int c = option.listOptions.Length - 1; c >= 0; c--)
                    {
                        W = option.listOptions[c].width * paperType.Width / dgvWidth;
                        string str = "";
                        // A summed column overwrites the label below, so the label only survives
                        // in a column without HasSum.
                        if (c == title_pos)
                            str = "جمع کل:";
                            // Every cell of the totals row is shaded and bordered, not just the
                            // label cell.
                            doc.Graphics.FillRectangle(fillBrush, new Rectangle(X, Y, W, H));
                            if (option.listOptions[c].HasSum)
                            {
                                str = DataSum[c].ToString();
                            }
                            str = PrintManagment.GetFarsiText(str);
                            printRight(str, PrintFontClass.fontListText, X, Y, W, H, true);
                        
                        X += W;
                    }
                    Y += H;
                    // Returns to one line height for the footer texts below.
                    H /= 2;
                    X = F_X;
                    W = paperType.Width;
                }
            }
            // Leaves one blank line before the page footer.
            Y += H;
            if (!option.pageFooter.Equals(""))
            {
                string[] st = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.pageFooter, paperType.Width);
                this.printRight(option.pageFooter, PrintFontClass.fontAllText, X, Y, W, H*st.Length, false);
                Y += H * st.Length;
            }
            // The report footer is printed only on the last page, below any page footer.
            if (!hasNextPage()&&!option.reportFooter.Equals(""))
            {
                string[] st = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.reportFooter, paperType.Width);
                this.printRight(option.reportFooter, PrintFontClass.fontAllText, X, Y, W, H * st.Length, false);
                Y += H * st.Length;
            }
            int c2 = 0;
            if (dgv1 != null)
                c2 = dgv1.RowCount;
            // Rows remain, so a continuation note is written in a 400-wide box.
            if (c2 > printRowIndex)
            {
                W = 400;
                printRight("ادامه در صفحه بعد", PrintFontClass.fontAllText, X, Y, W, H, false);
                Y += H;
            }
        }

        /// <summary>
        /// Returns the widest column before the first HasSum column, scanning in list order from
        /// the one just before it down to 0. Ties keep the later index. Widths 50, 120 and 80 with
        /// index 3 summed give index 1, and a summed first column gives -1.
        /// </summary>
        private int FindSumTitlePosition()
        {
            int result = -1;
            int c = -1;
            for (int i = 0; i < option.listOptions.Length; i++)
            {
                if (option.listOptions[i].HasSum)
                {
                    c = i;
                    break;
                }
            }
            result = c - 1;
            for (int i = c - 2; i >= 0; i--)
            {
                if (option.listOptions[i].width > option.listOptions[result].width)
                    result = i;
            }
            return result;
        }

        /// <summary>
        /// A missing grid counts as zero rows, so nothing remains to print.
        /// </summary>
        public override bool hasNextPage()
        {
            int c = 0;
            if (dgv1 != null)
                c = dgv1.RowCount;
            return c > printRowIndex;
        }
    }
}
