/*
 * Prints a paginated debtor list report with one row per list entry. The constructor stores the
 * entries and builds six column definitions. Each page then draws a title and column header band
 * (printHeader), as many rows as fit (printContent) and a total plus notes (printFooter). The page
 * methods share the drawing cursor X, Y, W, H, so they must run in that order. printRowIndex and
 * debtorSum carry over between pages, so each page resumes where the last stopped and its footer
 * shows the running total so far.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using common;
using System.Drawing.Imaging;

namespace accounting.report
{
    public class rptDebtorList : PrintManager
    {
        /// <summary>
        /// Vertical space kept free for the footer; printContent stops adding rows once Y reaches
        /// paperHeight - F_Y - FOOTER_HEIGHT.
        /// </summary>
        const int FOOTER_HEIGHT = 150;

        int X, Y, W, H;

        /// <summary>
        /// Index of the next list entry to print; it persists across pages and is what hasNextPage
        /// compares to the list length.
        /// </summary>
        int printRowIndex;

        common.DebtorCreditorListClass[] list = null;

        /// <summary>
        /// Running total of positive balances (debtor minus creditor) over all rows printed so far,
        /// not just the current page.
        /// </summary>
        decimal debtorSum = 0;

        /// <summary>
        /// Resets the row index and total, so a new instance always starts printing from the first
        /// entry.
        /// </summary>
        public rptDebtorList(PrintPageEventArgs doc, common.DebtorCreditorListClass[] list, PaperTypeClass paperType)
            : base(doc, paperType)
        {
            this.list = list;

            createPrintFields();

            printRowIndex = 0;

            debtorSum = 0;
        }

        /// <summary>
        /// Columns are listed left to right as drawn, starting at F_X, so the row number column
        /// ends up rightmost. The fieldPercent values add up to 100, so the columns fill the paper
        /// width.
        /// </summary>
        void createPrintFields() 
        {
            currentPrintFields = new common.printFields[6];

            common.printFields fld = new printFields();
            fld.fieldName = "remain";
            fld.fieldPercent = 17;
            fld.isDateField = false;
            fld.colOrder = 0;
            fld.title = "مانده";
            currentPrintFields[0] = fld;

            fld = new printFields();
            fld.fieldName = "creditor";
            fld.fieldPercent = 16;
            fld.isDateField = false;
            fld.colOrder = 1;
            fld.title = "بستانکار";
            currentPrintFields[1] = fld;

            fld = new printFields();
            fld.fieldName = "debtor";
            fld.fieldPercent = 17;
            fld.isDateField = false;
            fld.colOrder = 2;
            fld.title = "بدهکار";
            currentPrintFields[2] = fld;

            fld = new printFields();
            fld.fieldName = "name";
            fld.fieldPercent = 33;
            fld.isDateField = false;
            fld.colOrder = 3;
            fld.title = "نام و نام خانوادگي";
            currentPrintFields[3] = fld;

            fld = new printFields();
            fld.fieldName = "docNo";
            fld.fieldPercent = 12;
            fld.isDateField = false;
            fld.colOrder = 4;
            fld.title = "شماره دانش آموزی";
            currentPrintFields[4] = fld;

            fld = new printFields();
            fld.fieldName = "rowIndex2";
            fld.fieldPercent = 5;
            fld.isDateField = false;
            fld.colOrder = 5;
            fld.title = "رديف";
            currentPrintFields[5] = fld;

            for (int i = 0; i < currentPrintFields.Length; i++)
            {
                currentPrintFields[i].titleFont = common.PrintFontClass.fontListTitle;
                currentPrintFields[i].dataFont = common.PrintFontClass.fontListText;
            }

            // The three amount columns use the price font instead of the list text font set in the
            // loop above.
            currentPrintFields[0].dataFont = common.PrintFontClass.fontPrice;
            currentPrintFields[1].dataFont = common.PrintFontClass.fontPrice;
            currentPrintFields[2].dataFont = common.PrintFontClass.fontPrice;
        }

        public override void printHeader()
        {
            X = F_X;
            Y = F_Y;
            W = paperType.Width;
            // H is one line of the main title font; both title lines are centred across the full
            // paper width.
            H = PrintManagment.GetTextHeight(common.PrintFontClass.fontMainTitle, " ");

            printCenter("ليست دانش آموزان بدهکار", common.PrintFontClass.fontMainTitle, X, Y, W, H, false);
            Y += H;
            printCenter(SchoolAccounting.Properties.Settings.Default.currentOrgTitle, common.PrintFontClass.fontMainTitle, X, Y, W, H, false);
            Y += H;

            H = PrintManagment.GetTextHeight(common.PrintFontClass.fontListTitle, " ");
            // The column header band is two lines of the list title font tall.
            H = H * 2;
            foreach (common.printFields fld in currentPrintFields)
            {
                // Column width comes from integer arithmetic; for example, a 800-wide paper gives
                // the 17 percent column 17 * 800 / 100 = 136.
                W = fld.fieldPercent * paperType.Width / 100;

                doc.Graphics.FillRectangle(fillBrush, new Rectangle(X, Y, W, H));

                printCenter(commonFunction.getFarsiText(fld.title), fld.titleFont, X, Y, W, H, true);

                X += W;
            }

            Y += H;

            // Runs on every header call, so one print event is logged per page printed.
            common.EventsLogManager.SaveEvent(new EventsLogClass("ليست دانش آموزان بدهکار", "چاپ ليست دانش آموزان بدهکار", 0, 0, EventLogOperation.Print));
        }

        public override void printContent()
        {
            if (list == null)
                return;

            if (list.Length == 0)
                return;

            X = F_X;

            common.DebtorCreditorListClass itmd;

            int k = 0;
            H = PrintManagment.GetTextHeight(common.PrintFontClass.fontListText, " ");

            // Starts at printRowIndex rather than zero so that a later page continues after the
            // last row of the previous one.
            for (int i = printRowIndex; i < list.Length; i++)
            {
                itmd = list[i];
                k++;
                // Advanced before the row is drawn, so the row that triggers the page-break return
                // is still counted as printed.
                printRowIndex = printRowIndex + 1;

                // Only entries whose debtor exceeds creditor add to the total; for example, debtor
                // 500 and creditor 200 adds 300, while debtor 100 and creditor 250 adds nothing.
                if (itmd.debtor > itmd.creditor)
                {
                    debtorSum += (itmd.debtor - itmd.creditor);
                }
   
                string txt;
                decimal remain=itmd.debtor - itmd.creditor;
                X = F_X;
                int j = 0;
                foreach (common.printFields fld in currentPrintFields)
                {
                    W = fld.fieldPercent * paperType.Width / 100;

                    // Columns are matched by comparing field names with the entries of
                    // currentPrintFields, so the text chosen depends on the order of that array.
                    if (fld.fieldName.Equals(currentPrintFields[0].fieldName))
                    {
                        txt = commonFunction.changeToCurencyText(remain.ToString());

                        // A negative balance is shown as its absolute value followed by "-*"; for
                        // example, debtor 100 and creditor 250 gives remain -150, which prints as
                        // the formatted 150 with "-*" appended.
                        if (remain < 0)
                        {
                            remain *= -1;

                            txt = commonFunction.changeToCurencyText(remain.ToString());

                            txt +="-"+ "*";
                        }
                    }
                    else if (fld.fieldName.Equals(currentPrintFields[1].fieldName))
                    {
                        txt = commonFunction.changeToCurencyText(itmd.creditor.ToString());
                    }
                    else if (fld.fieldName.Equals(currentPrintFields[2].fieldName))
                    {
                        txt = commonFunction.changeToCurencyText(itmd.debtor.ToString());
                    }
                    else if (fld.fieldName.Equals(currentPrintFields[3].fieldName))
                    {
                        txt = itmd.name;
                    }
                    else if (fld.fieldName.Equals(currentPrintFields[4].fieldName))
                    {
                        txt = itmd.code;
                    }
                    else
                    {
                        // Uses i + 1, so row numbers continue across pages instead of restarting
                        // at 1.
                        txt = Convert.ToString( i + 1);
                    }

                    txt = commonFunction.getFarsiText(txt);

                    printRight(txt, fld.dataFont, X, Y, W, H, true);

                    X += W;
                    j++;
                }

                Y += H;

                // Checked after each row, so the last row on a page may cross into the reserved
                // footer space by less than one row height.
                if (Y >= (paperHeight - F_Y - FOOTER_HEIGHT))
                    return;
            }
        }

        public override void printFooter()
        {
            X = F_X;
            W = currentPrintFields[0].fieldPercent * paperType.Width / 100;
            // Doubles whatever H the previous call left, normally one list text line from
            // printContent, so this method relies on running after it.
            H = H * 2;
            doc.Graphics.FillRectangle(fillBrush, new Rectangle(X, Y, W, H));

            // The total is drawn under the balance column, and its label goes in the creditor
            // column next to it.
            printRight(commonFunction.getFarsiText(commonFunction.changeToCurencyText(debtorSum.ToString())), currentPrintFields[0].dataFont, X, Y, W, H, true);
            X += W;

            W = currentPrintFields[1].fieldPercent * paperType.Width / 100;
            printLeft("جمع كل", currentPrintFields[1].dataFont, X, Y, W, H, true);

            Y += H;

            X = F_X;
            W = 250;
            H = PrintManagment.GetTextHeight(common.PrintFontClass.fontAllText, " ");
            printCenter("مبالغ به ريال مي باشند", common.PrintFontClass.fontAllText, X, Y, W, H, false);

            // While rows remain, a continuation note is printed below the amounts note.
            if (hasNextPage())
            {
                Y += H;
                X = F_X;
                W = 250;
                printCenter("ادامه در صفحه بعد", common.PrintFontClass.fontAllText, X, Y, W, H, false);
            }
        }

        public override bool hasNextPage()
        {
            if (list == null)
                return false;

            if (list.Length == 0)
                return false;

            // Once every row has been printed (printRowIndex equals the list length), no further
            // page is requested.
            if (printRowIndex >= list.Length)
                return false;

            return true;
        }
    }
}
