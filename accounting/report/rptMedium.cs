/*
 * Prints one page of an account ledger report: a title block and column header, a row carried in
 * from the previous page, the account's document rows with a running balance, and a totals footer
 * with signers. printHeader, printContent and printFooter share the X/Y/W/H cursor fields and must
 * run in that order, because each continues from where the previous one left the cursor. The
 * running debtor and creditor sums and rowIndex move forward as rows are processed. The getters
 * return them, and they match the constructor's parameters, so the next page can start from them.
 * hasMoreRow is set at the end of printContent and decides the footer label and the answer of
 * hasNextPage.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using common;
using AccountingEngin;
namespace accounting.report
{
    /// <summary>
    /// Columns are laid out left to right from F_X in currentPrintFields order. Each column's width
    /// is its fieldPercent share of paperType.Width.
    /// </summary>
    public class rptMedium :PrintManager 
    {
        string SchoolName = "";

        /// <summary>
        /// Space kept free at the bottom of the page: printContent stops adding rows once Y reaches
        /// paperHeight - F_Y - FOOTER_HEIGHT.
        /// </summary>
        const int FOOTER_HEIGHT = 100;

        /// <summary>
        /// Limits the query to one fiscal year and supplies the start date that decides whether an
        /// opening-balance row is needed.
        /// </summary>
        long fiscalYearId;
        /// <summary>
        /// Drawing cursor and cell size shared by the print methods. Only printHeader resets Y (to
        /// F_Y); printContent and printFooter carry on from where the previous call left it.
        /// </summary>
        int X, Y, W, H;

        /// <summary>
        /// Account whose rows are listed; setAccountId can replace it between calls.
        /// </summary>
        long accountId;
        /// <summary>
        /// Index into the query result of the next row to print. It starts at firstRowIndex, and 0
        /// marks the first page, where earlier rows may be folded into an opening balance.
        /// </summary>
        int rowIndex;
        /// <summary>
        /// Running totals: carried in through the constructor, raised by every row summed in
        /// printContent, printed in the footer, and reset to zero after the final footer.
        /// </summary>
        decimal prePageDebtorSum;
        decimal prePageCreditorSum;
        /// <summary>
        /// True when printContent stopped while rows were still left in the result.
        /// </summary>
        bool hasMoreRow;

        /// <summary>
        /// Dates held as long values and compared numerically with each row's issueDate. Rows
        /// before startDate form the opening balance, a row after endDate ends the listing, and
        /// endDate also picks the signers.
        /// </summary>
        long startDate;
        long endDate;


        /// <summary>
        /// printContent compares startDate with this to decide whether an opening balance is
        /// needed.
        /// </summary>
        long fiscalYearStartDate;
        /// <summary>
        /// The connection is kept open across page calls and cleared in hasNextPage once no rows
        /// remain.
        /// </summary>
        DBAccess db;

        /// <summary>
        /// Builds the column list right away, so the layout exists before any print method runs.
        /// </summary>
        public rptMedium(PrintPageEventArgs doc, string SchoolName,int fiscalYearId, long accountId,
            decimal prePageDebtorSum, decimal prePageCreditorSum, int firstRowIndex,long startDate, long endDate,
            PaperTypeClass paperType)
            : base(doc, paperType)
        {
            db = commonFunction.getDB();
            db.KeepConnection = true;

            this.SchoolName = SchoolName;
            this.fiscalYearId = fiscalYearId;
            this.accountId = accountId;
            this.prePageDebtorSum = prePageDebtorSum;
            this.prePageCreditorSum = prePageCreditorSum;
            this.rowIndex = firstRowIndex;
            this.startDate = startDate;
            this.endDate = endDate;


            fiscalYearStartDate=FiscalYears.getFiscalYearStartDate(fiscalYearId);

            createPrintFields();
        }



        /// <summary>
        /// Defines seven columns whose percentages add up to 100 (14+4+14+14+38+11+5), so a row
        /// spans the paper width apart from integer truncation. The print methods reach columns by
        /// fixed indexes 0 to 6, so reordering this array means updating those indexes too.
        /// </summary>
        private void createPrintFields()
        {
            currentPrintFields = new printFields[7];
            printFields field = new printFields();
            field.fieldName = "creditorRemain";
            field.fieldPercent = 14;
            field.isDateField = false;
            field.colOrder = 0;
            field.title = "باقيمانده";
            currentPrintFields[0] = field;

            field = new printFields();
            field.fieldName = "determin";
            field.fieldPercent = 4;
            field.isDateField = false;
            field.colOrder = 1;
            field.title = "تشخيص";
            currentPrintFields[1] = field;

            field = new printFields();
            field.fieldName = "creditor";
            field.fieldPercent = 14;
            field.isDateField = false;
            field.colOrder = 2;
            field.title = "بستانکار";
            currentPrintFields[2] = field;

            field = new printFields();
            field.fieldName = "debtor";
            field.fieldPercent = 14;
            field.isDateField = false;
            field.colOrder = 3;
            field.title = "بدهکار";
            currentPrintFields[3] = field;

            field = new printFields();
            field.fieldName = "docTitle";
            field.fieldPercent = 38;
            field.isDateField = false;
            field.colOrder = 4;
            field.title = "شـــــــرح";
            currentPrintFields[4] = field;

            field = new printFields();
            field.fieldName = "issueDate";
            field.fieldPercent = 11;
            field.isDateField = true;
            field.colOrder = 5;
            field.title = "تاريخ";
            currentPrintFields[5] = field;

            field = new printFields();
            field.fieldName = "docNo";
            field.fieldPercent = 5;
            field.isDateField = false;
            field.colOrder = 6;
            field.title = "شماره روزنامه";
            currentPrintFields[6] = field;

            // Every column first gets the list fonts; the amount columns (0, 2, 3) and the date
            // column (5) then get their own data fonts.
            for (int i = 0; i < currentPrintFields.Length; i++)
            {
                currentPrintFields[i].titleFont = PrintFontClass.fontListTitle;
                currentPrintFields[i].dataFont = PrintFontClass.fontListText;
            }

            currentPrintFields[0].dataFont = PrintFontClass.fontPrice;
            currentPrintFields[2].dataFont = PrintFontClass.fontPrice;
            currentPrintFields[3].dataFont = PrintFontClass.fontPrice;
            currentPrintFields[5].dataFont = PrintFontClass.fontDate;

        }



        /// <summary>
        /// Draws the title block, the shaded column header and the row carried in from the previous
        /// page. Each title line puts a centered piece and a side-aligned piece on the same Y
        /// before moving down one main-title line height.
        /// </summary>
        public override void printHeader()
        {
            H = PrintManagment.GetTextHeight(PrintFontClass.fontMainTitle, " ");
            X = F_X;
            Y = F_Y;
            W = paperType.Width;

            printCenter("دفتر معين",
                PrintFontClass.fontMainTitle, X, Y, W, H, false);

            printRight("تاريخ گزارش :" + commonFunction.getFarsiText(System.DateTimeManager.ChangeDate(System.DateTimeManager.GetNowDateLong())),
                        PrintFontClass.fontDate, X, Y, W, H, false);

            Y += H;
            string str = SchoolName;
            printCenter(commonFunction.getFarsiText(str),
                PrintFontClass.fontMainTitle, X, Y, W, H, false);

            Y += H;

            // The account is looked up under the current organization setting; its code prints on
            // the left and its title on the right.
            AccountClass  account =AccountingEngin.Accounts.getAccountById(SchoolAccounting.Properties.Settings.Default.currentOrgId,accountId);

            printLeft(
             "شماره :  " +
                commonFunction.getFarsiText(account.accountCode.ToString()),
                PrintFontClass.fontMainTitle, X, Y, W, H, false);


            printRight(
                "حساب :  " + commonFunction.getFarsiText(account.title), PrintFontClass.fontMainTitle, X, Y, W, H, false);






            X = F_X;
            Y += H;

            // Width example: 14 percent of a width of 800 gives 14 * 800 / 100 = 112. Multiplying
            // before dividing keeps the integer truncation to one step.
            W = currentPrintFields[0].fieldPercent * paperType.Width / 100;
            // The header row has a fixed height of 60, which leaves room for the vertical titles
            // of the narrow columns 1 and 6.
            H = 60;
            doc.Graphics.FillRectangle(fillBrush,
              new Rectangle(X, Y, W, H));
            printCenter(currentPrintFields[0].title,
                currentPrintFields[0].titleFont, X, Y, W, H, true);
            X += W;



            W = currentPrintFields[1].fieldPercent * paperType.Width / 100;
            doc.Graphics.FillRectangle(fillBrush,
              new Rectangle(X, Y, W, H));
            // Column 1 is only 4 percent wide, so its title is drawn vertically, as is the title
            // of column 6 below.
            printCenterVretically("تشخيص",
                PrintFontClass.fontListTitle, X, Y, W, H, true);
            X += W;


            // The loop covers indexes 2 through 5; the last column is drawn separately after it.
            for (int i = 2; i < currentPrintFields.Length - 1; i++)
            {
                printFields field = currentPrintFields[i];
                W = field.fieldPercent * paperType.Width / 100;
                doc.Graphics.FillRectangle(fillBrush,
                    new Rectangle(X, Y, W, H));
                printCenter(commonFunction.getFarsiText(field.title),
                    field.titleFont, X, Y, W, H, true);
                X += W;
            }

            W = currentPrintFields[6].fieldPercent * paperType.Width / 100;
            doc.Graphics.FillRectangle(fillBrush,
              new Rectangle(X, Y, W, H));
            printCenterVretically("روزنامه شماره",
                PrintFontClass.fontListTitle, X, Y, W, H, true);




            // The carried-in balance is the absolute difference of the two sums, and the marker is
            // chosen by which sum is larger. Example: creditor 500 and debtor 800 give 300 with
            // the debtor marker. Equal sums give 0 and no marker.
            string determin = "";
            decimal creditorRemain = prePageCreditorSum - prePageDebtorSum;
            if (prePageCreditorSum > prePageDebtorSum)
            {
                determin = "بس";
            }
            else if (prePageCreditorSum < prePageDebtorSum)
            {
                creditorRemain = prePageDebtorSum - prePageCreditorSum;

                determin = "بد";
            }

            // An amount whose text is exactly "0" prints as an empty cell; the same rule is used
            // for each amount below.
            string amountText = creditorRemain.ToString();
            if (amountText.Equals("0"))
                amountText = "";

            X = F_X;
            Y += H;
            W = currentPrintFields[0].fieldPercent * paperType.Width / 100;
            // H switches from the header row's 60 to one list-text line height, and printContent
            // uses this H to step past this row.
            H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
            printRight(
                commonFunction.getFarsiText(commonFunction.changeToCurencyText(amountText)),
                currentPrintFields[0].dataFont,
                X, Y, W, H, true);
            X += W;

            W = currentPrintFields[1].fieldPercent * paperType.Width / 100;
            printRight(determin, currentPrintFields[4].dataFont,
                X, Y, W, H, true);
            X += W;

            W = currentPrintFields[2].fieldPercent * paperType.Width / 100;
            amountText = prePageCreditorSum.ToString();
            if (amountText.Equals("0"))
                amountText = "";
            printRight(
                commonFunction.getFarsiText(commonFunction.changeToCurencyText(amountText)),
                currentPrintFields[2].dataFont,
                X, Y, W, H, true);
            X += W;

            W = currentPrintFields[3].fieldPercent * paperType.Width / 100;
            amountText = prePageDebtorSum.ToString();
            if (amountText.Equals("0"))
                amountText = "";
            printRight(
                commonFunction.getFarsiText(commonFunction.changeToCurencyText(amountText)),
                currentPrintFields[3].dataFont,
                X, Y, W, H, true);
            X += W;

            W = currentPrintFields[4].fieldPercent * paperType.Width / 100;
            // The description cell holds the carried-forward label. The date and number cells are
            // printed empty so the row still has all seven cells.
            determin = "منقول از صفحه قبل";
            printCenter(determin,
                currentPrintFields[4].dataFont,
                X, Y, W, H, true);
            X += W;

            W = currentPrintFields[5].fieldPercent * paperType.Width / 100;
            printCenter("", PrintFontClass.fontListText, X, Y, W, H, true);

            X += W;

            W = currentPrintFields[6].fieldPercent * paperType.Width / 100;
            printCenter("", PrintFontClass.fontListText, X, Y, W, H, true);
        }

        /// <summary>
        /// Runs the account query on every page, then prints rows from rowIndex on until a stop
        /// condition is met. Rows come in docNo, then rowOrder order, not by date.
        /// </summary>
        public override void printContent()
        {

            db.SetTableName("docs INNER JOIN docRowsTemp ON docs.docId= docRowsTemp.docId");
            db.SetSelectFields("docs.title AS docTitle, docs.docNo, docs.issueDate, docRowsTemp.*");
            // Filters on the organization setting, the account and the fiscal year, with the
            // values concatenated into the condition text.
            string condition = "(docs.OrgId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId + ")AND(accountId=" + this.accountId +
                ")AND(docs.fiscalYearId="+fiscalYearId+")";
            db.SetCondition(condition);
            db.SetOrderBy("docs.docNo, docRowsTemp.rowOrder");

            // Steps past the carried-in row drawn by printHeader, using the H that printHeader
            // left set.
            Y += H;

            DataSet ds = db.GetDataSet();
            // With no rows nothing is printed, and hasMoreRow keeps its current value.
            if (commonFunction.isDataSetEmpty(ds)) return;

            DataRow row = null;
            int _count = 0;
            long issueDate=0;

            // On the first page (rowIndex 0) of a range that starts after the fiscal year began,
            // rows dated before startDate are summed but not listed, and then one opening-balance
            // row is printed. Example: two earlier rows with debtor 100 and 200 add 300 to
            // prePageDebtorSum, and rowIndex moves past both.
            if (rowIndex == 0 && startDate>fiscalYearStartDate)
            {
                row = ds.Tables[0].Rows[rowIndex];
                issueDate = Convert.ToInt64(row["issueDate"].ToString());
                // Stops at the first row, in query order, dated on or after startDate, or when the
                // rows run out. issueDate is refreshed only while another row exists.
                while (issueDate < startDate && rowIndex < ds.Tables[0].Rows.Count)
                {                    
                    // A row adds its debtor amount when its creditor text is "0", or its creditor
                    // amount when its debtor text is "0". A row where neither text is "0" changes
                    // neither sum.
                    if (row["creditor"].ToString().Equals("0"))
                    {
                        prePageDebtorSum += Convert.ToDecimal(row["debtor"].ToString());
                    }
                    else if (row["debtor"].ToString().Equals("0"))
                    {
                        prePageCreditorSum += Convert.ToDecimal(row["creditor"].ToString());
                    }

                    rowIndex++;
                    if (rowIndex < ds.Tables[0].Rows.Count)
                    {
                        row = ds.Tables[0].Rows[rowIndex];
                        issueDate = Convert.ToInt64(row["issueDate"].ToString());
                    }
                }

                // Same balance rule as the header: the absolute difference, with the marker of the
                // larger side.
                decimal creditorRemain = prePageCreditorSum - prePageDebtorSum;
                string determin = "";
                if (prePageCreditorSum > prePageDebtorSum)
                {
                    determin = "بس";
                }
                else if (prePageCreditorSum < prePageDebtorSum)
                {
                    creditorRemain = prePageDebtorSum - prePageCreditorSum;
                    determin = "بد";
                }

                X = F_X;
                W = currentPrintFields[0].fieldPercent * paperType.Width / 100;
                H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
                string str = creditorRemain.ToString();
                if (str.Equals("0")) str = "";
                printRight(
                    commonFunction.getFarsiText(commonFunction.changeToCurencyText(str)),
                    currentPrintFields[0].dataFont,
                    X, Y, W, H, true);
                X += W;


                W = currentPrintFields[1].fieldPercent * paperType.Width / 100;
                printRight(determin, currentPrintFields[4].dataFont,
                    X, Y, W, H, true);
                X += W;

                W = currentPrintFields[2].fieldPercent * paperType.Width / 100;
                str = prePageCreditorSum.ToString();
                if (str.Equals("0")) str = "";
                printRight(
                    commonFunction.getFarsiText(commonFunction.changeToCurencyText(str)),
                    currentPrintFields[2].dataFont,
                    X, Y, W, H, true);
                X += W;

                W = currentPrintFields[3].fieldPercent * paperType.Width / 100;
                str = prePageDebtorSum.ToString();
                if (str.Equals("0")) str = "";
                printRight(
                    commonFunction.getFarsiText(commonFunction.changeToCurencyText(str)),
                    currentPrintFields[3].dataFont,
                    X, Y, W, H, true);
                X += W;

                W = currentPrintFields[4].fieldPercent * paperType.Width / 100;
                // This row carries the opening-balance label and has the same seven-cell layout as
                // the carried-in row.
                determin = "مانده از قبل";
                printCenter(determin,
                    currentPrintFields[4].dataFont,
                    X, Y, W, H, true);
                X += W;

                W = currentPrintFields[5].fieldPercent * paperType.Width / 100;
                printCenter("", PrintFontClass.fontListText, X, Y, W, H, true);

                X += W;

                W = currentPrintFields[6].fieldPercent * paperType.Width / 100;
                printCenter("", PrintFontClass.fontListText, X, Y, W, H, true);

                // Moves below the opening-balance row so the first listed row does not overlap it.
                Y += H;


            }

            // The first row of the page is held to endDate too; the look-ahead in the loop checks
            // only the rows after it.
            if (rowIndex < ds.Tables[0].Rows.Count &&
                Convert.ToInt64(ds.Tables[0].Rows[rowIndex]["issueDate"].ToString()) > endDate)
                rowIndex = ds.Tables[0].Rows.Count;

            // oldH keeps the line height in effect before the loop. baseHeaghtw adds up the
            // printed row heights in steps of 25.
            X = F_X;
            int oldH = H;
            int baseHeaghtw=0;
            for (int i = rowIndex; i < ds.Tables[0].Rows.Count; i++)
            {
                H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
                row = ds.Tables[0].Rows[i];
                row = PrintManagment.RepairDataRow(row);
                _count++;
                

                // A row whose height is twice oldH counts twice toward _count.
                if (H == 2 * oldH)
                    _count++;


                // Same summing rule as the skip loop above, so each printed row updates the
                // running totals before its balance is shown.
                if (row["creditor"].ToString().Equals("0"))
                {
                    prePageDebtorSum += Convert.ToDecimal(row["debtor"].ToString());
                }
                else if (row["debtor"].ToString().Equals("0"))
                {
                    prePageCreditorSum += Convert.ToDecimal(row["creditor"].ToString());
                }


                string determin = "";
                // Balance after this row. Example: creditor total 1000 and debtor total 400 give
                // 600 with the creditor marker.
                decimal creditorRemain = prePageCreditorSum - prePageDebtorSum;
                if (prePageCreditorSum > prePageDebtorSum)
                {
                    determin = "بس";
                }
                else if (prePageCreditorSum < prePageDebtorSum)
                {
                    creditorRemain = prePageDebtorSum - prePageCreditorSum;
                    determin = "بد";
                }

                X = F_X;
                // Each cell's value is chosen by column name: the computed balance and marker, or
                // the row's own values for the other columns. Every value then has "0" blanked and
                // goes through currency formatting and text conversion.
                foreach (printFields field in currentPrintFields)
                {                    
                    string data = "";
                    W = field.fieldPercent * paperType.Width / 100;

                    if (field.fieldName.Equals("determin"))
                    {
                        data = determin;
                    }
                    else if (field.fieldName.Equals("creditorRemain"))
                    {
                        data = creditorRemain.ToString();
                    }
                    else if (field.fieldName.Equals("creditor"))
                    {
                        data = row["creditor"].ToString();
                    }
                    else if (field.fieldName.Equals("debtor"))
                    {
                        data = row["debtor"].ToString();
                    }
                    else
                    {
                        data = row[field.fieldName].ToString();
                    }

                    // The date column's long value is turned into display text with
                    // DateTimeManager.ChangeDate.
                    if (field.isDateField)
                    {
                        data = System.DateTimeManager.ChangeDate(Convert.ToInt64(data));
                    }

                    if (field.isDateField)
                    {
                        data = System.DateTimeManager.ChangeDate(
                            Convert.ToInt64(row[field.fieldName].ToString()));
                    }

                    if (data.Equals("0"))
                        data = "";

                    data = commonFunction.changeToCurencyText(data);
                    data = commonFunction.getFarsiText(data);
                    string[] split;
                    // docTitle is wrapped to 10 less than its column width and the other columns
                    // to their full width. printRight receives the resulting lines.
                    if (field.fieldName.Equals("docTitle"))
                    {
                        split = PrintManagment.SpliteText(field.dataFont, data, W - 10);
                    }
                    else
                    {
                        split = PrintManagment.SpliteText(field.dataFont, data, W);
                    }

                    printRight(split, field.dataFont,
                        X, Y, W, H, true);                    
                    X += W;
                }
                Y += H ;
                // Integer division counts height in steps of 25: an H of 50 adds 2, and an H of 24
                // adds 0.
                baseHeaghtw += H / 25;


                rowIndex++;


                // Stops the page once the height counter reaches the GeneralBookMaxRow setting.
                if (baseHeaghtw >= SchoolAccounting.Properties.Settings.Default.GeneralBookMaxRow)
                {
                    break;
                }

                // Looks ahead at the next row. If it is dated after endDate, rowIndex jumps to the
                // end, so hasMoreRow becomes false and no later page follows.
                if (rowIndex < ds.Tables[0].Rows.Count)
                {
                    row = ds.Tables[0].Rows[rowIndex];
                    issueDate = Convert.ToInt64(row["issueDate"].ToString());

                    if (issueDate > endDate)
                        rowIndex = ds.Tables[0].Rows.Count;
                }

                // issueDate keeps its last value when there is no next row to read.
                if (issueDate > endDate)
                {
                    break;
                }

                // Stops before the rows reach the space kept for the footer.
                if (Y >= paperHeight - F_Y - FOOTER_HEIGHT)
                {
                    break;
                }

                // Also stops each time _count reaches a multiple of GeneralBookMaxRow. Example:
                // with a setting of 30, the page stops after the 30th counted row.
                if (_count % SchoolAccounting.Properties.Settings.Default.GeneralBookMaxRow == 0)
                {
                    break;
                }

            }

            // When every row has been handled, rowIndex goes back to 0.
            hasMoreRow = rowIndex < ds.Tables[0].Rows.Count;
            if (!hasMoreRow)
            {
                rowIndex = 0;
            }

        }

        /// <summary>
        /// Draws a shaded totals row at the current Y (balance, marker, creditor sum, debtor sum
        /// and a label), then an amounts note and the signer block.
        /// </summary>
        public override void printFooter()
        {
            H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
            string determin = "";
            decimal creditorRemain = prePageCreditorSum - prePageDebtorSum;
            if (prePageCreditorSum > prePageDebtorSum)
            {
                determin = "بس";
            }
            else if (prePageCreditorSum < prePageDebtorSum)
            {
                creditorRemain = prePageDebtorSum - prePageCreditorSum;

                determin = "بد";
            }


            string amountText = creditorRemain.ToString();
            if (amountText.Equals("0"))
                amountText = "";
            X = F_X;
            W = currentPrintFields[0].fieldPercent * paperType.Width / 100;
            doc.Graphics.FillRectangle(fillBrush,
              new Rectangle(X, Y, W, H));
            printRight(commonFunction.getFarsiText(commonFunction.changeToCurencyText(amountText)),
                currentPrintFields[0].dataFont,
                X, Y, W, H, true);
            X += W;



            W = currentPrintFields[1].fieldPercent * paperType.Width / 100;
            doc.Graphics.FillRectangle(fillBrush,
              new Rectangle(X, Y, W, H));
            printRight(determin, currentPrintFields[1].dataFont,
                X, Y, W, H, true);
            X += W;

            W = currentPrintFields[2].fieldPercent * paperType.Width / 100;
            amountText = prePageCreditorSum.ToString();
            if (amountText.Equals("0"))
                amountText = "";
            doc.Graphics.FillRectangle(fillBrush,
              new Rectangle(X, Y, W, H));
            printRight(commonFunction.getFarsiText(commonFunction.changeToCurencyText(amountText)),
                currentPrintFields[2].dataFont,
                X, Y, W, H, true);
            X += W;

            W = currentPrintFields[3].fieldPercent * paperType.Width / 100;
            amountText = prePageDebtorSum.ToString();
            if (amountText.Equals("0"))
                amountText = "";
            doc.Graphics.FillRectangle(fillBrush,
              new Rectangle(X, Y, W, H));
            printRight(commonFunction.getFarsiText(commonFunction.changeToCurencyText(amountText)),
                currentPrintFields[3].dataFont,
                X, Y, W, H, true);
            X += W;

            W = currentPrintFields[4].fieldPercent * paperType.Width / 100;
            // On the last page the label marks the grand total, and the sums are reset after being
            // printed, so the getters then return 0. Otherwise the label marks the carry to the
            // next page and the sums are kept.
            if (!hasMoreRow)
            {
                determin = "جمع کل";
                prePageCreditorSum = 0;
                prePageDebtorSum = 0;
            }
            else
                determin = "نقل به صفحه بعد";

            printCenter(determin, PrintFontClass.fontListText, X, Y, W, H, false);

            Y += H;

            // X goes back to F_X but W is still the description column width, so the note is
            // centered in a span that wide at the left edge.
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");
           
            X = F_X;
            printCenter("مبالغ به ريال مي باشند",
                    PrintFontClass.fontAllText, X, Y, W, H, false);

            Y += 2 * H;
            // This width is replaced when signers are found.
            W = paperType.Width / 5;
            X = F_X;


            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");
            SchoolAccounting.BasicTablesManager basicTablesManager=new SchoolAccounting.BasicTablesManager();
            int _count = 0;
            // Signers are looked up for the current organization as of endDate. _count, set by
            // reference, splits the page width into equal slots, and each signer with a non-empty
            // name takes the next slot, with post above name.
            SignerClass _signer = basicTablesManager.GetSigners(SchoolAccounting.Properties.Settings.Default.currentOrgId,endDate,ref _count);
            if (_signer != null)
            {                
                W = paperType.Width / _count;
                if (!_signer.Name1.Equals(""))
                {
                    printCenter(_signer.Post1,
                                PrintFontClass.fontSigner, X, Y, W, H, false);
                    printCenter(_signer.Name1,
                        PrintFontClass.fontSigner, X, Y + H, W, H, false);
                    X += W;
                }
                if (!_signer.Name2.Equals(""))
                {
                    printCenter(_signer.Post2,
                                PrintFontClass.fontSigner, X, Y, W, H, false);
                    printCenter(_signer.Name2,
                        PrintFontClass.fontSigner, X, Y + H, W, H, false);
                    X += W;
                }
                if (!_signer.Name3.Equals(""))
                {
                    printCenter(_signer.Post3,
                                PrintFontClass.fontSigner, X, Y, W, H, false);
                    printCenter(_signer.Name3,
                        PrintFontClass.fontSigner, X, Y + H, W, H, false);
                    X += W;
                }
                if (!_signer.Name4.Equals(""))
                {
                    printCenter(_signer.Post4,
                                PrintFontClass.fontSigner, X, Y, W, H, false);
                    printCenter(_signer.Name4,
                        PrintFontClass.fontSigner, X, Y + H, W, H, false);
                    X += W;
                }
                if (!_signer.Name5.Equals(""))
                {
                    printCenter(_signer.Post5,
                                PrintFontClass.fontSigner, X, Y, W, H, false);
                    printCenter(_signer.Name5,
                        PrintFontClass.fontSigner, X, Y + H, W, H, false);
                    X += W;
                }
            }

        }

        /// <summary>
        /// Calls db.Clear only when no rows remain, so the connection kept in the constructor stays
        /// in use across pages.
        /// </summary>
        public override bool hasNextPage()
        {
            if (hasMoreRow)
            {
                return true;
            }
            {
                db.Clear();
                return false;
            }
        }

        /// <summary>
        /// These getters return the running sums, which match the constructor's sum parameters for
        /// building the next page.
        /// </summary>
        public decimal getPrePageDebtorSum()
        {
            return prePageDebtorSum;
        }

        public decimal getPrePageCreditorSum()
        {
            return prePageCreditorSum;
        }

        /// <summary>
        /// Returns the same value as getRowIndex: the next row to print, or 0 after the last page.
        /// </summary>
        public int getLastRowIndex()
        {
            return rowIndex;
        }

        public bool hasOtherRow()
        {
            return hasMoreRow;
        }

        public int getRowIndex()
        {
            return rowIndex;
        }


        /// <summary>
        /// Changes the account for later header and content calls; rowIndex and the sums are left
        /// as they are.
        /// </summary>
        public void setAccountId(long accountId)
        {
            this.accountId = accountId;
        }
    }
}
