/*
 * Builds the accounting reports offered on the reports menu. Each public Print entry point may
 * first ask for arguments through frmReportArguments. It then gathers rows from the database into
 * a DataGridView, an array or the docRowsTemp table, and passes a page factory to Print. Print
 * attaches a PrintPage handler that asks the factory for the page's report object, handing it the
 * previous page's object, and runs header, content and footer until hasNextPage is false. Queries
 * are limited to the organisation in the settings, and those over documents or sessions also to
 * the current fiscal year.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using AccountingEngin;
using common;
using SchoolAccounting.Properties;

namespace accounting.report
{
    /// <summary>
    /// گزارشهاي حسابداري از منوي گزارشات: آرگومانهاي هر گزارش با frmReportArguments گرفته مي شود، رديفهاي آن از
    /// پايگاه داده خوانده مي شود و صفحات از مسير چاپ (تصوير صفحات و پيش نمايش) نمايش داده مي شود
    /// </summary>
    public static class AccountingReports
    {
        /// <summary>
        /// These settings are read on every access, so a query or report uses whatever organisation
        /// and fiscal year are current at the moment it runs.
        /// </summary>
        static long OrgId { get { return Settings.Default.currentOrgId; } }
        static int FiscalYearId { get { return Settings.Default.currentFiscalYearId; } }

        /// <summary>
        /// تنظيم کاغذ گزارش؛ هر بار نمونه تازه، چون سازنده PrintManager حاشيه ها را از آن کم مي کند
        /// </summary>
        static PaperTypeClass Paper()
        {
            return PrintManagment.GetPaperSetting(PrintManagment.GetPrintFontsFileName());
        }

        /// <summary>
        /// چاپ صفحات يک گزارش: nextPage گزارش هر صفحه را مي دهد (با گزارش صفحه قبل، در صفحه اول null)
        /// </summary>
        public static void Print(string filePrefix, Func<PrintPageEventArgs, PrintManager, PrintManager> nextPage)
        {
            // Captured by the PrintPage delegate, so it carries the current page's report object
            // from one PrintPage call to the next.
            PrintManager report = null;
            PrintDocument pd = new PrintDocument();
            PaperTypeClass paper = Paper();
            PrintManagment.SetDocumntSize(pd, paper);
            pd.PrintPage += delegate(object sender, PrintPageEventArgs ev)
            {
                // The factory gets null on the first page and the previous page's report
                // afterwards. Most callers answer with `pre ?? new ...`, so one object serves
                // every page. PrintMedium instead builds a new object for each page, seeded from
                // the previous one.
                report = nextPage(ev, report);
                report.setDocument(ev);
                report.printHeader();
                report.printContent();
                report.printFooter();
                ev.HasMorePages = report.hasNextPage();
                // After the last page the slot is cleared. If the same document is printed again,
                // the factory is called with null and builds a fresh report rather than reusing
                // one that has run out of pages.
                if (!ev.HasMorePages) report = null;
            };
            PrintManagment.ShowPrintedPages(pd, filePrefix, paper);
        }

        static frmReportArguments Ask(frmReportArguments frm)
        {
            frm.ShowDialog();
            // winState becomes NEXT_STATE only when btnOk_Click accepts the input. Closing the
            // dialog any other way leaves CANCEL_STATE, and the caller gets null and stops.
            return frm.winState == vars.NEXT_STATE ? frm : null;
        }

        /// <summary>
        /// values: مقادير @p0، @p1، ... پس از @orgId و @fiscalYearId در متن sql
        /// </summary>
        static DataTable Select(string sql, params object[] values)
        {
            DBAccess db = commonFunction.getDB("docs");
            db.SelectSql = sql;
            // @orgId and @fiscalYearId are added to every query, even when the SQL does not use
            // them. The extra values are named with the prefix "p" after them.
            db.AddParameter("orgId", OrgId);
            db.AddParameter("fiscalYearId", FiscalYearId);
            db.AddParameterList("p", values);
            DataTable dt = db.GetDataSet().Tables[0];
            db.Clear();
            return dt;
        }

        /// <summary>
        /// FROM و WHERE رديفهاي اسناد آموزشگاه و سال مالي جاري؛ rows جدول رديفها (يا پيوند آن)
        /// </summary>
        static string DocsOfYear(string rows, string more)
        {
            // `more` is appended directly after the closing parenthesis, so callers start it with
            // AND, GROUP BY or HAVING. `rows` must expose the name docRows for the join. For
            // example, DocsOfYear("docRows", "AND(docs.issueDate<=@p0)") gives " FROM docRows
            // INNER JOIN docs ON docs.docId=docRows.docId WHERE
            // (docs.orgId=@orgId)AND(docs.fiscalYearId=@fiscalYearId)AND(docs.issueDate<=@p0)".
            return " FROM " + rows + " INNER JOIN docs ON docs.docId=docRows.docId WHERE (docs.orgId=@orgId" +
                ")AND(docs.fiscalYearId=@fiscalYearId)" + more;
        }

        static decimal Amount(object value)
        {
            // A SUM over no non-null values comes back as DBNull, and this turns it into 0.
            return value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        }

        static DataGridView Grid(params string[] columns)
        {
            DataGridView dgv = new DataGridView();
            // With the add-row turned off, Rows.Count counts only the rows the code added. The
            // rowIndex columns depend on this to number rows 1, 2, 3.
            dgv.AllowUserToAddRows = false;
            // Each name serves as both the column name and its header text. The report classes
            // read the columns by these names.
            foreach (string c in columns) dgv.Columns.Add(c, c);
            return dgv;
        }

        // ---------------------------------------------------------------- موجودي حسابهاي بانکي

        /// <summary>
        /// مانده حسابهاي بانکي تا تاريخ داده شده، با ستونهاي گزارش rptBankRemain
        /// </summary>
        public static DataGridView BankRemainRows(long endDate)
        {
            // The accounts are loaded for the organisation before getBankAccounts reads them.
            Accounts.loadAccounts(OrgId);
            AccountClass[] banks = Accounts.getBankAccounts(OrgId);
            DataGridView dgv = Grid("AccountRemain", "BankNo", "BankBranch", "BankName", "accountCode", "rowIndex");
            // With no bank accounts the grid keeps its columns and has no rows.
            if (banks == null) return dgv;
            Dictionary<long, decimal> remains = new Dictionary<long, decimal>();
            // One grouped query returns, for every account in the year, the sum of debits minus
            // the sum of credits up to and including endDate. For example, debtor 500000 and
            // creditor 200000 give a remain of 300000.
            foreach (DataRow r in Select("SELECT docRows.accountId, SUM(docRows.debtor) AS debtor, SUM(docRows.creditor) AS creditor" +
                DocsOfYear("docRows", "AND(docs.issueDate<=@p0) GROUP BY docRows.accountId"), endDate).Rows)
                remains[Convert.ToInt64(r["accountId"])] = Amount(r["debtor"]) - Amount(r["creditor"]);
            foreach (AccountClass a in banks)
            {
                decimal remain;
                // TryGetValue leaves remain at 0 for a bank account with no rows, so that account
                // is still listed with a zero balance.
                remains.TryGetValue(a.accountId, out remain);
                // Values must follow the column order passed to Grid. rowIndex is Rows.Count + 1
                // taken before the add.
                dgv.Rows.Add(remain.ToString(), a.bankAccountNo, a.bankAccountBranch, a.bankAccountName,
                    a.accountCode.ToString(), (dgv.Rows.Count + 1).ToString());
            }
            return dgv;
        }

        public static void PrintBankRemain()
        {
            // This report takes no item list and no start date, only an end date.
            frmReportArguments frm = Ask(new frmReportArguments("مانده حسابهاي بانکي", null, false, true));
            if (frm == null) return;
            long endDate = frm.endDate.GetDateLong();
            DataGridView dgv = BankRemainRows(endDate);
            // dgv and endDate are captured by the factory. Paper() is called again here so the
            // report gets its own paper object.
            Print("BankRemain", (ev, pre) => pre ?? new rptBankRemain(ev, OrgId, dgv, endDate, Paper()));
        }

        // ---------------------------------------------------------------- مجوز صدور چک

        public static void PrintChequeCertificate()
        {
            // The item list holds the organisation's cheques from every fiscal year, ordered by
            // serial number, with chequeId as the value.
            frmReportArguments frm = new frmReportArguments("مجوز صدور چک", "چک", false, false);
            DBAccess db = commonFunction.getDB("cheques");
            db.SetCondition("orgId=@orgId");
            db.AddParameter("orgId", OrgId);
            db.SetOrderBy("serialNo");
            foreach (DataRow r in db.GetDataSet().Tables[0].Rows)
                frm.cmbItem.Add("سريال " + r["serialNo"] + " - " + commonFunction.changeToCurencyText(r["amount"].ToString()) + " ريال",
                    Convert.ToInt64(r["chequeId"]));
            // The connection is cleared before the dialog opens, once the combo has been filled.
            db.Clear();
            if (Ask(frm) == null) return;
            PrintChequeCertificate(frm.cmbItem.selectedValue);
        }

        /// <summary>
        /// Prints one cheque directly without asking, for callers that already know its id.
        /// </summary>
        public static void PrintChequeCertificate(long chequeId)
        {
            Print("Cheque", (ev, pre) => pre ?? new rptChequeCertificate(ev, chequeId, Paper()));
        }

        // ---------------------------------------------------------------- دانش آموزان بدهکار

        /// <summary>
        /// دانش آموزاني که حساب بدهکار آنها (Student.DebtorAccountId) در اسناد سال مالي جاري مانده دارد
        /// </summary>
        public static DebtorCreditorListClass[] DebtorRows()
        {
            List<DebtorCreditorListClass> list = new List<DebtorCreditorListClass>();
            // Inner joins on Student.DebtorAccountId, so a student with no rows on that account in
            // the year is left out. HAVING keeps students whose debit and credit sums differ,
            // whichever side is larger.
            foreach (DataRow r in Select("SELECT Student.ID, Student.DebtorAccountId, Student.FirstName, Student.LastName, " +
                "SUM(docRows.debtor) AS debtor, SUM(docRows.creditor) AS creditor" +
                DocsOfYear("(Student INNER JOIN docRows ON docRows.accountId=Student.DebtorAccountId)", " GROUP BY Student.ID, Student.DebtorAccountId, Student.FirstName, Student.LastName" +
                " HAVING SUM(docRows.debtor)<>SUM(docRows.creditor) ORDER BY Student.ID")).Rows)
            {
                DebtorCreditorListClass item = new DebtorCreditorListClass();
                item.studentId = Convert.ToInt64(r["ID"]);
                // id holds the student's debtor account, while code holds the student ID as text.
                item.id = Convert.ToInt64(r["DebtorAccountId"]);
                item.code = r["ID"].ToString();
                item.name = r["FirstName"] + " " + r["LastName"];
                item.debtor = Amount(r["debtor"]);
                item.creditor = Amount(r["creditor"]);
                list.Add(item);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Takes no arguments: the list covers the whole current fiscal year.
        /// </summary>
        public static void PrintDebtorList()
        {
            DebtorCreditorListClass[] list = DebtorRows();
            Print("DebtorList", (ev, pre) => pre ?? new rptDebtorList(ev, list, Paper()));
        }

        // ---------------------------------------------------------------- دفتر معين

        /// <summary>
        /// رديفهاي دفتر معين يک حساب در docRowsTemp: رديفهاي اسناد سال مالي جاري روي خود حساب و زيرحسابهاي آن،
        /// به نام همان حساب
        /// </summary>
        public static void FillLedgerRows(long accountId)
        {
            Accounts.loadAccounts(OrgId);
            List<long> ids = new List<long>();
            ids.Add(accountId);
            // ids grows while the loop walks it, so children appended on the way are visited in
            // turn and every descendant at any depth is collected. Contains stops an account from
            // being added twice. For example, account 10 with child 11 and grandchild 12 gives
            // [10, 11, 12].
            for (int i = 0; i < ids.Count; i++)
                foreach (AccountClass a in Accounts.accounts)
                    if (a.parentId == ids[i] && !ids.Contains(a.accountId)) ids.Add(a.accountId);
            string docsOfYear = "(SELECT docId FROM docs WHERE (orgId=@orgId)AND(fiscalYearId=@fiscalYearId))";
            DBAccess db = commonFunction.getDB("docRowsTemp");
            db.AddParameter("accountId", accountId);
            db.AddParameter("orgId", OrgId);
            db.AddParameter("fiscalYearId", FiscalYearId);
            // Earlier temp rows for this account in this year are removed first, so running the
            // report again does not duplicate them.
            db.ExecuteSQL("DELETE FROM docRowsTemp WHERE (accountId=@accountId)AND(docId IN " + docsOfYear + ")");
            db.ResetFieldCount();
            // After ResetFieldCount the INSERT's parameters are added again, in the order they
            // appear in its SQL text: @accountId, the id list, @orgId, @fiscalYearId.
            db.AddParameter("accountId", accountId);
            // The returned parameter names are joined into the IN list of the INSERT.
            string names = db.AddParameterList("id", ids);
            db.AddParameter("orgId", OrgId);
            db.AddParameter("fiscalYearId", FiscalYearId);
            // Every copied row is stored under the requested account's id, so sub-account rows
            // appear in the ledger as rows of the parent. No date filter is applied here; the
            // range goes to rptMedium.
            db.ExecuteSQL("INSERT INTO docRowsTemp (docId, accountId, debtor, creditor, rowOrder) SELECT docId, @accountId" +
                ", debtor, creditor, rowOrder FROM docRows WHERE (accountId IN (" + names + "))AND(docId IN " + docsOfYear + ")");
            db.Clear();
        }

        public static void PrintMedium()
        {
            frmReportArguments frm = new frmReportArguments("دفتر معين", "حساب", true, true);
            Accounts.loadAccounts(OrgId);
            // The combo is filled only when an account list exists.
            if (Accounts.accounts != null)
                foreach (AccountClass a in Accounts.accounts)
                    frm.cmbItem.Add(a.accountCode + " - " + a.title, a.accountId);
            if (Ask(frm) == null) return;
            PrintMedium(frm.cmbItem.selectedValue, frm.startDate.GetDateLong(), frm.endDate.GetDateLong());
        }

        /// <summary>
        /// هر صفحه يک rptMedium است که جمعهاي منقول و رديف شروع را از صفحه قبل مي گيرد
        /// </summary>
        public static void PrintMedium(long accountId, long startDate, long endDate)
        {
            FillLedgerRows(accountId);
            // The temp rows must be filled before printing starts, because the pages are built
            // from docRowsTemp.
            Print("Medium", delegate(PrintPageEventArgs ev, PrintManager pre)
            {
                // The first page starts with zero carried debit and credit sums and row 0. Later
                // pages carry the previous page's sums and last row index forward.
                rptMedium page = (rptMedium)pre;
                if (page == null)
                    return new rptMedium(ev, Settings.Default.currentOrgTitle, FiscalYearId, accountId, 0, 0, 0, startDate, endDate, Paper());
                return new rptMedium(ev, Settings.Default.currentOrgTitle, FiscalYearId, accountId, page.getPrePageDebtorSum(),
                    page.getPrePageCreditorSum(), page.getLastRowIndex(), startDate, endDate, Paper());
            });
        }

        // ---------------------------------------------------------------- صورتجلسه شوراي مالي

        public static void PrintSessions()
        {
            frmReportArguments frm = new frmReportArguments("صورتجلسه شوراي مالي", "جلسه", false, false);
            DBAccess db = commonFunction.getDB("sessions");
            // The session list is limited to the current organisation and fiscal year, ordered by
            // session number.
            db.SetCondition("(orgId=@orgId)AND(fiscalYearId=@fiscalYearId)");
            db.AddParameter("orgId", OrgId);
            db.AddParameter("fiscalYearId", FiscalYearId);
            db.SetOrderBy("sessionNo");
            foreach (DataRow r in db.GetDataSet().Tables[0].Rows)
                frm.cmbItem.Add("جلسه شماره " + r["sessionNo"] + " - " + DateTimeManager.ChangeDate(Convert.ToInt64(r["sessionDate"])),
                    Convert.ToInt64(r["sessionId"]));
            db.Clear();
            if (Ask(frm) == null) return;
            PrintSessions(frm.cmbItem.selectedValue);
        }

        public static void PrintSessions(long sessionId)
        {
            Print("Session", (ev, pre) => pre ?? new rptSessions(ev, OrgId, FiscalYearId, sessionId, Paper()));
        }

        // ---------------------------------------------------------------- پرداختهاي تنخواه

        /// <summary>
        /// پرداختهاي حسابهاي تنخواه (رديفهاي بستانکار) در بازه تاريخ، با ستونهاي گزارش rptTankhahPayment
        /// </summary>
        public static DataGridView TankhahRows(long startDate, long endDate)
        {
            Accounts.loadAccounts(OrgId);
            AccountClass[] tankhah = Accounts.getTankhahAccounts(OrgId);
            DataGridView dgv = Grid("amount", "title", "docDate", "docNo", "rowIndex2");
            // Returning early when there are no petty-cash accounts also avoids an empty IN list
            // in the SQL.
            if (tankhah == null) return dgv;
            // The dates take @p0 and @p1. Each account id is named with the current count of
            // values before it is added, so its name matches its position: with two accounts they
            // are @p2 and @p3.
            List<object> values = new List<object> { startDate, endDate };
            List<string> ids = new List<string>();
            foreach (AccountClass a in tankhah) { ids.Add("@p" + values.Count); values.Add(a.accountId); }
            // Only credit rows (payments) in the date range are kept, ordered by date, document
            // number and row order.
            foreach (DataRow r in Select("SELECT docs.docNo, docs.issueDate, docs.title, docRows.creditor" +
                DocsOfYear("docRows", "AND(docs.issueDate>=@p0)AND(docs.issueDate<=@p1)AND(docRows.creditor>0)AND(docRows.accountId IN (" +
                string.Join(",", ids) + ")) ORDER BY docs.issueDate, docs.docNo, docRows.rowOrder"), values.ToArray()).Rows)
                dgv.Rows.Add(r["creditor"].ToString(), r["title"].ToString(), DateTimeManager.ChangeDate(Convert.ToInt64(r["issueDate"])),
                    r["docNo"].ToString(), (dgv.Rows.Count + 1).ToString());
            return dgv;
        }

        public static void PrintTankhahPayment()
        {
            frmReportArguments frm = Ask(new frmReportArguments("پرداختهاي تنخواه", null, true, true));
            if (frm == null) return;
            long startDate = frm.startDate.GetDateLong(), endDate = frm.endDate.GetDateLong();
            DataGridView dgv = TankhahRows(startDate, endDate);
            Print("Tankhah", (ev, pre) => pre ?? new rptTankhahPayment(ev, dgv, startDate, endDate, Paper()));
        }
    }
}
