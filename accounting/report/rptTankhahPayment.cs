/*
 * Prints a paged, shaded table of payment rows taken from a DataGridView, with a title, a date
 * range and a running total. All three print steps share the X, Y, W and H cursor fields.
 * printHeader resets Y to the page top, printContent continues from that Y, and printFooter draws
 * at the Y and H that the rows left behind, so the steps only line up when called in that order.
 * printRowIndex and debtorSum persist across pages: each page resumes at the first unprinted row,
 * and hasNextPage reports whether any row remains.
 */
namespace accounting.report
{
    using common;
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public class rptTankhahPayment : PrintManager
    {
        private const int FOOTER_HEIGHT = 100;
        private int X;
        private int Y;
        private int W;
        private int H;
        /// <summary>
        /// Running total of amounts, added to row by row and reset only by the constructor. Each
        /// page's footer therefore shows the total through that page, not that page's own total:
        /// with 30 on page one and 20 on page two, it shows 30 and then 50.
        /// </summary>
        private decimal debtorSum = 0M;
        private DataGridView dgv1 = null;
        private long startDate;
        private long endDate;
        /// <summary>
        /// Index of the next grid row to print, carried from one page to the next.
        /// </summary>
        private int printRowIndex;

        public rptTankhahPayment(PrintPageEventArgs doc, DataGridView dgv1, long startDate, long endDate, common.PaperTypeClass paperType) : base(doc, paperType)
        {
            this.dgv1 = dgv1;
            this.startDate = startDate;
            this.endDate = endDate;
            this.createPrintFields();
            this.printRowIndex = 0;
            this.debtorSum = 0M;
        }

        /// <summary>
        /// Column percentages sum to 100 (20+45+20+10+5). Columns are drawn left to right from F_X,
        /// so the amount column sits at the far left and the row number at the far right. colOrder
        /// matches each array slot.
        /// </summary>
        private void createPrintFields()
        {
            base.currentPrintFields = new printFields[5];
            printFields fields = new printFields();
            fields.fieldName = "amount";
            fields.fieldPercent = 20;
            fields.isDateField = false;
            fields.colOrder = 0;
            fields.title = "مبلغ";
            base.currentPrintFields[0] = fields;
            fields = new printFields();
            fields.fieldName = "title";
            fields.fieldPercent = 0x2d;
            fields.isDateField = false;
            fields.colOrder = 1;
            fields.title = "شــــــــــــرح";
            base.currentPrintFields[1] = fields;
            fields = new printFields();
            fields.fieldName = "docDate";
            fields.fieldPercent = 20;
            fields.isDateField = false;
            fields.colOrder = 2;
            fields.title = "تاريخ";
            base.currentPrintFields[2] = fields;
            fields = new printFields();
            fields.fieldName = "docNo";
            fields.fieldPercent = 10;
            fields.isDateField = false;
            fields.colOrder = 3;
            fields.title = "شماره سند";
            base.currentPrintFields[3] = fields;
            fields = new printFields();
            fields.fieldName = "rowIndex2";
            fields.fieldPercent = 5;
            fields.isDateField = false;
            fields.colOrder = 4;
            fields.title = "رديف";
            base.currentPrintFields[4] = fields;
            for (int i = 0; i < base.currentPrintFields.Length; i++)
            {
                base.currentPrintFields[i].titleFont = common.PrintFontClass.fontListTitle;
                base.currentPrintFields[i].dataFont = common.PrintFontClass.fontListText;
            }
            // Overrides the list text font set in the loop above, so amounts alone use the price
            // font.
            base.currentPrintFields[0].dataFont = common.PrintFontClass.fontPrice;
        }

        public override bool hasNextPage()
        {
            // Returns false when there is no grid or no rows, so an empty grid stops after one
            // page.
            return ((((this.dgv1 != null) && (this.dgv1.Rows != null)) && (this.printRowIndex < this.dgv1.Rows.Count)) ? true : false);
        }

        public override void printContent()
        {
            if ((this.dgv1 != null) && this.dgv1.Rows != null)
            {
                this.X = base.F_X;
                int num = 0;
                for (int j = this.printRowIndex; j < this.dgv1.Rows.Count; j++)
                {
                    // Row height is measured from a single space in the list text font, so every
                    // row gets one line of that font.
                    this.H = common.PrintManagment.GetTextHeight(common.PrintFontClass.fontListText, " ");
                    DataGridViewRow item = this.dgv1.Rows[j];
                    num++;
                    // The index advances before the row is drawn, so a row is counted as printed
                    // even when it is the one that triggers the page break below.
                    this.printRowIndex++;
                    // Only rows with a non-empty docNo add to the total. Non-numeric characters
                    // are stripped before conversion, so a cell holding "1,250" adds 1250.
                    if ((item.Cells["docNo"].Value != null) && !item.Cells["docNo"].Value.ToString().Equals(""))
                    {
                        this.debtorSum += Convert.ToDecimal(common.commonFunction.removeNonNumericChar(item.Cells["amount"].Value.ToString()));
                    }
                    // The rest of the row is read from the row RepairDataRow returns, while the
                    // sum above used the row as it came from the grid.
                    item = common.PrintManagment.RepairDataRow(item);
                    this.X = base.F_X;
                    int index = 0;
                    foreach (printFields fields in base.currentPrintFields)
                    {
                        // Width is integer percent of paper width: on an 800-wide paper the
                        // columns are 160, 360, 160, 80 and 40.
                        this.W = (fields.fieldPercent * base.paperType.Width) / 100;
                        string text = item.Cells[fields.fieldName].Value.ToString();
                        // Index 0 is the amount column, the only one formatted as currency.
                        if (index == 0)
                        {
                            text = common.commonFunction.changeToCurencyText(text);
                        }
                        text = common.commonFunction.getFarsiText(text);
                        // The date cell is left-aligned only on rows with an empty docNo. Every
                        // other cell, and the date on numbered rows, is right-aligned.
                        if (!fields.fieldName.Equals("docDate") || !item.Cells["docNo"].Value.ToString().Equals(""))
                        {
                            base.printRight(text, fields.dataFont, this.X, this.Y, this.W, this.H, true);
                        }
                        else
                        {
                            base.printLeft(text, fields.dataFont, this.X, this.Y, this.W, this.H, true);
                        }
                        this.X += this.W;
                        index++;
                    }
                    this.Y += this.H;
                    // The page ends once Y reaches the bottom margin less 100. The row that
                    // crosses that line has already been drawn, so the check runs after printing.
                    if (this.Y >= ((base.paperHeight - base.F_Y) - 100))
                    {
                        break;
                    }
                }
            }
        }

        public override void printFooter()
        {
            this.X = base.F_X;
            this.W = (base.currentPrintFields[0].fieldPercent * base.paperType.Width) / 100;
            // Doubles the height of the last row, giving the total box two text lines.
            this.H *= 2;
            // Only the amount column is shaded, and the total is printed inside that box.
            base.doc.Graphics.FillRectangle(base.fillBrush, new Rectangle(this.X, this.Y, this.W, this.H));
            base.printRight(common.commonFunction.getFarsiText(common.commonFunction.changeToCurencyText(this.debtorSum.ToString())), base.currentPrintFields[0].dataFont, this.X, this.Y, this.W, this.H, true);
            this.X += this.W;
            this.W = (base.currentPrintFields[1].fieldPercent * base.paperType.Width) / 100;
            // The label goes in the title column, next to the total.
            base.printLeft("جمع كل", base.currentPrintFields[1].dataFont, this.X, this.Y, this.W, this.H, true);
            this.Y += this.H;
            this.X = base.F_X;
            this.W = 250;
            this.H = common.PrintManagment.GetTextHeight(common.PrintFontClass.fontAllText, " ");
            base.printCenter("مبالغ به ريال مي باشند", common.PrintFontClass.fontAllText, this.X, this.Y, this.W, this.H, false);
            // The continuation note appears only while rows remain after this page.
            if (this.hasNextPage())
            {
                this.Y += this.H;
                this.X = base.F_X;
                this.W = 250;
                base.printCenter("ادامه در صفحه بعد", common.PrintFontClass.fontAllText, this.X, this.Y, this.W, this.H, false);
            }
        }

        public override void printHeader()
        {
            this.X = base.F_X;
            // Y restarts at the top margin here, which is what positions every later step on a new
            // page.
            this.Y = base.F_Y;
            this.W = base.paperType.Width;
            this.H = common.PrintManagment.GetTextHeight(common.PrintFontClass.fontMainTitle, " ");
            base.printCenter("ليست هزينه هاي پرداختي از محل تنخواه", common.PrintFontClass.fontMainTitle, this.X, this.Y, this.W, this.H, false);
            this.Y += this.H;
            this.H = common.PrintManagment.GetTextHeight(common.PrintFontClass.fontAllText, " ");
            // Both bounds are converted from their long form by ChangeDate before being placed on
            // one line.
            string text1 = "از تاريخ : " + common.commonFunction.getFarsiText(System.DateTimeManager.ChangeDate(this.startDate));
            text1 = text1 + "            تا تاريخ : " + common.commonFunction.getFarsiText(System.DateTimeManager.ChangeDate(this.endDate));
            base.printRight(text1, common.PrintFontClass.fontAllText, this.X, this.Y, this.W, this.H, false);
            this.Y += this.H;
            this.H = common.PrintManagment.GetTextHeight(common.PrintFontClass.fontListTitle, " ");
            // The column title row is twice the title font height, and each cell is shaded and
            // centred over its column using the same percent widths as the data rows.
            this.H *= 2;
            foreach (printFields fields in base.currentPrintFields)
            {
                this.W = (fields.fieldPercent * base.paperType.Width) / 100;
                base.doc.Graphics.FillRectangle(base.fillBrush, new Rectangle(this.X, this.Y, this.W, this.H));
                base.printCenter(common.commonFunction.getFarsiText(fields.title), fields.titleFont, this.X, this.Y, this.W, this.H, true);
                this.X += this.W;
            }
            this.Y += this.H;
        }
    }
}
