/*
 * Prints a set of accounting documents through the PrintManager page cycle, keeping its place in
 * docIndex and rowIndex across pages. The constructor loads each id with DocManager, keeps only
 * documents of the given organisation and fiscal year, and turns their rows into print text.
 * printHeader draws the document header and column titles. printContent prints rows until the
 * bottom limit. printFooter prints the totals and moves to the next document only once every row
 * of the current one is out. A long document therefore continues on the next page under a repeated
 * header.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using common;

namespace accounting.report
{
    /// <summary>
    /// چاپ اسناد حسابداري انتخاب شده: هر سند از صفحه اي تازه، با سرسند، رديفها (سرفصل بستانکار کمي به چپ)،
    /// جمع بدهکار و بستانکار؛ سندي که در يک صفحه جا نشود در صفحه بعد ادامه مي يابد
    /// </summary>
    public class rptDocs : PrintManager
    {
        /// <summary>
        /// Space kept clear at the bottom: rows stop once Y reaches paperHeight - F_Y -
        /// FOOTER_HEIGHT.
        /// </summary>
        const int FOOTER_HEIGHT = 150;
        /// <summary>
        /// A drawing cursor and cell size shared by the header, content and footer methods; each
        /// method resets it before use.
        /// </summary>
        int X, Y, W, H;
        List<docClass> docs = new List<docClass>();
        List<PrintDocRowClass[]> docRows = new List<PrintDocRowClass[]>();
        /// <summary>
        /// The document being printed and its next row. Both advance only in printContent and
        /// printFooter.
        /// </summary>
        int docIndex = 0;
        int rowIndex = 0;
        /// <summary>
        /// Set by printContent when the current document's last row has been printed. printFooter
        /// then prints the totals and advances.
        /// </summary>
        bool docFinished;

        public rptDocs(PrintPageEventArgs doc, long orgId, int fiscalYearId, long[] docIds, PaperTypeClass paperType)
            : base(doc, paperType)
        {
            AccountingEngin.DocManager manager = new AccountingEngin.DocManager();
            foreach (long docId in docIds)
            {
                docClass d = manager.getDoc(docId);
                // Missing documents and those from another organisation or fiscal year are skipped
                // quietly.
                if (d == null || d.orgId != orgId || d.fiscalYearId != fiscalYearId)
                    continue;
                docs.Add(d);
                docRows.Add(getPrintRows(d));
            }
            createPrintFields();
        }

        private PrintDocRowClass[] getPrintRows(docClass d)
        {
            List<PrintDocRowClass> rows = new List<PrintDocRowClass>();
            foreach (docRowClass r in d.docRows)
            {
                AccountClass a = AccountingEngin.Accounts.getAccountById(d.orgId, r.accountId);
                // The parent account's title fills the general-account column. An unknown account
                // prints its id as the title, with blank code and parent.
                AccountClass parent = a == null ? null : AccountingEngin.Accounts.getAccountById(d.orgId, a.parentId);
                rows.Add(new PrintDocRowClass(
                    r.creditor == 0 ? "" : commonFunction.changeToCurencyText(r.creditor.ToString()),
                    r.debtor == 0 ? "" : commonFunction.changeToCurencyText(r.debtor.ToString()),
                    parent == null ? "" : parent.title,
                    a == null ? r.accountId.ToString() : a.title,
                    a == null ? "" : a.accountCode.ToString(),
                    (rows.Count + 1).ToString(),
                    r.creditor > r.debtor));
            }
            return rows.ToArray();
        }

        private void createPrintFields()
        {
            // از چپ به راست: بستانکار، بدهکار، حساب کل، شرح سرفصل، کد، رديف (جمع درصدها 100)
            string[] names = { "creditor", "debtor", "detail", "title", "code", "rowIndex" };
            string[] titles = { "بستانکار", "بدهکار", "حساب کل", "سرفصل", "کد حساب", "رديف" };
            // The percentages add up to 100. Each column's width is percent × paper width / 100
            // with integer division; for example 17% of 800 is 136.
            int[] percents = { 17, 17, 20, 28, 11, 7 };
            currentPrintFields = new printFields[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                currentPrintFields[i] = new printFields();
                currentPrintFields[i].fieldName = names[i];
                currentPrintFields[i].title = titles[i];
                currentPrintFields[i].fieldPercent = percents[i];
                currentPrintFields[i].colOrder = i;
                currentPrintFields[i].titleFont = PrintFontClass.fontListTitle;
                // The first two columns, the amounts, use the price font.
                currentPrintFields[i].dataFont = i < 2 ? PrintFontClass.fontPrice : PrintFontClass.fontListText;
            }
        }

        public override void printHeader()
        {
            X = F_X;
            Y = F_Y;
            W = paperType.Width;
            // Once no document remains, the header only resets the cursor and draws nothing.
            if (docIndex >= docs.Count)
                return;
            docClass d = docs[docIndex];
            H = PrintManagment.GetTextHeight(PrintFontClass.fontMainTitle, " ");
            printCenter(SchoolAccounting.Properties.Settings.Default.currentOrgTitle, PrintFontClass.fontMainTitle, X, Y, W, H, false);
            Y += H;
            printCenter("سند حسابداري", PrintFontClass.fontMainTitle, X, Y, W, H, false);
            Y += H;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontDate, " ");
            printRight(commonFunction.getFarsiText("شماره سند : " + d.docNo), PrintFontClass.fontDate, X, Y, W, H, false);
            printLeft(commonFunction.getFarsiText("تاريخ : " + DateTimeManager.ChangeDate(d.issueDate)), PrintFontClass.fontDate, X, Y, W, H, false);
            Y += H;
            printRight(commonFunction.getFarsiText("شرح سند : " + d.title), PrintFontClass.fontDate, X, Y, W, H, false);
            Y += H;

            // The column-title row is twice the height of one line of title text.
            H = 2 * PrintManagment.GetTextHeight(PrintFontClass.fontListTitle, " ");
            foreach (printFields item in currentPrintFields)
            {
                W = item.fieldPercent * paperType.Width / 100;
                doc.Graphics.FillRectangle(fillBrush, new System.Drawing.Rectangle(X, Y, W, H));
                printCenter(item.title, item.titleFont, X, Y, W, H, true);
                X += W;
            }
            Y += H;
        }

        public override void printContent()
        {
            docFinished = false;
            if (docIndex >= docs.Count)
                return;
            PrintDocRowClass[] rows = docRows[docIndex];
            H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
            // Rows are printed until the document ends or the next row would start inside the
            // reserved footer space.
            while (rowIndex < rows.Length && Y < paperHeight - F_Y - FOOTER_HEIGHT)
            {
                PrintDocRowClass r = rows[rowIndex++];
                string[] values = { r.creditor, r.debtor, r.detail, r.title, r.code, r.rowIndex };
                X = F_X;
                for (int i = 0; i < values.Length; i++)
                {
                    W = currentPrintFields[i].fieldPercent * paperType.Width / 100;
                    // سرفصل رديف بستانکار با کمي فاصله از راست چاپ مي شود
                    int indent = (i == 3 && r.isLeft) ? 20 : 0;
                    printRect(X, Y, W, H);
                    printRight(commonFunction.getFarsiText(values[i]), currentPrintFields[i].dataFont, X, Y, W - indent, H, false);
                    X += W;
                }
                Y += H;
            }
            docFinished = rowIndex >= rows.Length;
        }

        private void printRect(int x, int y, int w, int h)
        {
            doc.Graphics.DrawRectangle(pen, x, y, w, h);
        }

        public override void printFooter()
        {
            if (docIndex >= docs.Count)
                return;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontListText, " ");
            X = F_X;
            // Totals are printed only under a document's last rows. Otherwise the next page
            // repeats the header and continues from rowIndex.
            if (docFinished)
            {
                docClass d = docs[docIndex];
                W = currentPrintFields[0].fieldPercent * paperType.Width / 100;
                printRight(commonFunction.getFarsiText(commonFunction.changeToCurencyText(d.creditorSum.ToString())), PrintFontClass.fontPrice, X, Y, W, H, true);
                X += W;
                W = currentPrintFields[1].fieldPercent * paperType.Width / 100;
                printRight(commonFunction.getFarsiText(commonFunction.changeToCurencyText(d.debtorSum.ToString())), PrintFontClass.fontPrice, X, Y, W, H, true);
                X += W;
                W = 0;
                for (int i = 2; i < currentPrintFields.Length; i++)
                    W += currentPrintFields[i].fieldPercent * paperType.Width / 100;
                printRight("جمع", PrintFontClass.fontListTitle, X, Y, W, H, true);
                // Moving on here makes the next page start with the next document's header from
                // row 0.
                docIndex++;
                rowIndex = 0;
            }
            // The note that amounts are in rials is printed two lines below, on every page,
            // including pages that continue a document.
            Y += 2 * H;
            printCenter("مبالغ به ريال مي باشند", PrintFontClass.fontAllText, F_X, Y, 250, H, false);
        }

        public override bool hasNextPage()
        {
            return docIndex < docs.Count;
        }
    }
}
