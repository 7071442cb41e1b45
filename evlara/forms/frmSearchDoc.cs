/*
 * Searches accounting documents of the current fiscal year and organization and lists them in a
 * paged grid, from which one document can be printed or opened for editing. Filter controls feed
 * searchDocs, which builds a SQL WHERE string, loads every match into myDocs and calls showDocs to
 * fill the grid with the page picked by currentPage and the maxRowInSearchList setting. The
 * isFirstTime2 flag is shared by all handlers: while it is true, searchDocs does nothing and the
 * TextChanged handlers skip their work, so code can set several controls in a row without firing a
 * search or clearing filters midway. Typing into one filter box clears most of the other filters,
 * so most searches run on one filter plus the dates.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Printing;

namespace evlara.forms
{
	public partial class frmSearchDoc : DockContent
	{
		
		/// <summary>
		/// Print-run flag: true means pd_PrintDocs must build a new report on its next page. It is
		/// set before each print and again after the last page.
		/// </summary>
		private bool isFirstTime = true;
		/// <summary>
		/// XX and YY keep the grid-relative position of the last right mouse press, which is where
		/// the context menu opens.
		/// </summary>
		private int XX = 0;
		private int YY = 0;
        /// <summary>
        /// Suppression flag: while it is true, searchDocs returns at once and the TextChanged
        /// handlers leave the other filters alone. It starts true so nothing runs while the
        /// constructor fills the combo boxes.
        /// </summary>
        public bool isFirstTime2 = true;
		private TextBox txtChequeNo;
		private Label label2;
		private DataGridView dataGridView1;
		private Button button2;
		private Label label18;
		private Label label7;
		private Label label6;
        public ComboBox cmbAccounts;
        public Label label1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mnuEditProperty;
        public Label label4;
        public CheckBox checkBox1;
        private Label lblCount;
        private Label label5;
        /// <summary>
        /// Report built on the first printed page and reused for the following pages of the same
        /// run.
        /// </summary>
        private accounting.report.rptDocs docsPrint = null;
        /// <summary>
        /// All rows of the last search. Pages are views over this table, so paging never goes back
        /// to the database.
        /// </summary>
        private DataSet myDocs = null;
        private TextBox txtPage;
        private Button button6;
        private Button button5;
        private Button button3;
        private TextBox txtDocNo;
        private TextBox txtDocTitle;
        private TextBox txtCreditorFrom;
        private TextBox txtDebtorFrom;
        public Label label8;
        private Label label9;
        public ComboBox cmbMiddleAccounts;
        public Label lblMiddle;
        private GroupBox groupBox1;
        private ImageList imageList1;
        /// <summary>
        /// Zero-based page shown in the grid; txtPage shows this value plus one.
        /// </summary>
        private int currentPage = 0;
        public int winState = common.vars.CANCEL_STATE;
        /// <summary>
        /// Shared progress window used by searchDocs and showDocs. It is hidden rather than closed,
        /// so it can be shown again.
        /// </summary>
        private common.frmProgress progressForm = new common.frmProgress();
        private System.FaDate faDate2;
        private System.FaDate faDate1;
        private TextBox txtDebtorTo;
        private Label label11;
        private Label label12;
        private Label label10;
        private Label label3;
        private TextBox txtCreditorTo;
        /// <summary>
        /// accountIds[i] is the id of combo item i + 1, because item 0 of cmbAccounts is the
        /// all-accounts entry. middleAccountIds pairs with cmbMiddleAccounts the same way.
        /// </summary>
        private List<Int64> accountIds = new List<Int64>();
        private List<Int64> middleAccountIds = new List<Int64>();
        /// <summary>
        /// Documents passed to the report. It is set to a single id before each print.
        /// </summary>
        private Int64[] selectedDocIds = null;
        /// <summary>
        /// Row of the last right click, read by the context menu; -1 means none.
        /// </summary>
        private int mouseDownRowIndex = -1;
        private int mouseDownColumnIndex = -1;
		private DataGridViewTextBoxColumn rowIndex;
		private DataGridViewTextBoxColumn docId;
		private DataGridViewTextBoxColumn docNo;
		private DataGridViewTextBoxColumn docTitle;
		private DataGridViewTextBoxColumn issueDate;
		private DataGridViewTextBoxColumn debtorAmount;
		private DataGridViewTextBoxColumn creditorAmount;
		private DataGridViewImageColumn detail;
        /// <summary>
        /// Re-entry guard for repairTextBox, whose own Text assignment raises TextChanged again.
        /// </summary>
        private bool checkCurency = true;
		/// <summary>
		/// The order of steps matters. Accounts must be loaded before the combo indices are set,
		/// and isFirstTime2 stays true until both combos are at index 0, so the chain of
		/// SelectedIndexChanged events starts no search. Only the final call runs the first search.
		/// </summary>
		public frmSearchDoc()
		{
			InitializeComponent();
            setFirstDate();
            common.frmProgress progress = new common.frmProgress();
            // DoEvents lets the progress window paint before the account loading blocks the UI
            // thread.
            progress.Show(); Application.DoEvents(); progress.TopLevel = true; progress.TopMost = true;
            progress.progressBar1.Value = 0; progress.progressBar1.Maximum = 2;
            loadAccounts();
            cmbAccounts.SelectedIndex = 0;
            cmbMiddleAccounts.SelectedIndex = 0;
            progress.progressBar1.Value += 1;
            progress.progressBar1.Value += 1;
            progress.Close();
            isFirstTime2 = false;
            searchDocs();
		}

		void button2_Click(object sender, System.EventArgs e)
		{            
            Close();
		}

        /// <summary>
        /// KeyPreview is set, so this handler sees keys before the focused control. The shared
        /// handler runs first, then PageUp goes back a page and PageDown goes forward.
        /// Keys.PageDown and Keys.Next share one value, so the name can come back as either, and
        /// both are checked.
        /// </summary>
        private void frmRopsitoryList_KeyDown(object sender, KeyEventArgs e)
        {            
            string keyCode = e.KeyCode.ToString().ToUpper();
            common.frmInterface.HandleKeyDown(this, sender, e);
            if (keyCode.Equals("PAGEUP"))
            {
                button5_Click(sender, e);
            }
            else if (keyCode.Equals("PAGEDOWN") || keyCode.Equals("NEXT"))
            {
                button6_Click(sender, e);
            }
        }
                
        /// <summary>
        /// Rebuilds the whole result set from the filter controls and shows page one. Each active
        /// filter appends a clause to condition. Because condition always starts with the fiscal
        /// year and organization clauses, orExpress always comes out as AND here.
        /// </summary>
        private void searchDocs()
        {
            if (isFirstTime2) return;
            dataGridView1.Rows.Clear();
            lblCount.Text = "0";
            currentPage = 0;
            // Assigning Text moves the caret, so its position is saved before the title is
            // repaired and restored after.
            int temp = txtDocTitle.SelectionStart;
            txtDocTitle.Text = common.commonFunction.RepairFarsiText(txtDocTitle.Text);
            txtDocTitle.SelectionStart = temp;
            string condition = "(docs.fiscalYearId=" +
               SchoolAccounting.Properties.Settings.Default.currentFiscalYearId + ")"+
               "AND(docs.orgId=" +
               SchoolAccounting.Properties.Settings.Default.currentOrgId + ")";
            string orExpress = "";
            #region Dates
            // Dates are filtered only when the check box is ticked. The picker values are compared
            // as long numbers with docs.issueDate.
            if (checkBox1.Checked)
            {
                condition = condition + "AND(docs.issueDate>=" + getStartDate().ToString() + ")";
                condition = condition + "AND(docs.issueDate<=" + getEndDate().ToString() + ")";
            }
            #endregion
            #region DocNo
            // Convert.ToInt64 only validates. Text that does not parse as a 64-bit integer throws,
            // the catch swallows the error and the document-number filter is dropped.
            if (!txtDocNo.Text.Trim().Equals(""))
            {
                try
                {
                    Convert.ToInt64(txtDocNo.Text.Trim());
                    orExpress = (condition.Equals("") ? "" : "AND");
                    condition = condition + orExpress + "(docs.docNo=" + txtDocNo.Text.Trim() + ")";
                }
                catch { }
            }
            #endregion
            #region sharhe sanad
            if (!txtDocTitle.Text.Trim().Equals(""))
            {
                orExpress = (condition.Equals("") ? "" : "AND");
                // Substring match on the title. Doubling single quotes keeps the typed text inside
                // the SQL string literal.
                condition = condition + orExpress + "(docs.title LIKE '%" + txtDocTitle.Text.Trim().Replace("'", "''") + "%')";
            }
            #endregion
           
            #region shomare cheque
            // The cheque number is validated the same way and selects documents that own a cheque
            // with that serial number.
            if (!txtChequeNo.Text.Trim().Equals(""))
            {
                try
                {
                    Convert.ToInt64(txtChequeNo.Text.Trim());
                    orExpress = (condition.Equals("") ? "" : "AND");
                    condition = condition + orExpress + "(docs.docId IN " +
                    "(SELECT docId FROM cheques WHERE serialNo=" +
                                       txtChequeNo.Text.Trim() + "))";

                }
                catch { }
            }
            #endregion
            #region shomare sarfasl
            // The middle-account choice takes precedence over the top-level one, because its list
            // holds only children of the selected top-level account. Index 0 in either combo means
            // no account filter, hence the - 1 when looking up the id.
            if (cmbMiddleAccounts.SelectedIndex > 0)
            {
                orExpress = (condition.Equals("") ? "" : "AND");
                condition = condition + orExpress + "(docs.docId IN (SELECT docId FROM docRows WHERE accountId=" + middleAccountIds[cmbMiddleAccounts.SelectedIndex - 1] + "))";
            }
            else 
            {
                if (cmbAccounts.SelectedIndex > 0)
                {
                    orExpress = (condition.Equals("") ? "" : "AND");
                    condition = condition + orExpress + "(docs.docId IN (SELECT docId FROM docRows WHERE accountId=" + accountIds[cmbAccounts.SelectedIndex - 1] + "))";
                }
            }
            #endregion
            #region debtorSection
            // The debtor range applies only when the From box has text. Each bound goes through
            // removeNonNumericChar and Convert.ToDecimal, and a bound that fails to parse stays 0.
            // A document matches if its debtorSum is in range, if any of its rows has a debtor
            // amount in range, or if a debit-side row (debtor greater than creditor) has a detail
            // amount in range.
            if (!txtDebtorFrom.Text.Trim().Equals(""))
            {
                decimal minDebtor = 0;
                decimal maxDebtor = 0;
                try
                {
                    minDebtor = Convert.ToDecimal(common.commonFunction.removeNonNumericChar(txtDebtorFrom.Text.Trim()));
                }
                catch { }
                try
                {
                    maxDebtor = Convert.ToDecimal(common.commonFunction.removeNonNumericChar(txtDebtorTo.Text.Trim()));
                }
                catch { }
                orExpress = (condition.Equals("") ? "" : "AND");
                string expr = "(((docs.debtorSum>=" + minDebtor + ")AND(docs.debtorSum<=" + maxDebtor + ")) " +
                    "OR (docs.docId IN (SELECT docId FROM docRows WHERE (debtor>=" + minDebtor + ")AND(debtor<=" + maxDebtor + "))) " +
                    "OR (docs.docId IN (SELECT docId FROM docRows WHERE (debtor>creditor)AND" +
                    "(docRowId IN (SELECT docRowId FROM docRowDetails WHERE (amount>=" + minDebtor + ")AND" +
                    "(amount<=" + maxDebtor + "))))))";
                condition = condition + orExpress + expr;
            
            }
            #endregion
            #region creditorSection
            // Mirror of the debtor section for credit amounts, using creditorSum, creditor, and
            // rows where creditor exceeds debtor.
            if (!txtCreditorFrom.Text.Trim().Equals(""))
            {
                decimal minCreditor = 0;
                decimal maxCreditor = 0;
                try
                {
                    minCreditor = Convert.ToDecimal(common.commonFunction.removeNonNumericChar(txtCreditorFrom.Text.Trim()));
                }
                catch { }
                try
                {
                    maxCreditor = Convert.ToDecimal(common.commonFunction.removeNonNumericChar(txtCreditorTo.Text.Trim()));
                }
                catch { }
                orExpress = (condition.Equals("") ? "" : "AND");
                string expr = "(((creditorSum>=" + minCreditor + ")AND(creditorSum<=" + maxCreditor + ")) " +
                    "OR (docs.docId IN (SELECT docId FROM docRows WHERE (creditor>=" + minCreditor + ")AND(creditor<=" + maxCreditor + "))) " +
                    "OR (docs.docId IN (SELECT docId FROM docRows WHERE (creditor>debtor)AND" +
                    "(docRowId IN (SELECT docRowId FROM docRowDetails WHERE (amount>=" + minCreditor + ")AND" +
                    "(amount<=" + maxCreditor + "))))))";
                condition = condition + orExpress + expr;

            }
            #endregion
            // The sort order follows the global DocSortBase setting: by issueDate then docNo, or
            // by docNo alone.
            common.DBAccess mydb = common.commonFunction.getDB("docs");            
            mydb.SetCondition(condition);            
            if (common.Variables.DocSortBase == common.DocSortType.Date)
                mydb.SetOrderBy("issueDate, docNo");            
            else 
                mydb.SetOrderBy("docNo");
            progressForm.Show(); Application.DoEvents(); progressForm.TopLevel = true; progressForm.TopMost = true;
            progressForm.progressBar1.Value = 0;
            
            myDocs = mydb.GetDataSet();
            // With no match, the grid and count were already cleared above, so only the progress
            // window needs hiding.
            if (common.commonFunction.isDataSetEmpty(myDocs))
            {
                mydb.Clear();
                this.progressForm.Hide();                
            }
            else
            {
                mydb.Clear();
                // The bar maximum is the full row count, while showDocs adds one step per
                // displayed row, so the value stays within the maximum.
                progressForm.progressBar1.Maximum = myDocs.Tables[0].Rows.Count;
                lblCount.Text = myDocs.Tables[0].Rows.Count.ToString();
                myDocs.Tables[0].Columns.Add("rowIndex");
                showDocs();
            }
        }

        /// <summary>
        /// Fills the grid with the rows of page currentPage from myDocs. Setting txtPage here runs
        /// txtPage_TextChanged, but that handler finds the page equal to currentPage and does
        /// nothing. isFirstTime2 is held true while filling.
        /// </summary>
        public void showDocs()
        {
            isFirstTime2 = true;
            dataGridView1.Rows.Clear();
            progressForm.Show(); Application.DoEvents(); progressForm.TopLevel = true; progressForm.TopMost = true;
            progressForm.progressBar1.Value = 0;            
            if (common.commonFunction.isDataSetEmpty(myDocs))
            {
                isFirstTime2 = false;
                return;
            }                
            int j = 0;
                txtPage.Text = Convert.ToString(currentPage + 1);
                lblCount.Text = myDocs.Tables[0].Rows.Count.ToString();
                // Worked example with maxRowInSearchList 10 and 25 rows on page 2: firstIndex is
                // 20 and lastIndex is 29, clamped to 24, so five grid rows are added in one call
                // and filled in order.
                int firstIndex = currentPage * SchoolAccounting.Properties.Settings.Default.maxRowInSearchList;
                int lastIndex = (currentPage + 1) * SchoolAccounting.Properties.Settings.Default.maxRowInSearchList - 1;
                if (lastIndex > myDocs.Tables[0].Rows.Count - 1)
                    lastIndex = myDocs.Tables[0].Rows.Count - 1;                
                dataGridView1.Rows.Add(lastIndex - firstIndex + 1);
                DataGridViewRow dr;
                DataRow p;
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    p = myDocs.Tables[0].Rows[i];
                    // Odd grid rows get a light blue background for striping. j counts grid rows
                    // and i counts table rows.
                    if (j % 2 == 1)
                    {
                        dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.FromArgb(225, 236, 252);
                    }
                    dr = dataGridView1.Rows[j];
                    // i + 1 is the 1-based position across all pages, so row numbering continues
                    // from page to page.
                    updateGridRowValues(dr, p, i + 1);
                    j++;
                    progressForm.progressBar1.Value += 1;
                }
                this.isFirstTime2 = false;
                progressForm.Hide();                
        }

        /// <summary>
        /// Copies one document row into a grid row, looking up cells by column name. Amounts are
        /// formatted by changeToCurencyText. issueDate is a long that DateTimeManager.ChangeDate
        /// turns into display text, and any failure there just leaves the date cell empty.
        /// </summary>
        private void updateGridRowValues(DataGridViewRow dr, DataRow p, int rIndex)
        {
            dr.Cells[this.rowIndex.Name].Value = rIndex.ToString();
            dr.Cells[this.docId.Name].Value = p["docId"].ToString();
            dr.Cells[this.docTitle.Name].Value = p["title"].ToString();
            dr.Cells[this.docNo.Name].Value = p["docNo"].ToString();
            dr.Cells[this.debtorAmount.Name].Value = common.commonFunction.changeToCurencyText(p["debtorSum"].ToString());
            dr.Cells[this.creditorAmount.Name].Value = common.commonFunction.changeToCurencyText(p["creditorSum"].ToString());
            try
            {
                dr.Cells[this.issueDate.Name].Value = common.commonFunction.getFarsiText(DateTimeManager.ChangeDate(Convert.ToInt64(p["issueDate"].ToString())));                
            }
            catch { }
            dr.Cells["detail"].ToolTipText = "چاپ";
        }
        
        /// <summary>
        /// Rounds the row count up to a whole number of pages to find the last zero-based page.
        /// With a page size of 10, 25 rows give t = 25 + 10 - 5 = 30 and totalPage 2, while 20 rows
        /// give t = 20 and totalPage 1. Moving forward is allowed while currentPage is below that.
        /// </summary>
        private bool hasNextPage()
        {
            if (common.commonFunction.isDataSetEmpty(myDocs))
                return false;
            int t = myDocs.Tables[0].Rows.Count % SchoolAccounting.Properties.Settings.Default.maxRowInSearchList;
            if (t == 0)
                t = myDocs.Tables[0].Rows.Count;
            else 
                t = myDocs.Tables[0].Rows.Count + SchoolAccounting.Properties.Settings.Default.maxRowInSearchList - t;
            int totalPage = t / SchoolAccounting.Properties.Settings.Default.maxRowInSearchList - 1;
            if (currentPage < totalPage)
                return true;                        
            return false;
        }

        /// <summary>
        /// Page 0 is the first page, so only a positive page can go back.
        /// </summary>
        private bool hasPreviousPage()
        {
            if (currentPage > 0)
                return true;
            return false;
        }
        
        /// <summary>
        /// Start of the date filter, as the long value from the FaDate control that is compared
        /// with docs.issueDate.
        /// </summary>
        public long getStartDate()
        {
            return faDate1.GetDateLong();
        }
        
        public long getEndDate()
        {
            return faDate2.GetDateLong();
        }
        
        public void setStartDate(long date)
        {
            long t = date;
            faDate1.SetDate(t);
        }
        
        public void setEndDate(long date)
        {            
            long t = date;            
            faDate2.SetDate(t);
        }
        
        /// <summary>
        /// Default range: the start picker gets what DateTimeManager.subtractInteger returns for
        /// the current date long and 7, and the end picker gets the current date. The range filters
        /// only once checkBox1 is ticked.
        /// </summary>
        private void setFirstDate()
        {
            long t = DateTimeManager.subtractInteger(
                Convert.ToInt64(DateTimeManager.GetNowDateLong()), 7);
            faDate1.SetDate(t);
            t = Convert.ToInt64(DateTimeManager.GetNowDateLong());
            faDate2.SetDate(t);
        }



        /// <summary>
        /// Typing a cheque number clears the other filters, so the search runs on the cheque alone.
        /// isFirstTime2 is raised first, so neither the clearing nor the account reset, with its
        /// chain into the middle-account combo, starts a search or further clearing. The search
        /// itself waits for Enter.
        /// </summary>
        private void txtCheque_TextChanged(object sender, EventArgs e)
        {
            if (isFirstTime2) return;
            isFirstTime2 = true;
            txtDocTitle.Text = "";
            txtDocNo.Text = "";            
            txtCreditorFrom.Text = "";
            txtDebtorFrom.Text = "";
            this.cmbAccounts.SelectedIndex = 0;
            isFirstTime2 = false;
        }

        /// <summary>
        /// Fills cmbAccounts with the top-level accounts (parentId 0) from the shared account list
        /// and keeps accountIds in the same order after the all-accounts entry at index 0. If no
        /// accounts are loaded, only that entry remains.
        /// </summary>
        private void loadAccounts()
        {
            accountIds.Clear();
            cmbAccounts.Items.Clear();            
            cmbAccounts.Items.Add("همه سرفصل ها");
            if (AccountingEngin.Accounts.accounts == null)
                return;
            
            foreach (common.AccountClass p in AccountingEngin.Accounts.accounts)
                if (p.parentId == 0)
                {
                    accountIds.Add(p.accountId);
                    cmbAccounts.Items.Add(p.title);
                }
        }
        
        /// <summary>
        /// Selects the combo item whose id matches; the + 1 skips the all-accounts entry. Setting
        /// SelectedIndex reloads the middle-account combo through its event. An unknown id leaves
        /// the selection unchanged.
        /// </summary>
        public void selectAccount(Int64 accountId)
        {
            if (accountIds == null)
                return;
            if (accountIds == null)
                return;
            for (int i = 0; i < accountIds.Count; i++)
            {
                if (accountIds[i] == accountId)
                {
                    cmbAccounts.SelectedIndex = i + 1;
                }
            }
        
        }

        /// <summary>
        /// Rebuilds cmbMiddleAccounts with the children of the chosen top-level account. With the
        /// all-accounts entry chosen, or nothing selected, only the all entry is listed, so no
        /// middle filter is possible.
        /// </summary>
        private void loadMiddleAccounts()
        {
            middleAccountIds.Clear();
            cmbMiddleAccounts.Items.Clear();
            cmbMiddleAccounts.Items.Add("همه حساب ها");
            if (AccountingEngin.Accounts.accounts == null)
                return;
            if (cmbAccounts.SelectedIndex <= 0)
                return;
            foreach (common.AccountClass p in AccountingEngin.Accounts.accounts)
                if (p.parentId == this.accountIds[cmbAccounts.SelectedIndex - 1])
                {
                    middleAccountIds.Add(p.accountId);
                    cmbMiddleAccounts.Items.Add(p.title);
                }
        }

        /// <summary>
        /// Counterpart of selectAccount for the middle combo. It needs the top-level account
        /// selected first, since the list holds only that account's children. Setting the index
        /// fires a search unless isFirstTime2 is true.
        /// </summary>
        public void selectMiddleAccount(Int64 middleAccountId)
        {
            if (middleAccountIds == null)
                return;
            if (middleAccountIds.Count == 0)
                return;

            for (int i = 0; i < middleAccountIds.Count; i++)
                if (middleAccountIds[i] == middleAccountId)
                {
                    cmbMiddleAccounts.SelectedIndex = i + 1;
                }


        }
        
        /// <summary>
        /// Handles the print button in the detail column. A printer must be configured first. If
        /// errors are flagged or the fiscal year is not up to date, CheckErrors runs, and any error
        /// list it finds stops the print and shows the errors. Otherwise the books are rebuilt when
        /// the fiscal year is still not up to date, and only then is the one document printed.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name.Equals("detail"))
            {
                // The hidden docId column carries the document id of the clicked row.
                Int64 t = Convert.ToInt64(dataGridView1.Rows[e.RowIndex].Cells[this.docId.Name].Value.ToString());
                if (common.vars.PRINTER_NAME.Equals(""))
                {
                    string t2 = "هيچ چاپگري انتخاب نشده است(يا نصب نشده است)";
                    t2 = t2 + "براي انتخاب چاپگر در منو تنظيمات بر روي گزينه تنظيمات سيستم کليک کنيد و سپس در قسمت تنظيمات چاپ، چاپگر را انتخاب کنيد";
                    common.FarsiMSGBox.Show(t2);
                    return;
                }
                
                if (common.Variables.HAS_ERROR ||
                    !AccountingEngin.FiscalYears.isFiscalYearUpdated(
                    SchoolAccounting.Properties.Settings.Default.currentOrgId, 
                    SchoolAccounting.Properties.Settings.Default.currentFiscalYearId))
                {
                    common.CheckErrors myerr = new common.CheckErrors();
                    common.errorDetail[] mye = myerr.getErrors();
                    if (mye != null)
                    {
                        common.FarsiMSGBox.Show("قبل از چاپ بايد اشکالات اسناد را برطرف نمائيد ");
                        frmCheckErrors f = new frmCheckErrors(mye);
                        f.ShowDialog();
                        return;                        
                    }
                }


                selectedDocIds = new Int64[1];
                selectedDocIds[0] = t;

                if (selectedDocIds == null)
                {
                    return;
                }
                // Paper settings come from the print fonts file and are shared by the rebuild step
                // and the page size.
                common.PaperTypeClass setting = common.PrintManagment.GetPaperSetting(common.PrintManagment.GetPrintFontsFileName());
                        
                if (!AccountingEngin.FiscalYears.isFiscalYearUpdated(
                    SchoolAccounting.Properties.Settings.Default.currentOrgId, 
                    SchoolAccounting.Properties.Settings.Default.currentFiscalYearId))
                {
                    common.frmProgress progress = new common.frmProgress();
                    progress.Show(); Application.DoEvents(); progress.TopMost = true; progress.TopLevel = true;
                    AccountingEngin.DocManager op = new AccountingEngin.DocManager();
                    op.restoring_books(progress.progressBar1, setting);
                    progress.Close();
                }
                
                    
                // Reset so that the first PrintPage call builds a new report for selectedDocIds.
                isFirstTime = true;
                PrintDocument pd = new PrintDocument();
                common.PrintManagment.SetDocumntSize(pd, setting);
                pd.PrintPage += new PrintPageEventHandler(pd_PrintDocs);
                common.PrintManagment.ShowPrintedPages(pd, "doc", setting);                        
            }
            
        }
        
        /// <summary>
        /// PrintPage handler. The report object is created on the first page of a run and kept in
        /// docsPrint, so later pages continue where it stopped. Each page prints a header, content
        /// and footer, and HasMorePages follows the report. After the last page isFirstTime is set
        /// again, so the next run starts a fresh report.
        /// </summary>
        private void pd_PrintDocs(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            if (isFirstTime)
            {
                isFirstTime = false;
                common.PaperTypeClass setting = common.PrintManagment.GetPaperSetting(common.PrintManagment.GetPrintFontsFileName());
                        
                docsPrint = new accounting.report.rptDocs(ev, 
                    SchoolAccounting.Properties.Settings.Default.currentOrgId, 
                    SchoolAccounting.Properties.Settings.Default.currentFiscalYearId, 
                    this.selectedDocIds, setting);
            }
            common.PrintManager cdoc = docsPrint;
            cdoc.setDocument(ev);
            cdoc.printHeader();
            cdoc.printContent();
            cdoc.printFooter();
            ev.HasMorePages = cdoc.hasNextPage();
            if (!cdoc.hasNextPage())
            {
                this.isFirstTime = true;
            }

        }

        /// <summary>
        /// A new top-level account refreshes the middle list and selects its all entry. That
        /// selection change runs searchDocs unless isFirstTime2 is set.
        /// </summary>
        private void stateId_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadMiddleAccounts();
            cmbMiddleAccounts.SelectedIndex = 0;
        }

        /// <summary>
        /// Context-menu edit: opens the right-clicked document in frmCreateDoc. When the dialog
        /// ends in NEXT_STATE, the saved document is read back by createdDocIds[0] and only that
        /// grid row is refreshed, keeping its page-wide number; myDocs is not touched. The stored
        /// row is cleared afterwards so it is not reused.
        /// </summary>
        private void mnuEditProperty_Click(object sender, EventArgs e)
        {
            if (mouseDownRowIndex == -1)
                return;            
            Int64 myDocId = Convert.ToInt64(dataGridView1.Rows[mouseDownRowIndex].Cells[this.docId.Name].Value.ToString());
            frmCreateDoc tmp = new frmCreateDoc(myDocId);
            tmp.ShowDialog();
            if (tmp.winState == common.vars.NEXT_STATE)
            {
                common.DBAccess mydb = common.commonFunction.getDB("docs");
                mydb.SetCondition("docId=" + tmp.createdDocIds[0]);
                DataRow t = mydb.GetDataSet().Tables[0].Rows[0];
                DataGridViewRow p = dataGridView1.Rows[mouseDownRowIndex];
                updateGridRowValues(p, t, currentPage * SchoolAccounting.Properties.Settings.Default.maxRowInSearchList + mouseDownRowIndex + 1);
                dataGridView1.Rows[mouseDownRowIndex].Selected = true;
                mydb.Clear();
            }
            mouseDownRowIndex = -1;
            mouseDownColumnIndex = -1;
        }

        /// <summary>
        /// Only right clicks on data rows count (the header row is -1). They record the cell and
        /// open the menu at the position saved by dgv1_MouseDown.
        /// </summary>
        private void dgv1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex == -1)
                    return;
                mouseDownRowIndex = e.RowIndex;
                mouseDownColumnIndex = e.ColumnIndex;
                this.contextMenuStrip1.Show(this.dataGridView1, XX, YY);                
            }
        }

        private void dgv1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                XX = e.X;
                YY = e.Y;                
            }
        }

        /// <summary>
        /// Enables the date pickers with the check box and searches again, so ticking or unticking
        /// it applies or removes the date range at once.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            faDate1.Enabled = checkBox1.Checked;
            faDate2.Enabled = checkBox1.Checked;
            this.searchDocs();
        }
        
        private void cmbOrgs_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.searchDocs();
        }
        
        private void cmbOrgUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.searchDocs();
        }
        
        /// <summary>
        /// Next page; PageDown also lands here.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {            
            if (hasNextPage())
            {
                currentPage++;
                showDocs();
            }            
        }
        
        /// <summary>
        /// Previous page; PageUp also lands here.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (hasPreviousPage())
            {
                currentPage--;
                showDocs();
            }
        }

        /// <summary>
        /// Jumps to the typed page number, with totalPage worked out as in hasNextPage. Text that
        /// is not a number, or lies outside 1 to totalPage + 1, is replaced by the current page.
        /// That replacement re-enters this handler but matches currentPage, so nothing more
        /// happens.
        /// </summary>
        private void txtPage_TextChanged(object sender, EventArgs e)
        {
            int t = myDocs.Tables[0].Rows.Count % SchoolAccounting.Properties.Settings.Default.maxRowInSearchList;
            if (t == 0)
                t = myDocs.Tables[0].Rows.Count;
            else 
                t = myDocs.Tables[0].Rows.Count + SchoolAccounting.Properties.Settings.Default.maxRowInSearchList - t;
            int totalPage = t / SchoolAccounting.Properties.Settings.Default.maxRowInSearchList - 1;
            int temp;
            
            try
            {
                temp = Convert.ToInt32(txtPage.Text) - 1;
            }
            catch
            {
                txtPage.Text = Convert.ToString(currentPage + 1);
                return;
            }
            
            if (temp < 0 || temp > totalPage)
                txtPage.Text = Convert.ToString(currentPage + 1);
            else if (temp != currentPage)
            {
                currentPage = temp;
                showDocs();
            }
        }
        
        /// <summary>
        /// Changing a date starts no search; the dates are applied on the next search.
        /// </summary>
        private void faDatePicker1_ValueChanged(object sender, EventArgs e)
        {
        }

        private void faDatePicker2_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter (key value 13) in the cheque box runs the search.
        /// </summary>
        private void txtLableNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                searchDocs();
            }
        }

        private void faDatePicker1_SelectedDateTimeChanged(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// New search: clears the filter boxes and the account choice under isFirstTime2, so none
        /// of the change handlers react. It then searches with only the fiscal year, organization
        /// and, if ticked, date filters left.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            isFirstTime2 = true;
            dataGridView1.Rows.Clear(); 
            txtChequeNo.Text = "";
            txtDocNo.Text = "";
            txtCreditorFrom.Text = "";
            txtDebtorFrom.Text = "";
            txtDocTitle.Text = "";
            cmbAccounts.SelectedIndex = 0;
            this.txtDocNo.Focus();
            isFirstTime2 = false;        
            searchDocs();

        }

        /// <summary>
        /// Same clearing as txtCheque_TextChanged, keeping the document number.
        /// </summary>
        private void txtDocNo_TextChanged(object sender, EventArgs e)
        {
            if (isFirstTime2) return;
            
            isFirstTime2 = true;
            
            txtChequeNo.Text = "";            
            txtDocTitle.Text = "";            
            txtCreditorFrom.Text = "";
            txtDebtorFrom.Text = "";
            this.cmbAccounts.SelectedIndex = 0;
            isFirstTime2 = false;
        }

        /// <summary>
        /// Same clearing as txtCheque_TextChanged, keeping the title.
        /// </summary>
        private void txtDocTitle_TextChanged(object sender, EventArgs e)
        {
            if (isFirstTime2) return;
            
            isFirstTime2 = true;
            txtChequeNo.Text = "";            
            txtDocNo.Text = "";            
            txtCreditorFrom.Text = "";
            txtDebtorFrom.Text = "";
            this.cmbAccounts.SelectedIndex = 0;
            isFirstTime2 = false;
        }

        /// <summary>
        /// Reformats an amount box as the user types, then moves the caret by the change in length.
        /// For example, if the caret was at 4 in a 4-character text that becomes 5 characters, it
        /// moves to 5. A negative result leaves the caret where the assignment put it.
        /// </summary>
        private void repairTextBox(TextBox textbox)
        {
            if (!checkCurency) return;
            checkCurency = false;
            int t = textbox.SelectionStart;
            int o = textbox.Text.Length;
            string tt = common.commonFunction.removeNonNumericChar(textbox.Text);
            textbox.Text = common.commonFunction.changeToCurencyText(tt);
            
            t = t + textbox.Text.Length - o;
            if (t >= 0)
            {
                textbox.SelectionStart = t;
            }
            checkCurency = true;
        }

        /// <summary>
        /// Debtor and creditor filters exclude each other, so typing a debtor bound clears both
        /// creditor boxes along with the other filters. The guard is raised before repairTextBox,
        /// so its Text change re-enters this handler and returns at once.
        /// </summary>
        private void txtDebtor_TextChanged(object sender, EventArgs e)
        {
            if (isFirstTime2) return;
            isFirstTime2 = true;
            repairTextBox(txtDebtorFrom);
            txtChequeNo.Text = "";
            txtDocNo.Text = "";
            txtCreditorFrom.Text = "";
            txtCreditorTo.Text = "";
            txtDocTitle.Text = "";
            this.cmbAccounts.SelectedIndex = 0;
            isFirstTime2 = false;
        }

        /// <summary>
        /// Mirror of txtDebtor_TextChanged for the credit side.
        /// </summary>
        private void txtCreditor_TextChanged(object sender, EventArgs e)
        {
            if (isFirstTime2) return;
            isFirstTime2 = true;
            repairTextBox(txtCreditorFrom);
            txtChequeNo.Text = "";
            txtDocNo.Text = "";
            txtDebtorFrom.Text = "";
            txtDebtorTo.Text = "";
            txtDocTitle.Text = "";
            this.cmbAccounts.SelectedIndex = 0;
            isFirstTime2 = false;
        }
        
        private void txtDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                searchDocs();
            }
        }

        private void txtDocTitle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                searchDocs();
            }
        }

        private void txtDebtor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                searchDocs();
            }
        }

        private void txtCreditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                searchDocs();
            }
        }

        /// <summary>
        /// Choosing a middle account searches at once, unless isFirstTime2 is set.
        /// </summary>
        private void cmbMiddleAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.searchDocs();
        }

        private void faDatePicker1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                searchDocs();
            }
        }

        private void faDatePicker2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                searchDocs();
            }
        }

        /// <summary>
        /// Reformats the upper debtor bound and clears the other filters, as for the lower bound.
        /// </summary>
        private void txtDebtorTo_TextChanged(object sender, EventArgs e)
        {
            if (isFirstTime2) return;
            isFirstTime2 = true;
            repairTextBox(txtDebtorTo);
            txtChequeNo.Text = "";
            txtDocNo.Text = "";
            txtCreditorFrom.Text = "";
            txtCreditorTo.Text = "";
            txtDocTitle.Text = "";
            this.cmbAccounts.SelectedIndex = 0;
            isFirstTime2 = false;
        }

        /// <summary>
        /// Reformats the upper creditor bound and clears the other filters, as for the lower bound.
        /// </summary>
        private void txtCreditorTo_TextChanged(object sender, EventArgs e)
        {
            if (isFirstTime2) return;
            isFirstTime2 = true;
            repairTextBox(txtCreditorTo);
            txtChequeNo.Text = "";
            txtDocNo.Text = "";
            txtDebtorFrom.Text = "";
            txtDebtorTo.Text = "";
            txtDocTitle.Text = "";
            this.cmbAccounts.SelectedIndex = 0;
            isFirstTime2 = false;
        }
        
	}
}
