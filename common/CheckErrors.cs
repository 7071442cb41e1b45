/*
 * Scans the current fiscal year's accounting documents for consistency errors and returns them as
 * an array of errorDetail, or null when nothing is found. getErrors is the public entry point: it
 * calls createErrors, then stores whether any error exists in Variables.HAS_ERROR and in the saved
 * settings. createErrors opens one shared DBAccess on "docs" and passes it in turn to
 * getDocsErroes and to the per-account balance checks. All queries are filtered by the
 * organisation and fiscal year held in Properties.Settings.Default. getDocError is a separate
 * single-document check that relies on DocManager.IsFinalizAble instead of SQL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AccountingEngin;
using Properties = SchoolAccounting.Properties;

namespace common
{
    public class CheckErrors
    {
       
        public CheckErrors() {
           
        }

        /// <summary>
        /// Runs the full scan and records the outcome. A null result from createErrors counts as
        /// "no error", so HAS_ERROR also becomes false when no accounts load or the fiscal year has
        /// no documents.
        /// </summary>
        public errorDetail[] getErrors() {
            errorDetail[] eArr;
            
            eArr = createErrors();
            if (eArr == null) {
                Variables.HAS_ERROR = false;
            }
            else {
                Variables.HAS_ERROR = true;
            }

            // The flag is saved to user settings, so it survives a restart, not just this session.
            Properties.Settings.Default.hasError = Variables.HAS_ERROR;
            Properties.Settings.Default.Save();
           

            return eArr;
        }


        /// <summary>
        /// Builds the combined list: document-level errors first, then at most one balance error
        /// per leaf account, in the order of Accounts.accounts.
        /// </summary>
        private errorDetail[] createErrors() {
            // Accounts load lazily for the current organisation. If they still cannot be loaded,
            // the method returns null before any window or connection is created.
            if (Accounts.accounts == null) Accounts.loadAccounts(Properties.Settings.Default.currentOrgId);
            if (Accounts.accounts == null) return null;

            frmProgress frm = new frmProgress();
            frm.Show();
            // Lets the progress form paint before the long run of queries starts.
            Application.DoEvents();
            frm.TopLevel = true;
            frm.TopMost = true;
            
            DocManager dbm = new DocManager();
            List<errorDetail> eList = new List<errorDetail>();
            errorDetail[] errors;
            errorDetail error;
            
            frm.progressBar1.Value = 0;
            DBAccess cDB = commonFunction.getDB("docs");
            // The single connection is reused by every query below. cDB.Clear() is called on both
            // exit paths that follow, the early one and the normal one.
            cDB.KeepConnection = true;

            // Counts the documents in the current fiscal year. With none, there is nothing to
            // check and null is returned.
            cDB.SetCondition("(FiscalYearId=" + Properties.Settings.Default.currentFiscalYearId.ToString() + ")");
            if (cDB.GetCount() == 0) {
                cDB.Clear();
                frm.Close();

                return null;
            }
            // The count condition must be removed, or it would stay on cDB while the later queries
            // run.
            cDB.RemoveCondition();
            
            errors = getDocsErroes(cDB);
            if (errors != null) {
                eList.AddRange(errors);
            }


            // The progress bar advances once per account, so it ends at Length and never passes
            // Maximum (Length + 1).
            frm.progressBar1.Maximum = Accounts.accounts.Length + 1;
            for (int i = 0; i < Accounts.accounts.Length; i++) {
                
                frm.progressBar1.Value += 1;
                Application.DoEvents();
                // The account whose id equals Accounts.MaliatAccountId is excluded from the
                // balance checks.
                if (Accounts.accounts[i].accountId == Accounts.MaliatAccountId) {
                    continue;
                }
                // Only leaf accounts are checked. Parent accounts have no rows of their own to
                // walk.
                if(Accounts.accounts[i].hasChild) continue;
                
                // accountBase 0 selects the debtor-side check. Every other value is treated as
                // creditor-side.
                if (Accounts.accounts[i].accountBase == 0) {
                    error = getDebtorError(Accounts.accounts[i].accountId, cDB);
                }
                else {
                    error = getCreditortorError(Accounts.accounts[i].accountId, cDB);
                }
                if (error != null) {
                    eList.Add(error);
                }
             }
             
            cDB.Clear();
            frm.Close();
            // Returns null rather than an empty array, which getErrors reads as "no errors".
            if (eList.Count == 0) {
                return null;
            }
            else {
                return eList.ToArray();
            }
        }

        /// <summary>
        /// این متد اسناد دارای خطا را به عنوان فهرستی از خطاها باز می گرداند.
        /// به عنوان نمونه: مجموع بدهکار و بستانکار برابر نیست، یا چک های سند صادر نشده، با سند مرتبط نشده اند و یا مجموعشان با بستانکار سند برابر نیست
        /// اگر خطایی وجود نداشته باشد null برگردانده می شود
        /// </summary>
        public errorDetail[] getDocsErroes(DBAccess db)
        {
            // Clears any order or condition left on db by an earlier caller, since the SQL below
            // is set in full through SelectSql.
            db.RemoveOrderBy();
            db.RemoveCondition();


            string sql;
            // Finds documents in the current fiscal year whose stored DebtorSum and CreditorSum
            // differ. Each one becomes an errorType 22 entry.
            sql = "SELECT * FROM Docs WHERE(DebtorSum <> CreditorSum)AND(FiscalYearId=" + Properties.Settings.Default.currentFiscalYearId.ToString() + ") ";
            db.SelectSql = sql;
            System.Data.DataSet ds = db.GetDataSet();
            List<errorDetail> eList = new List<errorDetail>();
            if (!commonFunction.isDataSetEmpty(ds))
            {
                System.Data.DataRow row;
                errorDetail error;
                foreach (System.Data.DataRow row_loopVariable in ds.Tables[0].Rows)
                {
                    row = row_loopVariable;
                    error = new errorDetail();
                    // errorType 22 is the same code getDocError uses for IsFinalizAble result 2.
                    error.errorType = 22;

                    error.accountTitle = "-";
                    // Values are read through ToString and Convert. IssueDate is held as a long,
                    // not as a DateTime.
                    error.docId = Convert.ToInt64(row["docId"].ToString());
                    error.docDate = Convert.ToInt64(row["IssueDate"].ToString());
                    error.docNo = Convert.ToInt32(row["docNo"].ToString());
                    error.msg = "در اين سند مجموع بدهکار و بستانکار با هم برابر نمي باشند";
                    eList.Add(error);
                }
            }

            // Flags bank-account credit rows marked as cheque that have no linked cheque, or whose
            // credit total differs from the cheque total. Cheques are totalled per document before
            // the join, so each row meets one total and Sum(creditor) is not repeated. Example:
            // two 250 credit rows with two 250 cheques give 500 on both sides.
            sql = "SELECT Docs.docId, Docs.IssueDate, Docs.DocNo, Sum(DocRows.creditor) AS DocCreditorSum, Max(ChqTotals.chqTotal) AS ChequesSum,  Max(ChqTotals.chqCount) as chqCo " +
                    " FROM (Docs INNER JOIN DocRows ON Docs.docID = DocRows.DocID) LEFT JOIN (SELECT Cheques.docId, Sum(Cheques.amount) AS chqTotal, count(Cheques.amount) AS chqCount FROM Cheques GROUP BY Cheques.docId) AS ChqTotals ON Docs.docID = ChqTotals.docId " + 
                    " WHERE (FiscalYearId=" + Properties.Settings.Default.currentFiscalYearId.ToString() + ") " + 
                    " AND(DocRows.accountId in(SELECT Id FROM account WHERE (Account.Id IN (SELECT AccountId FROM BankAccount))))" + 
                    " AND(DocRows.creditor>0)AND(DocRows.IsCheque=1) " + 
                    " GROUP BY Docs.docId, Docs.IssueDate, Docs.DocNo " + 
                    " HAVING (Sum(DocRows.creditor)>0) " + 
                    " AND((Max(ChqTotals.chqTotal) IS NULL)OR(Sum(DocRows.creditor) <> Max(ChqTotals.chqTotal))) ";
            db.SelectSql = sql;
            ds = db.GetDataSet();
            if (!commonFunction.isDataSetEmpty(ds))
            {
                System.Data.DataRow row;
                errorDetail error;
                foreach (System.Data.DataRow row_loopVariable in ds.Tables[0].Rows)
                {
                    row = row_loopVariable;
                    error = new errorDetail();
                    // errorType 23 matches getDocError's code for IsFinalizAble result 3. A
                    // document therefore gets the same code from either path.
                    error.errorType = 23;

                    error.accountTitle = "-";
                    error.docId = Convert.ToInt64(row["docId"].ToString());
                    error.docDate = Convert.ToInt64(row["IssueDate"].ToString());
                    error.docNo = Convert.ToInt32(row["docNo"].ToString());
                    error.msg = "در اين سند چکهاي مربوطه يا صادر نشده اند و يا با سند مرتبط نشده اند و يا مجموع آنها با بستانکار سند برابر نمي باشد";
                    eList.Add(error);
                }
            }

            // Returns null when neither query finds a row, so callers can add the result only when
            // it is non-null.
            if (eList.Count == 0) return null;

            return eList.ToArray();
        }

        


        /// <summary>
        /// این متد با استفاده از IsFinalizAble خطای یک سند را تعیین کرده و باز می گرداند
        /// اگر سند خطایی نداشته باشد null برگردانده می شود
        /// </summary>
        public errorDetail getDocError(docClass doc, DBAccess db)
        {
            DocManager dbm = new DocManager();
            // Result codes 1, 2 and 3 map to errorType 21, 22 and 23. Any other value means the
            // document is acceptable, and null is returned.
            int err = dbm.IsFinalizAble(doc, db);
            if(err==1){
                errorDetail detail = new errorDetail();
                // errorType 21 (a document with no rows) is produced only here, not by the batch
                // scan in getDocsErroes.
                detail.errorType = 21;
                detail.docId = doc.docId;
                detail.accountTitle = "-";
                detail.docDate = doc.issueDate;
                detail.docNo = doc.docNo;
                detail.msg = "در اين سند هيچ رديفي وجود ندارد";
                return detail;
            }
            else if (err == 2) {
                errorDetail detail = new errorDetail();
                detail.errorType = 22;
                detail.docId = doc.docId;
                detail.accountTitle = "-";
                detail.docDate = doc.issueDate;
                detail.docNo = doc.docNo;
                detail.msg = "در اين سند مجموع بدهکار و بستانکار با هم برابر نمي باشند";
                return detail;
            }
            else if (err == 3)
            {
                errorDetail detail = new errorDetail();
                detail.errorType = 23;
                detail.docId = doc.docId;
                detail.accountTitle = "-";
                detail.docDate = doc.issueDate;
                detail.docNo = doc.docNo;
                detail.msg = "در اين سند چکهاي مربوطه يا صادر نشده اند و يا با سند مرتبط نشده اند و يا مجموع آنها با بستانکار سند برابر نمي باشد";
                return detail;
            }
            else return null;
        }

        /// <summary>
        /// این متد یک سرفصل بدهکار را در تاریخچه سندهای مرتبط بررسی می کند
        /// اگر مانده آن در جایی منفی (بستانکار) شود، خطای مربوط به همان سند باز گردانده می شود، وگرنه null
        /// </summary>
        private errorDetail getDebtorError(long aId, DBAccess db)
        {
            // db is shared with createErrors and the other checks, so its condition, order and
            // field count are reset before each account's query.
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.ResetFieldCount();
            db.SetTableName("allDocRows");
            string cnd;
            // Restricts rows to this account in the current organisation and fiscal year. The
            // ORDER BY below puts them in posting order: date, then document number, then row
            // order.
            cnd = "(docs.orgId=" + Properties.Settings.Default.currentOrgId.ToString() +
                ")AND(docs.fiscalYearId=" + Properties.Settings.Default.currentFiscalYearId.ToString() +
                ")AND(docRows.accountId=" + aId.ToString() + ")";
            db.SelectSql = "SELECT docs.issueDate, docs.docNo, account.title, docRows.accountId, docRows.creditor, " +
                " docRows.debtor, docs.fiscalYearId, docs.orgId, docs.docId " +
                " FROM docs INNER JOIN (account INNER JOIN docRows ON account.ID = docRows.accountId) " +
                " ON docs.docId = docRows.docId " +
                " WHERE " + cnd + " ORDER BY docs.issueDate, docs.docNo, docRows.rowOrder";

            // Leaves the condition empty. The filtering is already written into the WHERE clause
            // of SelectSql.
            db.SetCondition("");

            System.Data.DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds)) return null;

            decimal amount = 0;
            AccountClass ac;

            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                // Keeps a running balance of debits minus credits. For example, rows debit 100,
                // then credit 150 give 100 and then -50, so the error points at the second row's
                // document.
                amount += Convert.ToDecimal(row["debtor"].ToString()) -
                    Convert.ToDecimal(row["creditor"].ToString());

                // Reports only the first point where the balance turns negative. Later rows for
                // this account are not examined.
                if (amount < 0)
                {
                    errorDetail edetail = new errorDetail();
                    // errorType 11 marks a debtor-side account that went to a credit balance.
                    edetail.errorType = 11;
                    edetail.docId = Convert.ToInt64(row["docId"].ToString());
                    // The title comes from the loaded account list, not from the title column in
                    // the row.
                    ac = Accounts.getAccountById(Properties.Settings.Default.currentOrgId, aId);
                    edetail.accountTitle = ac.title;
                    edetail.docDate = Convert.ToInt64(row["issueDate"].ToString());
                    edetail.docNo = Convert.ToInt32(row["docNo"].ToString());
                    edetail.msg = "اين سرفصل هميشه بايد بدهکار باشد، اما در اين تاريخ و سند مقدار آن بستانکار شده است";
                    return edetail;
                }
            }
            return null;
        }

        /// <summary>
        /// این متد یک سرفصل بستانکار را در تاریخچه سندهای مرتبط بررسی می کند
        /// اگر مانده آن در جایی منفی (بدهکار) شود، خطای مربوط به همان سند باز گردانده می شود، وگرنه null
        /// </summary>
        private errorDetail getCreditortorError(long aId, DBAccess db)
        {
            

            // Same reset as in getDebtorError, because db still carries the previous account's
            // state.
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.ResetFieldCount();
            db.SetTableName("allDocRows");
            string cnd;
            // Uses the same filter and posting order as the debtor check, so both checks walk rows
            // in identical sequence.
            cnd = "(docs.orgId=" + Properties.Settings.Default.currentOrgId.ToString() +
                ")AND(docs.fiscalYearId=" + Properties.Settings.Default.currentFiscalYearId.ToString() +
                ")AND(docRows.accountId=" + aId.ToString() + ")";
            db.SelectSql = "SELECT docs.issueDate, docs.docNo, account.title, docRows.accountId, docRows.creditor, " +
               " docRows.debtor, docs.fiscalYearId, docs.orgId, docs.docId " +
                " FROM docs INNER JOIN (account INNER JOIN docRows ON account.ID = docRows.accountId)" +
                " ON docs.docId = docRows.docId " +
                " WHERE " + cnd + " ORDER BY docs.issueDate, docs.docNo, docRows.rowOrder";

            // The condition stays empty, since SelectSql already contains the full WHERE clause.
            db.SetCondition("");

            System.Data.DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds)) return null;

            decimal amount = 0;
            AccountClass ac;

            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                // Mirror of the debtor check, using credits minus debits. For example, credit 80,
                // then debit 100 give 80 and then -20, which is reported.
                amount += Convert.ToDecimal(row["creditor"].ToString()) -
                    Convert.ToDecimal(row["debtor"].ToString());

                if (amount < 0)
                {
                    errorDetail edetail = new errorDetail();
                    // errorType 12 marks a creditor-side account that went to a debit balance.
                    edetail.errorType = 12;
                    ac = Accounts.getAccountById(Properties.Settings.Default.currentOrgId, aId);
                    edetail.docId = Convert.ToInt64(row["docId"].ToString());
                    edetail.accountTitle = ac.title;
                    edetail.docDate = Convert.ToInt64(row["issueDate"].ToString());
                    edetail.docNo = Convert.ToInt32(row["docNo"].ToString());
                    edetail.msg = "اين سرفصل هميشه بايد بستانکار باشد، اما در اين تاريخ و سند مقدار آن بدهکار شده است";
                    return edetail;
                }
            }

            // null means the running balance never went below zero for this account.
            return null;
        }
      
    }
}
