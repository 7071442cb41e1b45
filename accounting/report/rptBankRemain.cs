/*
 * Prints a bank-account balance report onto one page from the rows of a DataGridView, using the
 * PrintManager base for text placement. The constructor stores the grid and the end date, then
 * builds a six-column layout. printHeader writes the date line, two centred titles and a shaded
 * column-title band. printContent writes each grid row under that band, and printFooter adds a
 * note below the last row. The shared X/Y/W/H cursor fields carry the position from one method to
 * the next, so the methods must run in header, content, footer order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using common;

namespace accounting.report
{
    // موجودي حسابهاي بانکي
    public class rptBankRemain : common.PrintManager
    {
        private const int FOOTER_HEIGHT = 150;
        /// <summary>
        /// X and Y are the drawing cursor, and W and H are the current cell size; after each
        /// method, Y is the top of the next free line.
        /// </summary>
        int X, Y, W, H;
        /// <summary>
        /// The next grid row to print. printContent starts from this value and advances it, so a
        /// second call would not repeat rows already printed.
        /// </summary>
        int printRowIndex;
        DataGridView dgv;
        long orgId = -1, endDate = -1;

        public rptBankRemain(PrintPageEventArgs doc, long orgId, DataGridView dgv, long endDate, PaperTypeClass paperType)
            : base(doc, paperType)
        {
            this.orgId = orgId;
            this.dgv = dgv;
            this.endDate = endDate;
            printRowIndex = 0;

            createPrintFields();
        }

        private void createPrintFields()
        {
            // The percents add up to 100 (20×4+12+8), so the columns fill the paper width. Array
            // order is left-to-right position, which puts the balance at the left and the row
            // number at the right.
            currentPrintFields = new common.printFields[6];
            common.printFields temp = new common.printFields();
            temp.fieldName = "AccountRemain"; temp.fieldPercent = 20; temp.isDateField = false;
            temp.colOrder = 0; temp.title = "مانده";
            currentPrintFields[0] = temp;

            temp = new common.printFields();
            temp.fieldName = "BankNo"; temp.fieldPercent = 20; temp.isDateField = false;
            temp.colOrder = 1; temp.title = "شماره حساب";
            currentPrintFields[1] = temp;

            temp = new common.printFields();
            temp.fieldName = "BankBranch"; temp.fieldPercent = 20; temp.isDateField = false;
            temp.colOrder = 2; temp.title = "شعبه";
            currentPrintFields[2] = temp;

            temp = new common.printFields();
            temp.fieldName = "BankName"; temp.fieldPercent = 20; temp.isDateField = false;
            temp.colOrder = 3; temp.title = "نام بانک";
            currentPrintFields[3] = temp;

            temp = new common.printFields();
            temp.fieldName = "accountCode"; temp.fieldPercent = 12; temp.isDateField = false;
            temp.colOrder = 4; temp.title = "کد حساب";
            currentPrintFields[4] = temp;

            temp = new common.printFields();
            temp.fieldName = "rowIndex"; temp.fieldPercent = 8; temp.isDateField = false;
            temp.colOrder = 5; temp.title = "رديف";
            currentPrintFields[5] = temp;

            for (int i = 0; i < currentPrintFields.Length; i++)
            {
                currentPrintFields[i].titleFont = common.PrintFontClass.fontListTitle;
                currentPrintFields[i].dataFont = common.PrintFontClass.fontListText;
            }

            // Overrides the list font set in the loop above, so these four data columns use the
            // price font.
            currentPrintFields[0].dataFont = common.PrintFontClass.fontPrice;
            currentPrintFields[1].dataFont = common.PrintFontClass.fontPrice;
            currentPrintFields[2].dataFont = common.PrintFontClass.fontPrice;
            currentPrintFields[3].dataFont = common.PrintFontClass.fontPrice;
        }

        public override void printHeader()
        {
            X = F_X;
            Y = F_Y;
            W = paperType.Width;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontMainTitle, " ");

            printLeft("منتهي به تاريخ :" + commonFunction.getFarsiText(DateTimeManager.ChangeDate(this.endDate)), PrintFontClass.fontDate, X, Y, W, H, false);
            Y += H;
            printCenter("مانده حساب(هاي) بانکي", PrintFontClass.fontMainTitle, X, Y, W, H, false);
            Y += H;
            printCenter(SchoolAccounting.Properties.Settings.Default.currentOrgTitle, PrintFontClass.fontMainTitle, X, Y, W, H, false);
            Y += H;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontListTitle, " ");
            // The column-title band is twice the title font height.
            H *= 2;

            foreach (printFields item in currentPrintFields)
            {
                // Integer division truncates the width: on a 750-wide page, 20% gives 150 and 12%
                // gives 90.
                W = item.fieldPercent * paperType.Width / 100; ;
                doc.Graphics.FillRectangle(fillBrush, new Rectangle(X, Y, W, H));
                printCenter(commonFunction.getFarsiText(item.title), item.titleFont, X, Y, W, H, true);
                X = X + W;
            }

            Y += H;
        }

        public override void printContent()
        {
            // With no rows, Y stays at the bottom of the title band and H keeps its doubled
            // height, which printFooter then uses as its gap.
            if (dgv.Rows.Count == 0)
                return;

            X = F_X;
            DataGridViewRow dgvRow;
            string value;
            // Every remaining row is printed with no check against the page bottom.
            for (int i = printRowIndex; i < dgv.Rows.Count; i++)
            {
                H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");

                dgvRow = dgv.Rows[i];
                printRowIndex++;
                X = F_X;
                foreach (common.printFields item in currentPrintFields)
                {
                    W = item.fieldPercent * paperType.Width / 100; ;
                    // Each field name must match a grid column name, and that cell must hold a
                    // value.
                    value = dgvRow.Cells[item.fieldName].Value.ToString();

                    // No column in this report sets isDateField, so this conversion is never
                    // reached here.
                    if (item.isDateField)
                    {
                        value = DateTimeManager.ChangeDate(Convert.ToInt64(value));
                    }
                    // Only the balance column (colOrder 0) is formatted as a currency amount.
                    if (item.colOrder == 0)
                    {
                        value = commonFunction.changeToCurencyText(value);
                    }
                    value = commonFunction.getFarsiText(value);

                    base.printRight(value, item.dataFont, X, Y, W, H, true);
                    X = X + W;
                }
                Y += H;
            }
        }

        public override void printFooter()
        {
            // Leaves one blank line of the last used height before the note.
            Y += H;
            X = F_X;
            W = 250;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");
            printCenter("مبالغ به ريال مي باشند", PrintFontClass.fontAllText, X, Y, W, H, false);
        }

        public override bool hasNextPage()
        {
            // Always reports that no page follows, so the report never goes past one page.
            return false;
        }
    }
}
