/*
 * Prints the first table of a DataSet as a paged, right-to-left list, and also defines the same
 * list renderer for a DataGridView. print gets options from a dialog, builds a PrintDocument and
 * hands it to PrintManagment, after which each PrintPage event lands in pd_PrintList. The first
 * page creates one rptDataSet, and later pages reuse it so its row cursor and column sums carry
 * over. On every page the renderer runs printHeader, printContent and printFooter in that order,
 * sharing a moving X/Y position, and hasNextPage tells the event whether rows remain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;
using System.Drawing.Text;

namespace common
{
    /// <summary>
    /// Keeps the dataset, chosen options and the live report between PrintPage events, because each
    /// event draws only one page.
    /// </summary>
    public class PrintDataSet
    {
        /// <summary>
        /// True when the next PrintPage event starts a new run, so the report object is rebuilt
        /// with row zero and empty sums.
        /// </summary>
        private bool isFirstTime = true;
        private DataSet ds;
        private rptDataSet rptList1;
        private PrintedOption option;
        
        /// <summary>
        /// Returns without printing when the first table has no rows or the dialog is cancelled.
        /// The option argument only seeds the dialog; what the dialog returns replaces it.
        /// </summary>
        public void print(DataSet ds, Form callerForm, PrintedOption option)
        {
            this.ds = ds;

            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            frmGetPrintOption pOption = new frmGetPrintOption(callerForm,ds,option);
            pOption.ShowDialog();
            if (pOption.winState == frmGetPrintOption.WindowsState.Canceled)
            {
                return;
            }
            option = pOption.getPrintedOptions();

            try
            {
                this.option = option;
                // Reset here as well as after the last page, so a run never continues from an
                // earlier run's report.
                isFirstTime = true;

                PrintDocument pd = new PrintDocument();
                pd.DefaultPageSettings.PrinterSettings.PrinterName = PrintSetting.PrinterName;

                // The paper setting fetched with an empty name sizes the document here, and the
                // same call supplies the report's paper in pd_PrintList.
                PrintManagment.SetDocumntSize(pd, PrintManagment.GetPaperSetting(""));
                pd.PrintPage += new PrintPageEventHandler(this.pd_PrintList);
                PrintManagment.ShowPrintedPages(pd, "doc", PrintManagment.GetPaperSetting(""));
            }
            catch (Exception error)
            {
                // Exceptions raised inside this block are shown as a message box instead of being
                // passed to the caller.
                MessageBox.Show(error.Message);
            }
        }

        /// <summary>
        /// Handles one page per event, always in header, content, footer order, because printHeader
        /// resets Y and the later steps continue from where it stopped.
        /// </summary>
        private void pd_PrintList(object sender, PrintPageEventArgs ev)
        {
            if (isFirstTime)
            {
                isFirstTime = false;

                PaperTypeClass paperType = PrintManagment.GetPaperSetting("");
                // Built only once per run, from the first event's arguments; later pages keep this
                // instance so printRowIndex and DataSum carry over.
                rptList1 = new rptDataSet(ev, ds, option, paperType);
            }

            PrintManager pm = rptList1;
            // Each event brings a new Graphics, so the report is pointed at this page before
            // anything is drawn.
            pm.setDocument(ev);
            pm.printHeader();
            pm.printContent();
            pm.printFooter();

            ev.HasMorePages = pm.hasNextPage();

            if (pm.hasNextPage() == false)
            {
                // After the last page the flag is set back, so a later run of the same document
                // builds a fresh report.
                isFirstTime = true;
            }
        }
    }

    /// <summary>
    /// Same layout as rptDataSet, but reads rows from a DataGridView and prints cells whose text is
    /// true or false as fixed words.
    /// </summary>
    class rptDataGrid : PrintManager
    {
        /// <summary>
        /// Vertical space kept free at the page bottom for footers; printContent stops rows before
        /// it.
        /// </summary>
        private int FOOTER_HEIGHT = 40;

        /// <summary>
        /// Current drawing rectangle, shared by the three print methods: Y moves down through
        /// header, content and footer on one page.
        /// </summary>
        private int X;
        private int Y;
        private int W;
        private int H;
        /// <summary>
        /// Index of the next row to print; it persists across pages and drives hasNextPage.
        /// </summary>
        private int printRowIndex;

        /// <summary>
        /// Replaced in the constructor by the sum of the option widths; every column is scaled by
        /// paperType.Width / dgvWidth.
        /// </summary>
        private int dgvWidth = 800;

        private DataGridView dgv1;

        private PrintedOption option;

        /// <summary>
        /// One running total per entry in listOptions, indexed by option position rather than by
        /// grid column.
        /// </summary>
        private long[] DataSum;

        public rptDataGrid(PrintPageEventArgs doc, DataGridView dgv1, PrintedOption option, PaperTypeClass paperType)
            :base(doc,paperType)
        {
            this.F_X = paperType.MarginLeft;
            this.F_Y = paperType.MarginTop;

            this.dgv1 = dgv1;
            this.option = option;
            this.printRowIndex = 0;
            // option must already be assigned, since both calculations read it.
            this.calcFooterHeight();
            this.calcDataGridViewWidth();
            
            this.DataSum = new long[this.option.listOptions.Length];
            for (int idx = 0; idx < DataSum.Length; idx++)
            {
                DataSum[idx] = 0;
            }
        }

        /// <summary>
        /// Example: option widths 100 and 300 give dgvWidth 400, so on paper 800 wide the columns
        /// print at 200 and 600.
        /// </summary>
        private void calcDataGridViewWidth()
        {
            int sumWidths = 0;
            for (int idx = 0; idx < option.listOptions.Length; idx++)
            {
                sumWidths += option.listOptions[idx].width;
            }
            this.dgvWidth = sumWidths;
        }

        /// <summary>
        /// Example: text height 15, report footer wrapping to 2 lines and page footer to 1 gives 15
        /// * 3 + 20 = 65. With both footers empty it stays 40.
        /// </summary>
        private void calcFooterHeight()
        { 
            if(option.reportFooter.Equals("") && option.pageFooter.Equals(""))
            {
                FOOTER_HEIGHT = 40;
                return;
            }
            
            Font f = PrintFontClass.fontAllText;
            
            string[] rptFooter = PrintManagment.SpliteText(f, option.reportFooter, paperType.Width);
            string[] pageFooter = PrintManagment.SpliteText(f, option.pageFooter, paperType.Width);

            int charH = PrintManagment.GetTextHeight(f, " ");

            FOOTER_HEIGHT = charH * (rptFooter.Length + pageFooter.Length) + 20;
        }
        
        public override void printHeader()
        {
            this.X = this.F_X;
            this.Y = this.F_Y;
            this.W = paperType.Width;
            this.H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");

            // printRowIndex is zero only before the first page's rows are drawn, so the report
            // title appears on the first page only, while the page title repeats.
            if (printRowIndex == 0 && !option.reprotTitle.Equals(""))
            {
                string[] t = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.reprotTitle, paperType.Width);
                printRight(option.reprotTitle, PrintFontClass.fontAllText, X, Y, W, H * t.Length, false);
                Y += H * t.Length;
            }

            if (!option.pageTitle.Equals(""))
            {
                string[] t = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.pageTitle, paperType.Width);
                printRight(option.pageTitle, PrintFontClass.fontAllText, X, Y, W, H * t.Length, false);
                Y += H * t.Length;
            }
            
            H = PrintManagment.GetTextHeight(PrintFontClass.fontListTitle, " ");
            // The column header row is twice the title font's line height.
            H = H * 2;

            // Columns are walked from last to first while X grows, so the last option is drawn
            // leftmost, giving a right-to-left order.
            for (int colCnt = option.listOptions.Length - 1; colCnt >=0  ; colCnt--)
            {
                W = option.listOptions[colCnt].width * paperType.Width / dgvWidth;
                doc.Graphics.FillRectangle(this.fillBrush, new Rectangle(X, Y, W, H));
                printCenter(PrintManagment.GetFarsiText(option.listOptions[colCnt].title), PrintFontClass.fontListTitle, X, Y, W, H, true);
                X += W;
            }

            Y += H;
        }

        public override void printContent()
        {
            X = this.F_X;
            
            for (int rowCnt = printRowIndex; rowCnt < dgv1.Rows.Count; rowCnt++)
            {
                H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");

                // Counted before drawing, so the row that triggers the page break below is already
                // recorded as printed.
                printRowIndex++;
                DataGridViewRow row = dgv1.Rows[rowCnt];
                X = this.F_X;

                for (int colCnt = option.listOptions.Length - 1; colCnt >=0 ; colCnt--)
                {
                    W = option.listOptions[colCnt].width * paperType.Width / dgvWidth;

                    string cellTxt = "";

                    // Shading uses the absolute row index, so the striping continues correctly
                    // across pages.
                    if (rowCnt % 2 == 1)
                    {
                        doc.Graphics.FillRectangle(this.fillBrush, new Rectangle(X, Y, W, H));
                    }

                    // Cells are read by the option's colIndex, which may differ from the option's
                    // position.
                    if (row.Cells[option.listOptions[colCnt].colIndex].Value != null)
                    {
                        cellTxt = row.Cells[option.listOptions[colCnt].colIndex].Value.ToString();
                    }
                    
                    if (option.listOptions[colCnt].HasSum)
                    {
                        long num1;
                        // Both separators are stripped before parsing: "1,250" adds 1250, while
                        // text that still fails TryParse adds nothing.
                        string tmpCell = cellTxt.Replace(",", "");
                        tmpCell = tmpCell.Replace("،", "");

                        if (long.TryParse(tmpCell, out num1))
                        {
                            DataSum[colCnt] += num1;
                        }
                    }
                                        
                    // Cells whose trimmed text is true or false, in any case, are printed as fixed
                    // words instead of the raw text.
                    if (cellTxt.Trim().ToLower().Equals("false"))
                    {
                        cellTxt = "خير";
                        printRight(cellTxt, PrintFontClass.fontListText, X, Y, W, H, true);
                    }
                    else if (cellTxt.Trim().ToLower().Equals("true"))
                    {
                        cellTxt = "بله";
                        printRight(cellTxt, PrintFontClass.fontListText, X, Y, W, H, true);
                    }
                    else
                    {
                        cellTxt = PrintManagment.GetFarsiText(cellTxt);
                        printRight(cellTxt, PrintFontClass.fontListText, X, Y, W, H, true);
                    }
                    X += W;
                }
                Y += H;
                // Example: paperHeight 1100, F_Y 50 and FOOTER_HEIGHT 65 stop the loop once Y
                // reaches 985.
                if (Y >= paperHeight - F_Y - FOOTER_HEIGHT) break;
            }
        }

        /// <summary>
        /// Draws the totals row on the last page only, then the page footer on every page, the
        /// report footer on the last page, and a continuation notice while rows remain.
        /// </summary>
        public override void printFooter()
        {
            this.X = F_X;
            this.W = paperType.Width;
            this.H = H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");

            if (!hasNextPage())
            {
                bool hasSum = false;
                foreach(PrintedListOption option1 in option.listOptions)
                {
                    if (option1.HasSum)
                    {
                        hasSum = true;
                        break;
                    }
                }
                // Totals are drawn only when at least one option has HasSum.
                if (hasSum)
                {

                    H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
                    H = H * 2;

                    X = F_X;
                    // The column chosen here holds the totals label; summed columns show their
                    // DataSum value instead.
                    int titlePosition = FindSumTitlePosition();
                    for (int colCnt = option.listOptions.Length - 1; colCnt >= 0; colCnt--)
                    {
                        W = option.listOptions[colCnt].width * paperType.Width / dgvWidth;
                        string txt = "";
                        if (colCnt == titlePosition)
                        {
                            txt = "جمع کل:";
                        }
                        doc.Graphics.FillRectangle(this.fillBrush, new Rectangle(X, Y, W, H));

                        if (option.listOptions[colCnt].HasSum)
                        {
                            txt = DataSum[colCnt].ToString();
                        }
                        txt = PrintManagment.GetFarsiText(txt);
                        printRight(txt, PrintFontClass.fontListText, X, Y, W, H, true);

                        X += W;
                    }

                    Y += H;
                    // Halving the doubled height brings H back to one list-text line for the gap
                    // and footers that follow.
                    H /= 2;
                    X = F_X;
                    W = paperType.Width;
                }
            }

            // Leaves one line of space before the footers.
            Y += H;

            if (!option.pageFooter.Equals(""))
            {
                string[] t = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.pageFooter, paperType.Width);
                printRight(option.pageFooter, PrintFontClass.fontAllText, X, Y, W, H * t.Length, false);
                Y += H * t.Length;
            }

            if (!hasNextPage() && !option.reportFooter.Equals(""))
            {
                string[] t = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.reportFooter, paperType.Width);
                printRight(option.reportFooter, PrintFontClass.fontAllText, X, Y, W, H * t.Length, false);
                Y += H * t.Length;
            }

            int cnt = 0;
            if (dgv1 != null)
            {
                cnt = dgv1.Rows.Count;
            }

            // Rows remain, so a fixed notice in a 400-wide box marks that the list continues.
            if (cnt > printRowIndex)
            {
                W = 400;
                printRight("ادامه در صفحه بعد", PrintFontClass.fontAllText, X, Y, W, H, false);
                Y += H;
            }
        }

        /// <summary>
        /// Picks the widest column before the first summed one, in option order. Example: widths
        /// [50,120,80,60] with the sum at index 3 start at index 2 (80), switch to index 1 (120)
        /// and keep it. If the first summed column is index 0, it returns -1 and no cell gets the
        /// label.
        /// </summary>
        private int FindSumTitlePosition()
        {
            int position = -1;
            int sumPosition = -1;
            for (int idx = 0; idx < option.listOptions.Length; idx++)
            {
                if (option.listOptions[idx].HasSum)
                {
                    sumPosition = idx;
                    break;
                }
            }

            position = sumPosition - 1;
            for (int idx = sumPosition - 2; idx >= 0; idx--)
            {
                // Strict comparison, so on equal widths the column nearer the summed one is kept.
                if(option.listOptions[idx].width > option.listOptions[position].width)
                {
                    position = idx;
                }
            }

            return position;
        }

        /// <summary>
        /// With no grid the count is 0, so it reports no further page.
        /// </summary>
        public override bool hasNextPage()
        {
            int cnt = 0;
            if (dgv1 != null)
            {
                cnt = dgv1.Rows.Count;
            }

            return cnt > printRowIndex;
        }
    }

    /// <summary>
    /// DataSet version of rptDataGrid: it reads rows from the first table of the DataSet and prints
    /// every cell through GetFarsiText, with no special handling of true and false.
    /// </summary>
    class rptDataSet : PrintManager
    {
        private int FOOTER_HEIGHT = 40;

        private int X;
        private int Y;
        private int W;
        private int H;
        /// <summary>
        /// Next row of the first table to print; it carries across pages because the instance is
        /// reused.
        /// </summary>
        private int printRowIndex;

        private int dgvWidth = 800;

        private DataSet ds;

        private PrintedOption option;

        /// <summary>
        /// Totals per option position, accumulated over every page of the run.
        /// </summary>
        private long[] DataSum;

        public rptDataSet(PrintPageEventArgs doc, DataSet ds, PrintedOption option, PaperTypeClass paperType)
            : base(doc, paperType)
        {
            this.F_X = paperType.MarginLeft;
            this.F_Y = paperType.MarginTop;

            this.ds = ds;
            this.option = option;
            this.printRowIndex = 0;
            // Needs option assigned first; the footer reserve and total width both derive from it.
            this.calcFooterHeight();
            this.calcDataSetViewWidth();

            this.DataSum = new long[this.option.listOptions.Length];
            for (int idx = 0; idx < DataSum.Length; idx++)
            {
                DataSum[idx] = 0;
            }
        }

        /// <summary>
        /// Scale base for column widths; for example, widths 200, 200 and 400 on paper 800 wide
        /// keep their sizes.
        /// </summary>
        private void calcDataSetViewWidth()
        {
            int sumWidths = 0;
            for (int idx = 0; idx < option.listOptions.Length; idx++)
            {
                sumWidths += option.listOptions[idx].width;
            }
            this.dgvWidth = sumWidths;
        }

        /// <summary>
        /// Reserves a line for every wrapped line of both footers plus 20, or 40 when both are
        /// empty.
        /// </summary>
        private void calcFooterHeight()
        {
            if (option.reportFooter.Equals("") && option.pageFooter.Equals(""))
            {
                FOOTER_HEIGHT = 40;
                return;
            }

            Font f = PrintFontClass.fontAllText;

            string[] rptFooter = PrintManagment.SpliteText(f, option.reportFooter, paperType.Width);
            string[] pageFooter = PrintManagment.SpliteText(f, option.pageFooter, paperType.Width);

            int charH = PrintManagment.GetTextHeight(f, " ");

            FOOTER_HEIGHT = charH * (rptFooter.Length + pageFooter.Length) + 20;
        }

        public override void printHeader()
        {
            this.X = this.F_X;
            this.Y = this.F_Y;
            this.W = paperType.Width;
            this.H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");

            // The report title prints only while no rows have been printed yet.
            if (printRowIndex == 0 && !option.reprotTitle.Equals(""))
            {
                string[] t = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.reprotTitle, paperType.Width);
                printRight(option.reprotTitle, PrintFontClass.fontAllText, X, Y, W, H * t.Length, false);
                Y += H * t.Length;
            }

            if (!option.pageTitle.Equals(""))
            {
                string[] t = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.pageTitle, paperType.Width);
                printRight(option.pageTitle, PrintFontClass.fontAllText, X, Y, W, H * t.Length, false);
                Y += H * t.Length;
            }

            H = PrintManagment.GetTextHeight(PrintFontClass.fontListTitle, " ");
            H = H * 2;

            // Reversed column walk places the first option at the right edge.
            for (int colCnt = option.listOptions.Length - 1; colCnt >= 0; colCnt--)
            {
                W = option.listOptions[colCnt].width * paperType.Width / dgvWidth;
                doc.Graphics.FillRectangle(this.fillBrush, new Rectangle(X, Y, W, H));
                printCenter(PrintManagment.GetFarsiText(option.listOptions[colCnt].title), PrintFontClass.fontListTitle, X, Y, W, H, true);
                X += W;
            }

            Y += H;
        }

        public override void printContent()
        {
            X = this.F_X;

            // Resumes at printRowIndex, so each page continues where the previous one broke.
            for (int rowCnt = printRowIndex; rowCnt < ds.Tables[0].Rows.Count; rowCnt++)
            {
                H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");

                printRowIndex++;
                DataRow row = ds.Tables[0].Rows[rowCnt];
                X = this.F_X;

                for (int colCnt = option.listOptions.Length - 1; colCnt >= 0; colCnt--)
                {
                    W = option.listOptions[colCnt].width * paperType.Width / dgvWidth;

                    // Odd absolute rows are filled to stripe the list.
                    if (rowCnt % 2 == 1)
                    {
                        doc.Graphics.FillRectangle(this.fillBrush, new Rectangle(X, Y, W, H));
                    }
                    string cellTxt = "";
                    // A database null converts to an empty string through ToString, so it prints
                    // blank and adds nothing to the sums.
                    if (row[option.listOptions[colCnt].colIndex] != null)
                    {
                        cellTxt = row[option.listOptions[colCnt].colIndex].ToString();
                    }
                    if (option.listOptions[colCnt].HasSum)
                    {
                        long num1;
                        // Digit-group separators are removed so values such as "12,000" parse as
                        // 12000.
                        string tmpCell = cellTxt.Replace(",", "");
                        tmpCell = tmpCell.Replace("،", "");

                        if (long.TryParse(tmpCell, out num1))
                        {
                            DataSum[colCnt] += num1;
                        }
                    }
                    cellTxt = PrintManagment.GetFarsiText(cellTxt);
                    printRight(cellTxt, PrintFontClass.fontListText, X, Y, W, H, true);

                    X += W;
                }
                Y += H;
                // Stops before the reserved footer area; remaining rows go to the next page.
                if (Y >= paperHeight - F_Y - FOOTER_HEIGHT) break;
            }
        }

        public override void printFooter()
        {
            this.X = F_X;
            this.W = paperType.Width;
            this.H = H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");

            // Totals belong under the final row, so they are drawn only when no page follows.
            if (!hasNextPage())
            {
                bool hasSum = false;
                foreach (PrintedListOption option1 in option.listOptions)
                {
                    if (option1.HasSum)
                    {
                        hasSum = true;
                        break;
                    }
                }
                if (hasSum)
                {

                    H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
                    H = H * 2;

                    X = F_X;
                    // Label column for the totals row, chosen by FindSumTitlePosition.
                    int titlePosition = FindSumTitlePosition();
                    for (int colCnt = option.listOptions.Length - 1; colCnt >= 0; colCnt--)
                    {
                        W = option.listOptions[colCnt].width * paperType.Width / dgvWidth;
                        string txt = "";
                        if (colCnt == titlePosition)
                        {
                            txt = "جمع کل:";
                        }
                        doc.Graphics.FillRectangle(this.fillBrush, new Rectangle(X, Y, W, H));

                        if (option.listOptions[colCnt].HasSum)
                        {
                            txt = DataSum[colCnt].ToString();
                        }
                        txt = PrintManagment.GetFarsiText(txt);
                        printRight(txt, PrintFontClass.fontListText, X, Y, W, H, true);

                        X += W;
                    }

                    Y += H;
                    // Halving restores the single line height used by the footers.
                    H /= 2;
                    X = F_X;
                    W = paperType.Width;
                }
            }

            Y += H;

            if (!option.pageFooter.Equals(""))
            {
                string[] t = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.pageFooter, paperType.Width);
                printRight(option.pageFooter, PrintFontClass.fontAllText, X, Y, W, H * t.Length, false);
                Y += H * t.Length;
            }

            // The report footer is drawn once, under the last page's content.
            if (!hasNextPage() && !option.reportFooter.Equals(""))
            {
                string[] t = PrintManagment.SpliteText(PrintFontClass.fontAllText, option.reportFooter, paperType.Width);
                printRight(option.reportFooter, PrintFontClass.fontAllText, X, Y, W, H * t.Length, false);
                Y += H * t.Length;
            }

            int cnt = 0;
            if (ds != null)
            {
                cnt = ds.Tables[0].Rows.Count;
            }

            // A non-null dataset with unprinted rows gets the continuation notice.
            if (cnt > printRowIndex)
            {
                W = 400;
                printRight("ادامه در صفحه بعد", PrintFontClass.fontAllText, X, Y, W, H, false);
                Y += H;
            }
        }

        /// <summary>
        /// Returns the widest option to the left of the first summed one in option order, or -1
        /// when that summed option is first.
        /// </summary>
        private int FindSumTitlePosition()
        {
            int position = -1;
            int sumPosition = -1;
            for (int idx = 0; idx < option.listOptions.Length; idx++)
            {
                if (option.listOptions[idx].HasSum)
                {
                    sumPosition = idx;
                    break;
                }
            }

            position = sumPosition - 1;
            for (int idx = sumPosition - 2; idx >= 0; idx--)
            {
                if (option.listOptions[idx].width > option.listOptions[position].width)
                {
                    position = idx;
                }
            }

            return position;
        }

        /// <summary>
        /// True while printRowIndex is below the first table's row count; PrintPage uses this to
        /// request another page.
        /// </summary>
        public override bool hasNextPage()
        {
            int cnt = 0;
            if (ds != null)
            {
                cnt = ds.Tables[0].Rows.Count;
            }

            return cnt > printRowIndex;
        }
    }
}
